// Stand-in for the maker's TALLENEX.Shared.Controls: ACGridOptionsControl, a panel with a grid-options toolbar acting on its bound grid.
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using TALLENEX.Shared.Controls.BaseControls;
using TALLENEX.Shared.Controls.Forms;

namespace TALLENEX.Shared.Controls
{
	/// <summary>
	/// Its toolbar "GridOptions" holds the popup "GridDropDown" with the tools FilterColumns, RowSummaries, ShowHideColumns,
	/// ResetSortOrder, SaveGrid, LoadGrid, ResetGridLayouts and the (hidden) SavedFilters menu; derived panels add their own.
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
				new ButtonTool("ResetSortOrder"), new ButtonTool("SaveGrid"), new ButtonTool("LoadGrid"), new ButtonTool("ResetGridLayouts"), savedFilters };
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

		/// <summary>Asks for a file and writes each column's band, key, hidden state and width to it.</summary>
		public virtual void userSaveGridLayout()
		{
			using (var dialog = new SaveFileDialog { Filter = LayoutFilter })
				if (BoundGrid != null && dialog.ShowDialog() == DialogResult.OK)
					File.WriteAllLines(dialog.FileName, BoundGrid.DisplayLayout.Bands.Cast<UltraGridBand>().SelectMany(band =>
						band.Columns.Select(column => string.Join("\t", band.Key, column.Key, column.Hidden, column.Width))));
		}

		/// <summary>Asks for a file written by userSaveGridLayout and applies it to the columns it names.</summary>
		public virtual void userLoadGridLayout()
		{
			using (var dialog = new OpenFileDialog { Filter = LayoutFilter })
			{
				if (BoundGrid == null || dialog.ShowDialog() != DialogResult.OK)
					return;
				foreach (string[] field in File.ReadAllLines(dialog.FileName).Select(line => line.Split('\t')).Where(field => field.Length == 4))
				{
					UltraGridColumn column = BoundGrid.DisplayLayout.Bands.Cast<UltraGridBand>().FirstOrDefault(band => band.Key == field[0])?.Columns[field[1]];
					if (column != null)
					{
						column.Hidden = bool.Parse(field[2]);
						column.Width = int.Parse(field[3]);
					}
				}
			}
		}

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
				band.ColumnFilters.ClearAllFilters();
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
						BoundGrid.DisplayLayout.Override.AllowRowFiltering = ((StateButtonTool)e.Tool).Checked ? DefaultableBoolean.True : DefaultableBoolean.False;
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
