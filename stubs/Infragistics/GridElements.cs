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

	/// <summary>
	/// In this stub, added entries are held only as plain objects, and no summary is worked out or
	/// shown, unlike Infragistics, whose summary settings produce totals that the grid displays.
	/// </summary>
	public class SummarySettingsCollection : List<object> { }

	public class RowScrollRegion
	{
		private readonly UltraGridBase mGrid;
		internal RowScrollRegion(UltraGridBase grid) { mGrid = grid; }
		/// <summary>
		/// The call is handed straight to the grid, and this region keeps no scroll position or
		/// bounds of its own, whereas an Infragistics grid can be split into several row scroll
		/// regions that scroll apart.
		/// </summary>
		public void ScrollRowIntoView(UltraGridRow row) => mGrid.ScrollRowIntoView(row);
	}

	public class GridKeyActionMapping
	{
		private readonly Keys mKeyCode;
		private readonly UltraGridState mStateDisallowed, mStateRequired;
		private readonly SpecialKeys mSpecialKeysDisallowed, mSpecialKeysRequired;

		public GridKeyActionMapping(Keys keyCode, UltraGridAction actionCode, UltraGridState stateDisallowed, UltraGridState stateRequired, SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired)
		{
			mKeyCode = keyCode;
			ActionCode = actionCode;
			mStateDisallowed = stateDisallowed;
			mStateRequired = stateRequired;
			mSpecialKeysDisallowed = specialKeysDisallowed;
			mSpecialKeysRequired = specialKeysRequired;
		}

		internal UltraGridAction ActionCode { get; }

		internal bool Matches(Keys keyData, UltraGridState state)
		{
			if ((keyData & Keys.KeyCode) != mKeyCode || (state & mStateRequired) != mStateRequired || (state & mStateDisallowed) != 0) return false;
			SpecialKeys special = ((keyData & Keys.Shift) != 0 ? SpecialKeys.Shift : 0) | ((keyData & Keys.Control) != 0 ? SpecialKeys.Ctrl : 0) | ((keyData & Keys.Alt) != 0 ? SpecialKeys.Alt : 0);
			return (special & mSpecialKeysRequired) == mSpecialKeysRequired && (special & mSpecialKeysDisallowed) == 0;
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
