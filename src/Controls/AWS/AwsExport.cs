/*
 * Builds an XML document with an AWS root that carries the unit name and saves it to the file.
 * Under the root is one Assembly element, which holds a Part element for each part the welding
 * data lists and then a Weld element for each weld entity of the assembly. Part sizes, weld sizes
 * and weld line lengths go through Format in the chosen units, while weight is written in
 * kilograms either way. The welding object supplies the part ids that tie each weld's MainPart and
 * SecondaryPart back to the Part elements.
 */
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

using TALLENEX.Applications.StruWalker.Controls.Welding;
using TALLENEX.Shared.Utility;

namespace TALLENEX.Applications.StruWalker.Controls.AWS
{
	/// <summary>
	/// Writes an assembly's parts and welds as AWS-XML: each part with its mark, profile and sizes,
	/// each weld with its parts and weld lines, lengths in the given units.
	/// </summary>
	public class AwsExport
	{
		public void Export(UnitsOfMeasurement units, Assembly assembly, AssemblyWelding welding, string fileName)
		{
			bool inches = units == UnitsOfMeasurement.Imperial;
			XElement root = new XElement("AWS", new XAttribute("Units", inches ? "in" : "mm"));
			// A missing mark becomes an empty attribute, and Standard is empty when the assembly
			// has no parent model.
			XElement assemblyElement = new XElement("Assembly", new XAttribute("Mark", welding.AssemblyMark ?? string.Empty),
				new XAttribute("Count", welding.AssemblyCount), new XAttribute("Standard", assembly.ParentModel != null ? assembly.ParentModel.WeldStandard.ToString() : string.Empty));
			root.Add(assemblyElement);
			foreach (Entity part in welding.GetAssemblyParts(assembly))
			{
				assemblyElement.Add(new XElement("Part", new XAttribute("Id", welding.GetPartId(part)),
					new XAttribute("Mark", welding.GetPartMark(part) ?? string.Empty), new XAttribute("Profile", welding.GetPartProfile(part) ?? string.Empty),
					new XAttribute("SectionType", welding.GetPartSectionType(part)),
					new XAttribute("Length", Format(welding.GetPartLength(part), inches)), new XAttribute("Width", Format(welding.GetPartWidth(part), inches)),
					new XAttribute("Height", Format(welding.GetPartHeight(part), inches)),
					new XAttribute("Weight", welding.GetPartWeight(part).Kilograms.ToString("0.###", CultureInfo.InvariantCulture))));
			}
			// Welds are taken from the assembly's own entities, not from the part list above, and
			// they are added after all the parts.
			foreach (Weld weld in assembly.Entities.OfType<Weld>())
			{
				// A part without an id writes an empty reference rather than dropping the
				// attribute.
				XElement weldElement = new XElement("Weld", new XAttribute("MainPart", welding.GetPartId(weld.MainPart) ?? string.Empty),
					new XAttribute("SecondaryPart", welding.GetPartId(weld.SecondaryPart) ?? string.Empty), new XAttribute("ShopWeld", weld.ShopWeld),
					new XAttribute("Status", weld.Status), new XAttribute("ReferenceText", weld.ReferenceText ?? string.Empty));
				// Above is written before Below, and a side whose path is null gets no element.
				foreach (string side in new[] { "Above", "Below" })
				{
					WeldPath path = side == "Above" ? weld.AbovePath : weld.BelowPath;
					if (path != null)
						weldElement.Add(new XElement(side, new XAttribute("Type", path.WeldType), new XAttribute("Size", Format(path.Size, inches)),
							new XAttribute("Contour", path.Contour), new XAttribute("Length", Format(AssemblyWelding.PathLength(path), inches))));
				}
				assemblyElement.Add(weldElement);
			}
			new XDocument(root).Save(fileName);
		}

		/// <summary>
		/// Formats to at most three decimals with the invariant culture, so 12.34567 mm gives
		/// "12.346" and 1500 mm gives "1500", with a point as the separator whatever the user's
		/// locale.
		/// </summary>
		private static string Format(Length length, bool inches)
		{
			return (inches ? length.Inches : length.Millimeters).ToString("0.###", CultureInfo.InvariantCulture);
		}
	}
}
