// Stand-in for Infragistics Infragistics.Win.UltraWinGrid: columns, their headers and row-layout settings.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Grid columns here keep their header, row-layout and display settings, and a column's caption
	/// or Hidden change asks its band's grid to redraw. A column bound to a data property reads and
	/// writes that property, converting edited values to the column's type, while an unbound column
	/// keeps its cell values in the per-row dictionary its callers pass in. A cell's text comes
	/// from the column's editor first, then its value list, then its format string, then the
	/// value's own ToString. A value list, whether a ValueList or an UltraDropDown, is flattened
	/// into value and text pairs, and a cell value matches an item when the two are equal or give
	/// the same text.
	/// </summary>
	public class HeaderBase
	{
		private string mCaption;
		internal string DefaultCaption { get; set; } = "";
		public string Caption { get => mCaption ?? DefaultCaption; set { mCaption = value; OnCaptionChanged(); } }
		internal virtual void OnCaptionChanged() { }
		public int VisiblePosition { get; set; }
		public Appearance Appearance { get; set; } = new Appearance();
		public string ToolTipText { get; set; }
		public object Tag { get; set; }
		public bool Fixed { get; set; }
		public string TextLeft { get; set; }
		public string TextCenter { get; set; }
		public string TextRight { get; set; }
		public string ForceApplyResources { get; set; }
	}

	public class ColumnHeader : HeaderBase
	{
		internal ColumnHeader(UltraGridColumn column) { Column = column; }
		/// <summary>A caption set after the grid is shown shows at once.</summary>
		internal override void OnCaptionChanged() => Column.Band?.Layout?.Grid.ScheduleView();
		public UltraGridColumn Column { get; }
		public HeaderCheckBoxVisibility CheckBoxVisibility { get; set; }
	}

	public enum HeaderCheckBoxVisibility { Default, Never, WhenUsingCheckEditor, Always }

	public class RowLayoutColumnInfo
	{
		public LabelPosition LabelPosition { get; set; }
		public int LabelSpan { get; set; }
		public int OriginX { get; set; }
		public int OriginY { get; set; }
		public int SpanX { get; set; }
		public int SpanY { get; set; }
		public UltraGridGroup ParentGroup1 { get; set; }
		public int ParentGroupIndex { get; set; }
		public string ParentGroupKey { get; set; }
		public Size PreferredCellSize { get; set; }
		public Size PreferredLabelSize { get; set; }
	}

	public class UltraGridColumn : Infragistics.Win.UltraWinCalcManager.IFormulaProvider
	{
		private PropertyDescriptor mProperty;
		private Type mDataType;
		private SortIndicator mSortIndicator;
		private bool mUnbound;

		public UltraGridColumn(string key)
		{
			Key = key;
			Header = new ColumnHeader(this) { DefaultCaption = key };
		}

		public UltraGridColumn(string key, int index) : this(key) { }

		public UltraGridColumn(string key, int index, object valueList, int sortIndex, SortIndicator sortIndicator, bool hidden) : this(key)
		{
			ValueList = valueList;
			mSortIndicator = sortIndicator;
			Hidden = hidden;
		}

		public string Key { get; }
		public UltraGridBand Band { get; internal set; }
		public int Index => Band == null ? -1 : Band.Columns.IndexOf(this);
		public ColumnHeader Header { get; }
		public RowLayoutColumnInfo RowLayoutColumnInfo { get; } = new RowLayoutColumnInfo();
		private bool mHidden;
		public bool Hidden { get => mHidden; set { mHidden = value; Band?.Layout?.Grid?.ScheduleView(); } }
		public int Width { get; set; } = 100;
		public int MinWidth { get; set; }
		public ColumnStyle Style { get; set; }
		public object ValueList { get; set; }
		public IComparer SortComparer { get; set; }
		public string Format { get; set; }
		public object Tag { get; set; }
		public Activation CellActivation { get; set; }
		public CellClickAction CellClickAction { get; set; }
		public CellDisplayStyle CellDisplayStyle { get; set; }
		public DefaultableBoolean CellMultiLine { get; set; }
		public Appearance CellAppearance { get; set; } = new Appearance();
		public ButtonDisplayStyle ButtonDisplayStyle { get; set; }
		public DefaultableBoolean AllowRowFiltering { get; set; }
		public AllowRowSummaries AllowRowSummaries { get; set; }
		public FilterComparisonStyle FilterComparisonStyle { get; set; }
		public FilterOperatorDropDownItems FilterOperatorDropDownItems { get; set; } = FilterOperatorDropDownItems.All;
		public ExcludeFromColumnChooser ExcludeFromColumnChooser { get; set; }
		public EmbeddableEditorBase Editor { get; set; }
		public object EditorComponent { get; set; }
		public string Formula { get; set; }
		public string MaskInput { get; set; }
		public string ForceApplyResources { get; set; }
		public Infragistics.Win.UltraWinCalcManager.UltraCalcManager CalcManager => Band?.Layout?.Grid.CalcManager;
		internal bool IsBound => mProperty != null;
		/// <summary>True when the data can't be changed: a read-only field, or updates switched off.</summary>
		public bool IsReadOnly => mProperty != null && mProperty.IsReadOnly
			|| Band?.Override.AllowUpdate == DefaultableBoolean.False || Band?.Layout?.Override.AllowUpdate == DefaultableBoolean.False;

		public Type DataType
		{
			get => mDataType ?? mProperty?.PropertyType ?? typeof(string);
			set => mDataType = value;
		}

		public SortIndicator SortIndicator
		{
			get => mSortIndicator;
			set
			{
				mSortIndicator = value;
				if (Band == null) return;
				Band.SortedColumns.Sync(this);
				Band.SortedColumns.RefreshSort(false);
			}
		}

		internal void SetSort(SortIndicator value) { mSortIndicator = value; }
		internal bool IsTemplateOrBound => !mUnbound;

		internal bool FilteringAllowed => AllowRowFiltering == DefaultableBoolean.True || AllowRowFiltering == DefaultableBoolean.Default
			&& ((Band?.Override.AllowRowFiltering ?? DefaultableBoolean.Default) == DefaultableBoolean.True || Band?.Layout?.Override.AllowRowFiltering == DefaultableBoolean.True);
		internal bool IsCheckBox => Style == ColumnStyle.CheckBox || Style == ColumnStyle.Default && (DataType == typeof(bool) || DataType == typeof(bool?));
		internal bool IsImage => typeof(Image).IsAssignableFrom(DataType);

		internal static UltraGridColumn Unbound(string key) => new UltraGridColumn(key) { mUnbound = true };

		internal void Bind(PropertyDescriptor property)
		{
			mProperty = property;
			Header.DefaultCaption = string.IsNullOrEmpty(property.DisplayName) ? Key : property.DisplayName;
			if (Band != null) Band.SortedColumns.Sync(this);
		}

		internal void Reset()
		{
			Hidden = false;
			Width = 100;
			Header.Caption = null;
			mSortIndicator = SortIndicator.None;
			ValueList = null;
			SortComparer = null;
			Format = null;
		}

		internal object GetValue(object listObject, Dictionary<UltraGridColumn, object> unboundValues)
		{
			if (mProperty != null) return listObject == null ? null : mProperty.GetValue(listObject);
			return unboundValues.TryGetValue(this, out object value) ? value : null;
		}

		internal void SetValue(object listObject, Dictionary<UltraGridColumn, object> unboundValues, object value)
		{
			if (mProperty == null) { unboundValues[this] = value; return; }
			mProperty.SetValue(listObject, ConvertTo(value, DataType));
		}

		/// <summary>Turns an edited value (often text) into the column's type; DBNull and empty text become null or DBNull.</summary>
		internal static object ConvertTo(object value, Type type)
		{
			if (value == null || value == DBNull.Value || type == typeof(object) || type.IsInstanceOfType(value)) return value;
			Type underlying = Nullable.GetUnderlyingType(type) ?? type;
			if (value is string text && text.Length == 0 && underlying != typeof(string)) return underlying.IsValueType && underlying == type ? (object)DBNull.Value : null;
			TypeConverter converter = TypeDescriptor.GetConverter(underlying);
			if (converter.CanConvertFrom(value.GetType())) return converter.ConvertFrom(null, System.Globalization.CultureInfo.CurrentCulture, value);
			if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(underlying) && !underlying.IsEnum)
				return Convert.ChangeType(value, underlying, System.Globalization.CultureInfo.CurrentCulture);
			return value;
		}

		/// <summary>The text a cell of this column shows for a value.</summary>
		internal string FormatValue(object value)
		{
			if (value == null || value == DBNull.Value) return "";
			if (Editor != null)
			{
				object shown = Editor.ConvertValue(ConversionDirection.EditorToDisplay, value, typeof(string));
				if (shown is string s) return s;
			}
			object text = ValueLists.TextFor(ValueList, value);
			if (text != null) return text.ToString();
			if (!string.IsNullOrEmpty(Format) && value is IFormattable formattable) return formattable.ToString(Format, null);
			return value.ToString();
		}
	}

	public class ColumnsCollection : IEnumerable<UltraGridColumn>
	{
		private readonly List<UltraGridColumn> mColumns = new List<UltraGridColumn>();
		private readonly UltraGridBand mBand;
		internal ColumnsCollection(UltraGridBand band) { mBand = band; }

		public int Count => mColumns.Count;
		public UltraGridColumn this[int index] => mColumns[index];

		/// <summary>The column of that key; null when there is none.</summary>
		public UltraGridColumn this[string key] => mColumns.FirstOrDefault(c => c.Key == key);

		public bool Exists(string key) => mColumns.Any(c => c.Key == key);
		public bool Contains(UltraGridColumn column) => mColumns.Contains(column);
		public int IndexOf(UltraGridColumn column) => mColumns.IndexOf(column);

		/// <summary>Adds an unbound column, whose cell values the rows keep themselves.</summary>
		public UltraGridColumn Add(string key) => Add(key, key);

		public UltraGridColumn Add(string key, string caption)
		{
			UltraGridColumn column = UltraGridColumn.Unbound(key);
			column.Header.Caption = caption;
			column.Header.VisiblePosition = mColumns.Count;
			Insert(column);
			return column;
		}

		internal UltraGridColumn AddBound(string key)
		{
			UltraGridColumn column = new UltraGridColumn(key);
			column.Header.VisiblePosition = mColumns.Count;
			Insert(column);
			return column;
		}

		public void AddRange(object[] columns)
		{
			foreach (UltraGridColumn column in columns.OfType<UltraGridColumn>()) Insert(column);
		}

		private void Insert(UltraGridColumn column)
		{
			column.Band = mBand;
			mColumns.Add(column);
		}

		internal void Remove(UltraGridColumn column) => mColumns.Remove(column);
		public IEnumerator<UltraGridColumn> GetEnumerator() => mColumns.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	/// <summary>The list behind a column's or cell's ValueList: an Infragistics.Win.ValueList or an UltraDropDown.</summary>
	internal class ValueListAdapter : IValueList
	{
		private readonly List<KeyValuePair<object, string>> mItems;
		internal ValueListAdapter(List<KeyValuePair<object, string>> items, int selected) { mItems = items; SelectedItemIndex = selected; }
		public int SelectedItemIndex { get; set; }
		public object GetValue(int index) => index >= 0 && index < mItems.Count ? mItems[index].Key : null;
		public string GetText(int index) => index >= 0 && index < mItems.Count ? mItems[index].Value : null;
		public int ItemCount => mItems.Count;
	}

	internal static class ValueLists
	{
		internal static List<KeyValuePair<object, string>> Items(object valueList)
		{
			List<KeyValuePair<object, string>> items = new List<KeyValuePair<object, string>>();
			if (valueList is ValueList list)
				foreach (ValueListItem item in list.ValueListItems) items.Add(new KeyValuePair<object, string>(item.DataValue, item.DisplayText));
			else if (valueList is UltraDropDown dropDown)
				foreach (UltraGridRow row in dropDown.Rows)
				{
					if (string.IsNullOrEmpty(dropDown.ValueMember))
					{
						items.Add(new KeyValuePair<object, string>(row.ListObject, row.ListObject?.ToString() ?? ""));
						continue;
					}
					object value = row.GetCellValue(dropDown.ValueMember);
					object text = row.GetCellValue(string.IsNullOrEmpty(dropDown.DisplayMember) ? dropDown.ValueMember : dropDown.DisplayMember);
					items.Add(new KeyValuePair<object, string>(value, text?.ToString() ?? ""));
				}
			return items;
		}

		internal static string TextFor(object valueList, object value)
		{
			if (valueList == null) return null;
			foreach (KeyValuePair<object, string> item in Items(valueList))
				if (Same(item.Key, value)) return item.Value;
			return null;
		}

		/// <summary>An item matches a cell value of another type by its text (a string column holding an enum or bool item's value).</summary>
		private static bool Same(object key, object value) => Equals(key, value) || key != null && value != null && key.ToString() == value.ToString();

		internal static int IndexOf(List<KeyValuePair<object, string>> items, object value)
		{
			for (int i = 0; i < items.Count; i++) if (Same(items[i].Key, value)) return i;
			return -1;
		}
	}
}
