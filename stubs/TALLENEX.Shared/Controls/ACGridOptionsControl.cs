// Stand-in for the maker's TALLENEX.Shared.Controls: ACGridOptionsControl, a panel with a grid-options toolbar acting on its bound grid.
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using TALLENEX.Shared.Controls.BaseControls;
using TALLENEX.Shared.Controls.Forms;
using TALLENEX.Shared.StruCad;

namespace TALLENEX.Shared.Controls
{
	/// <summary>
	/// Its toolbar "GridOptions" holds the popup "GridDropDown" with the tools FilterColumns, RowSummaries, ShowHideColumns,
	/// ResetSortOrder, SaveGrid, LoadGrid, ResetGridLayouts, Export, CopyToClipboard, PrintPreview and the (hidden) SavedFilters
	/// menu; derived panels add their own.
	/// </summary>
	public class ACGridOptionsControl : BaseControl
	{
		private const string LayoutFilter = "Grid Layout File (*.grid)|*.grid|All files (*.*)|*.*";
		private readonly IContainer mGridOptionsComponents = new Container();
		protected UltraToolbarsManager mGridOptionsToolbarsManager;

		public ACGridOptionsControl()
		{
			mGridOptionsToolbarsManager = new UltraToolbarsManager(mGridOptionsComponents) { DockWithinContainer = this };
			var dropDown = new PopupMenuTool("GridDropDown");
			var savedFilters = new PopupMenuTool("SavedFilters");
			savedFilters.SharedProps.Visible = false;
			ToolBase[] tools = { new StateButtonTool("FilterColumns"), new StateButtonTool("RowSummaries"), new ButtonTool("ShowHideColumns"),
				new ButtonTool("ResetSortOrder"), new ButtonTool("SaveGrid"), new ButtonTool("LoadGrid"), new ButtonTool("ResetGridLayouts"),
				new ButtonTool("Export"), new ButtonTool("CopyToClipboard"), new ButtonTool("PrintPreview"), savedFilters };
			mGridOptionsToolbarsManager.Tools.Add(dropDown);
			foreach (ToolBase tool in tools)
			{
				tool.SharedProps.Caption = StruCad.SystemStringHandler.GetLocalisedEnumValue(tool.Key);
				mGridOptionsToolbarsManager.Tools.Add(tool);
				dropDown.Tools.AddTool(tool.Key);
			}
			dropDown.SharedProps.Caption = "Grid";
			var toolbar = new UltraToolbar("GridOptions");
			mGridOptionsToolbarsManager.Toolbars.Add(toolbar);
			toolbar.Tools.AddTool("GridDropDown");
			mGridOptionsToolbarsManager.ToolClick += GridOptionsToolClick;
		}

		public UltraToolbarsManager ToolbarsManager => mGridOptionsToolbarsManager;

		public PopupMenuTool PopupMenu => (PopupMenuTool)mGridOptionsToolbarsManager.Tools["GridDropDown"];

		/// <summary>The grid the tools act on.</summary>
		public UltraGrid BoundGrid { get; set; }

		public bool ResetGridLayoutsVisible
		{
			get => mGridOptionsToolbarsManager.Tools["ResetGridLayouts"].SharedProps.Visible;
			set => SetToolVisible("ResetGridLayouts", value);
		}

		public void SetToolVisible(string key, bool visible) => mGridOptionsToolbarsManager.Tools[key].SharedProps.Visible = visible;

		/// <summary>True while the FilterColumns tool has row filtering switched on.</summary>
		public bool FilterColumnsEnabled => ((StateButtonTool)mGridOptionsToolbarsManager.Tools["FilterColumns"]).Checked;

		/// <summary>Asks for a file and saves the bound grid's layout to it.</summary>
		public virtual void userSaveGridLayout()
		{
			using (var dialog = new SaveFileDialog { Filter = LayoutFilter })
				if (dialog.ShowDialog() == DialogResult.OK)
					SaveGridLayout(dialog.FileName);
		}

		/// <summary>Asks for a file saved by SaveGridLayout and applies it to the bound grid.</summary>
		public virtual void userLoadGridLayout()
		{
			using (var dialog = new OpenFileDialog { Filter = LayoutFilter })
				if (dialog.ShowDialog() == DialogResult.OK)
					LoadGridLayout(dialog.FileName);
		}

		/// <summary>
		/// Writes each band's header placement and each column's hidden state and width, one line each, to the file
		/// (a bare file name goes to the grid layouts folder in the temporary folder).
		/// </summary>
		protected void SaveGridLayout(string fileName)
		{
			if (BoundGrid == null)
				return;
			fileName = LayoutPath(fileName);
			Directory.CreateDirectory(Path.GetDirectoryName(fileName));
			File.WriteAllLines(fileName, BoundGrid.DisplayLayout.Bands.Cast<UltraGridBand>().SelectMany(band =>
				new[] { string.Join("\t", "B", band.Key, band.Override.HeaderPlacement) }.Concat(
				band.Columns.Select(column => string.Join("\t", "C", band.Key, column.Key, column.Hidden, column.Width)))));
		}

		/// <summary>Applies a file written by SaveGridLayout to the bands and columns it names; false when there is no such file.</summary>
		protected bool LoadGridLayout(string fileName)
		{
			fileName = LayoutPath(fileName);
			if (BoundGrid == null || !File.Exists(fileName))
				return false;
			foreach (string[] field in File.ReadAllLines(fileName).Select(line => line.Split('\t')))
			{
				UltraGridBand band = BoundGrid.DisplayLayout.Bands.Cast<UltraGridBand>().FirstOrDefault(b => field.Length > 2 && b.Key == field[1]);
				if (band == null)
					continue;
				if (field[0] == "B")
					band.Override.HeaderPlacement = (HeaderPlacement)Enum.Parse(typeof(HeaderPlacement), field[2]);
				else if (field.Length == 5 && band.Columns[field[2]] is UltraGridColumn column)
				{
					column.Hidden = bool.Parse(field[3]);
					column.Width = int.Parse(field[4]);
				}
			}
			return true;
		}

		private static string LayoutPath(string fileName) =>
			Path.IsPathRooted(fileName) ? fileName : Path.Combine(ApplicationFolders.GetTemporaryFolder(), Constants.Directories.GridLayouts, fileName);

		protected virtual void OnResetGridLayout() => ResetLayout();

		/// <summary>Shows every column and clears the sorting and filters of the bound grid.</summary>
		protected void ResetLayout()
		{
			if (BoundGrid == null)
				return;
			foreach (UltraGridBand band in BoundGrid.DisplayLayout.Bands)
			{
				foreach (UltraGridColumn column in band.Columns)
					column.Hidden = false;
				band.SortedColumns.Clear();
				foreach (ColumnFilter filter in band.ColumnFilters)
					filter.ClearFilterConditions();
			}
		}

		protected virtual void RowSummaries(bool show)
		{
			if (BoundGrid != null)
				foreach (UltraGridBand band in BoundGrid.DisplayLayout.Bands)
					foreach (UltraGridColumn column in band.Columns)
						column.AllowRowSummaries = show ? AllowRowSummaries.True : AllowRowSummaries.False;
		}

		protected virtual void ShowHideColumns()
		{
			if (BoundGrid != null)
				using (var form = new GridOptionsForm(BoundGrid))
					form.ShowDialog(this);
		}

		private void GridOptionsToolClick(object sender, ToolClickEventArgs e)
		{
			switch (e.Tool.Key)
			{
				case "FilterColumns":
					if (BoundGrid != null)
					{
						// The columns too, as a column's own setting outranks the grid's.
						DefaultableBoolean filtering = ((StateButtonTool)e.Tool).Checked ? DefaultableBoolean.True : DefaultableBoolean.False;
						BoundGrid.DisplayLayout.Override.AllowRowFiltering = filtering;
						foreach (UltraGridBand band in BoundGrid.DisplayLayout.Bands)
							foreach (UltraGridColumn column in band.Columns)
								column.AllowRowFiltering = filtering;
					}
					break;
				case "RowSummaries":
					RowSummaries(((StateButtonTool)e.Tool).Checked);
					break;
				case "ShowHideColumns":
					ShowHideColumns();
					break;
				case "ResetSortOrder":
					if (BoundGrid != null)
						foreach (UltraGridBand band in BoundGrid.DisplayLayout.Bands)
							band.SortedColumns.Clear();
					break;
				case "SaveGrid":
					userSaveGridLayout();
					break;
				case "LoadGrid":
					userLoadGridLayout();
					break;
				case "ResetGridLayouts":
					OnResetGridLayout();
					break;
				case "Export":
					if (BoundGrid != null)
						using (var dialog = new SaveFileDialog { Filter = "Text (Tab delimited) (*.txt)|*.txt|All files (*.*)|*.*" })
							if (dialog.ShowDialog() == DialogResult.OK)
								File.WriteAllLines(dialog.FileName, GridLines(false));
					break;
				case "CopyToClipboard":
					if (BoundGrid != null)
						Clipboard.SetText(string.Join(Environment.NewLine, GridLines(true)));
					break;
				case "PrintPreview":
					if (BoundGrid != null)
						PrintPreview(GridLines(false));
					break;
			}
		}

		/// <summary>The header captions and the cell texts of the shown columns, tab separated, a line a row (only the selected rows when asked and there are some).</summary>
		private string[] GridLines(bool selectedOnly)
		{
			UltraGridBand band = BoundGrid.DisplayLayout.Bands.Count > 0 ? BoundGrid.DisplayLayout.Bands[0] : null;
			if (band == null)
				return new string[0];
			UltraGridColumn[] columns = band.Columns.Where(c => !c.Hidden).ToArray();
			var rows = selectedOnly && BoundGrid.Selected.Rows.Count > 0 ? BoundGrid.Selected.Rows.ToArray()
				: BoundGrid.Rows.Cast<UltraGridRow>().Where(r => !r.Hidden && !r.IsFilteredOut).ToArray();
			return new[] { string.Join("\t", columns.Select(c => c.Header.Caption)) }
				.Concat(rows.Select(row => string.Join("\t", columns.Select(c => row.Cells[c].Text)))).ToArray();
		}

		/// <summary>Previews the lines as printed pages.</summary>
		private void PrintPreview(string[] lines)
		{
			int next = 0;
			using (var document = new System.Drawing.Printing.PrintDocument())
			using (var font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 8f))
			using (var preview = new PrintPreviewDialog { Document = document, StartPosition = FormStartPosition.CenterScreen })
			{
				document.BeginPrint += (s, e) => next = 0;
				document.PrintPage += (s, e) =>
				{
					float y = e.MarginBounds.Top;
					for (; next < lines.Length && y + font.Height <= e.MarginBounds.Bottom; next++, y += font.Height)
						e.Graphics.DrawString(lines[next].Replace("\t", "   "), font, System.Drawing.Brushes.Black, e.MarginBounds.Left, y);
					e.HasMorePages = next < lines.Length;
				};
				preview.ShowDialog(this);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				mGridOptionsComponents.Dispose();
			base.Dispose(disposing);
		}
	}
}
