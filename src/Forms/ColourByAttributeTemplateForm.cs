/*
 * Each row of the condition list keeps in its Tag a condition built from the item, attribute,
 * comparison and value chosen when Add was pressed. The colour and transparency come from the
 * colour button and the numeric box. Apply and Save both build the template through
 * CreateTemplate, which refuses an empty name or list. Apply raises ApplyClicked and leaves the
 * form open, and Save writes name.xml into the template folder.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using TALLENEX.Applications.StruWalker.Controls;
using TALLENEX.Applications.StruWalker.Controls.AttributeTemplates;
using TALLENEX.Shared.Controls.Forms;
using TALLENEX.Shared.Utility;

namespace TALLENEX.Applications.StruWalker.Forms
{
	/// <summary>
	/// Builds a colour-by-attribute template: a name, a colour and transparency, and the
	/// conditions (entity or assembly attribute, comparison, value) a part must all meet to take
	/// them. Apply hands the template to the main window; Save writes it to the user template
	/// folder the ribbon's template list is read from.
	/// </summary>
	public class ColourByAttributeTemplateForm : BaseForm
	{
		/// <summary>
		/// This is the shared application data folder, the same for every user of the machine,
		/// under a fixed sub-path.
		/// </summary>
		private static readonly string TemplateFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"BrivoRix Ltd\BIMReview\AttributeTemplates\User");

		private readonly TextBox mNameBox = new TextBox { Width = 200 };
		/// <summary>
		/// The button's back colour is where the chosen colour is kept, and CreateTemplate reads it
		/// from here, so red is the default.
		/// </summary>
		private readonly Button mColourButton = new Button { Width = 60, BackColor = Color.Red };
		/// <summary>
		/// The range 0 to 255 fits a byte, so the cast in CreateTemplate cannot overflow.
		/// </summary>
		private readonly NumericUpDown mTransparencyBox = new NumericUpDown { Minimum = 0, Maximum = 255, Value = 255, Width = 60 };
		private readonly ComboBox mItemCombo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 80 };
		private readonly ComboBox mAttributeCombo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 150 };
		private readonly ComboBox mConditionCombo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 120 };
		private readonly TextBox mValueBox = new TextBox { Width = 100 };
		private readonly ListView mConditionList = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };

		public ColourByAttributeTemplateForm(StruWalkerDocument document)
		{
			Text = "Colour by attribute template";
			Size = new Size(600, 400);
			StartPosition = FormStartPosition.CenterParent;

			mColourButton.Click += ColourButton_Click;
			// Item is read back with a string cast in AddButton_Click, so both entries must be
			// strings.
			mItemCombo.Items.AddRange(new object[] { AttributeDefinition.CATEGORY_ENTITY, "Assembly" });
			mItemCombo.SelectedIndex = 0;
			mAttributeCombo.Items.AddRange(document.GetAllUniqueAttributes().ToArray());
			foreach (object condition in Enum.GetValues(typeof(ColourByAttributeTemplateItem.ComparisonCondtionEnum)))
				mConditionCombo.Items.Add(condition);
			mConditionCombo.SelectedIndex = 0;
			mConditionList.Columns.Add("Item", 80);
			mConditionList.Columns.Add("Attribute", 150);
			mConditionList.Columns.Add("Condition", 120);
			mConditionList.Columns.Add("Value", 150);

			FlowLayoutPanel templatePanel = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
			templatePanel.Controls.AddRange(new Control[] { new Label { Text = "Name", AutoSize = true }, mNameBox, new Label { Text = "Colour", AutoSize = true }, mColourButton, new Label { Text = "Transparency", AutoSize = true }, mTransparencyBox });
			FlowLayoutPanel conditionPanel = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
			conditionPanel.Controls.AddRange(new Control[] { mItemCombo, mAttributeCombo, mConditionCombo, mValueBox, CreateButton("Add", AddButton_Click), CreateButton("Remove", RemoveButton_Click) });
			FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
			Button closeButton = new Button { Text = "Close", DialogResult = DialogResult.Cancel };
			buttons.Controls.AddRange(new Control[] { closeButton, CreateButton("Save", SaveButton_Click), CreateButton("Apply", ApplyButton_Click) });
			CancelButton = closeButton;
			// The main window lists this folder when the form closes, so it has to exist.
			Directory.CreateDirectory(TemplateFolder);

			// The fill-docked list is added first so it takes only the space left once the
			// later-added top and bottom panels are docked.
			Controls.Add(mConditionList);
			Controls.Add(conditionPanel);
			Controls.Add(templatePanel);
			Controls.Add(buttons);
		}

		public event EventHandler<ApplyTemplateEventArgs> ApplyClicked;

		private static Button CreateButton(string text, EventHandler click)
		{
			Button button = new Button { Text = text, AutoSize = true };
			button.Click += click;
			return button;
		}

		private void ColourButton_Click(object sender, EventArgs e)
		{
			using (ColorDialog dialog = new ColorDialog { Color = mColourButton.BackColor })
			{
				if (dialog.ShowDialog(this) == DialogResult.OK)
					mColourButton.BackColor = dialog.Color;
			}
		}

		private void AddButton_Click(object sender, EventArgs e)
		{
			AttributeDefinition attribute = mAttributeCombo.SelectedItem as AttributeDefinition;
			if (attribute == null)
				return;
			object value;
			// A value that does not convert leaves the list unchanged and names the expected type,
			// e.g. "The value is not a Int32."
			if (!TryParseValue(mValueBox.Text, attribute.DataType, out value))
			{
				MessageBox.Show(this, "The value is not a " + attribute.DataType.Name + ".", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			AttributeTemplateItemCondition condition = new AttributeTemplateItemCondition
			{
				Item = (string)mItemCombo.SelectedItem,
				Attribute = attribute,
				Condition = (ColourByAttributeTemplateItem.ComparisonCondtionEnum)mConditionCombo.SelectedItem,
				Value = value
			};
			// The Value column shows the text as typed, while the Tag keeps the condition with the
			// parsed value the template uses.
			mConditionList.Items.Add(new ListViewItem(new[] { condition.Item, attribute.Name, condition.Condition.ToString(), mValueBox.Text }) { Tag = condition });
		}

		/// <summary>
		/// The template's tests compare values of the attribute's own type, so the text is turned
		/// into that type.
		/// </summary>
		private static bool TryParseValue(string text, Type type, out object value)
		{
			value = text;
			// Strings need no conversion, so any text, even empty, is accepted.
			if (type == typeof(string))
				return true;
			try
			{
				// Length has its own parser. Every other type goes through Convert.ChangeType with
				// the invariant culture, so "2.5" gives 2.5 for a double whatever the locale,
				// while "abc" for an Int32 throws and yields false.
				if (type == typeof(Length))
					value = Length.Parse(text);
				else
					value = Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		private void RemoveButton_Click(object sender, EventArgs e)
		{
			foreach (ListViewItem item in mConditionList.SelectedItems)
				mConditionList.Items.Remove(item);
		}

		private AttributeTemplate CreateTemplate()
		{
			// The name is trimmed before the check, so one made only of spaces counts as empty,
			// and neither Apply nor Save gets a template without conditions.
			if (mNameBox.Text.Trim().Length == 0 || mConditionList.Items.Count == 0)
			{
				MessageBox.Show(this, "Enter a name and add at least one condition.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return null;
			}
			AttributeTemplateItem item = new AttributeTemplateItem { ItemName = mNameBox.Text.Trim() };
			// Each row's Tag holds the condition object created by Add, so the template gets those
			// same instances rather than values re-read from the list text.
			foreach (ListViewItem row in mConditionList.Items)
				item.ItemConditions.Add((AttributeTemplateItemCondition)row.Tag);
			AttributeTemplate template = new AttributeTemplate
			{
				TemplateName = item.ItemName,
				Colour = mColourButton.BackColor,
				Transparency = (byte)mTransparencyBox.Value
			};
			// The template always holds exactly one component wrapping that item.
			template.ListOfComponents.Add(new AttributeTemplateComponent { AttributeTemplateItem = item });
			return template;
		}

		private void ApplyButton_Click(object sender, EventArgs e)
		{
			AttributeTemplate template = CreateTemplate();
			// With no subscriber nothing happens, and the form stays open either way, so several
			// templates can be tried in turn.
			if (template != null && ApplyClicked != null)
				ApplyClicked(this, new ApplyTemplateEventArgs(template));
		}

		private void SaveButton_Click(object sender, EventArgs e)
		{
			AttributeTemplate template = CreateTemplate();
			if (template == null)
				return;
			// The template name becomes the file name, so a name such as "Level:2" is refused.
			if (template.TemplateName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
			{
				MessageBox.Show(this, "The name cannot be used as a file name.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			Directory.CreateDirectory(TemplateFolder);
			template.Write(Path.Combine(TemplateFolder, template.TemplateName + ".xml"));
		}
	}
}
