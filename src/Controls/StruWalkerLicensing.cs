using TALLENEX.Applications.StruWalker.Core.Properties;

namespace TALLENEX.Applications.StruWalker.Controls
{
	/// <summary>Where the product is registered.</summary>
	public static class StruWalkerLicensing
	{
		/// <summary>The product's website, as set in the settings (BuyStruWalkerURL).</summary>
		public static string StruWalkerRegistrationWebsite
		{
			get { return StruWalkerSettings.Default.BuyStruWalkerURL; }
		}
	}
}
