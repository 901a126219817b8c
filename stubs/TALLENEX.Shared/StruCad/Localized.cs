// Stand-in for the maker's TALLENEX.Shared.StruCad: the Localized* property attributes, captions looked up by key.
using System.ComponentModel;
using System.Text.RegularExpressions;

namespace TALLENEX.Shared.StruCad
{
	internal static class LocalizedText
	{
		/// <summary>The StruCadSystemStrings caption of that key, else the key as words without its "Caption" ending.</summary>
		public static string Get(string key) => SystemStringHandler.StringExists(key)
			? SystemStringHandler.GetString(key)
			: SystemStringHandler.GetLocalisedEnumValue(Regex.Replace(key, "(Description)?Caption$", string.Empty));
	}

	public class LocalizedDisplayNameAttribute : DisplayNameAttribute
	{
		public LocalizedDisplayNameAttribute(string key) : base(LocalizedText.Get(key)) { }
	}

	public class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		public LocalizedDescriptionAttribute(string key) : base(LocalizedText.Get(key)) { }
	}

	public class LocalizedCategoryAttribute : CategoryAttribute
	{
		public LocalizedCategoryAttribute(string key) : base(LocalizedText.Get(key)) { }
	}
}
