namespace TALLENEX.Applications.StruWalker.Controls.AttributeTemplates
{
	/// <summary>
	/// One part of an attribute template: the item whose conditions pick the parts to colour.
	/// </summary>
	public class AttributeTemplateComponent
	{
		public AttributeTemplateItem AttributeTemplateItem { get; set; }
	}
}
