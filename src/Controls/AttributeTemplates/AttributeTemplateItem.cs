/*
 * Keeps a name and an ordered list of conditions, and converts them to and from an
 * AttributeTemplateItem element with a Name attribute and one Condition child per condition. Write
 * saves that element as a file named after the item, in a folder under the common application data
 * folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

using TALLENEX.Shared.StruCad;

namespace TALLENEX.Applications.StruWalker.Controls.AttributeTemplates
{
	/// <summary>
	/// A named set of conditions, all of which a part must meet.
	/// </summary>
	public class AttributeTemplateItem
	{
		private readonly List<AttributeTemplateItemCondition> mItemConditions = new List<AttributeTemplateItemCondition>();

		public string ItemName { get; set; }

		/// <summary>
		/// The list itself is returned, so callers add and remove conditions on it directly.
		/// </summary>
		public List<AttributeTemplateItemCondition> ItemConditions
		{
			get { return mItemConditions; }
		}

		/// <summary>
		/// Saves the item as &lt;ItemName&gt;.xml in the user's template item folder.
		/// </summary>
		public void Write()
		{
			string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Example Software Ltd", "BIMReview", "AttributeTemplateItems", "User");
			// The folder is created if it is absent; IO and access failures are logged, and other
			// exceptions pass to the caller.
			try
			{
				Directory.CreateDirectory(folder);
				new XDocument(ToXml()).Save(Path.Combine(folder, ItemName + ".xml"));
			}
			catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
			{
				EventLog.LogError(this, "Unable to save the attribute template item " + ItemName + ": " + ex.Message);
			}
		}

		internal XElement ToXml()
		{
			return new XElement("AttributeTemplateItem", new XAttribute("Name", ItemName ?? string.Empty), mItemConditions.Select(condition => condition.ToXml()));
		}

		internal static AttributeTemplateItem FromXml(XElement element)
		{
			// A missing Name attribute leaves ItemName null, and conditions are read in document
			// order.
			AttributeTemplateItem item = new AttributeTemplateItem { ItemName = (string)element.Attribute("Name") };
			item.mItemConditions.AddRange(element.Elements("Condition").Select(AttributeTemplateItemCondition.FromXml));
			return item;
		}
	}
}
