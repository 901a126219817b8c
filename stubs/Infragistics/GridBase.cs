// Stand-in for Infragistics Infragistics.Win.UltraWinGrid: the grid control; it binds a data source into bands, rows and cells and shows them in an inner DataGridView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	public class UltraGridBase : Control, ISupportInitialize
	{
		internal readonly DataGridView View;
		private object mDataSource;
		private string mDataMember = "";
		private UltraGridRow mActiveRow;
		private UltraGridCell mActiveCell;
		private readonly List<UltraGridRow> mShown = new List<UltraGridRow>();
		private readonly HashSet<UltraGridRow> mPending = new HashSet<UltraGridRow>();
		private IBindingList mWatchedList;
		private Infragistics.Win.UltraWinDataSource.UltraDataSource mWatchedSource;
		private bool mRefreshQueued;
		private bool mSyncing;
		private int mUpdateDepth;

		public UltraGridBase()
		{
			DisplayLayout = new UltraGridLayout(this);
			Selected = new Selected(this);
			View = new DataGridView
			{
				Dock = DockStyle.Fill, VirtualMode = true, AllowUserToAddRows = false, AllowUserToResizeRows = false,
				AutoGenerateColumns = false, RowHeadersWidth = 36, BackgroundColor = SystemColors.Window
			};
			View.CellValueNeeded += View_CellValueNeeded;
			View.CellValuePushed += View_CellValuePushed;
			View.SelectionChanged += View_SelectionChanged;
			View.CurrentCellChanged += View_CurrentCellChanged;
			View.CellClick += View_CellClick;
			View.MouseClick += View_MouseClick;
			View.ColumnHeaderMouseClick += View_ColumnHeaderMouseClick;
			View.CellBeginEdit += View_CellBeginEdit;
			View.CellValidating += View_CellValidating;
			View.CellEndEdit += View_CellEndEdit;
			View.UserDeletingRow += View_UserDeletingRow;
			View.CellPainting += View_CellPainting;
			View.CellContentClick += View_CellContentClick;
			View.DataError += (s, e) => e.ThrowException = false;
			View.CellMouseEnter += View_CellMouseEnter;
			View.CellMouseLeave += View_CellMouseLeave;
			View.MouseDown += (s, e) => OnMouseDown(e);
			View.MouseUp += (s, e) => OnMouseUp(e);
			View.Click += (s, e) => OnClick(e);
			View.KeyDown += View_KeyDown;
			View.CellFormatting += View_CellFormatting;
			View.ColumnWidthChanged += (s, e) => { if (!mSyncing && e.Column.Tag is UltraGridColumn column) column.Width = e.Column.Width; };
			ActiveRowScrollRegion = new RowScrollRegion(this);
			Controls.Add(View);
		}

		public UltraGridLayout DisplayLayout { get; }
		public IUIElementCreationFilter CreationFilter { get; set; }
		public Infragistics.Win.UltraWinCalcManager.UltraCalcManager CalcManager { get; set; }
		public GridKeyActionMappings KeyActionMappings { get; } = new GridKeyActionMappings();
		public RowScrollRegion ActiveRowScrollRegion { get; }
		public Selected Selected { get; }
		public RowsCollection Rows => DisplayLayout.Rows;
		public string DataMember { get => mDataMember; set { mDataMember = value ?? ""; Rebind(); } }
		public object DataSource { get => mDataSource; set { mDataSource = value; Rebind(); } }
		public void SetDataBinding(object dataSource, string dataMember) { mDataSource = dataSource; DataMember = dataMember; }

		public UltraGridRow ActiveRow
		{
			get => mActiveRow;
			set
			{
				if (mActiveRow == value) return;
				if (mActiveRow != null && mActiveRow != value) CommitRow(mActiveRow);
				mActiveRow = value;
				if (mActiveCell != null && mActiveCell.Row != value) mActiveCell = null;
				SyncCurrent();
			}
		}

		public UltraGridCell ActiveCell
		{
			get => mActiveCell;
			set
			{
				mActiveCell = value;
				if (value != null && mActiveRow != value.Row) { if (mActiveRow != null) CommitRow(mActiveRow); mActiveRow = value.Row; }
				SyncCurrent();
			}
		}

		public event InitializeLayoutEventHandler InitializeLayout;
		public event InitializeRowEventHandler InitializeRow;
		public event AfterSelectChangeEventHandler AfterSelectChange;
		public event CellEventHandler AfterCellUpdate;
		public event CellEventHandler CellChange;
		public event CellEventHandler ClickCellButton;
		public event CancelEventHandler BeforeEnterEditMode;
		public event EventHandler AfterEnterEditMode;
		public event BeforeExitEditModeEventHandler BeforeExitEditMode;
		public event EventHandler AfterExitEditMode;
		public event BeforeRowsDeletedEventHandler BeforeRowsDeleted;
		public event RowEventHandler AfterRowExpanded;
		public event RowEventHandler AfterRowCollapsed;
		public event RowEventHandler AfterRowUpdate;
		public event UIElementEventHandler MouseEnterElement;
		public event UIElementEventHandler MouseLeaveElement;
		public event AfterHeaderCheckStateChangedEventHandler AfterHeaderCheckStateChanged;

		/// <summary>Commits pending cell edits of every row to the data source.</summary>
		public void UpdateData()
		{
			if (View.IsCurrentCellInEditMode) View.EndEdit();
			foreach (UltraGridRow row in mPending.ToList()) CommitRow(row);
		}

		internal void MarkPending(UltraGridRow row) { mPending.Add(row); }

		private void CommitRow(UltraGridRow row)
		{
			if (!mPending.Remove(row)) return;
			(row.ListObject as IEditableObject)?.EndEdit();
			AfterRowUpdate?.Invoke(this, new RowEventArgs(row));
		}

		/// <summary>Reads the bound lists again (plain lists do not report changes) and redraws.</summary>
		public override void Refresh()
		{
			DisplayLayout.SourceVersion++;
			ForgetDeleted();
			RefreshView();
			base.Refresh();
		}

		public void BeginUpdate() { mUpdateDepth++; }
		public void EndUpdate() { if (mUpdateDepth > 0 && --mUpdateDepth == 0) RefreshView(); }
		/// <summary>
		/// The argument is ignored in this stub: the view is always refreshed once the update depth
		/// returns to zero, whereas the library's EndUpdate(bool) skips invalidating the control
		/// when it is passed false.
		/// </summary>
		public void EndUpdate(bool invalidate) { EndUpdate(); }

		/// <summary>
		/// Only ExitEditMode and EnterEditMode do anything in this stub; every other
		/// UltraGridAction returns false and leaves the grid unchanged, whereas the library's grid
		/// carries out the other actions as well, such as moving between rows and cells. Because
		/// ProcessCmdKey routes key mappings through this method, mappings to any other action let
		/// the key fall through to the base handling.
		/// </summary>
		public virtual bool PerformAction(UltraGridAction action)
		{
			if (action == UltraGridAction.ExitEditMode) return View.EndEdit();
			if (action == UltraGridAction.EnterEditMode) return View.BeginEdit(true);
			return false;
		}

		public void BeginInit() { }
		public void EndInit() { }

		// ---- binding

		internal void Rebind()
		{
			if (mWatchedList != null) mWatchedList.ListChanged -= WatchedList_ListChanged;
			if (mWatchedSource != null) mWatchedSource.Changed -= WatchedSource_Changed;
			mWatchedList = null;
			mWatchedSource = mDataSource as Infragistics.Win.UltraWinDataSource.UltraDataSource;
			if (mWatchedSource != null) mWatchedSource.Changed += WatchedSource_Changed;
			mPending.Clear();
			mActiveRow = null;
			mActiveCell = null;
			Selected.Rows.ClearSilently();
			IList list = ResolveList();
			DisplayLayout.Bind(list);
			if (list is IBindingList bindingList)
			{
				mWatchedList = bindingList;
				bindingList.ListChanged += WatchedList_ListChanged;
			}
			if (list != null) InitializeLayout?.Invoke(this, new InitializeLayoutEventArgs(DisplayLayout));
			RefreshView();
		}

		private IList ResolveList()
		{
			if (mDataSource == null) return null;
			object source = mDataSource;
			if (source is System.Data.DataSet dataSet && mDataMember.Length == 0)
				source = dataSet.Tables.Count > 0 ? dataSet.Tables[0] : null;
			if (source == null) return null;
			return ListBindingHelper.GetList(source, mDataMember) as IList;
		}

		private void WatchedList_ListChanged(object sender, ListChangedEventArgs e)
		{
			if (e.ListChangedType == ListChangedType.ItemChanged) { View.Invalidate(); return; }
			SourceChanged();
		}

		private void WatchedSource_Changed(bool structural)
		{
			if (structural) SourceChanged();
			else View.Invalidate();
		}

		/// <summary>The source changed: rows (and bands, if their columns changed) are read again when next used, and the view is refreshed once.</summary>
		private void SourceChanged()
		{
			DisplayLayout.SourceVersion++;
			ScheduleView();
		}

		/// <summary>Refreshes the inner view once, after the current run of changes.</summary>
		internal void ScheduleView()
		{
			if (mRefreshQueued || !IsHandleCreated) return;
			mRefreshQueued = true;
			BeginInvoke((Action)(() => { mRefreshQueued = false; ForgetDeleted(); RefreshView(); }));
		}

		private void ForgetDeleted()
		{
			_ = Rows.Count;
			if (mActiveRow != null && mActiveRow.IsDeleted) { mActiveRow = null; mActiveCell = null; }
			Selected.Rows.RemoveDeleted();
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			RefreshView();
		}

		/// <summary>Reloads the rows from the bound lists, keeping the row objects whose list object is unchanged.</summary>
		internal void DataChanged()
		{
			DisplayLayout.SourceVersion++;
			ForgetDeleted();
			RefreshView();
		}

		internal void OnInitializeRow(UltraGridRow row, bool reInitialize)
		{
			InitializeRow?.Invoke(this, new InitializeRowEventArgs(row, reInitialize));
		}

		internal void OnCellUpdated(UltraGridCell cell)
		{
			CellChange?.Invoke(this, new CellEventArgs(cell));
			AfterCellUpdate?.Invoke(this, new CellEventArgs(cell));
			View.Invalidate();
		}

		internal void OnSelectChange(Type type)
		{
			ScheduleView();
			AfterSelectChange?.Invoke(this, new AfterSelectChangeEventArgs(type));
		}

		internal void OnExpandedChanged(UltraGridRow row)
		{
			ScheduleView();
			if (row.Expanded) AfterRowExpanded?.Invoke(this, new RowEventArgs(row));
			else AfterRowCollapsed?.Invoke(this, new RowEventArgs(row));
		}

		/// <summary>Deletes rows after asking BeforeRowsDeleted; returns false if cancelled.</summary>
		internal bool DeleteRows(UltraGridRow[] rows, bool prompt)
		{
			BeforeRowsDeletedEventArgs e = new BeforeRowsDeletedEventArgs(rows, prompt);
			BeforeRowsDeleted?.Invoke(this, e);
			if (e.Cancel) return false;
			if (e.DisplayPromptMsg && MessageBox.Show(this, "Delete " + rows.Length + " row(s)?", "Delete Rows", MessageBoxButtons.YesNo) != DialogResult.Yes)
				return false;
			foreach (UltraGridRow row in rows) row.ParentCollection.RemoveFromSource(row);
			DataChanged();
			return true;
		}

		// ---- display through the inner DataGridView

		internal UltraGridBand DisplayBand => DisplayLayout.Bands.Count > 0 ? DisplayLayout.Bands[0] : null;

		internal void RefreshView()
		{
			// Rows are made (and InitializeRow raised) when first shown or asked for, not while a form is still being built.
			if (mUpdateDepth > 0 || mSyncing || !IsHandleCreated) return;
			mSyncing = true;
			try
			{
				UltraGridBand band = DisplayBand;
				List<UltraGridColumn> columns = band == null ? new List<UltraGridColumn>() : band.VisibleColumns();
				bool rebuildColumns = View.Columns.Count != columns.Count;
				for (int i = 0; !rebuildColumns && i < columns.Count; i++) rebuildColumns = View.Columns[i].Tag != columns[i];
				if (rebuildColumns)
				{
					View.Rows.Clear();
					View.Columns.Clear();
					foreach (UltraGridColumn column in columns)
					{
						DataGridViewColumn viewColumn = column.IsCheckBox ? (DataGridViewColumn)new DataGridViewCheckBoxColumn()
							: column.Style == ColumnStyle.Button ? new DataGridViewButtonColumn()
							: column.IsImage ? new DataGridViewImageColumn { ImageLayout = DataGridViewImageCellLayout.Zoom } : new DataGridViewTextBoxColumn();
						viewColumn.Tag = column;
						viewColumn.Name = column.Key;
						View.Columns.Add(viewColumn);
					}
				}
				for (int i = 0; i < columns.Count; i++)
				{
					DataGridViewColumn viewColumn = View.Columns[i];
					UltraGridColumn column = columns[i];
					viewColumn.HeaderText = column.Header.Caption;
					viewColumn.ToolTipText = column.Header.ToolTipText ?? "";
					viewColumn.Width = Math.Max(column.Width, 20);
					// Text cells are checked when an edit starts (View_CellBeginEdit), as the column's state may change after this.
					viewColumn.ReadOnly = column.IsCheckBox && (column.IsReadOnly || column.CellActivation != Activation.AllowEdit);
					viewColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
					viewColumn.HeaderCell.SortGlyphDirection = column.SortIndicator == SortIndicator.Ascending ? SortOrder.Ascending
						: column.SortIndicator == SortIndicator.Descending ? SortOrder.Descending : SortOrder.None;
				}
				View.AutoSizeColumnsMode = DisplayLayout.AutoFitStyle == AutoFitStyle.ResizeAllColumns ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
				// Filled columns are shared out again at layout only, so the widths just set are fitted now.
				View.PerformLayout();
				View.ColumnHeadersVisible = band == null || band.ColHeadersVisible;
				View.RowHeadersVisible = DisplayLayout.Override.RowSelectors != DefaultableBoolean.False || DisplayLayout.Bands.Count > 1;
				SelectType selectType = DisplayLayout.Override.SelectTypeRow;
				View.MultiSelect = selectType != SelectType.Single && selectType != SelectType.None;
				View.SelectionMode = DisplayLayout.Override.CellClickAction == CellClickAction.RowSelect
					? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.RowHeaderSelect;
				View.ReadOnly = DisplayLayout.Override.AllowUpdate == DefaultableBoolean.False;
				mShown.Clear();
				AddShown(DisplayLayout.Rows);
				View.RowCount = mShown.Count;
				View.Invalidate();
			}
			finally { mSyncing = false; }
			SyncSelection();
			SyncCurrent();
		}

		private void AddShown(RowsCollection rows)
		{
			foreach (UltraGridRow row in rows)
			{
				if (row.HiddenResolved) continue;
				mShown.Add(row);
				if (row.Expanded && DisplayLayout.ViewStyle != ViewStyle.SingleBand)
					foreach (RowsCollection childRows in row.ChildRowsCollections) AddShown(childRows);
			}
		}

		internal UltraGridRow RowAt(int index) => index >= 0 && index < mShown.Count ? mShown[index] : null;

		internal UltraGridCell CellAt(int rowIndex, int columnIndex)
		{
			UltraGridRow row = RowAt(rowIndex);
			if (row == null || columnIndex < 0) return null;
			List<UltraGridColumn> columns = row.Band.VisibleColumns();
			return columnIndex < columns.Count ? row.Cells[columns[columnIndex]] : null;
		}

		private void SyncSelection()
		{
			if (mSyncing) return;
			mSyncing = true;
			try
			{
				View.ClearSelection();
				Dictionary<UltraGridRow, int> shown = new Dictionary<UltraGridRow, int>();
				for (int i = 0; i < mShown.Count; i++) shown[mShown[i]] = i;
				foreach (UltraGridRow row in Selected.Rows)
					if (shown.TryGetValue(row, out int index)) View.Rows[index].Selected = true;
			}
			finally { mSyncing = false; }
		}

		private void SyncCurrent()
		{
			if (mSyncing) return;
			int index = mActiveRow == null ? -1 : mShown.IndexOf(mActiveRow);
			if (index < 0 || View.ColumnCount == 0) return;
			int column = 0;
			if (mActiveCell != null) column = Math.Max(0, mActiveRow.Band.VisibleColumns().IndexOf(mActiveCell.Column));
			if (column >= View.ColumnCount) return;
			mSyncing = true;
			try { View.CurrentCell = View.Rows[index].Cells[column]; }
			catch (InvalidOperationException) { }
			finally { mSyncing = false; }
			// The view selects the row it makes current; the selection stays the grid's.
			SyncSelection();
		}

		internal void ScrollRowIntoView(UltraGridRow row)
		{
			for (UltraGridRow parent = row.ParentRow; parent != null; parent = parent.ParentRow) if (!parent.Expanded) parent.Expanded = true;
			int index = mShown.IndexOf(row);
			if (index < 0 || index >= View.RowCount) return;
			if (index < View.FirstDisplayedScrollingRowIndex || index >= View.FirstDisplayedScrollingRowIndex + View.DisplayedRowCount(false))
				View.FirstDisplayedScrollingRowIndex = index;
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			UltraGridState state = View.IsCurrentCellInEditMode ? UltraGridState.InEdit : 0;
			foreach (GridKeyActionMapping mapping in KeyActionMappings)
				if (mapping.Matches(keyData, state) && PerformAction(mapping.ActionCode)) return true;
			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>A right click on a column header that filters opens the filter menu alone, without the grid's context menu.</summary>
		protected override void WndProc(ref Message m)
		{
			const int WM_CONTEXTMENU = 0x7B;
			if (m.Msg == WM_CONTEXTMENU && this is UltraGrid)
			{
				DataGridView.HitTestInfo hit = View.HitTest(View.PointToClient(MousePosition).X, View.PointToClient(MousePosition).Y);
				if (hit.Type == DataGridViewHitTestType.ColumnHeader && hit.ColumnIndex >= 0 && View.Columns[hit.ColumnIndex].Tag is UltraGridColumn column && column.FilteringAllowed)
					return;
			}
			base.WndProc(ref m);
		}

		/// <summary>The main element: an element per displayed row, each with an element per cell.</summary>
		internal UIElement BuildElements()
		{
			UIElement root = new UIElement(null, this, ClientRectangle) { Control = this };
			int first = Math.Max(0, View.FirstDisplayedScrollingRowIndex);
			for (int i = first; i < Math.Min(View.RowCount, first + View.DisplayedRowCount(true)); i++)
			{
				RowUIElement rowElement = new RowUIElement(root, mShown[i], View.GetRowDisplayRectangle(i, true));
				root.ChildElements.Add(rowElement);
				for (int c = 0; c < View.ColumnCount; c++)
				{
					UltraGridCell cell = CellAt(i, c);
					if (cell != null) rowElement.ChildElements.Add(new CellUIElement(rowElement, cell, View.GetCellDisplayRectangle(c, i, true)));
				}
			}
			return root;
		}

		private UIElement mEntered;

		private void View_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
		{
			UltraGridCell cell = CellAt(e.RowIndex, e.ColumnIndex);
			if (cell == null) return;
			RowUIElement rowElement = new RowUIElement(null, cell.Row, View.GetRowDisplayRectangle(e.RowIndex, true)) { Control = this };
			mEntered = new CellUIElement(rowElement, cell, View.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true));
			MouseEnterElement?.Invoke(this, new UIElementEventArgs(mEntered));
		}

		private void View_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
		{
			if (mEntered == null) return;
			UIElement left = mEntered;
			mEntered = null;
			MouseLeaveElement?.Invoke(this, new UIElementEventArgs(left));
		}

		/// <summary>A column header's element after the creation filter had its say (for example buttons it adds).</summary>
		private HeaderUIElement HeaderElement(int columnIndex)
		{
			if (CreationFilter == null || !(View.Columns[columnIndex].Tag is UltraGridColumn column)) return null;
			HeaderUIElement header = new HeaderUIElement(null, column.Header, View.GetCellDisplayRectangle(columnIndex, -1, true)) { Control = this };
			if (!CreationFilter.BeforeCreateChildElements(header)) CreationFilter.AfterCreateChildElements(header);
			return header;
		}

		private static string HeaderCheckText(UltraGridColumn column, IEnumerable<UltraGridRow> rows)
		{
			if (column.Header.CheckBoxVisibility != HeaderCheckBoxVisibility.Always || !column.IsCheckBox) return "";
			return rows.All(r => r.Cells[column].Value is bool b && b) ? "[x] " : "[ ] ";
		}

		private void View_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
		{
			UltraGridCell cell = CellAt(e.RowIndex, e.ColumnIndex);
			if (cell == null) return;
			e.Value = cell.Column.IsCheckBox ? (object)(cell.Value is bool b && b) : cell.Column.IsImage ? cell.Value : cell.Text;
		}

		private void View_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			if (e.RowIndex == -1 && e.ColumnIndex >= 0)
			{
				HeaderUIElement header = HeaderElement(e.ColumnIndex);
				UltraGridColumn column = View.Columns[e.ColumnIndex].Tag as UltraGridColumn;
				string check = column == null ? "" : HeaderCheckText(column, Rows);
				if (header == null && check.Length == 0) return;
				e.Paint(e.CellBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.ContentForeground);
				int left = e.CellBounds.X + 2;
				if (header != null)
					foreach (UIElement child in header.ChildElements)
						if (child is ButtonUIElement button)
						{
							ButtonRenderer.DrawButton(e.Graphics, button.Rect, button.Text, View.Font, false, System.Windows.Forms.VisualStyles.PushButtonState.Normal);
							left = Math.Max(left, button.Rect.Right + 2);
						}
				TextRenderer.DrawText(e.Graphics, check + View.Columns[e.ColumnIndex].HeaderText, View.ColumnHeadersDefaultCellStyle.Font ?? View.Font,
					new Rectangle(left, e.CellBounds.Y, e.CellBounds.Right - left, e.CellBounds.Height), View.ColumnHeadersDefaultCellStyle.ForeColor,
					TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
				e.Handled = true;
				return;
			}
			if (e.ColumnIndex != -1 || e.RowIndex < 0) return;
			UltraGridRow row = RowAt(e.RowIndex);
			if (row == null) return;
			e.PaintBackground(e.CellBounds, true);
			int x = e.CellBounds.X + 4 + 8 * row.Band.Depth;
			string mark = row.HasChild() ? (row.Expanded ? "-" : "+") : row.Band.Depth > 0 ? "\u00b7" : "";
			TextRenderer.DrawText(e.Graphics, mark, View.Font, new Point(x, e.CellBounds.Y + 2), View.ForeColor);
			e.Handled = true;
		}

		/// <summary>Cell and row appearances colour the cell.</summary>
		private void View_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			UltraGridCell cell = CellAt(e.RowIndex, e.ColumnIndex);
			if (cell == null) return;
			Color back = cell.Appearance.BackColor.IsEmpty ? cell.Row.Appearance.BackColor : cell.Appearance.BackColor;
			Color fore = cell.Appearance.ForeColor.IsEmpty ? cell.Row.Appearance.ForeColor : cell.Appearance.ForeColor;
			if (!back.IsEmpty) e.CellStyle.BackColor = back;
			if (!fore.IsEmpty) e.CellStyle.ForeColor = fore;
		}

		private void View_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
		{
			UltraGridCell cell = CellAt(e.RowIndex, e.ColumnIndex);
			if (cell == null) return;
			cell.SetValueFromUser(e.Value);
		}

		private void View_SelectionChanged(object sender, EventArgs e)
		{
			if (mSyncing) return;
			List<UltraGridRow> rows = View.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).Select(RowAt).Where(r => r != null).ToList();
			if (Selected.Rows.SetAll(rows)) AfterSelectChange?.Invoke(this, new AfterSelectChangeEventArgs(typeof(UltraGridRow)));
		}

		private void View_CurrentCellChanged(object sender, EventArgs e)
		{
			if (mSyncing || View.CurrentCell == null) return;
			UltraGridCell cell = CellAt(View.CurrentCell.RowIndex, View.CurrentCell.ColumnIndex);
			if (cell == null) return;
			mSyncing = true;
			try { ActiveCell = cell; }
			finally { mSyncing = false; }
		}

		internal virtual void OnClickCell(UltraGridCell cell) { }

		private void View_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			UltraGridCell cell = CellAt(e.RowIndex, e.ColumnIndex);
			if (cell != null) OnClickCell(cell);
			// A cell styled as a button among a column's text cells shows as text; a click on it is its button's click.
			if (cell != null && cell.Style == ColumnStyle.Button && cell.Column.Style != ColumnStyle.Button) ClickCellButton?.Invoke(this, new CellEventArgs(cell));
		}

		private void View_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			UltraGridCell cell = CellAt(e.RowIndex, e.ColumnIndex);
			if (cell == null) return;
			if (cell.Column.Style == ColumnStyle.Button) ClickCellButton?.Invoke(this, new CellEventArgs(cell));
			else if (cell.Column.IsCheckBox && !cell.Column.IsReadOnly)
			{
				View.CommitEdit(DataGridViewDataErrorContexts.Commit);
				View.EndEdit();
			}
		}

		/// <summary>A click on a row header's mark expands or collapses the row (Mono's view raises no RowHeaderMouseClick).</summary>
		private void View_MouseClick(object sender, MouseEventArgs e)
		{
			DataGridView.HitTestInfo hit = View.HitTest(e.X, e.Y);
			UltraGridRow row = hit.Type == DataGridViewHitTestType.RowHeader ? RowAt(hit.RowIndex) : null;
			if (row != null && row.HasChild() && e.X - hit.ColumnX < 8 * row.Band.Depth + 16) row.Expanded = !row.Expanded;
		}

		private void View_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			UltraGridColumn clicked = View.Columns[e.ColumnIndex].Tag as UltraGridColumn;
			Rectangle cellRect = View.GetCellDisplayRectangle(e.ColumnIndex, -1, true);
			Point point = new Point(cellRect.X + e.X, cellRect.Y + e.Y);
			if (e.Button == MouseButtons.Left && HeaderElement(e.ColumnIndex)?.ElementFromPoint(point) is ButtonUIElement button)
			{
				button.PerformClick();
				return;
			}
			if (e.Button == MouseButtons.Right && clicked != null && this is UltraGrid grid && clicked.FilteringAllowed)
			{
				Infragistics.Win.SupportDialogs.FilterUIProvider.FilterMenu.Show(grid, clicked, point);
				return;
			}
			if (e.Button == MouseButtons.Left && clicked != null && HeaderCheckText(clicked, Rows).Length > 0 && e.X < 24)
			{
				bool value = HeaderCheckText(clicked, Rows).StartsWith("[ ]");
				foreach (UltraGridRow row in Rows) if (row.Cells[clicked].CanEdit || clicked.CellActivation == Activation.AllowEdit) row.Cells[clicked].Value = value;
				View.Invalidate();
				AfterHeaderCheckStateChanged?.Invoke(this, new AfterHeaderCheckStateChangedEventArgs(clicked));
				return;
			}
			HeaderClickAction action = DisplayLayout.Override.HeaderClickAction;
			if (action != HeaderClickAction.SortSingle && action != HeaderClickAction.SortMulti || e.Button != MouseButtons.Left) return;
			UltraGridColumn column = View.Columns[e.ColumnIndex].Tag as UltraGridColumn;
			if (column == null || column.SortIndicator == SortIndicator.Disabled) return;
			bool multi = action == HeaderClickAction.SortMulti && (ModifierKeys & Keys.Control) != 0;
			column.Band.SortedColumns.Add(column, column.SortIndicator == SortIndicator.Ascending, !multi);
		}

		private void View_KeyDown(object sender, KeyEventArgs e)
		{
			OnKeyDown(e);
			AllowAddNew add = DisplayLayout.Override.AllowAddNew;
			if (e.Handled || e.KeyCode != Keys.Insert || add == AllowAddNew.Default || add == AllowAddNew.No || !(this is UltraGrid grid)) return;
			UltraGridBand band = ActiveRow?.Band ?? DisplayBand;
			if (band != null) grid.InsertRow(band, ActiveRow?.ParentRow);
			e.Handled = true;
		}

		/// <summary>Shows the cell's value list under the cell; picking an item sets the cell.</summary>
		private void ShowValueList(UltraGridCell cell, int rowIndex, int columnIndex)
		{
			List<KeyValuePair<object, string>> items = ValueLists.Items(cell.ValueListOrColumn);
			ContextMenuStrip menu = new ContextMenuStrip();
			for (int i = 0; i < items.Count; i++)
			{
				int index = i;
				ToolStripMenuItem item = new ToolStripMenuItem(items[i].Value) { Checked = Equals(items[i].Key, cell.Value) };
				item.Click += (s, e) =>
				{
					cell.PickFromList(items, index);
					// The pick ends the drop-down's edit, so handlers that take the value on leaving the cell see the picked item.
					BeforeExitEditMode?.Invoke(this, new BeforeExitEditModeEventArgs(false, false));
					AfterExitEditMode?.Invoke(this, EventArgs.Empty);
				};
				menu.Items.Add(item);
			}
			menu.Closed += (s, e) => BeginInvoke((Action)menu.Dispose);
			Rectangle bounds = View.GetCellDisplayRectangle(columnIndex, rowIndex, true);
			menu.Show(View, new Point(bounds.Left, bounds.Bottom));
		}

		private void View_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			UltraGridCell cell = CellAt(e.RowIndex, e.ColumnIndex);
			if (cell == null || !cell.CanEdit) { e.Cancel = true; return; }
			// The cell dropped down or edited becomes the active cell, as handlers read the changed cell through ActiveCell.
			if (mActiveCell != cell)
			{
				mSyncing = true;
				try { ActiveCell = cell; }
				finally { mSyncing = false; }
			}
			if (cell.ValueListOrColumn != null && (cell.Style == ColumnStyle.DropDownList || cell.Style == ColumnStyle.Default && cell.Column.Style != ColumnStyle.Edit))
			{
				e.Cancel = true;
				if (ValueLists.Items(cell.ValueListOrColumn).Count > 0) BeginInvoke((Action)(() => ShowValueList(cell, e.RowIndex, e.ColumnIndex)));
				return;
			}
			if (mActiveCell != cell)
			{
				mSyncing = true;
				try { ActiveCell = cell; }
				finally { mSyncing = false; }
			}
			CancelEventArgs args = new CancelEventArgs();
			BeforeEnterEditMode?.Invoke(this, args);
			e.Cancel = args.Cancel;
			if (!e.Cancel) AfterEnterEditMode?.Invoke(this, EventArgs.Empty);
		}

		private void View_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			if (!View.IsCurrentCellInEditMode) return;
			BeforeExitEditModeEventArgs args = new BeforeExitEditModeEventArgs(false, false);
			BeforeExitEditMode?.Invoke(this, args);
			e.Cancel = args.Cancel;
		}

		private void View_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			AfterExitEditMode?.Invoke(this, EventArgs.Empty);
			OnEditEnded(RowAt(e.RowIndex));
		}

		internal virtual void OnEditEnded(UltraGridRow row) { }

		private void View_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
		{
			e.Cancel = true;
			if (DisplayLayout.Override.AllowDelete == DefaultableBoolean.False) return;
			UltraGridRow[] rows = (Selected.Rows.Count > 0 ? Selected.Rows.ToArray() : new[] { RowAt(e.Row.Index) })
				.Where(r => r != null && r.Band.Override.AllowDelete != DefaultableBoolean.False && r.ParentCollection.AllowsDelete).ToArray();
			if (rows.Length > 0) BeginInvoke((Action)(() => DeleteRows(rows, false)));
		}
	}

	public class UltraGrid : UltraGridBase
	{
		public event ClickCellEventHandler ClickCell;
		public event BeforeRowFilterDropDownEventHandler BeforeRowFilterDropDown;
		public event BeforeRowFilterChangedEventHandler BeforeRowFilterChanged;
		public event AfterRowFilterChangedEventHandler AfterRowFilterChanged;
		public event BeforeRowInsertEventHandler BeforeRowInsert;
		private UltraGridRow mAddedRow;
		public event RowEventHandler AfterRowInsert;

		internal override void OnClickCell(UltraGridCell cell) => ClickCell?.Invoke(this, new ClickCellEventArgs(cell));

		/// <summary>Applies a new filter to a column filter, raising the filter events around it.</summary>
		internal bool ChangeRowFilter(ColumnFilter filter, IEnumerable<FilterCondition> conditions)
		{
			ColumnFilter proposed = new ColumnFilter(filter.Column) { Suspended = true, LogicalOperator = filter.LogicalOperator };
			foreach (FilterCondition condition in conditions) proposed.FilterConditions.Add(condition);
			BeforeRowFilterChangedEventArgs before = new BeforeRowFilterChangedEventArgs(proposed);
			BeforeRowFilterChanged?.Invoke(this, before);
			if (before.Cancel) return false;
			filter.Suspended = true;
			filter.ClearFilterConditions();
			foreach (FilterCondition condition in proposed.FilterConditions) filter.FilterConditions.Add(condition);
			filter.LogicalOperator = proposed.LogicalOperator;
			filter.Suspended = false;
			filter.Changed();
			AfterRowFilterChanged?.Invoke(this, new AfterRowFilterChangedEventArgs(filter));
			return true;
		}

		internal void OnBeforeRowFilterDropDown(BeforeRowFilterDropDownEventArgs e) => BeforeRowFilterDropDown?.Invoke(this, e);

		internal UltraGridRow InsertRow(UltraGridBand band, UltraGridRow parentRow)
		{
			BeforeRowInsertEventArgs before = new BeforeRowInsertEventArgs(band, parentRow);
			BeforeRowInsert?.Invoke(this, before);
			if (before.Cancel) return null;
			UltraGridRow row = band.AddNewRow(parentRow);
			if (row == null) return null;
			// The added row is the active row; it is inserted (AfterRowInsert) once the edit begun in it is taken, so handlers see its typed values.
			ActiveRow = row;
			mAddedRow = row;
			return row;
		}

		internal override void OnEditEnded(UltraGridRow row)
		{
			if (row == null || row != mAddedRow || row.IsDeleted) return;
			mAddedRow = null;
			AfterRowInsert?.Invoke(this, new RowEventArgs(row));
		}
	}

	/// <summary>A grid used as the drop-down value list of a column: its rows give the items.</summary>
	public class UltraDropDown : UltraGridBase, IValueList
	{
		public UltraDropDown() { Visible = false; }

		public string ValueMember { get; set; }
		public string DisplayMember { get; set; }

		public int SelectedItemIndex { get; set; } = -1;
		public object GetValue(int index) => new ValueListAdapter(ValueLists.Items(this), -1).GetValue(index);
		public string GetText(int index) => new ValueListAdapter(ValueLists.Items(this), -1).GetText(index);
	}
}
