// Stand-in for the maker's TALLENEX.Shared.Utility: named, typed settings kept in an XML file.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace TALLENEX.Shared.Utility
{
	/// <summary>
	/// Each setting is stored with its type, so it reads back as the same type (enums, numbers, colours,
	/// strings, lists of strings...). The file is only touched by Read and Write.
	/// </summary>
	public class SettingsFile
	{
		private readonly string mFilePath;
		private readonly Dictionary<string, object> mSettings = new Dictionary<string, object>();

		public SettingsFile(string filePath)
		{
			mFilePath = filePath;
		}

		public object this[string key] { get { return mSettings[key]; } }

		public void AddOrUpdateSetting(string key, object value)
		{
			mSettings[key] = value;
		}

		public bool TryGetSetting(string key, out object value)
		{
			return mSettings.TryGetValue(key, out value);
		}

		public void ClearSettings()
		{
			mSettings.Clear();
		}

		/// <summary>Loads the file's settings over the current ones; false when it cannot be read.</summary>
		public bool Read()
		{
			try
			{
				foreach (XElement element in XDocument.Load(mFilePath).Root.Elements("Setting"))
				{
					Type type = Type.GetType((string)element.Attribute("Type"), true);
					mSettings[(string)element.Attribute("Key")] = ReadValue(type, element);
				}
				return true;
			}
			catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is System.Xml.XmlException
				|| e is TypeLoadException || e is FormatException || e is NotSupportedException || e is InvalidOperationException || e is ArgumentException)
			{
				return false;
			}
		}

		public void Write()
		{
			XElement root = new XElement("Settings");
			foreach (KeyValuePair<string, object> setting in mSettings)
			{
				if (setting.Value == null)
					continue;
				XElement element = new XElement("Setting", new XAttribute("Key", setting.Key), new XAttribute("Type", setting.Value.GetType().AssemblyQualifiedName));
				WriteValue(setting.Value, element);
				root.Add(element);
			}
			string folder = Path.GetDirectoryName(mFilePath);
			if (!string.IsNullOrEmpty(folder))
				Directory.CreateDirectory(folder);
			new XDocument(root).Save(mFilePath);
		}

		private static void WriteValue(object value, XElement element)
		{
			TypeConverter converter = TypeDescriptor.GetConverter(value.GetType());
			if (converter.CanConvertTo(typeof(string)) && converter.CanConvertFrom(typeof(string)))
			{
				element.Value = converter.ConvertToInvariantString(value);
				return;
			}
			using (StringWriter writer = new StringWriter())
			{
				new XmlSerializer(value.GetType()).Serialize(writer, value);
				element.Add(XElement.Parse(writer.ToString()));
			}
		}

		private static object ReadValue(Type type, XElement element)
		{
			TypeConverter converter = TypeDescriptor.GetConverter(type);
			if (converter.CanConvertTo(typeof(string)) && converter.CanConvertFrom(typeof(string)))
				return converter.ConvertFromInvariantString(element.Value);
			using (var reader = element.Elements().First().CreateReader())
				return new XmlSerializer(type).Deserialize(reader);
		}
	}
}
