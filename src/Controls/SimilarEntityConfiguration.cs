using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace TALLENEX.Applications.StruWalker.Controls
{
	/// <summary>
	/// A named list of attributes for Select Similar: entities match when they agree on every
	/// attribute of the list. Stored as a small XML file.
	/// </summary>
	[Serializable]
	public class SimilarEntityConfiguration
	{
		public SimilarEntityConfiguration()
		{
			ConfigurationName = string.Empty;
			ListOfAttributes = new List<AttributeDefinition>();
		}

		public string ConfigurationName { get; set; }
		public List<AttributeDefinition> ListOfAttributes { get; set; }

		public void Read(string fileName)
		{
			XElement root = XDocument.Load(fileName).Root;
			ConfigurationName = (string)root.Attribute("Name");
			ListOfAttributes = root.Elements("Attribute").Select(a => new AttributeDefinition
			{
				Key = (string)a.Attribute("Key"),
				Name = (string)a.Attribute("Name"),
				DataType = Type.GetType((string)a.Attribute("DataType")) ?? typeof(string)
			}).ToList();
		}

		public void Write(string fileName)
		{
			new XDocument(new XElement("SimilarEntityConfiguration", new XAttribute("Name", ConfigurationName),
				ListOfAttributes.Select(a => new XElement("Attribute", new XAttribute("Key", a.Key), new XAttribute("Name", a.Name ?? a.Key),
					new XAttribute("DataType", a.DataType.AssemblyQualifiedName))))).Save(fileName);
		}
	}
}
