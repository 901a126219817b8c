// Stand-in for the maker's TALLENEX.Shared.Controls.Forms: GridOptionsForm, the dialog that shows or hides a grid's columns.
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace TALLENEX.Shared.Controls.Forms
{
	public class GridOptionsForm : BaseForm
	{
		private readonly UltraGrid mGrid;
		private readonly CheckedListBox mColumnList = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };

		/// <summary>Lists the columns of the grid's first band, ticked when shown; OK applies the ticks.</summary>
		public GridOptionsForm(UltraGrid grid)
		{
			mGrid = grid;
			Text = StruCad.StruCadSystemStrings.FilterColumns;
			StartPosition = FormStartPosition.CenterParent;
			var ok = new Button { Text = StruCad.StruCadSystemStrings.OKCaption, DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
			Controls.Add(mColumnList);
			Controls.Add(ok);
			AcceptButton = ok;
			if (grid.DisplayLayout.Bands.Count > 0)
				foreach (UltraGridColumn column in grid.DisplayLayout.Bands[0].Columns)
					mColumnList.Items.Add(new ColumnItem(column), !column.Hidden);
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			if (DialogResult == DialogResult.OK)
				for (int i = 0; i < mColumnList.Items.Count; i++)
					((ColumnItem)mColumnList.Items[i]).Column.Hidden = !mColumnList.GetItemChecked(i);
			base.OnFormClosed(e);
		}

		private class ColumnItem
		{
			public ColumnItem(UltraGridColumn column) => Column = column;
			public UltraGridColumn Column { get; }
			public override string ToString() => Column.Header.Caption;
		}
	}
}
