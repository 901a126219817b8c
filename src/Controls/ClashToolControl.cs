/*
 * Manages the clash-job list of a tool panel: it fills a job grid and wires the toolbar tools, the
 * status colour combo and each job's progress and completion events. The constructor builds the
 * fixed UI from the job list it is given. RefreshClashControl swaps in the document's job list and
 * then calls PopulateClashJobs. That method rebuilds a DataTable from mClashJobs, binds it, and
 * links every grid row back to its ClashJob through a hidden identifier column. SelectedClashJobs
 * and the job tools depend on that row-to-job link, so mClashJobs must be set before the grid is
 * populated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TALLENEX.Shared.Controls;
using TALLENEX.Shared.Graphics3D;
using TALLENEX.Shared.StruCad;
using TALLENEX.Shared.Utility;
using TALLENEX.Applications.StruWalker.Controls.Clash;
using TALLENEX.Shared.ModelObjects;
using TALLENEX.Shared.DatabaseAccess;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using TALLENEX.Shared.Geometry;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using TALLENEX.Shared.Imports;
using TALLENEX.Applications.DrawingViewer;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinListView;

namespace TALLENEX.Applications.StruWalker.Controls
{
    public partial class ClashToolControl : BaseToolControl
    {
        /// <summary>
        /// Builds the fixed parts of the UI once, then keeps a reference to the caller's list
        /// rather than a copy, so later changes to that list are seen when the grid is next
        /// populated.
        /// </summary>
        public ClashToolControl(List<ClashJob> clashJobs)
        {
            InitializeComponent();
            // Runs after InitializeComponent because it looks up tools in mClashToolbarsManager by
            // key, and those tools only exist once the designer code has run.
            AssignButtonIcons();
            Infragistics.Win.Office2007ColorTable.ColorSchemeChanged += Office2007ColorTable_ColorSchemeChanged;

            mClashJobs = clashJobs;

            // Each combo item's data value is the enum member itself, and its display text is the
            // localised enum name, so handlers can read the value back as a
            // ClashResult.ResultStatus.
            this.mColourClashStatusComboEditor.Items.Add(ClashResult.ResultStatus.Woken, SystemStringHandler.GetLocalisedEnumValue(ClashResult.ResultStatus.Woken));
            this.mColourClashStatusComboEditor.Items.Add(ClashResult.ResultStatus.Pending, SystemStringHandler.GetLocalisedEnumValue(ClashResult.ResultStatus.Pending));
            this.mColourClashStatusComboEditor.Items.Add(ClashResult.ResultStatus.Approved, SystemStringHandler.GetLocalisedEnumValue(ClashResult.ResultStatus.Approved));
            this.mColourClashStatusComboEditor.Items.Add(ClashResult.ResultStatus.New, SystemStringHandler.GetLocalisedEnumValue(ClashResult.ResultStatus.New));
            this.mColourClashStatusComboEditor.Items.Add(ClashResult.ResultStatus.Rejected, SystemStringHandler.GetLocalisedEnumValue(ClashResult.ResultStatus.Rejected));
            this.mColourClashStatusComboEditor.Items.Add(ClashResult.ResultStatus.NotAClash, SystemStringHandler.GetLocalisedEnumValue(ClashResult.ResultStatus.NotAClash));
            // The initial value is set before the SelectionChanged handler is attached on the next
            // line, so this first assignment never reaches the handler.
            this.mColourClashStatusComboEditor.Value = ClashResult.ResultStatus.New;
            this.mColourClashStatusComboEditor.SelectionChanged += ColourClashStatusComboEditor_SelectionChanged;

            PopupMenuTool setStatusPopup = this.mClashToolbarsManager.Tools["SetStatus"] as PopupMenuTool;
            // Iterating as int relies on the enum's underlying values converting to int, and each
            // value becomes part of a tool key: a value of 3 gives the key StatusToolKey + "3",
            // which handlers can parse back to the status.
            foreach (int value in Enum.GetValues(typeof(ClashResult.ResultStatus)))
            {
                ButtonTool tool = new ButtonTool(StatusToolKey + value.ToString());
                tool.SharedProps.Caption = ClashBusinessLogic.FindResultStatusText((ClashResult.ResultStatus)value);
                // The button is added to the manager's root Tools collection first, because the
                // popup's AddTool only places an instance of a tool that already exists under that
                // key.
                this.mClashToolbarsManager.Tools.Add(tool);
                setStatusPopup.Tools.AddTool(StatusToolKey + value.ToString());
            }

            this.mColourPickerDropDownButton.DroppingDown += ColourPickerDropDownButton_DroppingDown;
            var tool2 = this.mClashToolbarsManager.Tools["ClashStatusColourPicker"] as PopupColorPickerTool;
            tool2.ToolValueChanged += ClashStatusColourPicker_ToolValueChanged;

            // The first right-hand editor button of the exclusion folder text box is the one that
            // opens the folder picker; no other button on that box is wired here.
            var exclusionFolderButton = this.mExclusionFolderTextBox.ButtonsRight[0] as EditorButton;
            exclusionFolderButton.Click += FolderPickerButton_Click;
        }
        /// <summary>
        /// The clash jobs of the rows selected in the job grid
        /// </summary>
        public List<ClashJob> SelectedClashJobs
        {
            // Builds a new list on each read. Selected rows whose Tag is not a ClashJob are
            // skipped, and an empty selection yields an empty list rather than null.
            get
            {
                List<ClashJob> selectedJobs = new List<ClashJob>();
                foreach (UltraGridRow row in mJobGrid.Selected.Rows)
                {
                    ClashJob clashJob = row.Tag as ClashJob;
                    if (clashJob != null)
                        selectedJobs.Add(clashJob);
                }
                return selectedJobs;
            }
        }
        public bool IsolateClashResultActive { get; set; }
        /// <summary>
        /// Maps tool keys to image names, but only the entry at IconMappingSmallImageIndex is used,
        /// suffixed with SystemImageHandler.SmallImage, and each tool is set to image-only on
        /// toolbars.
        /// </summary>
        private void AssignButtonIcons()
        {
            try
            {
                Dictionary<string, string[]> imagesAndTooltips = new Dictionary<string, string[]>();
                imagesAndTooltips.Add("AddClashJob", new string[] { "ClashJobAdd", "ClashJobAdd" });
                imagesAndTooltips.Add("RemoveClashJob", new string[] { "ClashJobRemove", "ClashJobRemove" });
                imagesAndTooltips.Add("StartClashJob", new string[] { "Play", "Play" });
                imagesAndTooltips.Add("StopClashJob", new string[] { "Stop", "Stop" });
                imagesAndTooltips.Add("AddClashGroup", new string[] { "SelectionGroupAdd", "SelectionGroupAdd" });
                imagesAndTooltips.Add("RemoveClashGroup", new string[] { "SelectionGroupRemove", "SelectionGroupRemove" });
                imagesAndTooltips.Add("HideClashSymbol", new string[] { "ClashSymbolHide", "ClashSymbolHide" });
                imagesAndTooltips.Add("ShowClashSymbol", new string[] { "ClashSymbolShow", "ClashSymbolShow" });
                imagesAndTooltips.Add("ShowAllClashSymbols", new string[] { "ClashSymbolShowAll", "ClashSymbolShowAll" });
                imagesAndTooltips.Add("FitClashes", new string[] { "Fit", "Fit" });
                imagesAndTooltips.Add("IsolateClash", new string[] { "ClashIsolate", "ClashIsolate" });
                imagesAndTooltips.Add("SaveClashViewpoint", new string[] { "ViewPointAdd", "ViewPointAdd" });
                imagesAndTooltips.Add("FlyToClash", new string[] { "ClashFly", "ClashFly" });
                imagesAndTooltips.Add("AddSelectionSet", new string[] { "SelectionAdd", "SelectionAdd" });
                imagesAndTooltips.Add("RemoveSelectionSet", new string[] { "SelectionRemove", "SelectionRemove" });
                imagesAndTooltips.Add("AddFromView", new string[] { "SelectionAddView", "SelectionAddView" });
                imagesAndTooltips.Add("RemoveFromSelectionSet", new string[] { "SelectionDelete", "SelectionDelete" });
                imagesAndTooltips.Add("ViewSelected", new string[] { "ViewSelected", "ViewSelected" });
                imagesAndTooltips.Add("ResetView", new string[] { "ResetView", "ResetView" });
                imagesAndTooltips.Add("RestoreViewpoint", new string[] { "ViewPoint", "ViewPoint" });
                imagesAndTooltips.Add("SelectInGrid", new string[] { "Row", "Row" });
                imagesAndTooltips.Add("BatchUpdateClashResults", new string[] { "ClashUpdate", "ClashUpdate" });
                imagesAndTooltips.Add("AddClashFilter", new string[] { "Funnel", "Funnel" });
                imagesAndTooltips.Add("RemoveClashFilter", new string[] { "FunnelDelete", "FunnelDelete" });
                imagesAndTooltips.Add("LoadClashFilters", new string[] { "Folder", "Folder" });
                imagesAndTooltips.Add("SaveClashFilters", new string[] { "Disk", "Disk" });

                foreach (KeyValuePair<string, string[]> item in imagesAndTooltips)
                {
                    // Tools are visited in the dictionary's insertion order, which follows the Add
                    // calls above.
                    ToolBase tool = this.mClashToolbarsManager.Tools[item.Key];
                    if (tool != null)
                    {
                        tool.SharedProps.DisplayStyle = ToolDisplayStyle.ImageOnlyOnToolbars;
                        tool.SharedProps.AppearancesSmall.Appearance.Image = SystemImageHandler.GetImage(item.Value[Constants.UserInterface.IconMappingSmallImageIndex] + SystemImageHandler.SmallImage);
                    }
                    else
                    {
                        // Throwing ends the whole loop at the first missing key, so tools later in
                        // the map keep their designer appearance; the key travels as the exception
                        // message so the log names it.
                        throw new Exception(item.Key);
                    }
                }
            }
            catch (Exception ex) // Log if object is missing
            {
                // Failures are only logged and construction goes on, so a missing tool or image
                // leaves the control usable with default icons.
                EventLog.LogError(this, "Unable to find tool or image with " + ex.Message);
            }
        }
        /// <summary>
        /// Refresh data from the StruWalkerController and refresh the tool UI
        /// </summary>
        public void RefreshClashControl()
        {
            // Replaces the list reference with the document's current jobs before rebuilding, so
            // jobs added or removed in the document appear in the grid.
            mClashJobs = this.StruWalkerControl.StruWalkerDocument.ClashJobs;
            PopulateClashJobs();
        }
        /// <summary>
        /// Populats the grid of clash jobs for clash detection
        /// </summary>
        public void PopulateClashJobs()
        {
            // A new table is built on every call and the old one is dropped when the grid is
            // rebound, so rows never accumulate across refreshes.
            mJobDataTable = new DataTable("ClashJobs");
            DataColumn dataColumn = new DataColumn(ClashJobNameColumnKey, System.Type.GetType("System.String"));
            mJobDataTable.Columns.Add(dataColumn);
            dataColumn = new DataColumn(ClashJobTotalColumnKey, System.Type.GetType("System.Int32"));
            mJobDataTable.Columns.Add(dataColumn);
            dataColumn = new DataColumn(ClashJobResultWarningColumnKey, System.Type.GetType("System.String"));
            mJobDataTable.Columns.Add(dataColumn);
            dataColumn = new DataColumn(ClashJobStatusColumnKey, System.Type.GetType("System.String"));
            mJobDataTable.Columns.Add(dataColumn);
            // The identifier is kept as a string column because row-to-job matching compares it
            // with cell text.
            dataColumn = new DataColumn(ClashJobIdentifierColumnKey, System.Type.GetType("System.String"));
            mJobDataTable.Columns.Add(dataColumn);

            // When mClashJobs is null the table stays empty, so the row loop after binding has
            // nothing to visit and never calls Find on the null list.
            if (mClashJobs != null)
            {
                foreach (ClashJob clashJob in mClashJobs)
                {
                    DataRow dataRow = mJobDataTable.NewRow();
                    dataRow[ClashJobNameColumnKey] = clashJob.Name;
                    // The total counts every result, including proximity and ignored results,
                    // which are also broken out in the warnings text.
                    dataRow[ClashJobTotalColumnKey] = clashJob.Results.Count;
                    dataRow[ClashJobResultWarningColumnKey] = CreateJobWarningsText(clashJob);
                    dataRow[ClashJobStatusColumnKey] = FindClashStatusText(clashJob, string.Empty);
                    dataRow[ClashJobIdentifierColumnKey] = clashJob.Identifier;
                    mJobDataTable.Rows.Add(dataRow);
                    // Detaching first is harmless when no handler is attached, and it leaves
                    // exactly one subscription per job however many times this method runs for the
                    // same jobs.
                    clashJob.ProgressEvent -= ClashJobProgressEvent;
                    clashJob.ProgressEvent += ClashJobProgressEvent;
                    // removing event subscription before adding for a clean copy of the tool
                    clashJob.CompleteEvent -= ClashJobCompleteEvent;
                    clashJob.CompleteEvent += ClashJobCompleteEvent;

                }
            }

            mJobGrid.DataSource = mJobDataTable;
            // Rows are matched to jobs by identifier text after binding; if two jobs shared an
            // identifier, Find would return the first and both rows would point to it.
            foreach (UltraGridRow row in mJobGrid.Rows.GetRowEnumerator(GridRowType.DataRow))
            {
                row.Tag = mClashJobs.Find(clashJob => clashJob.Identifier == row.Cells[ClashJobIdentifierColumnKey].Text);
                var clashJob = row.Tag as ClashJob;
                if (clashJob != null)
                {
                    // Jobs whose name starts with the clash caption, and locked jobs, are shown
                    // but cannot be activated.
                    if (clashJob.Name.StartsWith(StruCadSystemStrings.StruCadClashesCaption) || clashJob.Locked)
                    {
                        row.Activation = Activation.Disabled;
                        foreach (var cell in row.Cells)
                        {
                            cell.Activation = Activation.Disabled;
                            // IgnoreRowColActivation keeps these cells disabled even though the
                            // column-level ActivateOnly settings below would otherwise apply to
                            // them.
                            cell.IgnoreRowColActivation = true;
                        }
                    }
                }
            }
            // update grid headers
            mJobGrid.DisplayLayout.Bands[0].Columns[ClashJobNameColumnKey].Header.Caption = StruCadSystemStrings.NameCaption;
            mJobGrid.DisplayLayout.Bands[0].Columns[ClashJobTotalColumnKey].Header.Caption = StruCadSystemStrings.ClashesCaption;
            mJobGrid.DisplayLayout.Bands[0].Columns[ClashJobStatusColumnKey].Header.Caption = StruCadSystemStrings.StatusCaption;
            mJobGrid.DisplayLayout.Bands[0].Columns[ClashJobResultWarningColumnKey].Header.Caption = StruCadSystemStrings.WarningsCaption;
            // Status, total and warnings can be activated but not edited, while the name column
            // keeps its default activation, so names stay editable on rows that were not disabled
            // above.
            mJobGrid.DisplayLayout.Bands[0].Columns[ClashJobStatusColumnKey].CellActivation = Activation.ActivateOnly;
            mJobGrid.DisplayLayout.Bands[0].Columns[ClashJobTotalColumnKey].CellActivation = Activation.ActivateOnly;
            mJobGrid.DisplayLayout.Bands[0].Columns[ClashJobResultWarningColumnKey].CellActivation = Activation.ActivateOnly;
            // The identifier is hidden and also kept out of the column chooser, so the user cannot
            // show it again while the row-to-job lookup still relies on it.
            mJobGrid.DisplayLayout.Bands[0].Columns[ClashJobIdentifierColumnKey].Hidden = true;
            mJobGrid.DisplayLayout.Bands[0].Columns[ClashJobIdentifierColumnKey].ExcludeFromColumnChooser = ExcludeFromColumnChooser.True;
            mJobGrid.DisplayLayout.Override.RowSelectors = DefaultableBoolean.True;
            // Clearing the mask on the integer total column leaves the count without an input
            // mask.
            mJobGrid.DisplayLayout.Bands[0].Columns[ClashJobTotalColumnKey].MaskInput = null;
            UpdateJobToolEnable(mClashJobs);

            // With exactly one job the row is selected at once, so SelectedClashJobs is not empty
            // and the job tools act on it without a click.
            if (mJobGrid.Rows.Count == 1)
                mJobGrid.Rows[0].Selected = true;
        }
        /// <summary>
        /// Wrapper method for grid cell text
        /// </summary>
        /// <param name="clashJob"></param>
        /// <returns></returns>
        private static string CreateJobWarningsText(ClashJob clashJob)
        {
            // Joins up to three parts with ", ", each shown only when its count is above zero. For
            // example, 2 proximity results, 0 ignored and 1 merge error give the proximity caption
            // formatted with 2, then ", ", then the merge-error caption formatted with 1. With no
            // warnings the result is an empty string.
            int reportedProximityClashCount = clashJob.Results.Count(result => result.Type == ClashResult.ResultType.ProximityClash);
            string warningsText = string.Empty;
            if (reportedProximityClashCount > 0)
                warningsText = string.Format(StruCadSystemStrings.ClashWarningSummaryCaption, reportedProximityClashCount);

            int ignoredResultCount = clashJob.Results.Count(result => result.Type == ClashResult.ResultType.IgnoredClash);
            if (ignoredResultCount > 0)
            {
                // The separator is added only when earlier text exists, so the result never starts
                // with a comma.
                if (!string.IsNullOrEmpty(warningsText))
                    warningsText += ", ";

                warningsText += string.Format(StruCadSystemStrings.ClashMinDistWarningSummaryCaption, ignoredResultCount);
            }

            if (clashJob.MergeErrors > 0)
            {
                if (!string.IsNullOrEmpty(warningsText))
                    warningsText += ", ";

                warningsText += string.Format(StruCadSystemStrings.ClashResultMergeErrorCaption, clashJob.MergeErrors);
            }
            return warningsText;
        }
        #region Private data tables & lists
        /// <summary>
        /// Rebuilt by PopulateClashJobs and bound as the job grid's data source.
        /// </summary>
        private DataTable mJobDataTable;
        private DataTable mSelectionGroupTable;
        private DataTable mFiltersTable;
        /// <summary>
        /// Same list instance as the constructor argument or the document's ClashJobs; the grid
        /// rows' Tags point into it.
        /// </summary>
        private List<ClashJob> mClashJobs;
        /// <summary>
        /// Nullable so that no value can mean no pending change, separate from a pair that holds a
        /// job and a flag.
        /// </summary>
        private Pair<ClashJob, bool>? mOptionsChanged;
        private Pair<ClashJob, bool>? mFiltersChanged;
        private ClashJob mCurrentClashJob;
        private Point? mMousePosition;
        /// <summary>
        /// Maps each clash selection to the tree control that shows it.
        /// </summary>
        private Dictionary<ClashSelection, ACUltraTree> mSelectionSetData = new Dictionary<ClashSelection, ACUltraTree>();
        /// <summary>
        /// Keyed by string, each entry holds an attribute definition and the model it belongs to.
        /// </summary>
        private Dictionary<string, KeyValuePair<AttributeDefinition, StruWalkerModel>> mFilterAttributeMap = new Dictionary<string, KeyValuePair<AttributeDefinition, StruWalkerModel>>();
        #endregion
        #region Controls
        private System.ComponentModel.IContainer components;
        private ACUltraTabControl mClashToolTabControl;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private UltraTabPageControl ultraTabPageControl1;
        private UltraTabPageControl ultraTabPageControl2;
        private UltraTabPageControl ultraTabPageControl3;
        private UltraTabPageControl ultraTabPageControl4;
        private ACUltraGrid mJobGrid;
        private ACGridOptionsControl mJobsGridOptions;
        private ACUltraCheckBox mOverlapTolCheckBox;
        private ACUltraComboEditor mOverlapTolUnitsComboEditor;
        private ACUltraCheckBox mMinimumDistanceCheckBox;
        private ACUltraComboEditor mMinDistanceUnitsComboEditor;
        private ACUltraGrid mClashResultsGrid;
        private ACGridOptionsControl mResultsGridOptions;
        private UltraToolbarsManager mClashToolbarsManager;
        private UltraToolbarsDockArea _BaseToolControl_Toolbars_Dock_Area_Left;
        private UltraToolbarsDockArea _BaseToolControl_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _BaseToolControl_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _BaseToolControl_Toolbars_Dock_Area_Bottom;
        private ACUltraTextBox mMinDistanceTextBox;
        private ACUltraTextBox mOverlapTolTextBox;
        private ACUltraGrid mSelectionGroupsGrid;
        private UltraTilePanel mSelectionSetTilePanel;
        private System.Windows.Forms.BindingSource clashResultBindingSource;
        private ACUltraLabel mColourClashStatusLabel;
        private ACUltraComboEditor mColourClashStatusComboEditor;
        private UltraDropDownButton mColourPickerDropDownButton;
        private UltraTabPageControl ultraTabPageControl5;
        private ACUltraGroupBox mOmitGroupBox;
        private ACUltraTextBox mExclusionFolderTextBox;
        private ACUltraCheckBox mUseExcludeFilesCheckBox;
        private ACUltraCheckBox mOmitDummyCheckBox;
        private ACUltraCheckBox mOmitBoltsCheckBox;
        private ACUltraCheckBox mOmitWeldsCheckBox;
        private ACUltraGrid mFiltersGrid;
        private ACGridOptionsControl mFiltersGridOptions;
        #endregion
        #region Constants
        private const double ClashResultBoxScaleFactor = 0.005;
        #endregion
    }
}
