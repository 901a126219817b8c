/*
 * Drives the clash tool's job tabs: it starts and stops the selected clash jobs, fills the options
 * and filters tabs from one ClashJob, and writes edits back into it. ClashTabChanged runs on each
 * tab switch. It decides which job is current in mCurrentClashJob, enables or disables the option,
 * selection and filter controls, shows the tab's toolbar and calls the matching Populate method.
 * The filters grid is rebuilt each time from a fresh mFiltersTable, and each grid row is linked
 * back to its ClashFilter through row.Tag, matched by a hidden identifier column. Attributes are
 * keyed in mFilterAttributeMap as "name (source description)", so the same attribute name from
 * different model sources stays distinct.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGanttView;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolbars;

using TALLENEX.Applications.StruWalker.Controls.Clash;
using TALLENEX.Shared.Controls;
using TALLENEX.Shared.Utility;
using TALLENEX.Shared.StruCad;

namespace TALLENEX.Applications.StruWalker.Controls
{
	public partial class ClashToolControl : BaseToolControl
	{
        #region Private Functions

        /// <summary>
        /// Deletes each selected filter row from the grid and removes its ClashFilter from the
        /// current job's Filters list, then rebuilds the grid. Nothing happens when no job is
        /// current.
        /// </summary>
        private void RemoveClashFilters()
		{
			if (mCurrentClashJob != null && mFiltersGrid.Selected.Rows != null)
			{
				bool bColumnsModified = false;

				// cant delete while iterating
				List<UltraGridRow> selectedRows = new List<UltraGridRow>();
				// The selection is copied into its own list first, so the loop below deletes rows
				// from that copy and not from the grid's live selection.
				foreach (UltraGridRow row in mFiltersGrid.Selected.Rows)
				{
					selectedRows.Add(row);
				}

				foreach (UltraGridRow row in selectedRows)
				{
				    if (row.Tag is ClashFilter filter)
				    {
				        mCurrentClashJob.Filters.Remove(filter);
				        StruWalkerControl.ChangesMade = true;
				        // Clearing the Tag stops the row from pointing at a filter that is no
				        // longer in the job.
				        row.Tag = null;
				    }

				    try
					{
						// The BeforeRowsDeleted handler is detached so it does not run for this
						// deletion, which the code makes itself. Delete(false) removes the row
						// without a confirmation prompt. The finally block reattaches the handler
						// even if Delete throws.
						mFiltersGrid.BeforeRowsDeleted -= FiltersGrid_BeforeRowsDeleted;
						row.Delete(false);
					}
					finally
					{
						mFiltersGrid.BeforeRowsDeleted += FiltersGrid_BeforeRowsDeleted;
					}

					// Set for every selected row, including rows with no ClashFilter tag, so any
					// deletion leads to a rebuild.
					bColumnsModified = true;
				}

				// update the grid
				if (true == bColumnsModified)
				{
                    // The rebuild binds a new table made from the filters left in the job and
                    // re-links every row's Tag.
                    PopulateClashJobFilters(mCurrentClashJob, true);
                }
			}
		}

		/// <summary>
		/// Only selected jobs whose status is Running are stopped; the others are left alone. The
		/// toolbar state is then refreshed.
		/// </summary>
		private void StopClashJobs()
		{
			foreach (ClashJob clashJob in SelectedClashJobs)
			{
				if (clashJob.Status == ClashJob.ClashStatus.Running)
				{
					clashJob.Stop();
				}
			}

			UpdateJobToolEnable(SelectedClashJobs);
		}

		/// <summary>
		/// Starts each selected job that is not already running. With exactly one job selected
		/// while the Filters tab is open, the tab's exclude-folder settings are stored first, and
		/// that also reads the exclude files if they are turned on. Otherwise, a job that uses
		/// exclude files has them read again before it starts.
		/// </summary>
		private void StartClashJobs()
		{
			foreach (ClashJob clashJob in SelectedClashJobs)
			{
				if (clashJob.Status != ClashJob.ClashStatus.Running)
				{
					if (SelectedClashJobs.Count == 1 && mClashToolTabControl.SelectedTab != null && mClashToolTabControl.SelectedTab.Key == "ClashFilters")
					{
						StoreClashFilters(clashJob);
					}
					else if (clashJob.UseStruCadExcludeFiles == true)
					{
						ClashBusinessLogic.ReadClashExcludeFiles(clashJob);
					}

					// Defaults to true, so a job that is not Complete or Stopped, or that has no
					// results yet, starts without a prompt.
					bool bStartSync = true;
					if (clashJob.Status == ClashJob.ClashStatus.Complete || clashJob.Status == ClashJob.ClashStatus.Stopped)
					{
						if (clashJob.HasResults == true)
						{
							// A Yes answer restarts the job over its existing results. A No answer
							// skips this job and leaves its results as they are.
							bStartSync = DialogResult.Yes == MessageBox.Show(StruCadSystemStrings.ClashSyncronizeResultsWarningCaption,
							                                                 StruCadSystemStrings.ClashCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
						}
					}

					if (bStartSync == true)
					{
						// Reset the total
						foreach (UltraGridRow row in mJobGrid.Rows.GetRowEnumerator(GridRowType.DataRow, null, null))
						{
							// The job's row in the jobs grid is found by its Tag, and its total
							// cell is set to zero before the run. The loop stops at the first
							// match.
							if (row.Tag as ClashJob == clashJob)
							{
								row.Cells[ClashJobTotalColumnKey].Value = 0;
								break;
							}
						}

						// The view moves to the jobs tab before the job is started against the
						// current document.
						SwitchToJobsTab();
						clashJob.Start(StruWalkerControl.StruWalkerDocument);
					}
				}
			}

			UpdateJobToolEnable(SelectedClashJobs);
		}

		/// <summary>
		/// Turns the option controls on or off together. PopulateClashJobOptions may then turn the
		/// tolerance and distance editors off again when their checkbox is not ticked.
		/// </summary>
		private void EnableOptions(bool bEnable)
		{
			mOverlapTolCheckBox.Enabled = bEnable;
			mOverlapTolTextBox.Enabled = bEnable;
			mOverlapTolUnitsComboEditor.Enabled = bEnable;

			mMinimumDistanceCheckBox.Enabled = bEnable;
			mMinDistanceTextBox.Enabled = bEnable;
			mMinDistanceUnitsComboEditor.Enabled = bEnable;

			mColourClashStatusComboEditor.Enabled = bEnable;
			mColourPickerDropDownButton.Enabled = bEnable;
		}

		private void EnableFilters(bool bEnable)
		{
			mOmitBoltsCheckBox.Enabled = bEnable;
			mOmitDummyCheckBox.Enabled = bEnable;
			mOmitWeldsCheckBox.Enabled = bEnable;

			mExclusionFolderTextBox.Enabled = bEnable;
			// The exclude-files checkbox is enabled only if the folder typed in the textbox exists
			// on disk at the moment of this call.
			mUseExcludeFilesCheckBox.Enabled = bEnable && Directory.Exists(mExclusionFolderTextBox.Text);

			// Toolbar tools are looked up by key. A key that is missing or not a ButtonTool is
			// skipped without error.
			ButtonTool addRowTool = mClashToolbarsManager.Tools["AddClashFilter"] as ButtonTool;
			if (addRowTool != null)
			{
				addRowTool.SharedProps.Enabled = bEnable;
			}

			ButtonTool loadFiltersTool = mClashToolbarsManager.Tools["LoadClashFilters"] as ButtonTool;
			if (loadFiltersTool != null)
			{
				loadFiltersTool.SharedProps.Enabled = bEnable;
			}

			mFiltersGrid.Enabled = bEnable;
			mFiltersGridOptions.Enabled = bEnable;
		}

		private void EnableSelections(bool bEnable)
		{
			ButtonTool addSelectionSetTool = mClashToolbarsManager.Tools["AddSelectionSet"] as ButtonTool;
			if (addSelectionSetTool != null)
			{
				addSelectionSetTool.SharedProps.Enabled = bEnable;
			}

			mSelectionGroupsGrid.Enabled = bEnable;
		}

		/// <summary>
		/// Copies the job's option values into the controls. A null job leaves the controls
		/// unchanged.
		/// </summary>
		private void PopulateClashJobOptions(ClashJob clashJob, bool bOptionChangeAllowed)
		{
			if (clashJob != null)
			{
				mOverlapTolCheckBox.Checked = clashJob.CheckOverlap;
				mMinimumDistanceCheckBox.Checked = clashJob.CheckMinimumDistance;

				// Each length is shown in the units stored on the job, using the control's
				// imperial precision.
				mOverlapTolTextBox.Text = ((Length)clashJob.OverlapTolerance).ToString(clashJob.OverlapUnits, StruWalkerControl.ImperialPrecision);
				mMinDistanceTextBox.Text = ((Length)clashJob.MinimumDistance).ToString(clashJob.MinimumDistanceUnits, StruWalkerControl.ImperialPrecision);

				// The unit lists are cleared before the two choices are added, so calling this
				// again does not add duplicate entries.
				mOverlapTolUnitsComboEditor.Items.Clear();
				mMinDistanceUnitsComboEditor.Items.Clear();

				mOverlapTolUnitsComboEditor.Items.Add(UnitsOfMeasurement.Millimetres, StruCadSystemStrings.MillimetresCaption);
				mOverlapTolUnitsComboEditor.Items.Add(UnitsOfMeasurement.Inches, StruCadSystemStrings.InchesCaption);

				mMinDistanceUnitsComboEditor.Items.Add(UnitsOfMeasurement.Millimetres, StruCadSystemStrings.MillimetresCaption);
				mMinDistanceUnitsComboEditor.Items.Add(UnitsOfMeasurement.Inches, StruCadSystemStrings.InchesCaption);

				mOverlapTolUnitsComboEditor.Value = clashJob.OverlapUnits;
				mMinDistanceUnitsComboEditor.Value = clashJob.MinimumDistanceUnits;

				// An editor is enabled only when its check is on and changes are allowed. For
				// example, a locked job with CheckOverlap true still gets a disabled tolerance
				// textbox and units combo.
				mOverlapTolTextBox.Enabled = clashJob.CheckOverlap && bOptionChangeAllowed;
				mOverlapTolUnitsComboEditor.Enabled = clashJob.CheckOverlap && bOptionChangeAllowed;

				mMinDistanceTextBox.Enabled = clashJob.CheckMinimumDistance && bOptionChangeAllowed;
				mMinDistanceUnitsComboEditor.Enabled = clashJob.CheckMinimumDistance && bOptionChangeAllowed;

				// The colour status combo is reset to Clash on each populate, and the picker image
				// is redrawn to match.
				mColourClashStatusComboEditor.Value = ClashResult.ResultStatus.Clash;
				AssignColourPickerDropDownImage(ClashResult.ResultStatus.Clash);
			}
		}

		/// <summary>
		/// Builds the map key by reading the DescriptionAttribute on the ModelSource enum member.
		/// Each ModelSource member used here must carry that attribute, because index [0] on an
		/// empty attribute array throws.
		/// </summary>
		private string GetAttributeKeyPlusType(StruWalkerModel.ModelSource source, string attributeKey)
		{
			string description = ((DescriptionAttribute)typeof(StruWalkerModel.ModelSource).GetMember(source.ToString())[0].GetCustomAttributes(typeof(DescriptionAttribute), false)[0]).Description;
			return attributeKey + " (" + description + ")";
		}

		/// <summary>
		/// A new four-column string table is built on every call. When there is no job, or the job
		/// has no selections, the empty table is bound, so the grid shows no rows.
		/// </summary>
		private void PopulateClashJobFilters(ClashJob clashJob, bool bOptionChangeAllowed)
		{
			mFiltersTable = new DataTable("ClashFilters");
			DataColumn columnOne = new DataColumn(FilterAttributeColumnKey, Type.GetType("System.String"));
			mFiltersTable.Columns.Add(columnOne);
			columnOne = new DataColumn(FilterConditionColumnKey, Type.GetType("System.String"));
			mFiltersTable.Columns.Add(columnOne);
			columnOne = new DataColumn(FilterValueColumnKey, Type.GetType("System.String"));
			mFiltersTable.Columns.Add(columnOne);
			columnOne = new DataColumn(FilterIdentifierColumnKey, Type.GetType("System.String"));
			mFiltersTable.Columns.Add(columnOne);

			if (clashJob != null && clashJob.HasSelections == true)
			{
				// The attribute map is rebuilt from the models now in the document before the
				// job's filters are checked against it.
				mFilterAttributeMap = FindAvailableFilterAttributes(mFilterAttributeMap);

				// setup the data
				if (clashJob.HasFilters == true)
				{
					foreach (ClashFilter clashFilter in clashJob.Filters)
					{
						// A filter whose attribute and source pair is not found in any loaded
						// model is marked Locked, and its row becomes read-only below. Nothing
						// here ever sets Locked back to false.
						if (!mFilterAttributeMap.ContainsKey(GetAttributeKeyPlusType(clashFilter.Source, clashFilter.AttributeKey)))
						{
							clashFilter.Locked = true;
						}

						DataRow row = mFiltersTable.NewRow();
						row[FilterAttributeColumnKey] = clashFilter.AttributeKey;
						row[FilterIdentifierColumnKey] = clashFilter.Identifier;
						// A null filter value leaves the Value cell empty (DBNull) and not an
						// empty string.
						if (clashFilter.FilterValue != null)
						{
							row[FilterValueColumnKey] = clashFilter.FilterValue.ToString();
						}
						row[FilterConditionColumnKey] = ClashFilter.GetOperatorString(clashFilter.Operator);

						mFiltersTable.Rows.Add(row);
					}
				}

				mFiltersGrid.DataSource = mFiltersTable;

				// After binding, each row's Tag is found again by matching its identifier text to
				// a filter. If two filters share an identifier, Find returns the first one. A row
				// with no match gets a null Tag.
				foreach (UltraGridRow row in mFiltersGrid.Rows.GetRowEnumerator(GridRowType.DataRow, null, null))
				{
					// setup the tag
					row.Tag = clashJob.Filters.Find(filter => (filter.Identifier == row.Cells[FilterIdentifierColumnKey].Text));

					ClashFilter filter = row.Tag as ClashFilter;
					if (filter != null && filter.Locked)
					{
						row.Activation = Activation.NoEdit;
					}
				}

				// setup the grid
				mFiltersGrid.DisplayLayout.Bands[0].Columns[FilterAttributeColumnKey].Header.Caption = StruCadSystemStrings.AttributeNameCaption;
				mFiltersGrid.DisplayLayout.Bands[0].Columns[FilterConditionColumnKey].Header.Caption = StruCadSystemStrings.ConditionCaption;
				mFiltersGrid.DisplayLayout.Bands[0].Columns[FilterValueColumnKey].Header.Caption = StruCadSystemStrings.ValueCaption;
				// The identifier column is used only for linking rows to filters, so it is hidden
				// and kept out of the column chooser.
				mFiltersGrid.DisplayLayout.Bands[0].Columns[FilterIdentifierColumnKey].Hidden = true;
				mFiltersGrid.DisplayLayout.Bands[0].Columns[FilterIdentifierColumnKey].ExcludeFromColumnChooser = ExcludeFromColumnChooser.True;
				mFiltersGrid.DisplayLayout.Override.RowSelectors = DefaultableBoolean.True;

				UpdateStandardFilterCheckboxes(clashJob);
				// When the job has no folder path, the textbox and checkbox keep whatever values
				// they already had.
				if (clashJob.ExclusionFilesFolderPath != string.Empty)
				{
					mExclusionFolderTextBox.Text = clashJob.ExclusionFilesFolderPath;
					mUseExcludeFilesCheckBox.Enabled = mExclusionFolderTextBox.Enabled && Directory.Exists(mExclusionFolderTextBox.Text);
					// The checkbox keeps the job's setting only while it is enabled. It is
					// enabled only when the folder in the textbox exists.
					if (mUseExcludeFilesCheckBox.Enabled)
					{
						mUseExcludeFilesCheckBox.Checked = clashJob.UseStruCadExcludeFiles;
					}
					else
					{
						mUseExcludeFilesCheckBox.Checked = false;
					}
				}
			}
			else
			{
				mFiltersGrid.DataSource = mFiltersTable;
			}

			// The add/remove tool state is refreshed in both branches, including when an empty
			// table was bound.
			UpdateFilterAddRemoveToolEnable();
		}

		/// <summary>
		/// Each omit checkbox is enabled only when the job is not locked and the attribute it needs
		/// exists in a loaded model. Bolts accept any one of three attribute and source pairs. A
		/// checkbox is ticked when the job already has a matching filter. Nothing happens while the
		/// map is null.
		/// </summary>
		private void UpdateStandardFilterCheckboxes(ClashJob clashJob)
		{
			if (mFilterAttributeMap != null)
			{
				mOmitDummyCheckBox.Enabled = !clashJob.Locked && mFilterAttributeMap.ContainsKey(GetAttributeKeyPlusType(StruWalkerModel.ModelSource.XML, "IsDummy"));
				mOmitWeldsCheckBox.Enabled = !clashJob.Locked && mFilterAttributeMap.ContainsKey(GetAttributeKeyPlusType(StruWalkerModel.ModelSource.XML, "BodyType"));
				mOmitBoltsCheckBox.Enabled = !clashJob.Locked && (mFilterAttributeMap.ContainsKey(GetAttributeKeyPlusType(StruWalkerModel.ModelSource.XML, "BodyType"))
					|| mFilterAttributeMap.ContainsKey(GetAttributeKeyPlusType(StruWalkerModel.ModelSource.CATIA, "Body Type"))
					|| mFilterAttributeMap.ContainsKey(GetAttributeKeyPlusType(StruWalkerModel.ModelSource.Navisworks, "Family")));

				mOmitDummyCheckBox.Checked = (HasDummyFilter(clashJob).Count > 0);
				mOmitBoltsCheckBox.Checked = (HasBodyTypeFilter(clashJob, Body.BodyType.Bolt).Count > 0)
					|| (HasAttributeStartsWithFilter(clashJob, StruWalkerModel.ModelSource.CATIA, "Body Type", StruCadSystemStrings.BoltCaption).Count > 0)
					|| (HasAttributeStartsWithFilter(clashJob, StruWalkerModel.ModelSource.Navisworks, "Family", StruCadSystemStrings.BoltCaption).Count > 0);
				mOmitWeldsCheckBox.Checked = (HasBodyTypeFilter(clashJob, Body.BodyType.Weld).Count > 0);
			}
		}

		/// <summary>
		/// Empties the given dictionary and refills it in place, then returns the same reference. A
		/// null map is returned as null.
		/// </summary>
		private Dictionary<string, KeyValuePair<AttributeDefinition, StruWalkerModel>> FindAvailableFilterAttributes(Dictionary<string, KeyValuePair<AttributeDefinition, StruWalkerModel>> attributeMap)
		{
			if (attributeMap != null)
			{
				attributeMap.Clear();

				foreach (StruWalkerModel model in StruWalkerControl.StruWalkerDocument.Models)
				{
					foreach (AttributeDefinition attributeDefinition in model.AttributeDefinitions)
					{
						// only allow specific types (ones we know how to convert to or are enumerations or implement IUnits)
						Type dataType = attributeDefinition.DataType;
						// Only bool, int, string, double, enum types, and types that implement an
						// interface named IUnit are offered as filter attributes.
						if (dataType == typeof(bool) || dataType == typeof(int) || dataType == typeof(string) || dataType.IsEnum || dataType == typeof(double) || dataType.GetInterface("IUnit") != null)
						{
							string attributeNameWithType = GetAttributeKeyPlusType(model.Source, attributeDefinition.Name);
							if (!attributeMap.ContainsKey(attributeNameWithType))	// Avoid (first) duplicates in the filters dropdown
							{
								// Each key stores the attribute definition together with the model
								// that supplied it, and the first model to supply a key wins.
								attributeMap.Add(attributeNameWithType, new KeyValuePair<AttributeDefinition, StruWalkerModel>(attributeDefinition, model));
							}
						}
					}
				}
			}

			return attributeMap;
		}

		/// <summary>
		/// The two check flags and the reset omit flags are written before any text is parsed, so
		/// they are saved even when parsing fails. If the overlap text does not parse, nothing else
		/// is stored and the method returns false. If only the minimum distance fails, the new
		/// overlap tolerance is stored but the units are not.
		/// </summary>
		private bool StoreClashJobOptions(ClashJob clashJob)
		{
			bool bRes = false;

			if (clashJob != null)
			{
				clashJob.CheckOverlap = mOverlapTolCheckBox.Checked;
				clashJob.CheckMinimumDistance = mMinimumDistanceCheckBox.Checked;
				clashJob.OmitObjectFlags = ClashBusinessLogic.OmitFlags.None;

				// Both lengths start at zero through the Length conversion from double before
				// TryParse overwrites them.
				Length overlapTol = 0.0;
				Length minDistance = 0.0;

				if (Length.TryParse(mOverlapTolTextBox.Text, (UnitsOfMeasurement)mOverlapTolUnitsComboEditor.Value, out overlapTol) == true)
				{
					clashJob.OverlapTolerance = overlapTol;
					if (Length.TryParse(mMinDistanceTextBox.Text, (UnitsOfMeasurement)mMinDistanceUnitsComboEditor.Value, out minDistance) == true)
					{
						clashJob.MinimumDistance = minDistance;

						clashJob.OverlapUnits = (UnitsOfMeasurement)mOverlapTolUnitsComboEditor.Value;
						clashJob.MinimumDistanceUnits = (UnitsOfMeasurement)mMinDistanceUnitsComboEditor.Value;

						bRes = true;

						StruWalkerControl.ChangesMade = true;
					}
				}
			}

			return bRes;
		}

		/// <summary>
		/// Returns true for any non-null job, unless exclude files are turned on and reading them
		/// returns false. The filter rows themselves are not written here.
		/// </summary>
		private bool StoreClashFilters(ClashJob clashJob)
		{
			bool bRes = false;

			if (clashJob != null)
			{
				bRes = true;

				// Do not retain standard filters
				clashJob.OmitObjectFlags = ClashBusinessLogic.OmitFlags.None;

				// Exclude files
				clashJob.ExclusionFilesFolderPath = mExclusionFolderTextBox.Text;
				clashJob.UseStruCadExcludeFiles = mUseExcludeFilesCheckBox.Checked;
				if (clashJob.UseStruCadExcludeFiles)
				{
					bRes = ClashBusinessLogic.ReadClashExcludeFiles(clashJob);
				}
			}

			return bRes;
		}

		private void ClashTabChanged(SelectedTabChangedEventArgs e)
		{
			// All four toolbars are hidden first, so the switch below shows only the toolbar that
			// belongs to the new tab.
			mClashToolbarsManager.Toolbars["ClashJobsToolbar"].Visible = false;
			mClashToolbarsManager.Toolbars["ClashSelectionsToolbar"].Visible = false;
			mClashToolbarsManager.Toolbars["ClashResultsToolbar"].Visible = false;
			mClashToolbarsManager.Toolbars["ClashFiltersToolbar"].Visible = false;

			bool bEnableTabs = true;
			// set the job(s) we are operating on
			List<ClashJob> selectedClashJobs = SelectedClashJobs;
			// When the control is not hosted in a DockableWindow, no job is current and every job
			// control is disabled.
			DockableWindow parentWindow = this.Parent as DockableWindow;
			if (parentWindow != null)
			{
				// the job specific tabs need a single clash job loaded
				if (e.Tab.Key == "ClashOptions" || e.Tab.Key == "ClashSelections" || e.Tab.Key == "ClashFilters" || e.Tab.Key == "ClashResults")
				{
					// For example, with two jobs selected on the Filters tab, the caption shows
					// the multiple-jobs text, no job is current and the controls are disabled, so
					// the Filters case only refreshes the tool state.
					if (selectedClashJobs.Count > 1)
					{
						parentWindow.Pane.Text = StruCadSystemStrings.ClashCaption + " - " + StruCadSystemStrings.ClashMultipleJobsSelectedCaption;
						bEnableTabs = false;

						mCurrentClashJob = null;
					}
					else if (selectedClashJobs.Count == 1)
					{
						parentWindow.Pane.Text = StruCadSystemStrings.ClashCaption + " - " + selectedClashJobs[0].Name;
						mCurrentClashJob = selectedClashJobs[0];

						// only allow changes for jobs that are neither locked nor running
						if (mCurrentClashJob.Locked || mCurrentClashJob.Status == ClashJob.ClashStatus.Running)
						{
							bEnableTabs = false;
						}
					}
				}
				else
				{
					mCurrentClashJob = null;
					bEnableTabs = false;
				}
			}
			else
			{
				mCurrentClashJob = null;
				bEnableTabs = false;
			}

			// Controls are enabled or disabled before the tab-specific populate, so a populate
			// method can still turn individual editors off afterwards.
			EnableOptions(bEnableTabs);
			EnableSelections(bEnableTabs);
			EnableFilters(bEnableTabs);

			switch (e.Tab.Key)
			{
				case "ClashJobs":

					mClashToolbarsManager.Toolbars["ClashJobsToolbar"].Visible = true;

					if (parentWindow != null)
					{
						parentWindow.Pane.Text = StruCadSystemStrings.ClashCaption;
						// Each editing tab records a Pair of its job and false, and clears the
						// other tab's pair. Tabs without such edits clear both.
						mOptionsChanged = null;
						mFiltersChanged = null;
					}

					UpdateJobToolEnable(SelectedClashJobs);

					break;

				case "ClashOptions":

					if (mCurrentClashJob != null)
					{
						PopulateClashJobOptions(mCurrentClashJob, bEnableTabs);
						mOptionsChanged = new Pair<ClashJob, bool>(mCurrentClashJob, false);
						mFiltersChanged = null;
					}

					break;

				case "ClashSelections":

					mClashToolbarsManager.Toolbars["ClashSelectionsToolbar"].Visible = true;

					mOptionsChanged = null;
					mFiltersChanged = null;

					if (mCurrentClashJob != null)
					{
						PopulateSelectionGroups();
						// The selection groups and sets are filled only when a job is current;
						// otherwise only the group tool state is refreshed.
						PopulateSelectionSets(null);
					}
					else
					{
						UpdateGroupAddRemoveToolEnable();
					}

					break;

				case "ClashFilters":

					if (mCurrentClashJob != null)
					{
						mClashToolbarsManager.Toolbars["ClashFiltersToolbar"].Visible = true;
						PopulateClashJobFilters(mCurrentClashJob, bEnableTabs);
						mFiltersChanged = new Pair<ClashJob, bool>(mCurrentClashJob, false);
						mOptionsChanged = null;
					}
					else
					{
						UpdateFilterAddRemoveToolEnable();
					}

					break;

				case "ClashResults":

					mClashToolbarsManager.Toolbars["ClashResultsToolbar"].Visible = true;

					mOptionsChanged = null;
					mFiltersChanged = null;

					// Unlike the other job tabs, Results is filled for every selected job, even
					// when more than one is selected.
					if (selectedClashJobs.Count > 0)
					{
						PopulateClashResults(selectedClashJobs);
					}

					break;
			}
		}

        #endregion
    }
}
