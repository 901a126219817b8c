// Stand-in for the maker's TALLENEX.Shared.Utility: string.Replace and string.Contains with a StringComparison, which .NET Framework 4.8 lacks.
using System;
using System.Text;

namespace TALLENEX.Shared.Utility
{
	public static class StringExtensions
	{
		/// <summary>Replaces every occurrence of oldValue, matched with the given comparison.</summary>
		public static string Replace(this string text, string oldValue, string newValue, StringComparison comparisonType)
		{
			if (text == null)
				throw new ArgumentNullException(nameof(text));
			if (string.IsNullOrEmpty(oldValue))
				throw new ArgumentException("The value to replace cannot be empty.", nameof(oldValue));
			StringBuilder result = new StringBuilder(text.Length);
			int start = 0;
			int index;
			while ((index = text.IndexOf(oldValue, start, comparisonType)) >= 0)
			{
				result.Append(text, start, index - start).Append(newValue);
				start = index + oldValue.Length;
			}
			return result.Append(text, start, text.Length - start).ToString();
		}

		public static bool Contains(this string text, string value, StringComparison comparisonType)
		{
			return text.IndexOf(value, comparisonType) >= 0;
		}
	}
}
