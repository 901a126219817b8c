// Stand-in for Infragistics Infragistics.Win.UltraWinGrid: the grid's UI elements, key mappings, scroll region and the smaller helper types src/ names.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	// RowUIElement (an element whose context is the row) is written in TreeCoreNeeds.cs for now.

	public class CellUIElement : UIElement
	{
		public CellUIElement(UIElement parent, UltraGridCell cell, Rectangle rect) : base(parent, cell, rect) { }
		public UltraGridCell Cell => (UltraGridCell)Context;
	}

	public class HeaderUIElement : UIElement
	{
		public HeaderUIElement(UIElement parent, ColumnHeader header, Rectangle rect) : base(parent, header, rect) { }
		public ColumnHeader Header => (ColumnHeader)Context;
	}

	/// <summary>Walks rows one by one (the selected rows or a rows collection).</summary>
	public class RowEnumerator : IEnumerator<UltraGridRow>
	{
		private readonly List<UltraGridRow> mRows;
		private int mIndex = -1;
		internal RowEnumerator(List<UltraGridRow> rows) { mRows = rows; }
		public UltraGridRow Current => mIndex >= 0 && mIndex < mRows.Count ? mRows[mIndex] : null;
		object IEnumerator.Current => Current;
		public bool MoveNext() => ++mIndex < mRows.Count;
		public void Reset() { mIndex = -1; }
		public void Dispose() { }
	}

	/// <summary>A group-by row; this grid does not group, so none is ever made.</summary>
	public class UltraGridGroupByRow : UltraGridRow
	{
		private UltraGridGroupByRow() : base(null, null) { }
	}

	public class SpecialBoxBase
	{
		public Appearance Appearance { get; set; } = new Appearance();
		public UIElementBorderStyle BorderStyle { get; set; }
	}

	public class SummarySettingsCollection : List<object> { }

	public class RowScrollRegion
	{
		private readonly UltraGridBase mGrid;
		internal RowScrollRegion(UltraGridBase grid) { mGrid = grid; }
		public void ScrollRowIntoView(UltraGridRow row) => mGrid.ScrollRowIntoView(row);
	}

	public class GridKeyActionMapping
	{
		public GridKeyActionMapping(Keys keyCode, UltraGridAction actionCode, UltraGridState stateDisallowed, UltraGridState stateRequired, SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired)
		{
			KeyCode = keyCode;
			ActionCode = actionCode;
			StateDisallowed = stateDisallowed;
			StateRequired = stateRequired;
			SpecialKeysDisallowed = specialKeysDisallowed;
			SpecialKeysRequired = specialKeysRequired;
		}

		public Keys KeyCode { get; }
		public UltraGridAction ActionCode { get; }
		public UltraGridState StateDisallowed { get; }
		public UltraGridState StateRequired { get; }
		public SpecialKeys SpecialKeysDisallowed { get; }
		public SpecialKeys SpecialKeysRequired { get; }

		internal bool Matches(Keys keyData, UltraGridState state)
		{
			if ((keyData & Keys.KeyCode) != KeyCode || (state & StateRequired) != StateRequired || (state & StateDisallowed) != 0) return false;
			SpecialKeys special = ((keyData & Keys.Shift) != 0 ? SpecialKeys.Shift : 0) | ((keyData & Keys.Control) != 0 ? SpecialKeys.Ctrl : 0) | ((keyData & Keys.Alt) != 0 ? SpecialKeys.Alt : 0);
			return (special & SpecialKeysRequired) == SpecialKeysRequired && (special & SpecialKeysDisallowed) == 0;
		}
	}

	public class GridKeyActionMappings : List<GridKeyActionMapping> { }

	public class AfterHeaderCheckStateChangedEventArgs : EventArgs
	{
		public AfterHeaderCheckStateChangedEventArgs(UltraGridColumn column) { Column = column; }
		public UltraGridColumn Column { get; }
	}

	public delegate void AfterHeaderCheckStateChangedEventHandler(object sender, AfterHeaderCheckStateChangedEventArgs e);
}
