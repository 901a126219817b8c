// Stand-in for Infragistics Infragistics.Win.UltraWinGrid: column filters, filter conditions and the custom filter dialog.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.Win.Misc;

namespace Infragistics.Win.UltraWinGrid
{
	[Flags]
	public enum FilterOperatorDropDownItems { None = 0, Equals = 1, NotEquals = 2, LessThan = 4, LessThanOrEqualTo = 8, GreaterThan = 16, GreaterThanOrEqualTo = 32, All = 63 }

	/// <summary>The "(Blanks)" operand: matches empty cells.</summary>
	public sealed class BlanksClass
	{
		public static readonly BlanksClass Value = new BlanksClass();
		private BlanksClass() { }
		public override string ToString() => "(Blanks)";
	}

	/// <summary>An operand that stands for something other than a plain value; it shows its name in the filter list.</summary>
	public class SpecialFilterOperand
	{
		public SpecialFilterOperand(string name) { Name = name; DisplayText = name; }
		public string Name { get; }
		public string DisplayText { get; set; }
		public override string ToString() => DisplayText;
	}

	[Serializable]
	public class FilterCondition : ISerializable
	{
		public FilterCondition() { }

		public FilterCondition(UltraGridColumn column, FilterComparisionOperator comparisionOperator, object compareValue)
		{
			Column = column;
			ComparisionOperator = comparisionOperator;
			CompareValue = compareValue;
		}

		public FilterCondition(FilterComparisionOperator comparisionOperator, object compareValue) : this(null, comparisionOperator, compareValue) { }

		protected FilterCondition(SerializationInfo info, StreamingContext context)
		{
			ComparisionOperator = (FilterComparisionOperator)info.GetInt32("Operator");
			CompareValue = info.GetValue("CompareValue", typeof(object));
		}

		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("Operator", (int)ComparisionOperator);
			info.AddValue("CompareValue", CompareValue);
		}

		public UltraGridColumn Column { get; internal set; }
		public FilterComparisionOperator ComparisionOperator { get; set; }
		public object CompareValue { get; set; }

		/// <summary>Tests the row's cell of the condition's column against the compare value.</summary>
		public virtual bool MeetsCriteria(UltraGridRow row)
		{
			UltraGridCell cell = row.Cells[Column];
			object value = cell.Value;
			if (CompareValue == BlanksClass.Value)
				return value == null || value == DBNull.Value || value is string s && s.Length == 0;
			// A special operand never matches any row in this stub; in the library, each special
			// operand decides for itself whether a cell value matches.
			if (CompareValue is SpecialFilterOperand) return false;
			bool byText = Column.FilterComparisonStyle == FilterComparisonStyle.Text || CompareValue is string && !(value is string);
			string text = byText ? cell.Text : value?.ToString() ?? "";
			string compareText = CompareValue?.ToString() ?? "";
			int order;
			if (!byText && value is IComparable comparable && CompareValue != null && value.GetType() == CompareValue.GetType())
				order = comparable.CompareTo(CompareValue);
			else order = string.Compare(text, compareText, StringComparison.CurrentCultureIgnoreCase);
			switch (ComparisionOperator)
			{
				case FilterComparisionOperator.Equals: return order == 0;
				case FilterComparisionOperator.NotEquals: return order != 0;
				case FilterComparisionOperator.LessThan: return order < 0;
				case FilterComparisionOperator.LessThanOrEqualTo: return order <= 0;
				case FilterComparisionOperator.GreaterThan: return order > 0;
				case FilterComparisionOperator.GreaterThanOrEqualTo: return order >= 0;
				case FilterComparisionOperator.StartsWith: return text.StartsWith(compareText, StringComparison.CurrentCultureIgnoreCase);
				case FilterComparisionOperator.DoesNotStartWith: return !text.StartsWith(compareText, StringComparison.CurrentCultureIgnoreCase);
				case FilterComparisionOperator.EndsWith: return text.EndsWith(compareText, StringComparison.CurrentCultureIgnoreCase);
				case FilterComparisionOperator.DoesNotEndWith: return !text.EndsWith(compareText, StringComparison.CurrentCultureIgnoreCase);
				case FilterComparisionOperator.Contains: return text.IndexOf(compareText, StringComparison.CurrentCultureIgnoreCase) >= 0;
				case FilterComparisionOperator.DoesNotContain: return text.IndexOf(compareText, StringComparison.CurrentCultureIgnoreCase) < 0;
				case FilterComparisionOperator.Like: return Like(text, compareText);
				case FilterComparisionOperator.NotLike: return !Like(text, compareText);
				case FilterComparisionOperator.Match: return System.Text.RegularExpressions.Regex.IsMatch(text, compareText);
				case FilterComparisionOperator.DoesNotMatch: return !System.Text.RegularExpressions.Regex.IsMatch(text, compareText);
				default: return true;
			}
		}

		private static bool Like(string text, string pattern) =>
			System.Text.RegularExpressions.Regex.IsMatch(text, "^" + System.Text.RegularExpressions.Regex.Escape(pattern).Replace("\\*", ".*").Replace("\\?", ".") + "$",
				System.Text.RegularExpressions.RegexOptions.IgnoreCase);
	}

	public class FilterConditionsCollection : IEnumerable
	{
		private readonly List<FilterCondition> mConditions = new List<FilterCondition>();
		private readonly ColumnFilter mFilter;
		internal FilterConditionsCollection(ColumnFilter filter) { mFilter = filter; }

		public int Count => mConditions.Count;
		public FilterCondition this[int index] => mConditions[index];

		public int Add(FilterCondition condition)
		{
			if (condition.Column == null) condition.Column = mFilter.Column;
			mConditions.Add(condition);
			mFilter.Changed();
			return mConditions.Count - 1;
		}

		public int Add(FilterComparisionOperator comparisionOperator, object compareValue) => Add(new FilterCondition(mFilter.Column, comparisionOperator, compareValue));

		public void Remove(FilterCondition condition)
		{
			if (mConditions.Remove(condition)) mFilter.Changed();
		}

		internal void Clear() => mConditions.Clear();
		public IEnumerator GetEnumerator() => mConditions.ToList().GetEnumerator();
	}

	public class ColumnFilter
	{
		internal ColumnFilter(UltraGridColumn column)
		{
			Column = column;
			FilterConditions = new FilterConditionsCollection(this);
		}

		public UltraGridColumn Column { get; }
		public FilterConditionsCollection FilterConditions { get; }
		public FilterLogicalOperator LogicalOperator { get; set; } = FilterLogicalOperator.Or;
		internal bool Suspended { get; set; }

		public void ClearFilterConditions()
		{
			FilterConditions.Clear();
			Changed();
		}

		internal bool Passes(UltraGridRow row)
		{
			if (FilterConditions.Count == 0) return true;
			IEnumerable<FilterCondition> conditions = FilterConditions.Cast<FilterCondition>();
			return LogicalOperator == FilterLogicalOperator.And ? conditions.All(c => c.MeetsCriteria(row)) : conditions.Any(c => c.MeetsCriteria(row));
		}

		internal void Changed()
		{
			if (Suspended || Column.Band?.Layout == null) return;
			Column.Band.Layout.RefreshFilters();
		}
	}

	public class ColumnFiltersCollection : IEnumerable<ColumnFilter>
	{
		private readonly UltraGridBand mBand;
		private readonly Dictionary<UltraGridColumn, ColumnFilter> mFilters = new Dictionary<UltraGridColumn, ColumnFilter>();
		internal ColumnFiltersCollection(UltraGridBand band) { mBand = band; }

		public ColumnFilter this[UltraGridColumn column]
		{
			get
			{
				if (!mFilters.TryGetValue(column, out ColumnFilter filter)) mFilters[column] = filter = new ColumnFilter(column);
				return filter;
			}
		}

		public ColumnFilter this[string key] => this[mBand.Columns[key]];
		public int Count => mBand.Columns.Count;

		internal void ClearAll() { foreach (ColumnFilter filter in mFilters.Values) filter.FilterConditions.Clear(); }

		internal bool FiltersOut(UltraGridRow row)
		{
			foreach (ColumnFilter filter in mFilters.Values)
				if (filter.FilterConditions.Count > 0 && mBand.Columns.Contains(filter.Column) && !filter.Passes(row)) return true;
			return false;
		}

		public IEnumerator<ColumnFilter> GetEnumerator() => mBand.Columns.Select(c => this[c]).GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	/// <summary>Edits a column's conditions as rows of operator and operand in a small grid; OK writes them back to the filter.</summary>
	public class CustomRowFiltersDialog : Form
	{
		private readonly DataTable mTable = new DataTable();
		private ColumnFilter mFilter;

		public CustomRowFiltersDialog(UltraGridBase grid)
		{
			Text = "Custom Filter";
			Size = new System.Drawing.Size(460, 300);
			StartPosition = FormStartPosition.CenterParent;
			mTable.Columns.Add("Operator", typeof(FilterComparisionOperator)).DefaultValue = FilterComparisionOperator.Equals;
			mTable.Columns.Add("Operand", typeof(object));
			Grid = new UltraGrid { Dock = DockStyle.Fill };
			Grid.DisplayLayout.Override.CellClickAction = CellClickAction.Edit;
			UltraButton add = new UltraButton { Name = "addUltraButton", Text = "Add Condition", Width = 100 };
			UltraButton delete = new UltraButton { Name = "deleteUltraButton", Text = "Delete Condition", Width = 100 };
			Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
			Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
			add.Click += (s, e) => { mTable.Rows.Add(mTable.NewRow()); Grid.DataChanged(); };
			delete.Click += (s, e) =>
			{
				UltraGridRow row = Grid.Selected.Rows.Count > 0 ? Grid.Selected.Rows[0] : Grid.ActiveRow;
				if (row?.ListObject is DataRowView view) { view.Row.Delete(); mTable.AcceptChanges(); Grid.DataChanged(); }
			};
			FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
			buttons.Controls.AddRange(new Control[] { cancel, ok, delete, add });
			Controls.Add(Grid);
			Controls.Add(buttons);
			AcceptButton = ok;
			CancelButton = cancel;
		}

		public UltraGrid Grid { get; }

		public DialogResult ShowDialog(ColumnFilter columnFilter, RowsCollection rows)
		{
			mFilter = columnFilter;
			mTable.Rows.Clear();
			foreach (FilterCondition condition in columnFilter.FilterConditions)
				mTable.Rows.Add(condition.ComparisionOperator, condition.CompareValue ?? DBNull.Value);
			if (mTable.Rows.Count == 0) mTable.Rows.Add(mTable.NewRow());
			mTable.AcceptChanges();
			Grid.DataSource = mTable;
			DialogResult result = ShowDialog();
			if (result != DialogResult.OK) return result;
			Grid.UpdateData();
			columnFilter.Suspended = true;
			columnFilter.ClearFilterConditions();
			foreach (DataRow row in mTable.Rows)
				if (row.RowState != DataRowState.Deleted && row["Operand"] != DBNull.Value)
					columnFilter.FilterConditions.Add(new FilterCondition(columnFilter.Column, (FilterComparisionOperator)row["Operator"], Operand(row["Operand"], columnFilter.Column.DataType)));
			columnFilter.Suspended = false;
			columnFilter.Changed();
			return result;
		}

		/// <summary>The typed operand as a value of the column's type, so numbers compare as numbers; text that is no such value stays text.</summary>
		private static object Operand(object operand, Type type)
		{
			try { return UltraGridColumn.ConvertTo(operand, type); }
			catch (Exception) { return operand; }
		}
	}
}
