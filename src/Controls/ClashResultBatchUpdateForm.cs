/*
 * Lets the user pick one editable column and a value, then writes that value into the column on
 * each target row. On opening, the picker is filled with those of the four editable columns that
 * exist in the grid's first band, and the first one is selected. Selecting it fires the handler
 * that fills the value box from that column's list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

using TALLENEX.Shared.Controls;
using TALLENEX.Shared.Controls.Forms;

namespace TALLENEX.Applications.StruWalker.Controls
{
	/// <summary>
	/// Sets one column of the clash results grid (status, visible, assigned to or notes) to one
	/// value on every selected result row, or on every row when none is selected. The values go
	/// into the grid's cells; the caller's UpdateData commits them to the results.
	/// </summary>
	public class ClashResultBatchUpdateForm : BaseFormLite
	{
		/// <summary>
		/// Keys of the grid columns this form may write to; a key that the grid lacks is left out
		/// of the picker.
		/// </summary>
		private static readonly string[] EditableColumnKeys = { "StatusText", "VisibleText", "AssignedTo", "Notes" };

		private readonly ACUltraGrid mGrid;
		private readonly ComboBox mColumnCombo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200, FormattingEnabled = true };
		private readonly ComboBox mValueCombo = new ComboBox { Width = 200 };

		public ClashResultBatchUpdateForm(ACUltraGrid grid)
		{
			mGrid = grid;
			Text = "Batch update";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;

			foreach (string key in EditableColumnKeys)
			{
				if (grid.DisplayLayout.Bands[0].Columns.Exists(key))
					mColumnCombo.Items.Add(grid.DisplayLayout.Bands[0].Columns[key]);
			}
			// The picker holds the column objects themselves, and this handler shows their header
			// captions instead of their type names.
			mColumnCombo.Format += (s, e) => e.Value = ((UltraGridColumn)e.ListItem).Header.Caption;
			mColumnCombo.SelectedIndexChanged += ColumnCombo_SelectedIndexChanged;

			Button okButton = new Button { Text = "OK" };
			okButton.Click += OkButton_Click;
			Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
			AcceptButton = okButton;
			CancelButton = cancelButton;
			TableLayoutPanel table = new TableLayoutPanel { AutoSize = true, ColumnCount = 2, Padding = new Padding(8) };
			table.Controls.Add(new Label { Text = "Column", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
			table.Controls.Add(mColumnCombo, 1, 0);
			table.Controls.Add(new Label { Text = "Value", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
			table.Controls.Add(mValueCombo, 1, 1);
			FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true };
			buttons.Controls.AddRange(new Control[] { okButton, cancelButton });
			table.Controls.Add(buttons, 1, 2);
			Controls.Add(table);
			// Selecting here, after the handler is hooked, fills the value box for the first
			// column at once.
			if (mColumnCombo.Items.Count > 0)
				mColumnCombo.SelectedIndex = 0;
		}

		private IEnumerable<UltraGridRow> TargetRows
		{
			// Selected rows take precedence; with none selected, every top-level row of the grid
			// is a target.
			get { return mGrid.Selected.Rows.Count > 0 ? mGrid.Selected.Rows.Cast<UltraGridRow>() : mGrid.Rows.Cast<UltraGridRow>(); }
		}

		/// <summary>
		/// A column whose cells offer a list (status, visible) offers the same list here.
		/// </summary>
		private void ColumnCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			UltraGridColumn column = (UltraGridColumn)mColumnCombo.SelectedItem;
			UltraGridRow row = TargetRows.FirstOrDefault();
			// The list is looked up on the first target row's cell, then on the column. Having no
			// rows, or a list that is not a ValueList, counts as no list.
			ValueList list = row == null ? null : (row.Cells[column.Key].ValueList ?? column.ValueList) as ValueList;
			mValueCombo.Items.Clear();
			mValueCombo.Text = string.Empty;
			// Without a list the value box takes free text; with one the user must pick from it,
			// starting on its first entry.
			mValueCombo.DropDownStyle = list == null ? ComboBoxStyle.Simple : ComboBoxStyle.DropDownList;
			if (list != null)
			{
				mValueCombo.Items.AddRange(list.ValueListItems.Select(i => i.DisplayText).ToArray());
				if (mValueCombo.Items.Count > 0)
					mValueCombo.SelectedIndex = 0;
			}
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			UltraGridColumn column = mColumnCombo.SelectedItem as UltraGridColumn;
			if (column != null)
			{
				// The rows are copied to a list first, so the set of targets stays fixed while
				// cells change. The text from the value box is what goes into each cell.
				foreach (UltraGridRow row in TargetRows.ToList())
					row.Cells[column.Key].Value = mValueCombo.Text;
			}
			// OK is set even when no column was chosen, and in that case nothing was written.
			DialogResult = DialogResult.OK;
		}
	}
}
