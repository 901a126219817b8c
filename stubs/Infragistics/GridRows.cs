// Stand-in for Infragistics Infragistics.Win.UltraWinGrid: rows, cells, row collections and the selection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win.UltraWinGrid
{
	public class UltraGridRow
	{
		private bool mHidden;
		private bool mExpanded;
		private ChildBandsCollection mChildBands;
		internal readonly Dictionary<UltraGridColumn, object> UnboundValues = new Dictionary<UltraGridColumn, object>();

		internal UltraGridRow(RowsCollection parentCollection, object listObject)
		{
			ParentCollection = parentCollection;
			ListObject = listObject;
			Cells = new CellsCollection(this);
		}

		public UltraGridBand Band => ParentCollection.Band;
		public object ListObject { get; }
		public RowsCollection ParentCollection { get; }
		public UltraGridRow ParentRow => ParentCollection.ParentRow;
		public CellsCollection Cells { get; }
		public Appearance Appearance { get; set; } = new Appearance();
		public Activation Activation { get; set; }
		public ShowExpansionIndicator ExpansionIndicator { get; set; }
		public object Tag { get; set; }
		public bool IsDeleted { get; internal set; }
		/// <summary>
		/// These three values are fixed in this stub: every row reports itself as a data row and
		/// never as a group-by row or an add-row. In Infragistics they follow the kind of row.
		/// </summary>
		public bool IsDataRow => true;
		public bool IsGroupByRow => false;
		public bool IsAddRow => false;
		public bool IsFilteredOut => Band.ColumnFilters.FiltersOut(this);
		public bool IsExpanded => Expanded;
		public int Index => ParentCollection.IndexOf(this);
		public bool HasChild() => HasChild(null);
		public bool HasChild(UltraGridBand band) => ChildBands.Cast<UltraGridChildBand>().Any(c => (band == null || c.Band == band) && c.Rows.Count > 0);
		internal bool HiddenResolved => mHidden || IsFilteredOut;

		public bool Hidden
		{
			get => mHidden;
			set { if (mHidden != value) { mHidden = value; Grid.ScheduleView(); } }
		}

		public bool Expanded
		{
			get => mExpanded;
			set { if (mExpanded != value) { mExpanded = value; Grid.OnExpandedChanged(this); } }
		}

		public bool Selected
		{
			get => Grid.Selected.Rows.Contains(this);
			set
			{
				// Moving to a row leaves it the one selected row (its other selected rows are dropped),
				// so the active row selected in code is the selection.
				if (value && Grid.ActiveRow == this) { if (Grid.Selected.Rows.SetAll(new List<UltraGridRow> { this })) Grid.OnSelectChange(typeof(UltraGridRow)); }
				else if (value) Grid.Selected.Rows.Add(this);
				else Grid.Selected.Rows.Remove(this);
			}
		}

		internal UltraGridBase Grid => Band.Layout.Grid;

		public ChildBandsCollection ChildBands => mChildBands ?? (mChildBands = new ChildBandsCollection(this));
		internal IEnumerable<RowsCollection> ChildRowsCollections => ChildBands.Cast<UltraGridChildBand>().Select(c => c.Rows);

		public object GetCellValue(UltraGridColumn column) => Cells[column].Value;
		public object GetCellValue(string key) => Cells[key].Value;

		public UltraGridRow GetChild(ChildRow child) => GetChild(child, null);

		public UltraGridRow GetChild(ChildRow child, UltraGridBand band)
		{
			foreach (UltraGridChildBand childBand in ChildBands)
			{
				if (band != null && childBand.Band != band || childBand.Rows.Count == 0) continue;
				return child == ChildRow.First ? childBand.Rows[0] : childBand.Rows[childBand.Rows.Count - 1];
			}
			return null;
		}

		public UltraGridRow GetSibling(SiblingRow sibling)
		{
			int index = Index;
			switch (sibling)
			{
				case SiblingRow.First: return ParentCollection[0];
				case SiblingRow.Last: return ParentCollection[ParentCollection.Count - 1];
				case SiblingRow.Next: return index + 1 < ParentCollection.Count ? ParentCollection[index + 1] : null;
				default: return index > 0 ? ParentCollection[index - 1] : null;
			}
		}

		public void Activate() { Grid.ActiveRow = this; }

		public bool Delete() => Delete(true);
		public bool Delete(bool displayPrompt) => Grid.DeleteRows(new[] { this }, displayPrompt);

		/// <summary>Commits pending edits of the row to the source.</summary>
		public bool Update()
		{
			Grid.UpdateData();
			// This stub always returns true, even if nothing was committed. Infragistics returns
			// false when the update does not succeed.
			return true;
		}

		public void Refresh() => Refresh(RefreshRow.RefreshDisplay);

		public void Refresh(RefreshRow action)
		{
			if (action == RefreshRow.FireInitializeRow) Grid.OnInitializeRow(this, true);
			if (action == RefreshRow.ReloadData) mChildBands = null;
			Grid.ScheduleView();
		}
	}

	public class UltraGridChildBand
	{
		internal UltraGridChildBand(UltraGridRow parentRow, UltraGridBand band, PropertyDescriptor property)
		{
			Band = band;
			Rows = new RowsCollection(band.Layout, band, parentRow, () => property.GetValue(parentRow.ListObject) as IList);
		}

		public UltraGridBand Band { get; }
		public RowsCollection Rows { get; }
	}

	public class ChildBandsCollection : IEnumerable
	{
		private readonly List<UltraGridChildBand> mBands = new List<UltraGridChildBand>();

		internal ChildBandsCollection(UltraGridRow row)
		{
			UltraGridBand band = row.Band;
			foreach (UltraGridBand child in band.Layout.Bands.Where(b => b.ParentBand == band))
			{
				PropertyDescriptor property = band.ChildProperties.FirstOrDefault(p => p.Name == child.Key);
				if (property != null) mBands.Add(new UltraGridChildBand(row, child, property));
			}
		}

		public int Count => mBands.Count;
		public UltraGridChildBand this[int index] => mBands[index];
		public UltraGridChildBand this[string key] => mBands.FirstOrDefault(c => c.Band.Key == key);
		public UltraGridChildBand this[UltraGridBand band] => mBands.FirstOrDefault(c => c.Band == band);
		public IEnumerator GetEnumerator() => mBands.GetEnumerator();
	}

	public class UltraGridCell
	{
		private object mValueList;

		internal UltraGridCell(UltraGridRow row, UltraGridColumn column)
		{
			Row = row;
			Column = column;
		}

		public UltraGridRow Row { get; }
		public UltraGridColumn Column { get; }
		public UltraGridBand Band => Row.Band;
		public Appearance Appearance { get; set; } = new Appearance();
		public Activation Activation { get; set; }
		public bool IgnoreRowColActivation { get; set; }
		public ColumnStyle Style { get; set; }
		public CellDisplayStyle CellDisplayStyle { get; set; }
		public object Tag { get; set; }
		/// <summary>An active cell of an ActivateOnly column is in edit mode read-only, so its editor's buttons work.</summary>
		public bool IsInEditMode => Row.Grid.ActiveCell == this && (Row.Grid.View.IsCurrentCellInEditMode || Column.CellActivation == Activation.ActivateOnly);
		public EmbeddableEditorButtonBase EditorResolved => Column.Editor as EmbeddableEditorButtonBase ?? (Column.EditorComponent as UltraTextEditor)?.Editor ?? DefaultEditor;
		private static readonly EmbeddableEditorButtonBase DefaultEditor = new EmbeddableEditorButtonBase(new EditorButtonsCollection(null));
		public object ValueList { get => mValueList; set { mValueList = value; mResolved = null; } }
		internal object ValueListOrColumn => mValueList ?? Column.ValueList;
		private ValueListAdapter mResolved;

		/// <summary>The cell's value list (or else its column's), with the item of the cell's value selected.</summary>
		public IValueList ValueListResolved
		{
			get
			{
				object source = ValueListOrColumn;
				if (source == null) return null;
				List<KeyValuePair<object, string>> items = ValueLists.Items(source);
				int selected = ValueLists.IndexOf(items, Value);
				if (mResolved == null || mResolved.ItemCount != items.Count || selected >= 0)
					mResolved = new ValueListAdapter(items, selected);
				return mResolved;
			}
		}

		internal bool CanEdit
		{
			get
			{
				Activation activation = IgnoreRowColActivation ? Activation : (Activation)Math.Max((int)Activation, Math.Max((int)Row.Activation, (int)Column.CellActivation));
				CellClickAction click = Column.CellClickAction;
				if (click == CellClickAction.Default) click = Band.Override.CellClickAction;
				if (click == CellClickAction.Default) click = Band.Layout.Override.CellClickAction;
				// CellSelect only keeps a click from starting the edit; typing or F2 still edit the cell.
				return activation == Activation.AllowEdit && !Column.IsReadOnly && Column.Style != ColumnStyle.Button
					&& click != CellClickAction.RowSelect;
			}
		}

		public object Value
		{
			get => Column.GetValue(Row.ListObject, Row.UnboundValues);
			set
			{
				Column.SetValue(Row.ListObject, Row.UnboundValues, value);
				if (Column.IsBound) Row.Grid.MarkPending(Row);
				Row.Grid.View.Invalidate();
			}
		}

		/// <summary>The shown text; while the cell is edited, the editor's text.</summary>
		public string Text
		{
			get
			{
				if (IsInEditMode && Row.Grid.View.EditingControl != null)
					return Row.Grid.View.EditingControl.Text;
				if (ValueListOrColumn != null)
				{
					string text = ValueLists.TextFor(ValueListOrColumn, Value);
					if (text != null) return text;
				}
				return Column.FormatValue(Value);
			}
		}

		/// <summary>A value typed or picked by the user: text maps through the value list or the editor's filter, then AfterCellUpdate and CellChange follow.</summary>
		internal void SetValueFromUser(object value)
		{
			object source = ValueListOrColumn;
			if (source != null && value is string text)
			{
				List<KeyValuePair<object, string>> items = ValueLists.Items(source);
				int index = items.FindIndex(i => string.Equals(i.Value, text, StringComparison.CurrentCultureIgnoreCase));
				if (index >= 0) { value = items[index].Key; mResolved = new ValueListAdapter(items, index); }
			}
			else if (Column.Editor != null && value is string)
				value = Column.Editor.ConvertValue(ConversionDirection.DisplayToEditor, value, Column.DataType);
			object before = Value;
			Value = value;
			if (!Equals(before, Value)) Row.Grid.OnCellUpdated(this);
		}

		/// <summary>The user picked item <paramref name="index"/> of the cell's value list.</summary>
		internal void PickFromList(List<KeyValuePair<object, string>> items, int index)
		{
			object before = Value;
			Value = items[index].Key;
			mResolved = new ValueListAdapter(items, index);
			if (!Equals(before, Value)) Row.Grid.OnCellUpdated(this);
		}

		public void Activate() { Row.Grid.ActiveCell = this; }

		/// <summary>
		/// This stub ignores storeInUndo and always just sets the value. In Infragistics, the
		/// argument decides whether the change goes into the grid's undo history.
		/// </summary>
		public void SetValue(object value, bool storeInUndo) { Value = value; }
	}

	public class CellsCollection : IEnumerable<UltraGridCell>
	{
		private readonly UltraGridRow mRow;
		private readonly Dictionary<UltraGridColumn, UltraGridCell> mCells = new Dictionary<UltraGridColumn, UltraGridCell>();
		internal CellsCollection(UltraGridRow row) { mRow = row; }

		public int Count => mRow.Band.Columns.Count;

		public UltraGridCell this[UltraGridColumn column]
		{
			get
			{
				if (column == null) throw new ArgumentNullException(nameof(column));
				if (!mCells.TryGetValue(column, out UltraGridCell cell)) mCells[column] = cell = new UltraGridCell(mRow, column);
				return cell;
			}
		}

		public UltraGridCell this[string key] => this[mRow.Band.Columns[key] ?? throw new ArgumentException("Key not found: " + key)];
		public UltraGridCell this[int index] => this[mRow.Band.Columns[index]];
		public bool Exists(string key) => mRow.Band.Columns.Exists(key);
		public IEnumerator<UltraGridCell> GetEnumerator() => mRow.Band.Columns.Select(c => this[c]).GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public class RowsCollection : IEnumerable<UltraGridRow>
	{
		private readonly UltraGridLayout mLayout;
		private readonly Func<IList> mSource;
		private List<UltraGridRow> mListOrder = new List<UltraGridRow>();
		private List<UltraGridRow> mSorted = new List<UltraGridRow>();
		private bool mLoaded;
		private int mVersion;

		internal RowsCollection(UltraGridLayout layout, UltraGridBand band, UltraGridRow parentRow, IList list) : this(layout, band, parentRow, () => list) { }

		internal RowsCollection(UltraGridLayout layout, UltraGridBand band, UltraGridRow parentRow, Func<IList> source)
		{
			mLayout = layout;
			Band = band;
			ParentRow = parentRow;
			mSource = source;
		}

		public UltraGridBand Band { get; }
		public UltraGridRow ParentRow { get; }
		public int Count => Rows.Count;
		public UltraGridRow this[int index] => Rows[index];

		private List<UltraGridRow> Rows
		{
			get
			{
				if (mLayout != null && Band != null) mLayout.EnsureCurrent();
				if (!mLoaded || mLayout != null && mVersion != mLayout.SourceVersion) Reload();
				return mSorted;
			}
		}

		internal int IndexOf(UltraGridRow row) => Rows.IndexOf(row);

		public UltraGridRow GetRowWithListIndex(int listIndex)
		{
			_ = Rows;
			return listIndex >= 0 && listIndex < mListOrder.Count ? mListOrder[listIndex] : null;
		}

		/// <summary>Reads the rows from the source list again; rows whose list object is still there are kept.</summary>
		internal void Reload()
		{
			mLoaded = true;
			if (Band == null) return;
			mVersion = mLayout.SourceVersion;
			IList list = mSource();
			Dictionary<object, UltraGridRow> old = new Dictionary<object, UltraGridRow>();
			foreach (UltraGridRow row in mListOrder) if (row.ListObject != null && !old.ContainsKey(row.ListObject)) old[row.ListObject] = row;
			List<UltraGridRow> rows = new List<UltraGridRow>();
			List<UltraGridRow> created = new List<UltraGridRow>();
			if (list != null)
				foreach (object item in list)
				{
					if (item != null && old.TryGetValue(item, out UltraGridRow row)) old.Remove(item);
					else created.Add(row = new UltraGridRow(this, item));
					rows.Add(row);
				}
			foreach (UltraGridRow gone in old.Values) gone.IsDeleted = true;
			mListOrder = rows;
			Sort();
			foreach (UltraGridRow row in created) mLayout.Grid.OnInitializeRow(row, false);
		}

		internal void ApplyFilterAndSort()
		{
			if (!mLoaded) return;
			Sort();
			foreach (UltraGridRow row in mListOrder) foreach (RowsCollection child in row.ChildRowsCollections) child.ApplyFilterAndSort();
		}

		private void Sort()
		{
			List<UltraGridColumn> sortColumns = Band.SortedColumns.ToList();
			mSorted = new List<UltraGridRow>(mListOrder);
			if (sortColumns.Count == 0) return;
			// Ties keep list order.
			List<int> order = Enumerable.Range(0, mListOrder.Count).ToList();
			order.Sort((a, b) =>
			{
				foreach (UltraGridColumn column in sortColumns)
				{
					int result = CompareCells(column, mListOrder[a], mListOrder[b]);
					if (result != 0) return column.SortIndicator == SortIndicator.Descending ? -result : result;
				}
				return a.CompareTo(b);
			});
			mSorted = order.Select(i => mListOrder[i]).ToList();
		}

		/// <summary>A column's SortComparer gets the two UltraGridCell objects; otherwise the values are compared.</summary>
		private static int CompareCells(UltraGridColumn column, UltraGridRow a, UltraGridRow b)
		{
			if (column.SortComparer != null) return column.SortComparer.Compare(a.Cells[column], b.Cells[column]);
			object x = a.Cells[column].Value, y = b.Cells[column].Value;
			if (x == DBNull.Value) x = null;
			if (y == DBNull.Value) y = null;
			if (x == null || y == null) return x == null ? (y == null ? 0 : -1) : 1;
			if (x is IComparable comparable && x.GetType() == y.GetType()) return comparable.CompareTo(y);
			return string.Compare(a.Cells[column].Text, b.Cells[column].Text, StringComparison.CurrentCulture);
		}

		/// <summary>Rows of the given band (all bands when null) in this collection and below it.</summary>
		public IEnumerable GetRowEnumerator(GridRowType rowTypes) => GetRowEnumerator(rowTypes, null, null);

		/// <summary>
		/// This stub ignores rowTypes because it only ever creates data rows. In Infragistics,
		/// rowTypes selects which kinds of rows, such as data rows or group-by rows, the
		/// enumeration yields.
		/// </summary>
		public IEnumerable GetRowEnumerator(GridRowType rowTypes, UltraGridBand band, UltraGridBand lowestLevelBand)
		{
			foreach (UltraGridRow row in Rows.ToList())
			{
				if (band == null || row.Band == band) yield return row;
				if (lowestLevelBand != null && row.Band == lowestLevelBand) continue;
				if (band != null && row.Band.Depth >= band.Depth) continue;
				foreach (RowsCollection child in row.ChildRowsCollections)
					foreach (object childRow in child.GetRowEnumerator(rowTypes, band, lowestLevelBand)) yield return childRow;
			}
		}

		internal UltraGridRow AddNewFromSource()
		{
			IList list = mSource();
			object added;
			if (list is IBindingList bindingList && bindingList.AllowNew) added = bindingList.AddNew();
			else if (list is Infragistics.Win.UltraWinDataSource.UltraDataRowsCollection dataRows) added = dataRows.AddFromGrid();
			else return null;
			(added as IEditableObject)?.EndEdit();
			mLayout.Grid.DataChanged();
			UltraGridRow row = mListOrder.FirstOrDefault(r => r.ListObject == added);
			if (row != null) mLayout.Grid.ActiveRow = row;
			return row;
		}

		/// <summary>Whether the source lets the user remove rows of this collection.</summary>
		internal bool AllowsDelete
		{
			get
			{
				IList list = mSource();
				if (list is Infragistics.Win.UltraWinDataSource.UltraDataRowsCollection dataRows) return dataRows.AllowsDelete;
				if (list is IBindingList bindingList) return bindingList.AllowRemove;
				return list != null && !list.IsFixedSize && !list.IsReadOnly;
			}
		}

		internal void RemoveFromSource(UltraGridRow row)
		{
			IList list = mSource();
			if (list is Infragistics.Win.UltraWinDataSource.UltraDataRowsCollection dataRows) dataRows.RemoveFromGrid((Infragistics.Win.UltraWinDataSource.UltraDataRow)row.ListObject);
			else if (list is System.Data.DataView && row.ListObject is System.Data.DataRowView view) view.Delete();
			else if (list != null && !list.IsFixedSize) list.Remove(row.ListObject);
			row.IsDeleted = true;
		}

		public RowEnumerator GetEnumerator() => new RowEnumerator(Rows.ToList());
		IEnumerator<UltraGridRow> IEnumerable<UltraGridRow>.GetEnumerator() => GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public class Selected
	{
		internal Selected(UltraGridBase grid) { Rows = new SelectedRowsCollection(grid); }
		public SelectedRowsCollection Rows { get; }
	}

	/// <summary>The selected rows; changing them raises the grid's AfterSelectChange.</summary>
	public class SelectedRowsCollection : IEnumerable<UltraGridRow>
	{
		private readonly UltraGridBase mGrid;
		private readonly List<UltraGridRow> mRows = new List<UltraGridRow>();
		internal SelectedRowsCollection(UltraGridBase grid) { mGrid = grid; }

		public int Count => mRows.Count;
		public UltraGridRow this[int index] => mRows[index];
		public bool Contains(UltraGridRow row) => mRows.Contains(row);
		public UltraGridRow[] ToArray() => mRows.ToArray();

		public void Add(UltraGridRow row) => AddRange(new[] { row });

		public void AddRange(UltraGridRow[] rows)
		{
			int count = mRows.Count;
			foreach (UltraGridRow row in rows) if (!mRows.Contains(row)) mRows.Add(row);
			if (mRows.Count != count) mGrid.OnSelectChange(typeof(UltraGridRow));
		}

		public void Remove(UltraGridRow row)
		{
			if (mRows.Remove(row)) mGrid.OnSelectChange(typeof(UltraGridRow));
		}

		public void Clear()
		{
			if (mRows.Count == 0) return;
			mRows.Clear();
			mGrid.OnSelectChange(typeof(UltraGridRow));
		}

		internal void ClearSilently() => mRows.Clear();
		internal void RemoveDeleted() => mRows.RemoveAll(r => r.IsDeleted);

		internal bool SetAll(List<UltraGridRow> rows)
		{
			if (rows.SequenceEqual(mRows)) return false;
			mRows.Clear();
			mRows.AddRange(rows);
			return true;
		}

		public RowEnumerator GetEnumerator() => new RowEnumerator(mRows.ToList());
		IEnumerator<UltraGridRow> IEnumerable<UltraGridRow>.GetEnumerator() => GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}
}
