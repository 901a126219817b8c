/*
 * Lists one grid row per weld of an assembly and keeps row selection and each weld's Selected flag
 * in step both ways. PopulateDataSource and SelectEntity push weld state into the rows with
 * mSelecting raised, so Grid_SelectionChanged ignores those changes. A user's selection flows back
 * onto each row's tagged Weld, after which AssemblyWelding redraws its view.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using Infragistics.Win.UltraWinToolbars;
using TALLENEX.Shared.Utility;

namespace TALLENEX.Applications.StruWalker.Controls.Welding
{
	/// <summary>
	/// The welds of the assembly being welded, one row each; selecting rows selects the welds.
	/// </summary>
	public class WeldGridControl : UserControl
	{
		private const string PopupMenuKey = "WeldGridPopupMenu";

		private readonly DataGridView mGrid;
		/// <summary>
		/// Set while code changes rows, so a rebuild never copies half-built row state back onto
		/// the welds or redraws once per row.
		/// </summary>
		private bool mSelecting;

		public WeldGridControl()
		{
			mGrid = new DataGridView
			{
				Dock = DockStyle.Fill,
				ReadOnly = true,
				AllowUserToAddRows = false,
				AllowUserToDeleteRows = false,
				RowHeadersVisible = false,
				SelectionMode = DataGridViewSelectionMode.FullRowSelect,
				AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
			};
			mGrid.Columns.Add("MainPart", "Main Part");
			mGrid.Columns.Add("SecondaryPart", "Secondary Part");
			mGrid.Columns.Add("Status", "Status");
			mGrid.Columns.Add("Errors", "Errors");
			mGrid.Columns.Add("Type", "Type");
			mGrid.Columns.Add("Size", "Size");
			mGrid.Columns.Add("Length", "Length");
			mGrid.Columns.Add("ShopWeld", "Shop Weld");
			mGrid.SelectionChanged += Grid_SelectionChanged;
			Controls.Add(mGrid);
		}

		public AssemblyWelding AssemblyWelding { get; set; }

		public void PopulateDataSource(Assembly assembly)
		{
			mSelecting = true;
			try
			{
				// Clearing first makes every call a full rebuild, so a null assembly leaves an
				// empty grid rather than stale rows.
				mGrid.Rows.Clear();
				if (assembly == null)
					return;
				foreach (Weld weld in assembly.Entities.OfType<Weld>())
				{
					// The above path is preferred for the type, size and length columns; with
					// neither path those three cells stay empty.
					WeldPath path = weld.AbovePath ?? weld.BelowPath;
					int index = mGrid.Rows.Add(PartText(weld.MainPart), PartText(weld.SecondaryPart), Weld.FormatStatus(weld.Status), weld.ErrorCount,
						path != null ? path.WeldType.ToString() : string.Empty, path != null ? path.Size.ToString() : string.Empty,
						path != null ? ((Length)AssemblyWelding.PathLength(path)).ToString() : string.Empty, weld.ShopWeld);
					// The Tag is the only link from a row back to its weld, and both selection
					// paths rely on it.
					mGrid.Rows[index].Tag = weld;
					mGrid.Rows[index].Selected = weld.Selected;
				}
			}
			finally
			{
				mSelecting = false;
			}
		}

		private string PartText(Entity part)
		{
			if (part == null)
				return string.Empty;
			// Falls back to the part's name when AssemblyWelding is unset or gives no mark.
			return (AssemblyWelding != null ? AssemblyWelding.GetPartMark(part) : null) ?? part.Name;
		}

		/// <summary>Shows the welds again after they changed.</summary>
		public void OnWeldEvent(object sender, EventArgs e)
		{
			if (AssemblyWelding != null)
				PopulateDataSource(AssemblyWelding.CurrentAssembly);
		}

		public void EnsureEditExit()
		{
			mGrid.EndEdit();
		}

		/// <summary>Selects the entity's row (only); null clears the selection.</summary>
		public void SelectEntity(Entity entity)
		{
			mSelecting = true;
			try
			{
				// Compares references, so only a row tagged with that very object is selected; the
				// raised flag leaves the welds' Selected values unchanged.
				foreach (DataGridViewRow row in mGrid.Rows)
					row.Selected = entity != null && row.Tag == entity;
			}
			finally
			{
				mSelecting = false;
			}
		}

		/// <summary>Gives the grid a context menu of the weld tools the ribbon has.</summary>
		public void SetContextMenu(UltraToolbarsManager toolbarsManager)
		{
			// Built once per toolbars manager under a fixed key, and tools missing from the ribbon
			// are left out; later calls only attach the existing menu to the grid again.
			if (!toolbarsManager.Tools.Exists(PopupMenuKey))
			{
				PopupMenuTool menu = new PopupMenuTool(PopupMenuKey);
				toolbarsManager.Tools.Add(menu);
				foreach (string key in new[] { "Delete Selected", "Delete All" })
				{
					if (toolbarsManager.Tools.Exists(key))
						menu.Tools.AddTool(key);
				}
			}
			toolbarsManager.SetContextMenuUltra(mGrid, PopupMenuKey);
		}

		private void Grid_SelectionChanged(object sender, EventArgs e)
		{
			if (mSelecting)
				return;
			foreach (DataGridViewRow row in mGrid.Rows)
			{
				Weld weld = row.Tag as Weld;
				if (weld != null)
					weld.Selected = row.Selected;
			}
			if (AssemblyWelding != null)
				AssemblyWelding.InvalidateView();
		}
	}
}
