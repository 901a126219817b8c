/*
 * Builds a fixed-size dialog that works in two modes. The model constructor lists the model's
 * attribute definitions sorted by name and fills in the current Windows user name as creator. The
 * chart constructor shows one chart's stored values with every field locked. Both go through the
 * private title constructor, which lays out the caption and control rows and the OK and Cancel
 * buttons. After the dialog closes with OK, the caller reads the four getters. The OK handler
 * allows that only once an attribute is selected.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using TALLENEX.Shared.Controls.Forms;

namespace TALLENEX.Applications.StruWalker.Controls
{
	/// <summary>
	/// The summary of a Gantt chart: the attribute whose values become its tasks, who made it, a
	/// description and notes. Given a model it asks for a new chart's summary; given a chart it
	/// shows that chart's summary read-only.
	/// </summary>
	public class GanttChartSummaryForm : BaseForm
	{
		/// <summary>
		/// DropDownList keeps the choice to the added items, so SelectedItem is always one of the
		/// listed definitions or null.
		/// </summary>
		private readonly ComboBox mAttributeCombo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 260 };
		private readonly TextBox mCreatedByBox = new TextBox { Width = 260 };
		private readonly TextBox mDescriptionBox = new TextBox { Width = 260 };
		private readonly TextBox mNotesBox = new TextBox { Width = 260, Height = 80, Multiline = true, ScrollBars = ScrollBars.Vertical };

		public GanttChartSummaryForm(StruWalkerModel model)
			: this("New Gantt chart")
		{
			// No item is selected here, so OK is refused until the user picks one. An empty model
			// leaves the list empty, and the dialog can then only be cancelled.
			mAttributeCombo.Items.AddRange(model.AttributeDefinitions.OrderBy(a => a.Name).ToArray());
			mCreatedByBox.Text = Environment.UserName;
		}

		public GanttChartSummaryForm(GanttChartDocument chart)
			: this("Gantt chart summary")
		{
			// The chart's attribute is the only item and is selected, so SelectedAttribute returns
			// it and the OK check passes.
			mAttributeCombo.Items.Add(chart.BaseAttribute);
			mAttributeCombo.SelectedIndex = 0;
			mCreatedByBox.Text = chart.CreatedBy;
			mDescriptionBox.Text = chart.Description;
			mNotesBox.Text = chart.Notes;
			// A disabled combo and read-only boxes still return their contents, so the getters
			// give back the chart's stored values.
			mAttributeCombo.Enabled = false;
			mCreatedByBox.ReadOnly = mDescriptionBox.ReadOnly = mNotesBox.ReadOnly = true;
		}

		private GanttChartSummaryForm(string title)
		{
			Text = title;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;

			Button okButton = new Button { Text = "OK" };
			okButton.Click += OkButton_Click;
			// Cancel closes the dialog through its DialogResult. OK has none, so only
			// OkButton_Click can close the dialog with OK.
			Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
			// Enter runs the OK check and Escape presses Cancel.
			AcceptButton = okButton;
			CancelButton = cancelButton;

			TableLayoutPanel table = new TableLayoutPanel { AutoSize = true, ColumnCount = 2, Padding = new Padding(8) };
			AddRow(table, "Attribute", mAttributeCombo);
			AddRow(table, "Created by", mCreatedByBox);
			AddRow(table, "Description", mDescriptionBox);
			AddRow(table, "Notes", mNotesBox);
			FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true };
			buttons.Controls.AddRange(new Control[] { okButton, cancelButton });
			// The buttons go in the second column of the row after the last field, because AddRow
			// leaves RowCount one past its last row.
			table.Controls.Add(buttons, 1, table.RowCount);
			Controls.Add(table);
		}

		public AttributeDefinition SelectedAttribute
		{
			get { return mAttributeCombo.SelectedItem as AttributeDefinition; }
		}

		public string CreatedBy
		{
			get { return mCreatedByBox.Text; }
		}

		public string Description
		{
			get { return mDescriptionBox.Text; }
		}

		public string Notes
		{
			get { return mNotesBox.Text; }
		}

		/// <summary>
		/// Puts the caption in column 0 and the control in column 1 of row RowCount, then advances
		/// RowCount so the next call starts a new row. Example: starting at 0, the four calls fill
		/// rows 0 to 3 and leave RowCount at 4 for the buttons.
		/// </summary>
		private static void AddRow(TableLayoutPanel table, string caption, Control control)
		{
			table.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left }, 0, table.RowCount);
			table.Controls.Add(control, 1, table.RowCount);
			table.RowCount++;
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			// Setting DialogResult closes a modal form, so returning without setting it keeps the
			// dialog open for another try.
			if (SelectedAttribute == null)
			{
				MessageBox.Show(this, "Choose the attribute the chart's tasks are made from.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			DialogResult = DialogResult.OK;
		}
	}
}
