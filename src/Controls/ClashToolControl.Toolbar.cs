/*
 * Handles the clash tool's toolbar and popup-menu clicks, tab switching, job-name editing in the
 * job grid, and saving and loading of filter files for the ClashToolControl partial class.
 * ClashToolbarsManager_ToolClick dispatches on the tool key to helpers. Many of those actions
 * target the result picked in the 3D view when the click comes from ClashResultPopupMenu, and
 * otherwise pass null. A filter file is one version byte, then an Int32 count, then each
 * ClashFilter's own serialized form; the load path skips the byte and reads the rest back in the
 * same order. Tab changes are blocked until a job is selected and any pending option or filter
 * edits have been stored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;

using TALLENEX.Applications.StruWalker.Controls.Clash;
using TALLENEX.Shared.StruCad;
using TALLENEX.Shared.Controls;
using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Utility;

namespace TALLENEX.Applications.StruWalker.Controls
{
    public partial class ClashToolControl : BaseToolControl
	{
		#region Event Handling

        /// <summary>
        /// Turns grid cell text into a typed filter value chosen by the filter's AttributeType.
        /// Empty text, a null filter, text that fails to parse, or any other attribute type all
        /// give null. For example, "3.5" gives a boxed double 3.5 for a Double filter but null for
        /// an Int filter, because int.TryParse rejects it. The numeric parses use the current
        /// culture's number format.
        /// </summary>
        private object FindFilterValue(string cellText, ClashFilter clashFilter)
        {
            if (!String.IsNullOrEmpty(cellText) && clashFilter != null)
            {
                if (clashFilter.AttributeType == ClashFilter.SimpleType.String)
                {
                    return cellText;
                }
                else if (clashFilter.AttributeType == ClashFilter.SimpleType.Bool)
                {
                    bool parsedValue = false;
                    if (Boolean.TryParse(cellText, out parsedValue))
                    {
                        return parsedValue;
                    }
                }
                else if (clashFilter.AttributeType == ClashFilter.SimpleType.Double)
                {
                    double parsedValue = 0.0;
                    if (double.TryParse(cellText, out parsedValue))
                    {
                        return parsedValue;
                    }
                }
                else if (clashFilter.AttributeType == ClashFilter.SimpleType.Int)
                {
                    int parsedValue = 0;
                    if (int.TryParse(cellText, out parsedValue))
                    {
                        return parsedValue;
                    }
                }
                else if (clashFilter.AttributeType == ClashFilter.SimpleType.BodyType)
                {
                    // BodyType values are parsed as localised enum names for Body.BodyType, so the
                    // cell shows the display text rather than the raw enum name.
                    return SystemStringHandler.ParseLocalisedEnumValue(typeof(Body.BodyType), cellText);
                }
            }

            return null;
        }

        /// <summary>
        /// Collects the identifiers of the job's "IsDummy == true" filters. Only filters whose
        /// source is exactly Source1 or Source2 count; Source1Or2 is not matched. An empty list
        /// means there is no such filter. Any exception, such as a FilterValue that cannot be
        /// unboxed to bool, is swallowed, and the identifiers gathered up to that point are
        /// returned.
        /// </summary>
        private List<string> HasDummyFilter(ClashJob job)
        {
            List<string> filterIds = new List<string>();

            try
            {
                // A filter qualifies only when its key, its source, the Equals operator and the
                // Bool attribute type all match; every other filter is rejected by the final
                // return false.
                List<ClashFilter> filters = job.Filters.FindAll(delegate(ClashFilter filter)
                {
                    if (filter.AttributeKey == "IsDummy")
                    {
                        if (filter.Source == StruWalkerModel.ModelSource.Source1 || filter.Source == StruWalkerModel.ModelSource.Source2)
                        {
                            if (filter.Operator == ClashFilter.FilterOperator.OperatorEquals)
                            {
                                return filter.AttributeType == ClashFilter.SimpleType.Bool;
                            }
                        }
                    }

                    return false;
                });

                foreach (ClashFilter clashFilter in filters)
                {
                    // Filters that are set to false are not reported, so a job that filters
                    // "IsDummy == false" still yields an empty list.
                    if ((bool)clashFilter.FilterValue)
                    {
                        filterIds.Add(clashFilter.Identifier);
                    }
                }
            }
            catch
            {

            }

            return filterIds;
        }

        /// <summary>
        /// Works like HasDummyFilter, but for "BodyType == bodyType" filters. It returns the
        /// identifiers of matching Equals/BodyType filters on Source1 or Source2 whose value equals
        /// the requested body type. Exceptions are swallowed and the partial list is returned.
        /// </summary>
        private List<string> HasBodyTypeFilter(ClashJob job, Body.BodyType bodyType)
        {
            List<string> filterIds = new List<string>();

            try
            {
                List<ClashFilter> filters = job.Filters.FindAll(delegate(ClashFilter filter)
                {
                    if (filter.AttributeKey == "BodyType")
                    {
                        if (filter.Source == StruWalkerModel.ModelSource.Source1 || filter.Source == StruWalkerModel.ModelSource.Source2)
                        {
                            if (filter.Operator == ClashFilter.FilterOperator.OperatorEquals)
                            {
                                return filter.AttributeType == ClashFilter.SimpleType.BodyType;
                            }
                        }
                    }

                    return false;
                });

                foreach (ClashFilter clashFilter in filters)
                {
                    // The unboxing cast requires FilterValue to hold a Body.BodyType; any other
                    // value throws and ends the loop through the catch below.
                    if ((Body.BodyType)clashFilter.FilterValue == bodyType)
                    {
                        filterIds.Add(clashFilter.Identifier);
                    }
                }
            }
            catch
            {

            }

            return filterIds;
        }

        /// <summary>
        /// Returns the identifiers of StartsWith filters on attributeKey whose string value is
        /// exactly `value`, for the given source or for Source1Or2. The comparison is equality with
        /// the stored prefix, not a prefix test against `value`. Each identifier appears at most
        /// once. The list stays empty when the document has no model with that source.
        /// </summary>
        private List<string> HasAttributeStartsWithFilter(ClashJob job, StruWalkerModel.ModelSource source, string attributeKey, string value)
        {
            List<string> filterIds = new List<string>();
            // Guards the whole search: with no model from this source loaded, no filters are
            // examined.
            if (this.StruWalkerControl.StruWalkerDocument.Models.Where<StruWalkerModel>((model) => model.Source == source).Count() > 0)
            {
                foreach (ClashFilter clashFilter in job.Filters.FindAll(delegate(ClashFilter filter)
                {
                    if (filter.AttributeKey == attributeKey)
                    {
                        if (filter.Source == source || filter.Source == StruWalkerModel.ModelSource.Source1Or2)
                        {
                            if (filter.Operator == ClashFilter.FilterOperator.OperatorStartsWith)
                            {
                                // The String type check comes first, so the && short-circuit keeps
                                // the string cast from running on filters of other types.
                                return filter.AttributeType == ClashFilter.SimpleType.String && ((string)filter.FilterValue == value);
                            }
                        }
                    }

                    return false;
                }))
                {
                    // Keeps the result free of repeated identifiers even if the job's filter list
                    // holds the same filter more than once.
                    if (!filterIds.Contains(clashFilter.Identifier))
                    {
                        filterIds.Add(clashFilter.Identifier);
                    }
                }
            }
            return filterIds;
        }

        /// <summary>
        /// Asks for a target path and writes `filters`; `job` only supplies the default file name.
        /// It returns false for a null job, a null list, a cancelled dialog or a failed write. Only
        /// a completed write returns true. The byte layout must stay in step with
        /// LoadClashFilterFile.
        /// </summary>
        private bool SaveClashFiltersFile(ClashJob job, List<ClashFilter> filters, byte version)
        {
            bool fileSaved = false;
            if (job != null)
            {
                if (filters != null)
                {
                    using (SaveFileDialog clashFiltersDialog = new SaveFileDialog())
                    {
                        // The WinForms filter string is made of "caption|pattern" pairs: one entry
                        // for the clash-filter extension and one for all files.
                        clashFiltersDialog.Filter =
                            StruCadSystemStrings.ClashFilterFilesCaption + " (*" + Constants.Files.ClashFiltersExtension + ")|*" + Constants.Files.ClashFiltersExtension +
                            "|" + StruCadSystemStrings.AllFilesCaption + " (*.*)|*.*";
                        clashFiltersDialog.RestoreDirectory = true;
                        clashFiltersDialog.FileName = job.Name + Constants.Files.ClashFiltersExtension;
                        clashFiltersDialog.Title = StruCadSystemStrings.SelectNameClashFilterCaption;
                        // The dialog opens in the user's documents folder. RestoreDirectory puts
                        // the process's current directory back after the dialog closes.
                        clashFiltersDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                        if (clashFiltersDialog.ShowDialog() == DialogResult.OK)
                        {
                            // Set optimistically once the user confirms; the catch below sets it
                            // back to false if any write step throws.
                            fileSaved = true;

                            Stream fileStream = null;
                            try
                            {
                                fileStream = new FileStream(clashFiltersDialog.FileName, FileMode.Create);
                                // The version byte goes straight to the stream before the
                                // BinaryWriter wraps it, so it is the very first byte of the file.
                                // LoadClashFilterFile consumes it with a single ReadByte.
                                fileStream.WriteByte(version);
                                using (BinaryWriter writer = new BinaryWriter(fileStream))
                                {
                                    // BinaryWriter writes the count as a 4-byte little-endian
                                    // Int32. Load reads it back with ReadInt32 to know how many
                                    // filters to deserialize.
                                    writer.Write(filters.Count);
                                    filters.ForEach((filter) => filter.Serialize(writer));

                                    writer.Flush();
                                    // Closing the writer also closes the FileStream. The Close in
                                    // the finally block then acts on a stream that is already
                                    // closed, which has no further effect.
                                    writer.Close();
                                }
                            }
                            catch
                            {
                                fileSaved = false;

                                // Removes the partly written file, so a failed save leaves no
                                // truncated filter file behind.
                                if (System.IO.File.Exists(clashFiltersDialog.FileName))
                                {
                                    System.IO.File.Delete(clashFiltersDialog.FileName);
                                }
                            }
                            finally
                            {
                                if (fileStream != null)
                                {
                                    fileStream.Close();
                                }
                            }
                        }
                    }
                }
            }

            return fileSaved;
        }

        /// <summary>
        /// Replaces the job's filters with those read from a user-chosen file and refreshes the
        /// filter grid. If the job already has filters, the user must confirm the overwrite first;
        /// answering No returns false with the job untouched. Any exception while opening or
        /// reading clears the job's filters entirely, redraws the grid and shows the
        /// invalid-filters message, so a half-read list is never kept.
        /// </summary>
        private bool LoadClashFilterFile(ClashJob job)
        {
            bool fileLoaded = false;

            if (job != null)
            {
                if (job.Filters.Count > 0)
                {
                    // Button1 (Yes) is the default button, so pressing Enter accepts the
                    // overwrite.
                    if (DialogResult.No == MessageBox.Show(StruCadSystemStrings.FiltersOverwrittenWarningCaption, StruCadSystemStrings.ClashCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                    {
                        return false;
                    }
                }

                Stream fileStream = null;
                try
                {
                    using (OpenFileDialog clashFiltersDialog = new OpenFileDialog())
                    {
                        clashFiltersDialog.Filter =
                            StruCadSystemStrings.ClashFilterFilesCaption + " (*" + Constants.Files.ClashFiltersExtension + ")|*" + Constants.Files.ClashFiltersExtension +
                            "|" + StruCadSystemStrings.AllFilesCaption + " (*.*)|*.*";
                        clashFiltersDialog.CheckFileExists = true;


                        if (clashFiltersDialog.ShowDialog() == DialogResult.OK && File.Exists(clashFiltersDialog.FileName))
                        {
                            fileStream = new FileStream(clashFiltersDialog.FileName, FileMode.Open, FileAccess.Read);
                            // The version byte written by SaveClashFiltersFile is read and
                            // discarded; its value is not checked against
                            // CurrentFilterFileVersion.
                            fileStream.ReadByte();
                            using (BinaryReader filterReader = new BinaryReader(fileStream))
                            {
                                // The old filters are dropped only once the file is open and its
                                // first byte has been read. From here on, a read failure falls to
                                // the catch, which clears again.
                                job.Filters.Clear();

                                // A count of zero or less skips the loop and leaves the job with
                                // no filters. A count larger than the data present makes
                                // Deserialize hit the end of the stream, which sends control to
                                // the catch.
                                int filterCount = filterReader.ReadInt32();
                                for (int i = 0; i < filterCount; ++i)
                                {
                                    ClashFilter clashFilter = new ClashFilter();
                                    clashFilter.Deserialize(filterReader);

                                    job.Filters.Add(clashFilter);
                                }
                            }

                            fileLoaded = true;

                            // The second argument is passed as true both here and in the catch.
                            PopulateClashJobFilters(job, true);
                        }
                    }
                }
                catch
                {
                    job.Filters.Clear();
                    fileLoaded = false;

                    // The grid follows the emptied job, and the user is told the file was not read.
                    PopulateClashJobFilters(job, true);
                    MessageBox.Show(StruCadSystemStrings.ClashFiltersInvalidCaption, StruCadSystemStrings.ClashCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                finally
                {
                    if (fileStream != null)
                    {
                        fileStream.Close();
                    }
                }
            }

            return fileLoaded;
        }

        /// <summary>
        /// Sets the enabled state of the Remove and Save filter tools; the Add tool is not touched
        /// here. Remove is enabled only when a selected row is tagged with a filter that belongs to
        /// the current job and that job is not locked. Save needs an unlocked current job with at
        /// least one filter.
        /// </summary>
        private void UpdateFilterAddRemoveToolEnable()
        {
            bool foundSelectedFilter = false;
            // The loop stops at the first selected row whose tagged filter is in the current job;
            // rows tagged with anything else are skipped.
            foreach (UltraGridRow row in mFiltersGrid.Selected.Rows)
            {
                ClashFilter clashFilter = row.Tag as ClashFilter;
                if (clashFilter != null)
                {
                    if (mCurrentClashJob != null)
                    {
                        if (mCurrentClashJob.Filters.Contains(clashFilter))
                        {
                            foundSelectedFilter = true;
                            break;
                        }
                    }
                }
            }
            ButtonTool removeFilterTool = mClashToolbarsManager.Tools["RemoveClashFilter"] as ButtonTool;
            if (removeFilterTool != null)
            {
                removeFilterTool.SharedProps.Enabled = foundSelectedFilter && mCurrentClashJob != null && !mCurrentClashJob.Locked;
            }

            ButtonTool saveFiltersTool = mClashToolbarsManager.Tools["SaveClashFilters"] as ButtonTool;
            if (saveFiltersTool != null)
            {
                saveFiltersTool.SharedProps.Enabled = mCurrentClashJob != null && !mCurrentClashJob.Locked && mCurrentClashJob.Filters.Count > 0;
            }
        }

        /// <summary>
        /// Forwards the event args unchanged to ClashTabChanged.
        /// </summary>
        private void ClashToolTabControl_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
        {
            ClashTabChanged(e);
        }

        /// <summary>
        /// Decides whether the requested tab may open. The job comes from the first selected
        /// job-grid row whose Tag is a ClashJob. The Selections, Options, Results and Filters tabs
        /// need such a job, and the Filters tab also needs at least one selection group. Pending
        /// option edits are stored next, then pending filter edits, and a failed store cancels the
        /// switch with a message.
        /// </summary>
        private void ClashToolTabControl_ActiveTabChanging(object sender, ActiveTabChangingEventArgs e)
        {
            ClashJob clashJob = null;
            foreach (UltraGridRow row in mJobGrid.Selected.Rows)
            {
                clashJob = row.Tag as ClashJob;
                if (clashJob != null)
                {
                    break;
                }
            }

            // Tabs with other keys may open without a selected job.
            if (e.Tab.Key.Equals("ClashSelections") || e.Tab.Key.Equals("ClashOptions") || e.Tab.Key.Equals("ClashResults") || e.Tab.Key.Equals("ClashFilters"))
            {
                if (clashJob == null)
                {
                    MessageBox.Show(StruCadSystemStrings.ClashNoClashJobSelectedCaption, StruCadSystemStrings.ClashCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    e.Cancel = true;
                }
            }

            if (!e.Cancel)
            {
                if (e.Tab.Key.Equals("ClashFilters"))
                {
                    // clashJob cannot be null here, because the ClashFilters key is also in the
                    // check above, which cancels when no job is selected.
                    if (clashJob.SelectionGroups.Count == 0)
                    {
                        MessageBox.Show(StruCadSystemStrings.ClashNoClashSelectionsCaption, StruCadSystemStrings.ClashCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        e.Cancel = true;
                    }
                }
            }

            if (!e.Cancel)
            {
                // mOptionsChanged holds a pair: First is passed to StoreClashJobOptions, and
                // Second marks that there are unsaved edits. A null value or a false flag skips
                // storing.
                if (mOptionsChanged != null)
                {
                    if (mOptionsChanged.Value.Second)
                    {
                        e.Cancel = !StoreClashJobOptions(mOptionsChanged.Value.First);
                        if (e.Cancel)
                        {
                            MessageBox.Show(StruCadSystemStrings.ClashOptionsInvalidCaption, StruCadSystemStrings.ClashCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }

                // Filter edits are stored only when the options step did not cancel, so at most
                // one error message is shown per attempt.
                if (!e.Cancel && mFiltersChanged != null)
                {
                    if (mFiltersChanged.Value.Second)
                    {
                        e.Cancel = !StoreClashFilters(mFiltersChanged.Value.First);
                        if (e.Cancel)
                        {
                            MessageBox.Show(StruCadSystemStrings.ClashFiltersInvalidCaption, StruCadSystemStrings.ClashCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Always cancels the toolbars manager's toolbar-list dropdown, so the user cannot open
        /// that list to show or hide toolbars.
        /// </summary>
        private void ClashToolbarsManager_BeforeToolbarListDropdown(object sender, BeforeToolbarListDropdownEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Subscribes to model and selection changes only at run time; in the designer it skips the
        /// subscription but still fills the job list.
        /// </summary>
        private void ClashToolControl_Load(object sender, EventArgs e)
        {
			if (!DesignMode)
			{
				this.StruWalkerControl.ModelChanged += new EventHandler(StruWalkerControl_ModelChanged);
                this.StruWalkerControl.SelectionChangedEvent += new EventHandler(StruWalkerControl_SelectionChangedEvent);
            }

            PopulateClashJobs();
        }

        /// <summary>
        /// Runs the action for the clicked tool key. For IsolateClash, FlyToClash, FitClashes and
        /// SaveClashViewpoint, a click from ClashResultPopupMenu with a picked result acts on the
        /// picked results. Otherwise null is passed, which leaves the choice of target to the
        /// called method. mMousePosition is cleared after every click, whatever the key.
        /// </summary>
        private void ClashToolbarsManager_ToolClick(object sender, ToolClickEventArgs e)
        {
            switch (e.Tool.Key)
            {
                case "AddClashJob":
                    // A new row is only added when the active row's name passes the length check,
                    // so an incomplete row can't be left behind by adding another.
                    if (ValidateClashJobNameLength(mJobGrid.ActiveRow))
                    {
                        mJobGrid.DisplayLayout.Bands[0].AddNew();
                        mJobGrid.PerformAction(UltraGridAction.EnterEditMode);
                    }

                    break;

                case "RemoveClashJob":
                    RemoveClashJobs();

                    break;

                case "StartClashJob":
                    StartClashJobs();

                    break;

                case "StopClashJob":
                    StopClashJobs();

                    break;

                case "AddClashGroup":
                    if (ValidateSelectionGroupModelNameLength(this.mSelectionGroupsGrid.ActiveRow))
                    {
                        mSelectionGroupsGrid.DisplayLayout.Bands[0].AddNew();
                        mSelectionGroupsGrid.PerformAction(UltraGridAction.EnterEditMode);
                    }

                    break;

                case "RemoveClashGroup":
                    RemoveClashGroups();

                    break;

                case "AddSelectionSet":
                    CreateNewSelectionSet(null);

                    break;

                case "RemoveSelectionSet":
                    RemoveSelectionSet();

                    break;

                case "AddFromView":
                    AddToCurrentSelectionSetFromView();

                    break;

                case "RemoveFromSelectionSet":
                    RemoveFromSelectionSet();

                    break;

                case "ViewSelected":
                    ViewClashSelectionSet();

                    break;

                case "ResetView":
                    // True when the tool sits on a toolbar or in ClashResultPopupMenu, and false
                    // from any other menu.
                    ResetClashView(e.Tool.OwnerIsToolbar || ((e.Tool.OwnerIsMenu && e.Tool.OwningMenu.Key == "ClashResultPopupMenu")));

                    break;

                case "IsolateClash":
                    if (e.Tool.OwnerIsMenu && e.Tool.OwningMenu.Key == "ClashResultPopupMenu")
                    {
                        IEnumerable<ClashResult> clashResults = GetPickedClashResult();
                        if (clashResults != null)
                        {
                            // The two true flags select isolation; FlyToClash passes false, false,
                            // and FitClashes passes false, true. The first picked result is then
                            // selected in the results grid.
                            FitIsolate(clashResults, true, true);
                            SelectClashResultInGrid(clashResults.FirstOrDefault());
                            break;
                        }
                    }

                    // The cast gives the null argument a type, so the overload that takes
                    // ClashResult results is chosen.
                    FitIsolate((IEnumerable<ClashResult>)null, true, true);

                    break;

                case "FlyToClash":
                    if (e.Tool.OwnerIsMenu && e.Tool.OwningMenu.Key == "ClashResultPopupMenu")
                    {
                        IEnumerable<ClashResult> clashResults = GetPickedClashResult();
                        if (clashResults != null)
                        {
                            FitIsolate(clashResults, false, false);
                            SelectClashResultInGrid(clashResults.FirstOrDefault());
                            break;
                        }
                    }

                    FitIsolate((IEnumerable<ClashResult>)null, false, false);

                    break;

                case "ShowClashSymbol":
                    ToggleClashResultVisibility(null, true);

                    break;

                case "HideClashSymbol":
                    if (e.Tool.OwnerIsMenu && e.Tool.OwningMenu.Key == "ClashResultPopupMenu")
                    {
                        ToggleClashResultVisibility(GetPickedClashResult(), false);
                        break;
                    }

                    ToggleClashResultVisibility(null, false);

                    break;

                case "FitItem":
                    // `selected` is declared in the switch block's scope, so IsolateItem below
                    // reuses it without declaring it again.
                    List<Entity> selected = FindSelectedSelectionSetEntities();
                    if (selected.Count > 0)
                    {
                        FitIsolate(selected, false);
                        // The 3D view is invalidated so it redraws with the new fit; nothing
                        // happens when no selection-set entities are selected.
                        this.StruWalkerControl.View3DControl.Invalidate();
                    }

                    break;

                case "IsolateItem":
                    selected = FindSelectedSelectionSetEntities();
                    if (selected.Count > 0)
                    {
                        FitIsolate(selected, true);

                        this.StruWalkerControl.View3DControl.Invalidate();
                    }

                    break;

                case "ShowAllClashSymbols":
                    ShowAllClashResults();

                    break;

                // From the popup menu with a pick, the first picked result's viewpoint is saved;
                // otherwise SaveClashViewpoint receives null.
                case "SaveClashViewpoint":
                    if (e.Tool.OwnerIsMenu && e.Tool.OwningMenu.Key == "ClashResultPopupMenu")
                    {
                        IEnumerable<ClashResult> clashResults = GetPickedClashResult();
                        if (clashResults != null)
                        {
                            SaveClashViewpoint(clashResults.FirstOrDefault());
                            break;
                        }
                    }

                    SaveClashViewpoint(null);

                    break;

                case "RestoreViewpoint":
                    RestoreClashResultViewpoint(null);

                    break;

                case "SelectInGrid":
                    // Switches to the results tab first, then selects the first picked result in
                    // that grid.
                    SwitchToResultsTab();

                    ClashResult clashResult = GetPickedClashResult().FirstOrDefault();
                    SelectClashResultInGrid(clashResult);
                    
                    break;

                case "FitClashes":
                    if (e.Tool.OwnerIsMenu && e.Tool.OwningMenu.Key == "ClashResultPopupMenu")
                    {
                        IEnumerable<ClashResult> clashResults = GetPickedClashResult();
                        if (clashResults != null)
                        {
                            FitIsolate(clashResults, false, true);
                            break;
                        }
                    }

                    FitIsolate((IEnumerable<ClashResult>)null, false, true);

                    break;

                case "BatchUpdateClashResults":
                    // The form gets the results grid and is shown modally over the main form. It
                    // is always disposed, and UpdateData then commits pending grid edits.
                    ClashResultBatchUpdateForm batchUpdateForm = new ClashResultBatchUpdateForm(mClashResultsGrid);
                    try
                    {
                        batchUpdateForm.ShowDialog(StruWalkerForm.Form);
                    }
                    finally
                    {
                        if (batchUpdateForm != null)
                        {
                            batchUpdateForm.Dispose();
                        }
                    }

                    mClashResultsGrid.UpdateData();

                    break;

                case "AddClashFilter":
                    if (ValidateFilterAttributeLength(mFiltersGrid.ActiveRow))
                    {
                        mFiltersGrid.DisplayLayout.Bands[0].AddNew();
                        mFiltersGrid.PerformAction(UltraGridAction.EnterEditMode);
                    }

                    break;

                case "RemoveClashFilter":
                    RemoveClashFilters();

                    break;

                case "LoadClashFilters":
                    // Loading and saving filters both require a current job; without one the click
                    // does nothing.
                    if (mCurrentClashJob == null)
                    {
                        break;
                    }
                                       
                    LoadClashFilterFile(mCurrentClashJob);
                    
                    break;

                case "SaveClashFilters":
                    if (mCurrentClashJob == null)
                    {
                        break;
                    }

                    // CurrentFilterFileVersion becomes the first byte of the saved file.
                    SaveClashFiltersFile(mCurrentClashJob, mCurrentClashJob.Filters, CurrentFilterFileVersion);

                    break;

                default:
                    // Status tools have keys made of StatusToolKey followed by an integer, and
                    // they sit in a submenu of ClashResultPopupMenu. For example, the suffix "2"
                    // sets the first picked result's Status to (ResultStatus)2, selects that
                    // result in the grid and redraws the view. A suffix that does not parse as an
                    // integer does nothing.
                    if (e.Tool.Key.StartsWith(StatusToolKey))
                    {
                        PopupMenuTool owningMenu = e.Tool.OwningMenu;
                        if (owningMenu != null && owningMenu.OwnerIsMenu && owningMenu.OwningMenu.Key == "ClashResultPopupMenu")
                        {
                            IEnumerable<ClashResult> clashResults = GetPickedClashResult();
                            if (clashResults != null)
                            {
                                int statusInt = 0;
                                if (Int32.TryParse(e.Tool.Key.Replace(StatusToolKey, ""), out statusInt))
                                {
                                    ClashResult fuProof = clashResults.FirstOrDefault();
                                    if (fuProof != null)
                                    {
                                        fuProof.Status = (ClashResult.ResultStatus)statusInt;
                                        SelectClashResultInGrid(fuProof);
                                        this.StruWalkerControl.View3DControl.Invalidate();
                                    }
                                }
                            }
                        }
                    }

                    break;
            }

            // Clearing the stored mouse position means a later popup action cannot reuse the point
            // from this click.
            mMousePosition = null;
        }

        /// <summary>
        /// Commits a name edit in the job grid's name column. A row without a ClashJob tag is a
        /// newly added row. A non-empty, unique name creates the job, and a non-unique name cancels
        /// the exit so the user stays in the cell. A blank name deletes the row. Every row that
        /// ends up with a job then has its name checked for length and uniqueness before it is
        /// assigned.
        /// </summary>
        private void JobGrid_BeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e)
        {
            if (mJobGrid.ActiveCell != null)
            {
                if (mJobGrid.ActiveCell.Column.Key == ClashJobNameColumnKey)
                {
                    ClashJob clashJob = mJobGrid.ActiveCell.Row.Tag as ClashJob;
                    if (clashJob == null)
                    {
                        if (mJobGrid.ActiveCell.Row != null)
                        {
                            if (mClashJobs != null)
                            {
                                if (mJobGrid.ActiveCell.Row.Cells[ClashJobNameColumnKey].Text.Trim().Length > 0)
                                {
                                    // Uniqueness is checked against mClashJobs before the new job
                                    // is added, so the row cannot clash with its own job.
                                    if (ValidateClashJobNameUnique(mJobGrid.ActiveCell.Row, mClashJobs))
                                    {
                                        // The new job is tagged onto the row and its identifier,
                                        // status text and zero total are written into the hidden
                                        // columns before the job joins the list. Progress and
                                        // completion events are wired at creation.
                                        ClashJob newClashJob = new ClashJob(this.StruWalkerControl.Units, this.StruWalkerControl.StruWalkerDocument);
                                        mJobGrid.ActiveCell.Row.Tag = newClashJob;
                                        mJobGrid.ActiveCell.Row.Cells[ClashJobIdentifierColumnKey].Value = newClashJob.Identifier;
                                        mJobGrid.ActiveCell.Row.Cells[ClashJobStatusColumnKey].Value = FindClashStatusText(newClashJob, String.Empty);
                                        mJobGrid.ActiveCell.Row.Cells[ClashJobTotalColumnKey].Value = 0;

                                        newClashJob.ProgressEvent += new ProgressEventHandler(ClashJobProgressEvent);
                                        newClashJob.CompleteEvent += new CompleteEventHandler(ClashJobCompleteEvent);

                                        // The exclusion-files folder is set only when the document
                                        // has a path on disk; an unsaved document leaves it unset.
                                        if (!String.IsNullOrEmpty(this.StruWalkerControl.StruWalkerDocument.DocumentPath))
                                        {
                                            newClashJob.ExclusionFilesFolderPath = ClashBusinessLogic.CheckForModelCatalogFolder(Path.GetDirectoryName(this.StruWalkerControl.StruWalkerDocument.DocumentPath));
                                        }

                                        mClashJobs.Add(newClashJob);
                                        clashJob = newClashJob;

                                        // Marks the document as changed and flags the job as New
                                        // after it has joined mClashJobs.
                                        this.StruWalkerControl.ChangesMade = true;

                                        clashJob.New = true;
                                    }
                                    else
                                    {
                                        e.Cancel = true;
                                    }
                                }
                                else
                                {
                                    // A blank name removes the new row without a confirmation
                                    // prompt (displayPrompt is false).
                                    mJobGrid.ActiveCell.Row.Delete(false);
                                    // Control.MousePosition is in screen coordinates, so it is
                                    // converted to the grid's client coordinates. If the click
                                    // that ended editing landed on a cell's text, that cell is
                                    // activated so the click is not lost with the deleted row.
                                    Infragistics.Win.UIElement elementUnderMouse = mJobGrid.DisplayLayout.UIElement.ElementFromPoint(mJobGrid.PointToClient(Control.MousePosition));
                                    if (elementUnderMouse != null && elementUnderMouse is EditorWithTextDisplayTextUIElement)
                                    {
                                        UltraGridCell gridCell = elementUnderMouse.GetContext(typeof(UltraGridCell)) as UltraGridCell;
                                        gridCell.Activate();
                                    }
                                }
                            }
                        }
                    }

                    if (clashJob != null)
                    {
                        // Runs for both new and existing jobs, so a new job's name is also
                        // length-checked here; a failure cancels the exit.
                        e.Cancel = !ValidateClashJobNameLength(mJobGrid.ActiveCell.Row);

                        if (!e.Cancel)
                        {
                            if (ValidateClashJobNameUnique(mJobGrid.ActiveCell.Row, mClashJobs))
                            {
                                // ChangesMade is raised only for a real rename; the name is
                                // assigned either way.
                                if (clashJob.Name != mJobGrid.ActiveCell.Text)
                                {
                                    this.StruWalkerControl.ChangesMade = true;
                                }

                                clashJob.Name = mJobGrid.ActiveCell.Text;
                            }
                            else
                            {
                                e.Cancel = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Refuses the insert when ValidateClashJobNameLength rejects the event's parent row, the
        /// same check the AddClashJob tool runs before adding a row.
        /// </summary>
        private void JobGrid_BeforeRowInsert(object sender, BeforeRowInsertEventArgs e)
        {
            e.Cancel = !ValidateClashJobNameLength(e.ParentRow);
        }

        #endregion
    }
}
