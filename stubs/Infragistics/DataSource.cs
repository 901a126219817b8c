// Stand-in for Infragistics Infragistics.Win.UltraWinDataSource: an in-memory data source of bands, columns and rows (with child rows) that grids bind to.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Infragistics.Win.UltraWinDataSource
{
	public class UltraDataSource : Component, IListSource, ISupportInitialize
	{
		public UltraDataSource()
		{
			Band = new UltraDataBand("Band 0") { DataSource = this };
			Rows = new UltraDataRowsCollection(Band, null);
		}

		public UltraDataSource(IContainer container) : this() { container?.Add(this); }

		public UltraDataBand Band { get; }
		public UltraDataRowsCollection Rows { get; }
		public bool AllowAdd { get; set; } = true;
		public bool AllowDelete { get; set; } = true;
		public bool ReadOnly { get; set; }

		/// <summary>Raised when rows, columns or bands change (true) or only a value does (false), for bound grids.</summary>
		internal event Action<bool> Changed;

		public event RowAddedEventHandler RowAdded;
		public event RowDeletedEventHandler RowDeleted;
		public event CellDataUpdatedEventHandler CellDataUpdated;
		public event CellDataRequestedEventHandler CellDataRequested;
		public event RowEndEditEventHandler RowEndEdit;

		internal void OnChanged() => Changed?.Invoke(true);
		internal void OnValueChanged() => Changed?.Invoke(false);

		internal void OnRowAdded(UltraDataRow row) => RowAdded?.Invoke(this, new RowAddedEventArgs(row));
		internal void OnRowDeleted(UltraDataRow row) => RowDeleted?.Invoke(this, new RowDeletedEventArgs(row));
		internal void OnCellDataUpdated(UltraDataRow row, UltraDataColumn column) => CellDataUpdated?.Invoke(this, new CellDataUpdatedEventArgs(row, column));
		internal void OnRowEndEdit(UltraDataRow row) => RowEndEdit?.Invoke(this, new RowEndEditEventArgs(row));

		internal bool RequestData(UltraDataRow row, UltraDataColumn column, out object data)
		{
			data = null;
			if (CellDataRequested == null) return false;
			CellDataRequestedEventArgs e = new CellDataRequestedEventArgs(row, column);
			CellDataRequested(this, e);
			data = e.Data;
			return e.CacheData;
		}

		/// <summary>Removes every row and every column of all bands.</summary>
		public void Reset()
		{
			Rows.Clear();
			Band.Columns.Clear();
			Band.ChildBands.Clear();
			OnChanged();
		}

		public void BeginInit() { }
		public void EndInit() { }
		bool IListSource.ContainsListCollection => false;
		IList IListSource.GetList() => Rows;
	}

	public class UltraDataBand
	{
		public UltraDataBand(string key)
		{
			Key = key;
			Columns = new UltraDataColumnsCollection(this);
			ChildBands = new UltraDataBandsCollection(this);
		}

		public string Key { get; set; }
		public UltraDataColumnsCollection Columns { get; }
		public UltraDataBandsCollection ChildBands { get; }
		public UltraDataBand ParentBand { get; internal set; }
		public int Index => ParentBand == null ? 0 : ParentBand.ChildBands.IndexOf(this);
		public DefaultableBoolean AllowAdd { get; set; }
		public DefaultableBoolean AllowDelete { get; set; }
		public DefaultableBoolean ReadOnly { get; set; }
		public object Tag { get; set; }
		internal UltraDataSource DataSource { get => mDataSource ?? ParentBand?.DataSource; set => mDataSource = value; }
		private UltraDataSource mDataSource;

		internal bool IsReadOnly => ReadOnly == DefaultableBoolean.True || DataSource != null && DataSource.ReadOnly;

		/// <summary>The grid's view of a row of this band: one property per column, one list property per child band.</summary>
		internal PropertyDescriptorCollection GetProperties()
		{
			List<PropertyDescriptor> properties = new List<PropertyDescriptor>();
			foreach (UltraDataColumn column in Columns) properties.Add(new ColumnDescriptor(column));
			foreach (UltraDataBand child in ChildBands) properties.Add(new ChildBandDescriptor(child));
			return new PropertyDescriptorCollection(properties.ToArray());
		}

		private sealed class ColumnDescriptor : PropertyDescriptor
		{
			private readonly UltraDataColumn mColumn;
			public ColumnDescriptor(UltraDataColumn column) : base(column.Key, null) { mColumn = column; }
			public override Type ComponentType => typeof(UltraDataRow);
			public override Type PropertyType => mColumn.DataType;
			public override bool IsReadOnly => mColumn.ReadOnly == DefaultableBoolean.True || mColumn.Band.IsReadOnly;
			public override string DisplayName => string.IsNullOrEmpty(mColumn.Caption) ? mColumn.Key : mColumn.Caption;
			public override object GetValue(object component) => ((UltraDataRow)component)[mColumn];
			public override void SetValue(object component, object value) => ((UltraDataRow)component).SetFromGrid(mColumn, value);
			public override bool CanResetValue(object component) => false;
			public override void ResetValue(object component) { }
			public override bool ShouldSerializeValue(object component) => false;
		}

		private sealed class ChildBandDescriptor : PropertyDescriptor
		{
			private readonly UltraDataBand mBand;
			public ChildBandDescriptor(UltraDataBand band) : base(band.Key, null) { mBand = band; }
			public override Type ComponentType => typeof(UltraDataRow);
			public override Type PropertyType => typeof(UltraDataRowsCollection);
			public override bool IsReadOnly => true;
			public override object GetValue(object component) => ((UltraDataRow)component).GetChildRows(mBand);
			public override void SetValue(object component, object value) { }
			public override bool CanResetValue(object component) => false;
			public override void ResetValue(object component) { }
			public override bool ShouldSerializeValue(object component) => false;
		}
	}

	public class UltraDataBandsCollection : IEnumerable
	{
		private readonly List<UltraDataBand> mBands = new List<UltraDataBand>();
		private readonly UltraDataBand mOwner;
		internal UltraDataBandsCollection(UltraDataBand owner) { mOwner = owner; }

		public int Count => mBands.Count;
		public UltraDataBand this[int index] => mBands[index];
		public UltraDataBand this[string key] => mBands.FirstOrDefault(b => b.Key == key) ?? throw new ArgumentException("Key not found: " + key);
		public IEnumerable<object> All => mBands.Cast<object>();
		public bool Exists(string key) => mBands.Any(b => b.Key == key);
		public int IndexOf(UltraDataBand band) => mBands.IndexOf(band);

		public UltraDataBand Add(string key)
		{
			UltraDataBand band = new UltraDataBand(key);
			Add(band);
			return band;
		}

		private void Add(UltraDataBand band)
		{
			band.ParentBand = mOwner;
			mBands.Add(band);
			mOwner.DataSource?.OnChanged();
		}

		public void AddRange(object[] bands)
		{
			foreach (UltraDataBand band in bands.OfType<UltraDataBand>()) Add(band);
		}

		internal void Clear() => mBands.Clear();
		public IEnumerator GetEnumerator() => mBands.GetEnumerator();
	}

	public class UltraDataColumn
	{
		private Type mDataType = typeof(string);

		public UltraDataColumn(string key) { Key = key; }

		public string Key { get; set; }
		public string Caption { get; set; }
		public UltraDataBand Band { get; internal set; }
		public int Index => Band == null ? -1 : Band.Columns.IndexOf(this);
		public Type DataType { get => mDataType; set => mDataType = value ?? typeof(object); }
		public object DefaultValue { get; set; }
		public DefaultableBoolean AllowDBNull { get; set; }
		public DefaultableBoolean ReadOnly { get; set; }
		public object Tag { get; set; }
	}

	public class UltraDataColumnsCollection : IEnumerable
	{
		private readonly List<UltraDataColumn> mColumns = new List<UltraDataColumn>();
		private readonly UltraDataBand mBand;
		internal UltraDataColumnsCollection(UltraDataBand band) { mBand = band; }

		public int Count => mColumns.Count;
		public UltraDataColumn this[int index] => mColumns[index];
		public UltraDataColumn this[string key] => mColumns.FirstOrDefault(c => c.Key == key) ?? throw new ArgumentException("Key not found: " + key);
		public bool Exists(string key) => mColumns.Any(c => c.Key == key);
		public int IndexOf(UltraDataColumn column) => mColumns.IndexOf(column);
		public int IndexOf(string key) => mColumns.FindIndex(c => c.Key == key);

		public UltraDataColumn Add(string key) => Add(key, typeof(string));

		public UltraDataColumn Add(string key, Type dataType)
		{
			UltraDataColumn column = new UltraDataColumn(key) { DataType = dataType };
			Add(column);
			return column;
		}

		private void Add(UltraDataColumn column)
		{
			column.Band = mBand;
			mColumns.Add(column);
			mBand.DataSource?.OnChanged();
		}

		public void AddRange(object[] columns)
		{
			foreach (UltraDataColumn column in columns.OfType<UltraDataColumn>()) Add(column);
		}

		public void Remove(UltraDataColumn column)
		{
			if (mColumns.Remove(column)) mBand.DataSource?.OnChanged();
		}

		internal void Clear() => mColumns.Clear();
		public IEnumerator GetEnumerator() => mColumns.GetEnumerator();
	}

	public class UltraDataRow : IEditableObject
	{
		private readonly Dictionary<UltraDataColumn, object> mValues = new Dictionary<UltraDataColumn, object>();
		private Dictionary<UltraDataBand, UltraDataRowsCollection> mChildRows;
		private bool mEditing;

		internal UltraDataRow(UltraDataRowsCollection parentCollection) { ParentCollection = parentCollection; }

		public UltraDataRowsCollection ParentCollection { get; }
		public UltraDataBand Band => ParentCollection.Band;
		public UltraDataRow ParentRow => ParentCollection.ParentRow;
		public int Index => ParentCollection.IndexOf(this);
		public object Tag { get; set; }

		public object this[UltraDataColumn column]
		{
			get
			{
				if (mValues.TryGetValue(column, out object value)) return value;
				object data = null;
				UltraDataSource source = Band.DataSource;
				if (source != null && source.RequestData(this, column, out data) && data != null) { mValues[column] = data; return data; }
				return data ?? column.DefaultValue ?? DBNull.Value;
			}
			set
			{
				mValues[column] = value ?? DBNull.Value;
				Band.DataSource?.OnValueChanged();
			}
		}

		public object this[string key] { get => this[Band.Columns[key]]; set => this[Band.Columns[key]] = value; }
		public object this[int index] { get => this[Band.Columns[index]]; set => this[Band.Columns[index]] = value; }

		public object GetCellValue(UltraDataColumn column) => this[column];
		public object GetCellValue(string key) => this[key];
		public object GetCellValue(int index) => this[index];
		public void SetCellValue(UltraDataColumn column, object value) => this[column] = value;
		public void SetCellValue(string key, object value) => this[key] = value;
		public void SetCellValue(int index, object value) => this[index] = value;

		public UltraDataRowsCollection GetChildRows(UltraDataBand band)
		{
			if (mChildRows == null) mChildRows = new Dictionary<UltraDataBand, UltraDataRowsCollection>();
			if (!mChildRows.TryGetValue(band, out UltraDataRowsCollection rows)) mChildRows[band] = rows = new UltraDataRowsCollection(band, this);
			return rows;
		}

		public UltraDataRowsCollection GetChildRows(string key) => GetChildRows(Band.ChildBands[key]);
		public UltraDataRowsCollection GetChildRows(int index) => GetChildRows(Band.ChildBands[index]);

		/// <summary>A value written through a bound grid: stored, then CellDataUpdated; the row counts as edited until EndEdit.</summary>
		internal void SetFromGrid(UltraDataColumn column, object value)
		{
			mEditing = true;
			this[column] = value;
			Band.DataSource?.OnCellDataUpdated(this, column);
		}

		void IEditableObject.BeginEdit() { mEditing = true; }
		void IEditableObject.CancelEdit() { mEditing = false; }

		void IEditableObject.EndEdit()
		{
			if (!mEditing) return;
			mEditing = false;
			Band.DataSource?.OnRowEndEdit(this);
		}
	}

	public class UltraDataRowsCollection : IList, ITypedList
	{
		private readonly List<UltraDataRow> mRows = new List<UltraDataRow>();

		internal UltraDataRowsCollection(UltraDataBand band, UltraDataRow parentRow)
		{
			Band = band;
			ParentRow = parentRow;
		}

		public UltraDataBand Band { get; }
		public UltraDataRow ParentRow { get; }
		public int Count => mRows.Count;
		public UltraDataRow this[int index] => mRows[index];
		public int IndexOf(UltraDataRow row) => mRows.IndexOf(row);

		public UltraDataRow Add() => Add(new object[0]);

		/// <summary>Adds a row whose cells take the values in column order; the rest keep their default.</summary>
		public UltraDataRow Add(params object[] values)
		{
			UltraDataRow row = new UltraDataRow(this);
			for (int i = 0; i < values.Length && i < Band.Columns.Count; i++) row.SetCellValue(i, values[i]);
			mRows.Add(row);
			Band.DataSource?.OnChanged();
			return row;
		}

		public void Remove(UltraDataRow row)
		{
			if (mRows.Remove(row)) Band.DataSource?.OnChanged();
		}

		public void RemoveAt(int index) => Remove(mRows[index]);

		public void Clear()
		{
			mRows.Clear();
			Band.DataSource?.OnChanged();
		}

		internal bool AllowsDelete
		{
			get
			{
				UltraDataSource source = Band.DataSource;
				return source != null && source.AllowDelete && !source.ReadOnly && Band.AllowDelete != DefaultableBoolean.False && Band.ReadOnly != DefaultableBoolean.True;
			}
		}

		internal UltraDataRow AddFromGrid()
		{
			UltraDataRow row = Add();
			Band.DataSource?.OnRowAdded(row);
			return row;
		}

		internal void RemoveFromGrid(UltraDataRow row)
		{
			Remove(row);
			Band.DataSource?.OnRowDeleted(row);
		}

		public IEnumerator GetEnumerator() => mRows.ToList().GetEnumerator();

		PropertyDescriptorCollection ITypedList.GetItemProperties(PropertyDescriptor[] listAccessors)
		{
			UltraDataBand band = Band;
			if (listAccessors != null)
				foreach (PropertyDescriptor accessor in listAccessors) band = band.ChildBands[accessor.Name];
			return band.GetProperties();
		}

		string ITypedList.GetListName(PropertyDescriptor[] listAccessors) => Band.Key;

		object IList.this[int index] { get => mRows[index]; set => throw new NotSupportedException(); }
		bool IList.IsReadOnly => false;
		bool IList.IsFixedSize => false;
		int IList.Add(object value) => throw new NotSupportedException();
		bool IList.Contains(object value) => mRows.Contains(value as UltraDataRow);
		int IList.IndexOf(object value) => mRows.IndexOf(value as UltraDataRow);
		void IList.Insert(int index, object value) => throw new NotSupportedException();
		void IList.Remove(object value) => Remove(value as UltraDataRow);
		object ICollection.SyncRoot => this;
		bool ICollection.IsSynchronized => false;
		void ICollection.CopyTo(Array array, int index) => ((ICollection)mRows).CopyTo(array, index);
	}

	public class RowAddedEventArgs : EventArgs
	{
		public RowAddedEventArgs(UltraDataRow row) { Row = row; }
		public UltraDataRow Row { get; }
	}

	public class RowDeletedEventArgs : EventArgs
	{
		public RowDeletedEventArgs(UltraDataRow row) { Row = row; }
		public UltraDataRow Row { get; }
	}

	public class RowEndEditEventArgs : EventArgs
	{
		public RowEndEditEventArgs(UltraDataRow row) { Row = row; }
		public UltraDataRow Row { get; }
	}

	public class CellDataUpdatedEventArgs : EventArgs
	{
		public CellDataUpdatedEventArgs(UltraDataRow row, UltraDataColumn column) { Row = row; Column = column; }
		public UltraDataRow Row { get; }
		public UltraDataColumn Column { get; }
	}

	public class CellDataRequestedEventArgs : EventArgs
	{
		public CellDataRequestedEventArgs(UltraDataRow row, UltraDataColumn column) { Row = row; Column = column; }
		public UltraDataRow Row { get; }
		public UltraDataColumn Column { get; }
		public object Data { get; set; }
		public bool CacheData { get; set; } = true;
	}

	public delegate void RowAddedEventHandler(object sender, RowAddedEventArgs e);
	public delegate void RowDeletedEventHandler(object sender, RowDeletedEventArgs e);
	public delegate void RowEndEditEventHandler(object sender, RowEndEditEventArgs e);
	public delegate void CellDataUpdatedEventHandler(object sender, CellDataUpdatedEventArgs e);
	public delegate void CellDataRequestedEventHandler(object sender, CellDataRequestedEventArgs e);
}
