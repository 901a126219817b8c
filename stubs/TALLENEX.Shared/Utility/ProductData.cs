// Stand-in for the maker's TALLENEX.Shared.Utility: re-branding read from a ProductData folder beside the executable.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;

namespace TALLENEX.Shared.Utility
{
	/// <summary>
	/// Initialised only when the folder "ProductData" beside the executable holds ProductData.txt, a list of
	/// "Key=Value" lines (ProductName, CompanyName, Address, Phone, Website, CopyrightNotice, ColourOne, ColourTwo;
	/// colours as names or #RRGGBB).
	/// </summary>
	public static class ProductData
	{
		private static readonly Dictionary<string, string> Values = Load();

		public static bool Initialised { get; private set; }

		public static string ProductName { get { return Get("ProductName"); } }
		public static string CompanyName { get { return Get("CompanyName"); } }
		public static string Address { get { return Get("Address"); } }
		public static string Phone { get { return Get("Phone"); } }
		public static string Website { get { return Get("Website"); } }
		public static string CopyrightNotice { get { return Get("CopyrightNotice"); } }
		public static Color ColourOne { get { return GetColour("ColourOne"); } }
		public static Color ColourTwo { get { return GetColour("ColourTwo"); } }

		private static string Get(string key)
		{
			string value;
			return Values.TryGetValue(key, out value) ? value : string.Empty;
		}

		private static Color GetColour(string key)
		{
			string value = Get(key);
			return value.Length == 0 ? Color.Empty : ColorTranslator.FromHtml(value);
		}

		private static Dictionary<string, string> Load()
		{
			var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			string folder = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly()?.Location ?? typeof(ProductData).Assembly.Location), "ProductData");
			string file = Path.Combine(folder, "ProductData.txt");
			if (!File.Exists(file))
				return values;
			foreach (string line in File.ReadAllLines(file))
			{
				int separator = line.IndexOf('=');
				if (separator > 0)
					values[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).Trim();
			}
			Initialised = values.ContainsKey("ProductName");
			return values;
		}
	}
}
