using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

using TALLENEX.Applications.StruWalker.Controls.AttributeTemplates;

namespace TALLENEX.Applications.StruWalker.Controls
{
	/// <summary>Raised with the colour-by-attribute templates when their list changes.</summary>
	public delegate void AttributeChangeDelegate(List<AttributeTemplate> templates);

	/// <summary>
	/// A colour-by-attribute template: the parts picked by each component's conditions take
	/// the template's colour and transparency. Kept as an XML file.
	/// </summary>
	public class AttributeTemplate
	{
		private readonly List<AttributeTemplateComponent> mListOfComponents = new List<AttributeTemplateComponent>();

		public string TemplateName { get; set; }
		public Color Colour { get; set; }
		/// <summary>0 is fully transparent, 255 is opaque.</summary>
		public byte Transparency { get; set; }

		public List<AttributeTemplateComponent> ListOfComponents
		{
			get { return mListOfComponents; }
		}

		public void Write(string fileName)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(fileName)));
			new XDocument(new XElement("AttributeTemplate",
				new XAttribute("Name", TemplateName ?? string.Empty),
				new XAttribute("Colour", Colour.ToArgb().ToString(CultureInfo.InvariantCulture)),
				new XAttribute("Transparency", Transparency),
				mListOfComponents.Select(component => new XElement("Component", component.AttributeTemplateItem.ToXml())))).Save(fileName);
		}

		/// <summary>Replaces the template with the one in the file.</summary>
		public void Read(string fileName)
		{
			XElement root = XDocument.Load(fileName).Root;
			TemplateName = (string)root.Attribute("Name");
			Colour = Color.FromArgb(int.Parse((string)root.Attribute("Colour"), CultureInfo.InvariantCulture));
			Transparency = byte.Parse((string)root.Attribute("Transparency"), CultureInfo.InvariantCulture);
			mListOfComponents.Clear();
			foreach (XElement component in root.Elements("Component"))
				mListOfComponents.Add(new AttributeTemplateComponent { AttributeTemplateItem = AttributeTemplateItem.FromXml(component.Element("AttributeTemplateItem")) });
		}
	}
}
