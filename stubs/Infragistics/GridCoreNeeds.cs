// Stand-in for Infragistics Infragistics.Win: core types the grid needs (value list interface, special keys) and the grid's tip style.
namespace Infragistics.Win
{
	/// <summary>A list of items (data value and display text) with a selected item, as a grid cell resolves it.</summary>
	public interface IValueList
	{
		int SelectedItemIndex { get; set; }
		object GetValue(int index);
		string GetText(int index);
	}

	[System.Flags]
	public enum SpecialKeys { Shift = 1, Ctrl = 2, Alt = 4, ShiftCtrl = 3, ShiftAlt = 5, AltCtrl = 6, All = 7 }
}

namespace Infragistics.Win.UltraWinGrid
{
	public enum TipStyle { Default, Show, Hide }
}
