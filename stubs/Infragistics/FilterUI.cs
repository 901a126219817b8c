// Stand-in for Infragistics Infragistics.Win.SupportDialogs.FilterUIProvider: the grid's column filter menu, its tools and the provider that lets code change the menu.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace Infragistics.Win.SupportDialogs.FilterUIProvider
{
	/// <summary>
	/// FilterMenu.Show builds the filter menu from the band's data rows. It skips null, DBNull and
	/// empty texts and keeps the first cell for each distinct text. Those values follow fixed
	/// entries and are sorted with LooseComparer, which compares same-type IComparable values
	/// directly and all others as current-culture strings. BeforeRowFilterDropDown can cancel the
	/// menu, and the provider's AfterMenuPopulate can rework the tool list before AddTools turns it
	/// into a ContextMenuStrip. Picking a value replaces the filter with one Equals condition, and
	/// an operand tool toggles its own condition. A button goes first to ButtonToolClick, and a
	/// Handled result stops the built-in Clear.
	/// </summary>
	public abstract class FilterTool
	{
		protected FilterTool(string caption) { Caption = caption; }
		public string Caption { get; set; }
		public bool Checked { get; set; }
		public bool IsFirstInGroup { get; set; }
	}

	/// <summary>The list of the column's values (the filter drop-down's value list).</summary>
	public class FilterTreeTool : FilterTool
	{
		public FilterTreeTool(ValueList values) : base("") { Values = values; }
		public ValueList Values { get; }
	}

	public class FilterButtonTool : FilterTool
	{
		public FilterButtonTool(string id, string caption) : base(caption) { Id = id; }
		public string Id { get; }
	}

	public class FilterMenuTool : FilterTool
	{
		public FilterMenuTool(string id, string caption) : base(caption) { Id = id; }
		public string Id { get; }
		public List<FilterTool> Tools { get; } = new List<FilterTool>();
	}

	/// <summary>Filters the column to rows equal to its operand.</summary>
	public class FilterOperandTool : FilterTool
	{
		public FilterOperandTool(string caption, object operand) : base(caption) { Operand = operand; }
		public object Operand { get; }
	}

	public class AfterMenuPopulateEventArgs : EventArgs
	{
		public AfterMenuPopulateEventArgs(ColumnFilter columnFilter, List<FilterTool> menuItems) { ColumnFilter = columnFilter; MenuItems = menuItems; }
		public ColumnFilter ColumnFilter { get; }
		public List<FilterTool> MenuItems { get; }
		public bool Handled { get; set; }
	}

	public class ButtonToolClickEventArgs : EventArgs
	{
		public ButtonToolClickEventArgs(ColumnFilter columnFilter, FilterButtonTool tool) { ColumnFilter = columnFilter; Tool = tool; }
		public ColumnFilter ColumnFilter { get; }
		public FilterButtonTool Tool { get; }
		public bool Handled { get; set; }
	}

	public delegate void AfterMenuPopulateEventHandler(object sender, AfterMenuPopulateEventArgs e);
	public delegate void ButtonToolClickEventHandler(object sender, ButtonToolClickEventArgs e);

	/// <summary>Set as a grid's Override.FilterUIProvider, its events let code rework the filter menu.</summary>
	public class UltraGridFilterUIProvider : Component
	{
		public UltraGridFilterUIProvider() { }
		public UltraGridFilterUIProvider(IContainer container) { container?.Add(this); }

		public event AfterMenuPopulateEventHandler AfterMenuPopulate;
		public event ButtonToolClickEventHandler ButtonToolClick;

		internal void OnAfterMenuPopulate(AfterMenuPopulateEventArgs e) => AfterMenuPopulate?.Invoke(this, e);

		internal bool OnButtonToolClick(ColumnFilter filter, FilterButtonTool tool)
		{
			ButtonToolClickEventArgs e = new ButtonToolClickEventArgs(filter, tool);
			ButtonToolClick?.Invoke(this, e);
			return e.Handled;
		}
	}

	/// <summary>The menu a right click on a filterable column header opens: all values, blanks, custom, then each value of the column.</summary>
	internal static class FilterMenu
	{
		private const string All = "(All)", Blanks = "(Blanks)", Custom = "(Custom)", Clear = "Clear Filter";

		internal static void Show(UltraGrid grid, UltraGridColumn column, Point location)
		{
			ColumnFilter filter = column.Band.ColumnFilters[column];
			ValueList values = new ValueList();
			values.ValueListItems.Add(All, All);
			values.ValueListItems.Add(Custom, Custom);
			values.ValueListItems.Add(BlanksClass.Value, Blanks);
			HashSet<string> seen = new HashSet<string>();
			List<ValueListItem> found = new List<ValueListItem>();
			foreach (UltraGridRow row in column.Band.GetRowEnumerator(GridRowType.DataRow))
			{
				UltraGridCell cell = row.Cells[column];
				if (cell.Value == null || cell.Value == DBNull.Value || cell.Text.Length == 0 || !seen.Add(cell.Text)) continue;
				found.Add(new ValueListItem(cell.Value, cell.Text));
			}
			foreach (ValueListItem item in found.OrderBy(i => i.DataValue is IComparable ? i.DataValue : i.DisplayText, new LooseComparer())) values.ValueListItems.Add(item);
			BeforeRowFilterDropDownEventArgs before = new BeforeRowFilterDropDownEventArgs(column, values);
			grid.OnBeforeRowFilterDropDown(before);
			if (before.Cancel) return;

			List<FilterTool> tools = new List<FilterTool> { new FilterButtonTool(Clear, Clear), new FilterTreeTool(values) };
			UltraGridFilterUIProvider provider = grid.DisplayLayout.Override.FilterUIProvider as UltraGridFilterUIProvider;
			provider?.OnAfterMenuPopulate(new AfterMenuPopulateEventArgs(filter, tools));

			ContextMenuStrip menu = new ContextMenuStrip();
			AddTools(menu.Items, tools, grid, filter, provider);
			menu.Closed += (s, e) => grid.BeginInvoke((Action)menu.Dispose);
			menu.Show(grid, location);
		}

		private static void AddTools(ToolStripItemCollection items, List<FilterTool> tools, UltraGrid grid, ColumnFilter filter, UltraGridFilterUIProvider provider)
		{
			foreach (FilterTool tool in tools)
			{
				if (tool.IsFirstInGroup && items.Count > 0) items.Add(new ToolStripSeparator());
				switch (tool)
				{
					case FilterTreeTool tree:
						foreach (ValueListItem item in tree.Values.ValueListItems)
						{
							ToolStripMenuItem menuItem = new ToolStripMenuItem(item.DisplayText)
							{
								Checked = filter.FilterConditions.Cast<FilterCondition>().Any(c => c.ComparisionOperator == FilterComparisionOperator.Equals && Equals(c.CompareValue, item.DataValue))
							};
							object value = item.DataValue;
							menuItem.Click += (s, e) => PickValue(grid, filter, value);
							items.Add(menuItem);
						}
						break;
					case FilterMenuTool sub:
						ToolStripMenuItem subItem = new ToolStripMenuItem(sub.Caption) { Checked = sub.Checked };
						AddTools(subItem.DropDownItems, sub.Tools, grid, filter, provider);
						items.Add(subItem);
						break;
					case FilterButtonTool button:
						ToolStripMenuItem buttonItem = new ToolStripMenuItem(button.Caption) { Checked = button.Checked };
						buttonItem.Click += (s, e) =>
						{
							if (provider != null && provider.OnButtonToolClick(filter, button)) return;
							if (button.Id == Clear) grid.ChangeRowFilter(filter, new FilterCondition[0]);
						};
						items.Add(buttonItem);
						break;
					case FilterOperandTool operand:
						ToolStripMenuItem operandItem = new ToolStripMenuItem(operand.Caption) { Checked = operand.Checked };
						operandItem.Click += (s, e) => ToggleOperand(grid, filter, operand);
						items.Add(operandItem);
						break;
				}
			}
		}

		private static void PickValue(UltraGrid grid, ColumnFilter filter, object value)
		{
			if (Equals(value, All)) grid.ChangeRowFilter(filter, new FilterCondition[0]);
			else if (Equals(value, Custom))
			{
				using (CustomRowFiltersDialog dialog = new CustomRowFiltersDialog(grid))
				{
					List<FilterCondition> old = filter.FilterConditions.Cast<FilterCondition>().ToList();
					if (dialog.ShowDialog(filter, grid.Rows) != DialogResult.OK) return;
					List<FilterCondition> edited = filter.FilterConditions.Cast<FilterCondition>().ToList();
					filter.Suspended = true;
					filter.ClearFilterConditions();
					foreach (FilterCondition condition in old) filter.FilterConditions.Add(condition);
					filter.Suspended = false;
					grid.ChangeRowFilter(filter, edited);
				}
			}
			else grid.ChangeRowFilter(filter, new[] { new FilterCondition(filter.Column, FilterComparisionOperator.Equals, value) });
		}

		private static void ToggleOperand(UltraGrid grid, ColumnFilter filter, FilterOperandTool tool)
		{
			List<FilterCondition> conditions = filter.FilterConditions.Cast<FilterCondition>().ToList();
			if (tool.Checked) conditions.RemoveAll(c => Equals(c.CompareValue, tool.Operand) || c.CompareValue?.ToString() == tool.Operand.ToString());
			else conditions.Add(new FilterCondition(filter.Column, FilterComparisionOperator.Equals, tool.Operand));
			grid.ChangeRowFilter(filter, conditions);
		}

		private sealed class LooseComparer : IComparer<object>
		{
			public int Compare(object x, object y)
			{
				if (x != null && y != null && x.GetType() == y.GetType() && x is IComparable comparable) return comparable.CompareTo(y);
				return string.Compare(x?.ToString(), y?.ToString(), StringComparison.CurrentCulture);
			}
		}
	}
}
