// Stand-in for Infragistics Infragistics.Win.UltraWinGrid: the grid's enumerations that the project names.
namespace Infragistics.Win.UltraWinGrid
{
	public enum Activation { AllowEdit, ActivateOnly, NoEdit, Disabled }
	public enum AllowAddNew { Default, Yes, No, TemplateOnBottom, TemplateOnTop, TemplateOnTopWithTabRepeat, FixedAddRowOnTop, FixedAddRowOnBottom }
	public enum AllowColMoving { Default, NotAllowed, WithinBand, WithinGroup }
	public enum AllowColSizing { Default, None, Free, Synchronized }
	public enum AllowColSwapping { Default, NotAllowed, WithinBand, WithinGroup }
	public enum AllowGroupBy { Default, Yes, No }
	public enum AllowRowSummaries { Default, False, True, SingleSummary, BasedOnDataType }
	public enum AutoFitStyle { None, ResizeAllColumns, ExtendLastColumn }
	public enum CardStyle { MergedLabels, StandardLabels, VariableHeight, Compressed }
	public enum CellClickAction { Default, Edit, RowSelect, CellSelect, EditAndSelectText }
	public enum CellDisplayStyle { Default, FullEditorDisplay, FormattedText, PlainText }
	public enum ChildRow { First, Last }
	public enum SiblingRow { First, Last, Next, Previous }
	public enum ColumnStyle { Default, Edit, EditButton, CheckBox, DropDown, DropDownList, DropDownValidate, Button, DropDownCalendar, Date }
	public enum ExcludeFromColumnChooser { Default, True, False }
	public enum FilterComparisionOperator { Equals, NotEquals, LessThan, LessThanOrEqualTo, GreaterThan, GreaterThanOrEqualTo, Like, NotLike, Match, DoesNotMatch, StartsWith, DoesNotStartWith, EndsWith, DoesNotEndWith, Contains, DoesNotContain, Custom, NotEqual = NotEquals }
	public enum FilterComparisonStyle { Default, MatchAnywhere, Text, Value }
	public enum FilterLogicalOperator { And, Or }
	public enum GridRowType { DataRow = 1, GroupByRow = 2 }
	public enum GroupByBoxStyle { Default, Full, Compact }
	public enum HeaderClickAction { Default, Select, SortSingle, SortMulti, ExternalSortSingle, ExternalSortMulti }
	public enum HeaderPlacement { Default, RepeatOnBreak, OncePerRowIsland, OncePerGroupedRowIsland, FixedOnTop }
	public enum LabelPosition { Default, None, Top, Bottom, Left, Right, LabelOnly }
	public enum RefreshRow { RefreshDisplay, FireInitializeRow, ReloadData }
	public enum RowFilterMode { Default, AllRowsInBand, SiblingRowsOnly }
	public enum RowLayoutSizing { None, Horizontal, Vertical, Both }
	public enum RowLayoutStyle { None, ColumnLayout, GroupLayout }
	public enum RowSelectorHeaderStyle { Default, None, ExtendFirstColumn, SeparateElement, ColumnChooserButton }
	public enum RowSizing { Default, Fixed, Free, Sychronized, AutoFixed, AutoFree }
	public enum ScrollBounds { ScrollToLastItem, ScrollToFill }
	public enum ScrollStyle { Default, Immediate, Deferred }
	public enum SelectType { Default, None, Single, Extended, SingleAutoDrag, ExtendedAutoDrag }
	public enum ShowExpansionIndicator { Default, Always, Never, CheckOnExpand, CheckOnDisplay }
	public enum SortIndicator { Default, None, Ascending, Descending, Disabled }
	public enum SummaryDisplayAreas { None = 0, Top = 1, Bottom = 2, InGroupByRows = 4 }
	public enum TabNavigation { NextCell, NextControl, NextControlOnLastCell }
	public enum ViewStyle { SingleBand, MultiBand }
	public enum ViewStyleBand { Vertical, Horizontal, OutlookGroupBy }
	/// <summary>
	/// This stub defines only these two actions, with these fixed values; the library's
	/// UltraGridAction has many more actions, such as moving between cells and rows.
	/// </summary>
	public enum UltraGridAction { EnterEditMode = 32, ExitEditMode = 44 }
	/// <summary>
	/// Only the InEdit flag is defined in this stub; the library's UltraGridState has many more
	/// flags describing the grid's current state.
	/// </summary>
	[System.Flags] public enum UltraGridState { InEdit = 16 }
}
