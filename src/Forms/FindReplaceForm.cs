/*
 * Offers only string attributes that are user attributes or have no key, sorted by name. Replace
 * all walks every entity and assembly of every model and rewrites each value of the chosen
 * attribute that contains the find text. The find text is matched literally, with or without case,
 * and the label reports how many values changed.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using TALLENEX.Applications.StruWalker.Controls;
using TALLENEX.Shared.Controls;
using TALLENEX.Shared.Controls.Forms;

namespace TALLENEX.Applications.StruWalker.Forms
{
	/// <summary>
	/// Finds text in the values of an editable text attribute (a user attribute, or one without a
	/// key) of the model data grid and replaces it in every entity and assembly of the document.
	/// The grid is rebuilt by the caller afterwards.
	/// </summary>
	public class FindReplaceForm : BaseFormLite
	{
		private readonly StruWalkerDocument mDocument;
		private readonly ComboBox mAttributeCombo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 220 };
		private readonly TextBox mFindBox = new TextBox { Width = 220 };
		private readonly TextBox mReplaceBox = new TextBox { Width = 220 };
		private readonly CheckBox mMatchCaseBox = new CheckBox { Text = "Match case", AutoSize = true };
		private readonly Label mResultLabel = new Label { AutoSize = true };

		public FindReplaceForm(StruWalkerDocument document, ACUltraGrid grid)
		{
			mDocument = document;
			Text = "Find and replace";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;

			mAttributeCombo.Items.AddRange(document.GetAllUniqueAttributes()
				.Where(a => a.DataType == typeof(string) && (a.Key == null || a.Key.StartsWith("EUA")))
				.OrderBy(a => a.Name).ToArray());
			// With no eligible attribute nothing is selected, and Replace all then returns without
			// doing anything.
			if (mAttributeCombo.Items.Count > 0)
				mAttributeCombo.SelectedIndex = 0;

			Button replaceButton = new Button { Text = "Replace all", AutoSize = true };
			replaceButton.Click += ReplaceButton_Click;
			Button closeButton = new Button { Text = "Close", DialogResult = DialogResult.Cancel };
			AcceptButton = replaceButton;
			CancelButton = closeButton;
			TableLayoutPanel table = new TableLayoutPanel { AutoSize = true, ColumnCount = 2, Padding = new Padding(8) };
			table.Controls.Add(new Label { Text = "Attribute", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
			table.Controls.Add(mAttributeCombo, 1, 0);
			table.Controls.Add(new Label { Text = "Find", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
			table.Controls.Add(mFindBox, 1, 1);
			table.Controls.Add(new Label { Text = "Replace with", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 2);
			table.Controls.Add(mReplaceBox, 1, 2);
			table.Controls.Add(mMatchCaseBox, 1, 3);
			table.Controls.Add(mResultLabel, 1, 4);
			FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true };
			buttons.Controls.AddRange(new Control[] { replaceButton, closeButton });
			table.Controls.Add(buttons, 1, 5);
			Controls.Add(table);
		}

		private void ReplaceButton_Click(object sender, EventArgs e)
		{
			AttributeDefinition attribute = mAttributeCombo.SelectedItem as AttributeDefinition;
			// An empty find text is ignored, since it would match every value.
			if (attribute == null || mFindBox.Text.Length == 0)
				return;
			// Escaping makes the text literal, so "a.b" matches only "a.b" and not "axb". Leaving
			// Match case off adds IgnoreCase.
			Regex find = new Regex(Regex.Escape(mFindBox.Text), mMatchCaseBox.Checked ? RegexOptions.None : RegexOptions.IgnoreCase);
			int count = 0;
			foreach (StruWalkerModel model in mDocument.Models)
			{
				foreach (AttributeOwner owner in model.Entities.Cast<AttributeOwner>().Concat(model.Assemblies))
				{
					string value = null;
					// Owners that lack the attribute or hold a null value are skipped.
					if (owner.GetAttribute(attribute, ref value) && value != null && find.IsMatch(value))
					{
						// Every occurrence in the value is replaced. "$" is doubled so the
						// replacement goes in literally, e.g. "$1" stays "$1" instead of naming a
						// group.
						owner.SetAttribute(attribute, find.Replace(value, mReplaceBox.Text.Replace("$", "$$")));
						// This counts values changed, not occurrences, so "a-a" with find text "a"
						// counts once.
						count++;
					}
				}
			}
			mResultLabel.Text = count + " values replaced.";
		}
	}
}
