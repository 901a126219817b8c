// Stand-in for the maker's TALLENEX.Shared.StruCad: SystemStringHandler, captions by name and enum values as words.
using System;
using System.Reflection;
using System.Text.RegularExpressions;

namespace TALLENEX.Shared.StruCad
{
	public static class SystemStringHandler
	{
		public static bool StringExists(string name) => Field(name) != null;

		/// <summary>The StruCadSystemStrings caption of that name, or the name read as words ("UserInterfaceGroupCaption" gives "User interface").</summary>
		public static string GetString(string name) => (string)Field(name)?.GetValue(null) ?? GetLocalisedEnumValue(Regex.Replace(name ?? string.Empty, "(Group)?Caption$", string.Empty));

		/// <summary>An enum value as words, acronyms kept: "NotAClash" gives "Not a clash", "NewIFCModel" "New IFC model".</summary>
		public static string GetLocalisedEnumValue(object value)
		{
			string[] words = Regex.Split(Convert.ToString(value) ?? string.Empty, @"(?<=[a-z0-9])(?=[A-Z])|(?<=[A-Z])(?=[A-Z][a-z])|_");
			for (int i = 1; i < words.Length; i++)
				if (words[i].Length == 1 || words[i] != words[i].ToUpperInvariant())
					words[i] = words[i].ToLowerInvariant();
			return string.Join(" ", words);
		}

		public static object ParseLocalisedEnumValue(Type enumType, string text)
		{
			foreach (object value in Enum.GetValues(enumType))
				if (string.Equals(GetLocalisedEnumValue(value), text, StringComparison.OrdinalIgnoreCase))
					return value;
			return Enum.Parse(enumType, text, true);
		}

		private static FieldInfo Field(string name) =>
			string.IsNullOrEmpty(name) ? null : typeof(StruCadSystemStrings).GetField(name, BindingFlags.Public | BindingFlags.Static);
	}
}
