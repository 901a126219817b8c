/*
 * Holds one attribute test and writes it as a Condition element. The element's Type attribute is
 * the assembly-qualified name of the attribute's data type, so FromXml can turn the Value text
 * back into an object of that type through ParseValue. Values are written and read with the
 * invariant culture, so the text reads back the same under any locale.
 */
using System;
using System.Globalization;
using System.Xml.Linq;

using TALLENEX.Shared.Utility;

namespace TALLENEX.Applications.StruWalker.Controls.AttributeTemplates
{
	/// <summary>
	/// A test on one attribute of an entity or an assembly: the attribute, the comparison and
	/// the value, which has the attribute's type.
	/// </summary>
	public class AttributeTemplateItemCondition
	{
		/// <summary><see cref="AttributeDefinition.CATEGORY_ENTITY"/> for entities, else assemblies.</summary>
		public string Item { get; set; }
		public AttributeDefinition Attribute { get; set; }
		public ColourByAttributeTemplateItem.ComparisonCondtionEnum Condition { get; set; }
		public object Value { get; set; }

		internal XElement ToXml()
		{
			XElement element = new XElement("Condition",
				new XAttribute("Item", Item ?? string.Empty),
				new XAttribute("Key", Attribute.Key ?? string.Empty),
				new XAttribute("Name", Attribute.Name ?? string.Empty),
				new XAttribute("Type", (Attribute.DataType ?? typeof(string)).AssemblyQualifiedName),
				new XAttribute("Comparison", Condition));
			// A null value writes no Value attribute and reads back as null. A Length is written
			// as its double in the round-trip "R" format so that no digits are lost.
			if (Value != null)
				element.Add(new XAttribute("Value", Value is Length ? ((double)(Length)Value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(Value, CultureInfo.InvariantCulture)));
			return element;
		}

		internal static AttributeTemplateItemCondition FromXml(XElement element)
		{
			// A type name that no longer resolves falls back to string, and the value is then kept
			// as text.
			Type type = Type.GetType((string)element.Attribute("Type"), false) ?? typeof(string);
			string value = (string)element.Attribute("Value");
			return new AttributeTemplateItemCondition
			{
				Item = (string)element.Attribute("Item"),
				Attribute = new AttributeDefinition { Key = (string)element.Attribute("Key"), Name = (string)element.Attribute("Name"), DataType = type },
				Condition = (ColourByAttributeTemplateItem.ComparisonCondtionEnum)Enum.Parse(typeof(ColourByAttributeTemplateItem.ComparisonCondtionEnum), (string)element.Attribute("Comparison")),
				Value = value == null ? null : ParseValue(value, type)
			};
		}

		private static object ParseValue(string text, Type type)
		{
			// Enums are tested before IConvertible because Convert.ChangeType cannot turn a string
			// into an enum, and Enum.Parse reads the member name that Convert.ToString wrote.
			if (type == typeof(Length))
				return new Length(double.Parse(text, CultureInfo.InvariantCulture));
			if (type.IsEnum)
				return Enum.Parse(type, text);
			if (typeof(IConvertible).IsAssignableFrom(type))
				return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
			return text;
		}
	}
}
