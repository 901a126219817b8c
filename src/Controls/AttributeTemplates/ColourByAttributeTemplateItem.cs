namespace TALLENEX.Applications.StruWalker.Controls.AttributeTemplates
{
	/// <summary>
	/// The comparisons a colour-by-attribute template condition can make.
	/// </summary>
	public static class ColourByAttributeTemplateItem
	{
		public enum ComparisonCondtionEnum
		{
			Equal,
			LessThan,
			LessThanOrEqual,
			GreaterThan,
			GreaterThanOrEqual,
			BeginsWith,
			EndsWith,
			Contains,
			NotBeginsWith,
			NotEndsWith,
			NotContains,
			/// <summary>Any value but the condition's.</summary>
			Other
		}
	}
}
