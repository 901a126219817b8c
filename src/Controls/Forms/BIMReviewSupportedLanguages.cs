namespace TALLENEX.Applications.StruWalker.Controls.Forms
{
	/// <summary>The languages the user interface can be shown in (the option's index is saved).</summary>
	public enum BIMReviewSupportedLanguages
	{
		English
	}
}
