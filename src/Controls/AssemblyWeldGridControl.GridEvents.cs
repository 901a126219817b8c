/*
 * Handles the user-facing events of the assembly weld grid: toolbar clicks, popup menu opening,
 * filtering, mouse and selection changes, and the welding panel's show and hide. Toolbar clicks go
 * through one switch on the tool key, which runs an action and then usually clears the stored
 * inconsistency results. Only the inconsistency tool fills those results: the parts and welds that
 * differ, each with its list of assemblies, plus the template assembly. Filter handlers customise
 * the value and operator menus for Status, Length and "Above"/"Below" columns; after a filter
 * change, filtered parent rows and child band headers are hidden again. Right-clicking a cell
 * makes it active, and the assembly popup menu is cancelled when no cell is active.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win;
using Infragistics.Win.SupportDialogs.FilterUIProvider;
using Infragistics.Win.UltraWinDataSource;
using TALLENEX.Shared.Controls;
using TALLENEX.Shared.StruCad;
using TALLENEX.Shared.InfragisticsLanguage;
using TALLENEX.Shared.Geometry;
using TALLENEX.Applications.DrawingViewer;
using TALLENEX.Shared.Graphics3D;
using TALLENEX.Shared.Utility;
using TALLENEX.Applications.StruWalker.Controls.Welding;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTree;

namespace TALLENEX.Applications.StruWalker.Controls
{
    /// <summary>
    /// Control used to display welding for assemblies.
    /// </summary>
    public partial class AssemblyWeldGridControl : ACGridOptionsControl
    {
        /// <summary>
        /// Called when a toolbar tool is clicked
        /// </summary>
        private void GridOptionsToolbarsManager_ToolClick(object sender, ToolClickEventArgs e)
        {
            // Dispatches on the clicked tool's key. Every branch except FitToView,
            // AssemblyInconsistencies and the default calls ResetWeldInconsistencyWidgets after
            // its action. Any other action therefore discards results from an earlier
            // inconsistency check.
            switch (e.Tool.Key)
            {
                case StruCadSystemStrings.HideOnePartAssemblies:
                    // The state button's Checked value has already flipped by the time ToolClick
                    // runs, so it holds the new hide/show setting.
                    StateButtonTool sbTool = e.Tool as StateButtonTool;
                    HideOnePartAssemblies(sbTool.Checked);
                    this.ResetWeldInconsistencyWidgets();
                    break;
                case StruCadSystemStrings.AssemblyWelding:
                    // The welding environment is opened only when the parent form implements
                    // IStruWalkerFormInterface and an assembly is active; otherwise this branch
                    // only resets the inconsistency fields.
                    IStruWalkerFormInterface form = this.mStruWalkerControl.ParentForm as IStruWalkerFormInterface;
                    Assembly activeAssembly = this.GetActiveAssembly();
                    if (form != null && activeAssembly != null)
                    {
                        form.OpenWeldingEnvironment(activeAssembly);
                    }
                    this.ResetWeldInconsistencyWidgets();
                    break;
                case StruCadSystemStrings.IsolateAssembly:
                    // IsolateAssemblies takes a list, so the single active assembly is wrapped in
                    // a one-element list.
                    List<Assembly> getActiveAssemblyList = new List<Assembly>();
                    getActiveAssemblyList.Add(this.GetActiveAssembly());
                    IsolateAssemblies(getActiveAssemblyList, true);
                    this.ResetWeldInconsistencyWidgets();
                    break;
                case StruCadSystemStrings.IsolateAssemblyAllInstances:
                    // Unlike the IsolateAssembly branch, this one passes every instance of the
                    // active assembly, from AssemblyWelding.AllInstances, and false as the second
                    // argument.
                    AssemblyWelding assemblyWelding = new AssemblyWelding(this.GetActiveAssembly());
                    IsolateAssemblies(assemblyWelding.AllInstances, false);
                    this.ResetWeldInconsistencyWidgets();
                    break;
                case StruCadSystemStrings.AssemblyInconsistencies:
                    // Get active assembly as template assembly
                    this.mShowInconsistencyTemplateAssembly = GetActiveAssembly();
                    // The template assembly is stored in a field before the check runs; it stays
                    // set until the next ResetWeldInconsistencyWidgets call.
                    AssemblyWelding assemblyWelding1 = new AssemblyWelding(this.mShowInconsistencyTemplateAssembly);
                    // Isolate active assembly and all other assemblies (use all instances, since check will only compare AllInstances anyway)
                    IsolateAssemblies(assemblyWelding1.AllInstances, true);
                    // Do assembly consistency check
                    assemblyWelding1.CheckAssemblyConsistency();
                    // Convert the results to keyed by instances of the template assembly
                    this.mShowInconsistentParts = new Dictionary<Entity, List<Assembly>>();
                    // Both dictionaries are created fresh on each run, replacing any earlier
                    // results rather than merging into them.
                    this.mShowInconsistentWelds = new Dictionary<Weld, List<Assembly>>();
                    // Each key gets a new list filled with AddRange, so the stored lists are
                    // separate List objects from those held by assemblyWelding1. Keys come from a
                    // dictionary and are unique, so Add cannot throw on a duplicate here.
                    foreach (KeyValuePair<Entity, List<Assembly>> inconsistentPart in assemblyWelding1.InconsistentParts)
                    {
                        this.mShowInconsistentParts.Add(inconsistentPart.Key, new List<Assembly>());
                        this.mShowInconsistentParts[inconsistentPart.Key].AddRange(inconsistentPart.Value);
                    }
                    foreach (KeyValuePair<Weld, List<Assembly>> inconsistentWeld in assemblyWelding1.InconsistentWelds)
                    {
                        this.mShowInconsistentWelds.Add(inconsistentWeld.Key, new List<Assembly>());
                        this.mShowInconsistentWelds[inconsistentWeld.Key].AddRange(inconsistentWeld.Value);
                    }
                    // Select inconsistent entities
                    foreach (Entity consistencyEntity in this.mShowInconsistentParts.Keys)
                    {
                        // Only Selected = true is set here, with no earlier clear. The
                        // inconsistent parts and welds are added to whatever was already selected.
                        consistencyEntity.Selected = true;
                    }
                    foreach (Weld consistencyWeld in this.mShowInconsistentWelds.Keys)
                    {
                        consistencyWeld.Selected = true;
                    }
                    // Unlike most branches, this one keeps the results it just built; it does not
                    // call ResetWeldInconsistencyWidgets.
                    break;
                case StruCadSystemStrings.FitToView:
                    // FitToView leaves the inconsistency results in place.
                    FitToView();
                    break;
                case StruCadSystemStrings.FilterColumns:
                    // Re-hides filtered parent rows and child band headers, the same steps the
                    // filter and row-expand events run.
                    HideFilteredParentRows();
                    HideChildBandHeaders();
                    this.ResetWeldInconsistencyWidgets();
                    break;
                case StruCadSystemStrings.Undo:
                    Undo();
                    this.ResetWeldInconsistencyWidgets();
                    break;
                case StruCadSystemStrings.Redo:
                    Redo();
                    this.ResetWeldInconsistencyWidgets();
                    break;
                case StruCadSystemStrings.Check:
                    Check();
                    this.ResetWeldInconsistencyWidgets();
                    break;
                case StruCadSystemStrings.Fix:
                    Fix();
                    this.ResetWeldInconsistencyWidgets();
                    break;
                case StruCadSystemStrings.BatchUpdate:
                    BatchUpdate();
                    this.ResetWeldInconsistencyWidgets();
                    break;
                case StruCadSystemStrings.SetWeldSizes:
                    SetWeldSizes();
                    this.ResetWeldInconsistencyWidgets();
                    break;
                case StruCadSystemStrings.CalculatePartOrder:
                    CalculatePartOrder();
                    this.ResetWeldInconsistencyWidgets();
                    break;
                case StruCadSystemStrings.HeadersAtTop:
                    // The cast is direct, so this tool must be a StateButtonTool; its new Checked
                    // state chooses where the headers go.
                    HeadersAtTop(((StateButtonTool)e.Tool).Checked);
                    this.ResetWeldInconsistencyWidgets();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Called when the welding panel becomes visible.
        /// </summary>
        public void OnShowWeldPanel()
        {
            // Clears stale inconsistency results before the panel shows.
            ResetWeldInconsistencyWidgets();
            // Add event handler responsible for showing consistency info
            this.mStruWalkerControl.View3DControl.DrawEvent += new DrawEventHandler(View3D_DrawEvent);
        }

        /// <summary>
        /// Called when the panel becomes invisible.
        /// </summary>
        public void OnHideWeldPanel()
        {
            // The handler is removed using a new delegate for the same method and target. Delegate
            // removal matches by equality, so this undoes one earlier += from OnShowWeldPanel.
            // Show and hide calls must pair: two shows followed by one hide would leave one
            // subscription active.
            ResetWeldInconsistencyWidgets();
            // Remove event handler responsible for showing consistency info
            this.mStruWalkerControl.View3DControl.DrawEvent -= new DrawEventHandler(View3D_DrawEvent);
        }

        /// <summary>
        /// Resets the variables used to hold the inconsistency show results.
        /// </summary>
        public void ResetWeldInconsistencyWidgets()
        {
            // These three fields are filled only by the AssemblyInconsistencies tool branch.
            // Nulling them together keeps the template assembly and its two result dictionaries in
            // step.
            this.mShowInconsistentParts = null;
            this.mShowInconsistentWelds = null;
            this.mShowInconsistencyTemplateAssembly = null;
        }

        /// <summary>
        /// Called before the filter is changed, before the grid rows are filtered.
        /// </summary>
        private void Grid_BeforeRowFilterChanged(object sender, BeforeRowFilterChangedEventArgs e)
        {
            // Passes the new filter to the shared BeforeRowFilterChanged.
            // FilterProvider_ButtonToolClick also calls it when a Length filter dialog is
            // confirmed.
            BeforeRowFilterChanged(e.NewColumnFilter);
        }

        /// <summary>
        /// Called after the filter is changed and the rows are filtered
        /// </summary>
        private void Grid_AfterRowFilterChanged(object sender, AfterRowFilterChangedEventArgs e)
        {
            // Runs after rows are filtered, so parent rows can be hidden based on which child rows
            // are still visible.
            HideFilteredParentRows();
        }

        /// <summary>
        /// Called before a drop down of filters is shown, populates it with values from the weld table.
        /// </summary>
        private void Grid_BeforeRowFilterDropDown(object sender, BeforeRowFilterDropDownEventArgs e)
        {

            // For "Above…" columns, the drop-down lists values from both the Above column and its
            // matching Below column. For example, an Above value of 6 and a Below value of 8 on
            // different rows both appear in the Above drop-down.
            if (e.Column.Key.StartsWith("Above"))
            {
                // The list is emptied first, so only values gathered below appear, not the grid's
                // own list.
                ClearFilterValues(e.ValueList);

                // Populate the option list with part lengths
                string belowColumnKey = e.Column.Key.Replace("Above", "Below");
                // Length values are keyed in a SortedDictionary, so the list shows in ascending
                // length order. The LengthComparer built with a 0.01 length decides which lengths
                // share a key.
                if (e.Column.DataType == typeof(Length))
                {
                    SortedDictionary<Length, string> possibleValues = new SortedDictionary<Length, string>(new LengthComparer(new Length(0.01)));
                    // Scans data rows of the "Weld" band only; cells holding DBNull are skipped in
                    // both columns.
                    foreach (UltraGridRow aGridRow in mGrid.DisplayLayout.Bands["Weld"].GetRowEnumerator(GridRowType.DataRow))
                    {
                        if (aGridRow.Cells[e.Column].Value != DBNull.Value)
                        {
                            Length aValue = (Length)aGridRow.Cells[e.Column].Value;
                            // For values the comparer treats as one key, only the first cell's
                            // display text is kept.
                            if (!possibleValues.ContainsKey(aValue))
                                possibleValues.Add(aValue, aGridRow.Cells[e.Column].Text);
                        }
                        // belowColumnKey comes from string.Replace, which replaces every "Above"
                        // in the key, not only the leading one.
                        if (aGridRow.Cells[belowColumnKey].Value != DBNull.Value)
                        {
                            Length aValue = (Length)aGridRow.Cells[belowColumnKey].Value;
                            if (!possibleValues.ContainsKey(aValue))
                                possibleValues.Add(aValue, aGridRow.Cells[belowColumnKey].Text);
                        }
                    }
                    foreach (KeyValuePair<Length, string> aPair in possibleValues)
                    {
                        e.ValueList.ValueListItems.Add(aPair.Key, aPair.Value);
                    }
                }
                else
                {
                    // Values that are not lengths are de-duplicated by the value's own equality,
                    // with no tolerance and no sorting.
                    Dictionary<object, string> possibleValues = new Dictionary<object, string>();
                    foreach (UltraGridRow aGridRow in mGrid.DisplayLayout.Bands["Weld"].GetRowEnumerator(GridRowType.DataRow))
                    {
                        if (aGridRow.Cells[e.Column].Value != DBNull.Value)
                        {
                            object aValue = aGridRow.Cells[e.Column].Value;
                            if (!possibleValues.ContainsKey(aValue))
                                possibleValues.Add(aValue, aGridRow.Cells[e.Column].Text);
                        }
                        if (aGridRow.Cells[belowColumnKey].Value != DBNull.Value)
                        {
                            object aValue = aGridRow.Cells[belowColumnKey].Value;
                            if (!possibleValues.ContainsKey(aValue))
                                possibleValues.Add(aValue, aGridRow.Cells[belowColumnKey].Text);
                        }
                    }
                    foreach (KeyValuePair<object, string> aPair in possibleValues)
                    {
                        e.ValueList.ValueListItems.Add(aPair.Key, aPair.Value);
                    }
                }
            }
            else if (e.Column.DataType == typeof(Length))
            {
                SortedDictionary<Length, string> possibleValues = new SortedDictionary<Length, string>(new LengthComparer(LengthEqualityTolerance));

                foreach (ValueListItem aListItem in e.ValueList.ValueListItems)
                {
                    Length aValue;
                    // Only items whose DataValue is a string that Length.TryParse accepts, using
                    // mStruWalkerControl, are collected. Other items are not added back after the
                    // list is cleared.
                    if (aListItem.DataValue is string && Length.TryParse(aListItem.DataValue as string, mStruWalkerControl, out aValue))
                    {
                        if (!possibleValues.ContainsKey(aValue))
                            possibleValues.Add(aValue, aListItem.DataValue as string);
                    }
                }

                // Clearing happens only after the old items are read, because the loop above
                // enumerates the same ValueListItems.
                ClearFilterValues(e.ValueList);

                foreach (KeyValuePair<Length, String> aPair in possibleValues)
                {
                    // Each rebuilt item has a Length as its data value and the original string as
                    // its display text.
                    e.ValueList.ValueListItems.Add(aPair.Key, aPair.Value);
                }
            }
        }

        #region MyFilter Dialog Custom Filters

        /// <summary>
        /// Called before a drop-down filter list is shown. Replaces the normal filters, NumberFilters, with MyFilters.
        /// </summary>
        private void FilterProvider_AfterMenuPopulate(object sender, AfterMenuPopulateEventArgs e)
        {
            // Status column: the default tree of filter values is replaced with one checkable item
            // per weld status flag, plus a separate Not OK item.
            if (e.ColumnFilter.Column.Key == "Status")
            {
                // Handled is set before the menu is changed so the provider's default handling
                // does not run.
                e.Handled = true;

                // Take the default filters out
                FilterTool defaultFilterTool = null;
                foreach (FilterTool aTool in e.MenuItems)
                {
                    if (aTool is FilterTreeTool)
                    {
                        // If more than one FilterTreeTool were present, only the last one found
                        // would be removed.
                        defaultFilterTool = aTool;
                    }
                }
                if (defaultFilterTool != null)
                {
                    e.MenuItems.Remove(defaultFilterTool);
                }

                // Find the existing displayed filters
                List<Weld.WeldStatusEnum> existingWeldStatuses = new List<Weld.WeldStatusEnum>();
                foreach (FilterCondition aFilterCondition in e.ColumnFilter.FilterConditions)
                {
                    // Only conditions whose compare value is a WeldStatusEnum count; the matching
                    // menu items start checked.
                    if (aFilterCondition.CompareValue is Weld.WeldStatusEnum)
                    {
                        existingWeldStatuses.Add((Weld.WeldStatusEnum)aFilterCondition.CompareValue);
                    }
                }

                // Get all possible filters
                List<Weld.WeldStatusEnum> allPossibleWeldStatuses = new List<Weld.WeldStatusEnum>();
                foreach (Weld.WeldStatusEnum aValue in Enum.GetValues(typeof(Weld.WeldStatusEnum)))
                {
                    allPossibleWeldStatuses.Add(aValue);
                }

                // Find the actual filters currently being displayed in the grid
                List<Weld.WeldStatusEnum> filters = new List<Weld.WeldStatusEnum>();
                // None is always first, so it appears even when no row has that status.
                filters.Add(Weld.WeldStatusEnum.None);
                // Each row's Status is split into flags: every enum member that shares a bit with
                // the row's value is added once. A row is skipped if its whole value is already in
                // the list. The list follows first appearance across the rows, and enum order
                // within one row.
                foreach (UltraGridRow aGridRow in mGrid.DisplayLayout.Bands["Weld"].GetRowEnumerator(GridRowType.DataRow))
                {
                    // Direct cast; every Weld band row must hold a WeldStatusEnum in Status.
                    Weld.WeldStatusEnum aValue = (Weld.WeldStatusEnum)aGridRow.Cells["Status"].Value;
                    if (!filters.Contains(aValue))
                    {
                        foreach (Weld.WeldStatusEnum statusFlag in allPossibleWeldStatuses)
                        {
                            if ((aValue & statusFlag) != 0 && !filters.Contains(statusFlag))
                            {
                                filters.Add(statusFlag);
                            }
                        }
                    }
                }

                // Now generate the actual filter list
                e.Handled = true;
                foreach (Weld.WeldStatusEnum status in filters)
                {
                    FilterOperandTool newOperand = new FilterOperandTool(SystemStringHandler.GetLocalisedEnumValue(status), new WeldStatusFilterOperand(status));
                    // Only the first item, None, starts a group, which puts a divider between the
                    // provider's items and the status items.
                    newOperand.IsFirstInGroup = filters.IndexOf(status) == 0;
                    if (existingWeldStatuses.Contains(status))
                    {
                        newOperand.Checked = true;
                    }
                    e.MenuItems.Add(newOperand);
                }

                // Not OK is added last, always in its own group, and is checked only when an
                // existing condition compares to NotOK.
                WeldStatusFilterOperand notOKOperand = new WeldStatusFilterOperand(Weld.WeldStatusEnum.NotOK);
                FilterOperandTool notOKMenuTool = new FilterOperandTool(StruCadSystemStrings.NotOKCaption, notOKOperand);
                notOKMenuTool.IsFirstInGroup = true;
                notOKMenuTool.Checked = existingWeldStatuses.Contains(Weld.WeldStatusEnum.NotOK);
                e.MenuItems.Add(notOKMenuTool);
            }
            else if (e.ColumnFilter.Column.DataType == typeof(Length))
            {
                // Length column: a "Number Filters" submenu is added so Length values get the same
                // operator choices as numeric columns.
                e.Handled = true;

                // Create a new we filter sub-menu
                FilterMenuTool lengthFiltersMenu = new FilterMenuTool("Number Filters", InfragisticsStrings.FilterUIProvider_Menu_NumberFilters);

                // Populate menu with filter options to match normal numeric filters
                FilterButtonTool equalsOptionMenu = new FilterButtonTool("==", InfragisticsStrings.UltraGridFilterUIProvider_EqualsOperand);
                FilterButtonTool notEqualsOptionMenu = new FilterButtonTool("!=", InfragisticsStrings.UltraGridFilterUIProvider_DoesNotEqualOperand);
                FilterButtonTool greaterThanOptionMenu = new FilterButtonTool(">", InfragisticsStrings.UltraGridFilterUIProvider_GreaterThanOperand);
                FilterButtonTool greaterThanOrEqualToOptionMenu = new FilterButtonTool(">=", InfragisticsStrings.UltraGridFilterUIProvider_GreaterThanOrEqualToOperand);
                FilterButtonTool lessThanOptionMenu = new FilterButtonTool("<", InfragisticsStrings.UltraGridFilterUIProvider_LessThanOperand);
                FilterButtonTool lessThanOrEqualToOptionMenu = new FilterButtonTool("<=", InfragisticsStrings.UltraGridFilterUIProvider_LessThanOrEqualToOperand);
                FilterButtonTool betweenOptionMenu = new FilterButtonTool("Between", InfragisticsStrings.UltraGridFilterUIProvider_BetweenOperand);
                FilterButtonTool customOptionMenu = new FilterButtonTool("Custom", InfragisticsStrings.UltraGridFilterUIProvider_CustomFilter);

                // Add the buttons to the menu
                lengthFiltersMenu.Tools.Add(equalsOptionMenu);
                lengthFiltersMenu.Tools.Add(notEqualsOptionMenu);
                lengthFiltersMenu.Tools.Add(greaterThanOptionMenu);
                lengthFiltersMenu.Tools.Add(greaterThanOrEqualToOptionMenu);
                lengthFiltersMenu.Tools.Add(lessThanOptionMenu);
                lengthFiltersMenu.Tools.Add(lessThanOrEqualToOptionMenu);
                lengthFiltersMenu.Tools.Add(betweenOptionMenu);
                lengthFiltersMenu.Tools.Add(customOptionMenu);

                // Add a divider between the option types
                greaterThanOptionMenu.IsFirstInGroup = true;
                customOptionMenu.IsFirstInGroup = true;

                // Check if one is already set
                foreach (FilterCondition existingFilter in e.ColumnFilter.FilterConditions)
                {
                    // The submenu is marked checked as soon as any condition uses an operator
                    // other than Equals.
                    if (existingFilter.ComparisionOperator != FilterComparisionOperator.Equals)
                    {
                        lengthFiltersMenu.Checked = true;
                        break;
                    }
                }

                // Inserted at index 1, so it sits directly after the first item the provider
                // supplied.
                e.MenuItems.Insert(1, lengthFiltersMenu);

                // Check
                bool filterSetAlready = false;
                // The Equals operator has no case here; a single Equals condition checks no button
                // and falls through to the custom test below.
                if (e.ColumnFilter.FilterConditions.Count == 1)
                {
                    switch (e.ColumnFilter.FilterConditions[0].ComparisionOperator)
                    {
                        case FilterComparisionOperator.NotEquals:
                            notEqualsOptionMenu.Checked = true;
                            filterSetAlready = true;
                            break;
                        case FilterComparisionOperator.LessThan:
                            lessThanOptionMenu.Checked = true;
                            filterSetAlready = true;
                            break;
                        case FilterComparisionOperator.LessThanOrEqualTo:
                            lessThanOrEqualToOptionMenu.Checked = true;
                            filterSetAlready = true;
                            break;
                        case FilterComparisionOperator.GreaterThan:
                            greaterThanOptionMenu.Checked = true;
                            filterSetAlready = true;
                            break;
                        case FilterComparisionOperator.GreaterThanOrEqualTo:
                            greaterThanOrEqualToOptionMenu.Checked = true;
                            filterSetAlready = true;
                            break;
                    }
                }
                else if (e.ColumnFilter.FilterConditions.Count == 2)
                {
                    FilterComparisionOperator one = e.ColumnFilter.FilterConditions[0].ComparisionOperator;
                    FilterComparisionOperator two = e.ColumnFilter.FilterConditions[1].ComparisionOperator;
                    // Between is recognised only as exactly two inclusive bounds, in either order.
                    if (one == FilterComparisionOperator.LessThanOrEqualTo && two == FilterComparisionOperator.GreaterThanOrEqualTo)
                    {
                        betweenOptionMenu.Checked = true;
                        filterSetAlready = true;
                    }
                    if (two == FilterComparisionOperator.LessThanOrEqualTo && one == FilterComparisionOperator.GreaterThanOrEqualTo)
                    {
                        betweenOptionMenu.Checked = true;
                        filterSetAlready = true;
                    }
                }
                // For example, conditions > 5 and < 10 are two conditions but not both inclusive,
                // so they count as Custom. Conditions made only of Equals count as the default
                // value filter and check nothing.
                if (!filterSetAlready && e.ColumnFilter.FilterConditions.Count > 0)
                {
                    bool possiblyDefaultMethod = true;
                    foreach (FilterCondition existingFilter in e.ColumnFilter.FilterConditions)
                    {
                        if (existingFilter.ComparisionOperator != FilterComparisionOperator.Equals)
                        {
                            possiblyDefaultMethod = false;
                        }
                    }
                    if (!possiblyDefaultMethod)
                    {
                        customOptionMenu.Checked = true;
                    }
                }
            }
        }

        /// <summary>
        /// Called before a toolbar dropdown is opened.
        /// </summary>
        private void GridOptionsToolbarsManager_BeforeToolDropdown(object sender, BeforeToolDropdownEventArgs e)
        {
            // Only the assembly popup menu is handled; other drop-downs open normally.
            switch (e.Tool.Key)
            {
                case "AssemblyPopupMenu":
                    PopupMenuTool assemblyPopupMenu = e.Tool as PopupMenuTool;
                    // The inconsistency tool's visibility depends on the active row, so it is
                    // updated only when there is one.
                    if (assemblyPopupMenu != null && mGrid.ActiveRow != null)
                    {
                        string showInconsistencyToolKey = StruCadSystemStrings.AssemblyInconsistencies;
                        string consistencyColumnKey = "Consistent";
                        ToolBase showInconsistencyTool = assemblyPopupMenu.Tools[showInconsistencyToolKey];
                        bool consistencyInconsistent = false;
                        // Only show inconsistency tool if the part is inconsistent
                        if (mGrid.ActiveRow.Cells.Exists(consistencyColumnKey))
                        {
                            object consistencyValue = mGrid.ActiveRow.GetCellValue(consistencyColumnKey);
                            string consistencyString = consistencyValue as string;
                            // A row counts as inconsistent when its Consistent cell holds a
                            // non-empty string; null, DBNull or "" hide the tool.
                            consistencyInconsistent = consistencyString != null && consistencyString.Length > 0;
                        }
                        if (showInconsistencyTool != null)
                        {
                            showInconsistencyTool.SharedProps.Visible = consistencyInconsistent;
                        }
                    }
                    // Cancel popup if there is no active cell to act upon
                    e.Cancel = mGrid.ActiveCell == null;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Called when a custom filter's cancel button or apply button is clicked.
        /// </summary>
        private void FilterProvider_ButtonToolClick(object sender, ButtonToolClickEventArgs e)
        {
            // Only Length columns are handled, and "Clear Filter" is left to the provider.
            if (e.ColumnFilter.Column.DataType == typeof(Length))
            {
                if (e.Tool.Id != "Clear Filter")
                {
                    // Limits the operator drop-down to equality and the four comparisons before
                    // the dialog opens.
                    e.ColumnFilter.Column.FilterOperatorDropDownItems = FilterOperatorDropDownItems.Equals | FilterOperatorDropDownItems.NotEquals | FilterOperatorDropDownItems.LessThan | FilterOperatorDropDownItems.LessThanOrEqualTo | FilterOperatorDropDownItems.GreaterThanOrEqualTo | FilterOperatorDropDownItems.GreaterThan;
                    if (e.Tool.Id == "Between")
                    {
                        // Between is stored as two conditions, so they are joined with And to keep
                        // only values that meet both bounds.
                        e.ColumnFilter.LogicalOperator = FilterLogicalOperator.And;
                    }
                    // Other filters are unchecked only when a named operator is picked and was not
                    // already checked; Custom never unchecks them.
                    bool uncheckAllOthers = e.Tool.Id != "Custom" && !e.Tool.Checked;
                    using (Controls.LengthFiltersDialog customDialog = new LengthFiltersDialog(this.mGrid, e.Tool.Id, uncheckAllOthers, this.mStruWalkerControl))
                    {
                        // On OK, this repeats the same two steps the grid's BeforeRowFilterChanged
                        // and AfterRowFilterChanged handlers run.
                        if (customDialog.ShowDialog(e.ColumnFilter, this.mGrid.Rows) == DialogResult.OK)
                        {
                            BeforeRowFilterChanged(e.ColumnFilter);
                            this.HideFilteredParentRows();
                        }
                        // Handled is set whatever the dialog returns, so a cancelled dialog does
                        // not fall back to the provider's default action.
                        e.Handled = true;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Called when the mouse is clicked. Sets the active cell to the clicked cell.
        /// </summary>
        private void Grid_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the right button is handled, because it opens the context menu; left clicks
            // keep the grid's normal behaviour.
            if (e.Button == MouseButtons.Right)
            {
                // Remove the existing active cell so it is not toggled when the context menu opens.
                this.mGrid.ActiveCell = null;
                // Set the newly clicked cell as the active cell
                UIElement element = this.mGrid.DisplayLayout.UIElement.ElementFromPoint(this.mGrid.PointToClient(Control.MousePosition));
                if (element != null)
                {
                    // GetAncestor climbs from the hit element, such as text inside a cell, to its
                    // containing cell element, or returns null when the point is not in a cell.
                    CellUIElement cellElement = (CellUIElement)element.GetAncestor(typeof(CellUIElement));
                    if (cellElement != null)
                    {
                        UltraGridCell newActiveCell = cellElement.GetContext(typeof(UltraGridCell)) as UltraGridCell;
                        if (newActiveCell != null)
                        {
                            this.mGrid.ActiveCell = newActiveCell;
                            // Selecting the clicked row can raise Grid_AfterSelectChange, which
                            // updates the model selection.
                            newActiveCell.Row.Selected = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Called when the selection in the grid is changed
        /// </summary>
        private void Grid_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            // Only changes made while this control has focus are pushed to the model. Grid
            // selection changes made while focus is elsewhere leave the model selection alone.
            if (this.ContainsFocus)
            {
                // The model selection is cleared first, then rebuilt from the selected grid rows,
                // so it matches them.
                mStruWalkerControl.ClearSelection();
                foreach (UltraGridRow aRow in this.mGrid.Selected.Rows)
                {
                    // Only data rows of the Weld band carry a Weld; group-by rows and rows of
                    // other bands are skipped.
                    if (aRow.Band.Key == "Weld" && !aRow.IsGroupByRow)
                    {
                        ((aRow.ListObject as UltraDataRow).Tag as Weld).Selected = true;
                    }
                }
            }
        }

        /// <summary>
        /// Called after a grid row is expanded
        /// </summary>
        private void Grid_AfterRowExpanded(object sender, RowEventArgs e)
        {
            // Newly expanded rows show their child bands, so the child band headers are hidden
            // again.
            HideChildBandHeaders();
        }
    }
}
