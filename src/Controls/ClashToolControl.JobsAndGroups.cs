/*
 * Fills the clash tool's views from the document's clash data and removes jobs and groups from
 * them. Results from every supplied job are flattened into one list that backs the results grid.
 * The current job's selection groups are copied into a string-only DataTable that backs the groups
 * grid. Each document selection set becomes a tile whose control is either a picture panel or a
 * tree cached in mSelectionSetData. The validators return false after showing a message when a
 * row's text fails a check, and the remove methods detach the grids' BeforeRowsDeleted handlers
 * around each programmatic delete and reattach them in finally blocks.
 */
using TALLENEX.Applications.Cam;
using TALLENEX.Applications.StruWalker.Controls.Clash;
using TALLENEX.Shared.Controls;
using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.ModelObjects;
using TALLENEX.Shared.StruCad;
using TALLENEX.Shared.Utility;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Form = System.Windows.Forms.Form;
using Point = System.Drawing.Point;
using Transform = TALLENEX.Shared.Geometry.Transform;

namespace TALLENEX.Applications.StruWalker.Controls
{
    public partial class ClashToolControl : BaseToolControl
    {
        /// <summary>
        /// Rebinds the results grid to one flat list. A null or empty job list clears the binding
        /// instead, so the column setup below only runs when a source has been bound.
        /// </summary>
        private void PopulateClashResults(List<ClashJob> clashJobs)
        {
            List<ClashResult> clashResults = new List<ClashResult>();

            if ((clashJobs != null) && (clashJobs.Count > 0))
            {
                // SelectMany keeps job order and then each job's result order; jobs holding 2 and
                // 3 results give 5 rows, with the first job's two results on top.
                clashResults = clashJobs.SelectMany(job => job.Results).ToList();

                mClashResultsGrid.DataSource = clashResults;

                // The keys index columns generated from the bound ClashResult list, so each key
                // must match a column name there or the lookup fails.
                mClashResultsGrid.DisplayLayout.Bands[0].Columns[ClashResultReferenceTextColumnKey].Header.Caption = StruCadSystemStrings.ReferenceCaption;
                mClashResultsGrid.DisplayLayout.Bands[0].Columns[ClashResultParentJobTextColumnKey].Header.Caption = StruCadSystemStrings.JobCaption;
                mClashResultsGrid.DisplayLayout.Bands[0].Columns[ClashResultObjectATextColumnKey].Header.Caption = StruCadSystemStrings.ObjectACaption;
                mClashResultsGrid.DisplayLayout.Bands[0].Columns[ClashResultObjectBTextColumnKey].Header.Caption = StruCadSystemStrings.ObjectBCaption;
                mClashResultsGrid.DisplayLayout.Bands[0].Columns[ClashResultTypeTextColumnKey].Header.Caption = StruCadSystemStrings.TypeCaption;
                mClashResultsGrid.DisplayLayout.Bands[0].Columns[ClashResultStatusTextColumnKey].Header.Caption = StruCadSystemStrings.StatusCaption;
                mClashResultsGrid.DisplayLayout.Bands[0].Columns[ClashResultAssignedToColumnKey].Header.Caption = StruCadSystemStrings.AssignedToCaption;
                mClashResultsGrid.DisplayLayout.Bands[0].Columns[ClashResultVisibleTextColumnKey].Header.Caption = StruCadSystemStrings.VisibleCaption;
                mClashResultsGrid.DisplayLayout.Bands[0].Columns[ClashResultViewpointTextColumnKey].Header.Caption = StruCadSystemStrings.ViewPointCaption;
                mClashResultsGrid.DisplayLayout.Bands[0].Columns[ClashResultLocationTextColumnKey].Header.Caption = StruCadSystemStrings.LocationCaption;

                // RowSelect makes a click on these columns select the whole row rather than enter
                // the cell; the AssignedTo column is not in this list, so it keeps the grid's
                // default click action.
                mClashResultsGrid.DisplayLayout.Bands[0].Columns[ClashResultReferenceTextColumnKey].CellClickAction = CellClickAction.RowSelect;
                mClashResultsGrid.DisplayLayout.Bands[0].Columns[ClashResultParentJobTextColumnKey].CellClickAction = CellClickAction.RowSelect;
                mClashResultsGrid.DisplayLayout.Bands[0].Columns[ClashResultObjectATextColumnKey].CellClickAction = CellClickAction.RowSelect;
                mClashResultsGrid.DisplayLayout.Bands[0].Columns[ClashResultObjectBTextColumnKey].CellClickAction = CellClickAction.RowSelect;
                mClashResultsGrid.DisplayLayout.Bands[0].Columns[ClashResultTypeTextColumnKey].CellClickAction = CellClickAction.RowSelect;
                mClashResultsGrid.DisplayLayout.Bands[0].Columns[ClashResultStatusTextColumnKey].CellClickAction = CellClickAction.RowSelect;
                mClashResultsGrid.DisplayLayout.Bands[0].Columns[ClashResultVisibleTextColumnKey].CellClickAction = CellClickAction.RowSelect;
                mClashResultsGrid.DisplayLayout.Bands[0].Columns[ClashResultViewpointTextColumnKey].CellClickAction = CellClickAction.RowSelect;
                mClashResultsGrid.DisplayLayout.Bands[0].Columns[ClashResultLocationTextColumnKey].CellClickAction = CellClickAction.RowSelect;

                // These two columns are kept out of the column chooser but are not hidden here.
                mClashResultsGrid.DisplayLayout.Bands[0].Columns[ClashResultViewpointIdentifierColumnKey].ExcludeFromColumnChooser = ExcludeFromColumnChooser.True;
                mClashResultsGrid.DisplayLayout.Bands[0].Columns[ClashResultReferenceColumnKey].ExcludeFromColumnChooser = ExcludeFromColumnChooser.True;
            }
            else
            {
                mClashResultsGrid.DataSource = null;
            }
        }

        /// <summary>
        /// Rebuilds mSelectionGroupTable from scratch on every call, so rows never pile up across
        /// calls. The table is built and the tool enable update runs even with no current job, but
        /// the grid is rebound only when a job is current.
        /// </summary>
        private void PopulateSelectionGroups()
        {
            mSelectionGroupTable = new DataTable("ClashSelectionGroups");

            // All five columns hold strings: the self-clash column gets yes/no captions rather
            // than a bool, and the identifier column carries the group identifier as text.
            DataColumn newColumn = new DataColumn(SelectionGroupModelColumnKey, Type.GetType("System.String"));
            mSelectionGroupTable.Columns.Add(newColumn);

            newColumn = new DataColumn(SelectionGroupSelectionColumnKey, Type.GetType("System.String"));
            mSelectionGroupTable.Columns.Add(newColumn);

            newColumn = new DataColumn(SelectionGroupValueColumnKey, Type.GetType("System.String"));
            mSelectionGroupTable.Columns.Add(newColumn);

            newColumn = new DataColumn(SelectionGroupIdentifierColumnKey, Type.GetType("System.String"));
            mSelectionGroupTable.Columns.Add(newColumn);

            newColumn = new DataColumn(SelectionGroupSelfClashColumnKey, Type.GetType("System.String"));
            mSelectionGroupTable.Columns.Add(newColumn);

            if (mCurrentClashJob != null)
            {
                if (mCurrentClashJob.HasSelections)
                {
                    foreach (ClashGroup selectionGroup in mCurrentClashJob.SelectionGroups)
                    {
                        // A group whose model identifier matches no document model is skipped, so
                        // the grid can show fewer rows than the job has groups.
                        StruWalkerModel model = StruWalkerControl.StruWalkerDocument.Models.FirstOrDefault(m => m.Identifier == selectionGroup.ModelIdentifier);

                        if (model != null)
                        {
                            DataRow row = mSelectionGroupTable.NewRow();
                            row[SelectionGroupModelColumnKey] = model.Name;
                            row[SelectionGroupIdentifierColumnKey] = selectionGroup.Identifier;
                            row[SelectionGroupSelfClashColumnKey] = selectionGroup.SelfClash ? StruCadSystemStrings.YesCaption : StruCadSystemStrings.NoCaption;

                            // Starts as the All caption so a group type outside the switch still
                            // shows a selection text.
                            string text = StruCadSystemStrings.AllCaption;

                            switch (selectionGroup.GroupType)
                            {
                                case ClashGroup.SelectionGroupType.SelectionGroupType_All:
                                    {
                                        text = StruCadSystemStrings.AllCaption;
                                    }
                                    break;
                                case ClashGroup.SelectionGroupType.SelectionGroupType_Displayed:
                                    {
                                        text = StruCadSystemStrings.VisibleCaption;
                                    }
                                    break;
                                case ClashGroup.SelectionGroupType.SelectionGroupType_Attribute:
                                    {
                                        text = StruCadSystemStrings.AttributeValueCaption;
                                        // Only the attribute case fills the value column; other
                                        // rows leave it unset. A key Grade with value S355 reads
                                        // "Grade = S355".
                                        row[SelectionGroupValueColumnKey] = selectionGroup.SelectionKey + " = " + selectionGroup.SelectionValue;
                                    }
                                    break;
                                case ClashGroup.SelectionGroupType.SelectionGroupType_SelectionSet:
                                    {
                                        // The selection set name follows the caption after one
                                        // space.
                                        text = StruCadSystemStrings.SelectionSetCaption + " " + selectionGroup.SelectionKey;
                                    }
                                    break;
                            }

                            row[SelectionGroupSelectionColumnKey] = text;

                            mSelectionGroupTable.Rows.Add(row);
                        }
                    }
                }
            
                // Binding after the table is complete gives the grid its columns, which the
                // captions and layout settings below depend on.
                mSelectionGroupsGrid.DataSource = mSelectionGroupTable;

                mSelectionGroupsGrid.DisplayLayout.Bands[0].Columns[SelectionGroupModelColumnKey].Header.Caption = StruCadSystemStrings.ModelNameCaption;
                mSelectionGroupsGrid.DisplayLayout.Bands[0].Columns[SelectionGroupSelectionColumnKey].Header.Caption = StruCadSystemStrings.SelectionCaption;
                mSelectionGroupsGrid.DisplayLayout.Bands[0].Columns[SelectionGroupValueColumnKey].Header.Caption = StruCadSystemStrings.ValueCaption;
                mSelectionGroupsGrid.DisplayLayout.Bands[0].Columns[SelectionGroupSelfClashColumnKey].Header.Caption = StruCadSystemStrings.ClashWithSelfCaption;

                // ActivateOnly lets the value cell take focus without being edited.
                mSelectionGroupsGrid.DisplayLayout.Bands[0].Columns[SelectionGroupValueColumnKey].CellActivation = Activation.ActivateOnly;

                // The identifier stays in the data, but it is hidden and kept out of the chooser
                // so the user cannot bring it back.
                mSelectionGroupsGrid.DisplayLayout.Bands[0].Columns[SelectionGroupIdentifierColumnKey].Hidden = true;
                mSelectionGroupsGrid.DisplayLayout.Bands[0].Columns[SelectionGroupIdentifierColumnKey].ExcludeFromColumnChooser = ExcludeFromColumnChooser.True;
                mSelectionGroupsGrid.DisplayLayout.Override.RowSelectors = DefaultableBoolean.True;
            }

            // Runs on every path, including when no job is current, so the add and remove tools
            // follow the current state.
            UpdateGroupAddRemoveToolEnable();
        }

        /// <summary>
        /// Rebuilds one tile per document selection set, in document order along one row, with at
        /// most one tile large. A null selectedSet makes the first set large. Trees in
        /// mSelectionSetData are built only for sets not yet cached, so a set's tree and its
        /// entities persist across calls.
        /// </summary>
        private void PopulateSelectionSets(ClashSelection selectedSet)
        {
            // Remove any existing tiles
            mSelectionSetTilePanel.Tiles.Clear();

            // Only one tile may be shown large, which matches the single tile the loop marks
            // large.
            mSelectionSetTilePanel.MaximumVisibleLargeTiles = 1;

            Office2007ColorScheme officeColourScheme = Office2007ColorTable.ColorScheme;

            int maximizedTileIndex = 0;

            StruWalkerModel model = null;

            // Create the tiles
            foreach (ClashSelection selectionSet in StruWalkerControl.StruWalkerDocument.ClashSelectionSets)
            {
                UltraTile tile = new UltraTile(selectionSet.Name);

                // The Black and Blue schemes get the blue header colour; every other scheme gets
                // the silver/black colour.
                if ((officeColourScheme == Office2007ColorScheme.Black) || (officeColourScheme == Office2007ColorScheme.Blue))
                {
                    tile.Settings.HeaderAppearance.BackColor = Constants.UserInterface.Office2007BlueBackColour;
                }
                else
                {
                    tile.Settings.HeaderAppearance.BackColor = Constants.UserInterface.Office2007SilverBlackBackColour;
                }

                tile.Settings.HeaderAppearance.FontData.SizeInPoints = 10.0F;
                tile.Settings.HeaderAppearance.FontData.Name = "Segoe UI";
                tile.Settings.HeaderAppearance.TextHAlign = HAlign.Center;
                
                tile.Settings.ShowCloseButton = DefaultableBoolean.False;
                tile.Settings.ShowStateChangeButton = DefaultableBoolean.True;

                // The counter is the column, so the third set goes to (2, 0).
                tile.PositionInNormalMode = new Point(maximizedTileIndex, 0);

                // An empty or null model identifier leaves the model null, which skips both the
                // tree filling and the caption suffix for this set.
                model = !string.IsNullOrEmpty(selectionSet.ModelIdentifier) ? ModelFromIdentifier(selectionSet.ModelIdentifier) : null;

                // The cache is keyed by the ClashSelection instance, and an existing entry is
                // reused untouched. Entities are therefore loaded into a set's tree only when that
                // tree is first created.
                if (!mSelectionSetData.ContainsKey(selectionSet))
                {
                    mSelectionSetData.Add(selectionSet, CreateSelectionSetTree());

                    if (model != null)
                    {
                        // Keeps model entities whose position in model.Entities appears in
                        // EntityIndexes. IndexOf rescans the list for each entity, so an entity
                        // object listed twice maps to its first position. The query is deferred
                        // until enumerated.
                        IEnumerable<Entity> entities = model.Entities.Where(entity => selectionSet.EntityIndexes.Contains(model.Entities.IndexOf(entity)));

                        PopulateSelectionSet(tile, selectionSet, entities, false);
                    }
                }

                // With exactly one set, the tile shows the full tree at once; with several sets,
                // each tile starts with the summary picture panel.
                SetSelectionTileControl(selectionSet, tile, (StruWalkerControl.StruWalkerDocument.ClashSelectionSets.Count == 1) ? TileControlMode.Full : TileControlMode.Summary);

                mSelectionSetTilePanel.Tiles.Add(tile);

                mSelectionSetTilePanel.Refresh();

                tile.Tag = selectionSet;

                // A null selectedSet makes the first set large and is then replaced by that set,
                // so later sets fail the test. A selectedSet that is not in the document leaves
                // every tile in its normal state.
                if (((selectedSet != null) && (selectedSet == selectionSet)) || (selectedSet == null))
                {
                    tile.State = TileState.Large;
                    selectedSet = selectionSet;
                }

                // The EndsWith test keeps the suffix from being added twice, so "Set1" becomes
                // "Set1 [Main]" once.
                if (model != null && !tile.Caption.EndsWith(" [" + model.Name + "]"))
                {
                    tile.Caption = tile.Caption + " [" + model.Name + "]";
                }

                maximizedTileIndex++;
            }

            // Receives the set that was made large, or the passed set unchanged if none matched.
            UpdateSetToolEnable(selectedSet);
        }

        /// <summary>
        /// Summary mode puts a new picture panel on the tile. Any other mode disposes a panel the
        /// tile holds and swaps in the cached tree for the set, which must already be in
        /// mSelectionSetData or the dictionary indexer throws KeyNotFoundException.
        /// </summary>
        private void SetSelectionTileControl(ClashSelection selectionSet, UltraTile tile, TileControlMode mode)
        {
            UltraPanel panel;
            if (mode == TileControlMode.Summary)
            {
                panel = new UltraPanel();

                tile.Control = panel;

                panel.Appearance.ImageBackgroundStyle = ImageBackgroundStyle.Stretched;

                if (selectionSet.SelectionImage == null)
                {
                    // A set without its own image falls back to the stock selection picture.
                    panel.Appearance.ImageBackground = SystemImageHandler.GetImage("SELECTION48");
                }
                else
                {
                    panel.Appearance.ImageBackground = selectionSet.SelectionImage;
                }
            }
            else
            {
                // Only a panel is disposed, because trees are cached and reused; a tree already on
                // the tile is simply replaced.
                panel = tile.Control as UltraPanel;

                if (panel != null)
                {
                    panel.Dispose();
                }

                tile.Control = mSelectionSetData[selectionSet];
            }
        }

        /// <summary>
        /// Maps a job's status to display text. The comment argument is used only while the job is
        /// running, and the completion time only when it is complete. A null job or a status
        /// outside the switch yields an empty string.
        /// </summary>
        private static string FindClashStatusText(ClashJob clashJob, string comment)
        {
            string text = string.Empty;

            if (clashJob != null)
            {
                switch (clashJob.Status)
                {
                    case ClashJob.ClashStatus.ClashStatus_NotRun:
                        {
                            text = StruCadSystemStrings.ClashNotRunCaption;
                        }
                        break;
                    case ClashJob.ClashStatus.ClashStatus_Running:
                        {
                            // Passes the comment and then the progress as the format arguments.
                            text = string.Format(StruCadSystemStrings.ClashRunningCaption, comment, clashJob.Progress);
                        }
                        break;
                    case ClashJob.ClashStatus.ClashStatus_Aborted:
                        {
                            text = StruCadSystemStrings.ClashAbortedCaption;
                        }
                        break;
                    case ClashJob.ClashStatus.ClashStatus_Complete:
                        {
                            text = string.Format(StruCadSystemStrings.ClashCompleteCaption, clashJob.CompletedDataTime);
                        }
                        break;
                    case ClashJob.ClashStatus.ClashStatus_Error:
                        {
                            text = StruCadSystemStrings.ErrorCaption;
                        }
                        break;
                    case ClashJob.ClashStatus.ClashStatus_Imported:
                        {
                            text = StruCadSystemStrings.ImportedCaption;
                        }
                        break;
                }
            }

            return text;
        }

        /// <summary>
        /// Trimming means a cell of only spaces fails. A null row passes. Text, the control's own
        /// caption, serves as the message box title here and in the validators below.
        /// </summary>
        private bool ValidateSelectionGroupModelNameLength(UltraGridRow row)
        {
            bool validated = true;

            if (row != null)
            {
                if (row.Cells[SelectionGroupModelColumnKey].Text.Trim().Length == 0)
                {
                    MessageBox.Show(StruCadErrorStrings.SelectionModelLengthError, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                    validated = false;
                }
            }

            return validated;
        }

        /// <summary>
        /// Same rule as the model name check, applied to the filter attribute cell.
        /// </summary>
        private bool ValidateFilterAttributeLength(UltraGridRow row)
        {
            bool validated = true;

            if (row != null)
            {
                if (row.Cells[FilterAttributeColumnKey].Text.Trim().Length == 0)
                {
                    MessageBox.Show(StruCadErrorStrings.FilterAttributeLengthError, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                    validated = false;
                }
            }

            return validated;
        }

        /// <summary>
        /// Same rule again, applied to the job name cell; a null row passes.
        /// </summary>
        private bool ValidateClashJobNameLength(UltraGridRow row)
        {
            bool validated = true;

            if (row != null)
            {
                if (row.Cells[ClashJobNameColumnKey].Text.Trim().Length == 0)
                {
                    MessageBox.Show(StruCadErrorStrings.ClashJobNameLengthError, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                    validated = false;
                }
            }

            return validated;
        }

        /// <summary>
        /// Both checks below run independently, so one name can raise two messages. An empty or
        /// all-space name passes here and is left to the length check.
        /// </summary>
        private bool ValidateClashJobNameUnique(UltraGridRow row, List<ClashJob> clashJobs)
        {
            bool validated = true;

            if (row != null && clashJobs != null)
            {
                string name = row.Cells[ClashJobNameColumnKey].Text;

                if (name.Trim().Length > 0)
                {
                    // Compares the untrimmed name by exact, case-sensitive equality and skips the
                    // job whose identifier matches this row's identifier cell, so keeping a job's
                    // own name passes.
                    bool nameExists = clashJobs.Any(clashJob => clashJob.Name == name && clashJob.Identifier != row.Cells[ClashJobIdentifierColumnKey].Text);

                    if (nameExists)
                    {
                        MessageBox.Show(StruCadErrorStrings.ClashJobNameUniqueError, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        validated = false;
                    }

                    // Case-insensitive prefix test using current-culture lowering; a name that
                    // merely starts with the reserved caption is rejected.
                    if (name.ToLower().StartsWith(StruCadSystemStrings.StruCadClashesCaption.ToLower()))
                    {
                        MessageBox.Show(StruCadSystemStrings.StruCadClashesJobWarningCaption, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        validated = false;
                    }
                }
            }

            return validated;
        }

        /// <summary>
        /// Deletes the selected job rows. Rows without a ClashJob tag are deleted at once with no
        /// prompt. Tagged jobs are gathered and confirmed before removal. ClashJobsChanged is
        /// called on every path, even when nothing is selected.
        /// </summary>
        private void RemoveClashJobs()
        {
            if (mJobGrid.Selected.Rows.Count > 0)
            {
                Dictionary<ClashJob, UltraGridRow> jobRowMap = new Dictionary<ClashJob, UltraGridRow>();

                // The selection is copied to a list first, because deleting rows changes the
                // selected collection during the loop.
                foreach (UltraGridRow row in mJobGrid.Selected.Rows.Cast<UltraGridRow>().ToList())
                {
                    if (row.Tag is ClashJob)
                    {
                        jobRowMap.Add(row.Tag as ClashJob, row);
                    }
                    else
                    {
                        try
                        {
                            // Detaching the handler keeps the grid's own delete handling from
                            // running for this programmatic delete, and Delete(false) skips the
                            // grid's prompt. The finally block reattaches the handler even if
                            // Delete throws.
                            mJobGrid.BeforeRowsDeleted -= JobGrid_BeforeRowsDeleted;
                            row.Delete(false);
                        }
                        finally 
                        {
                            mJobGrid.BeforeRowsDeleted += JobGrid_BeforeRowsDeleted;
                        }
                    }
                }

                if (jobRowMap.Count > 0)
                {
                    // removeSilently stays true when any gathered job has selections or results or
                    // is running, and that leads to a separate prompt per job below. When it is
                    // false, one shared prompt decides removeExisting.
                    bool removeExisting = false;

                    bool removeSilently = true;

                    string confirmString = StruCadSystemStrings.ClashRemoveMultipleJobsCaption;

                    // Three plain jobs get one prompt with the multiple-jobs caption, and one
                    // plain job gets the single-job caption with its name. If one of three jobs is
                    // running, all three are prompted separately.
                    if (!jobRowMap.Any(pair => pair.Key.HasSelections || pair.Key.HasResults || pair.Key.Status == ClashJob.ClashStatus.ClashStatus_Running))
                    {
                        removeSilently = false;

                        if (jobRowMap.Count == 1)
                        {
                            confirmString = string.Format(StruCadSystemStrings.ClashRemoveSingleJobCaption, jobRowMap.ElementAt(0).Key.Name);
                        }

                        removeExisting = (MessageBox.Show(confirmString, StruCadSystemStrings.ClashJobRemoveCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes);
                    }

                    if (removeSilently || removeExisting)
                    {
                        foreach (KeyValuePair<ClashJob, UltraGridRow> pair in jobRowMap)
                        {
                            string reason = string.Empty;

                            // The reason is chosen in priority order: running, then results, then
                            // selections. A plain job in a per-job round gets an empty reason, so
                            // its prompt starts with a space.
                            if (!removeExisting)
                            {
                                if (pair.Key.Status == ClashJob.ClashStatus.ClashStatus_Running)
                                {
                                    reason = string.Format(StruCadSystemStrings.ClashRemoveRunningJobCaption, pair.Key.Name);
                                }
                                else if (pair.Key.HasResults)
                                {
                                    reason = string.Format(StruCadSystemStrings.ClashRemoveResultsJobCaption, pair.Key.Name);
                                }
                                else if (pair.Key.HasSelections)
                                {
                                    reason = string.Format(StruCadSystemStrings.ClashRemoveSelectionsJobCaption, pair.Key.Name);
                                }
                            }

                            if (removeExisting || (DialogResult.Yes == MessageBox.Show(reason + " " + string.Format(StruCadSystemStrings.ClashRemoveSingleJobCaption, pair.Key.Name), StruCadSystemStrings.ClashJobRemoveCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1)))
                            {
                                // The tag is cleared, the job stopped and its events unhooked
                                // before removal, so later progress or complete events do not
                                // reach this control for a job that is no longer listed.
                                pair.Value.Tag = null;

                                pair.Key.Stop();
                                pair.Key.ProgressEvent -= ClashJobProgressEvent;
                                pair.Key.CompleteEvent -= ClashJobCompleteEvent;

                                // ChangesMade is set in the finally block, so the document is
                                // flagged even if the row delete throws.
                                mClashJobs.Remove(pair.Key);

                                try
                                {
                                    mJobGrid.BeforeRowsDeleted -= JobGrid_BeforeRowsDeleted;
                                    pair.Value.Delete(false);
                                }
                                finally
                                {
                                    mJobGrid.BeforeRowsDeleted += JobGrid_BeforeRowsDeleted;

                                    StruWalkerControl.ChangesMade = true;
                                }
                            }
                        }
                    }
                }
            }

            // Tells the form the job list may have changed, whether or not anything was removed or
            // confirmed.
            StruWalkerForm.ClashJobsChanged();
        }

        /// <summary>
        /// Does nothing when no job is current. Each selected row is deleted without confirmation,
        /// and a row tagged with a ClashGroup also removes that group from the current job and
        /// flags the document as changed.
        /// </summary>
        private void RemoveClashGroups()
        {
            if (mCurrentClashJob != null)
            {
                // The selection is copied to a list first, since deleting rows changes the
                // selected collection.
                foreach (UltraGridRow row in mSelectionGroupsGrid.Selected.Rows.Cast<UltraGridRow>().ToList())
                {
                    ClashGroup group = row.Tag as ClashGroup;
                    
                    if (group != null)
                    {
                        mCurrentClashJob.SelectionGroups.Remove(group);

                        StruWalkerControl.ChangesMade = true;

                        row.Tag = null;

                        // Runs once per removed group with a one-item list, so the job tools track
                        // the shrinking group list.
                        UpdateJobToolEnable(new List<ClashJob>() { mCurrentClashJob });
                    }

                    try
                    {
                        // The same detach and reattach pattern as the job grid keeps the grid's
                        // delete handler out of this programmatic delete.
                        mSelectionGroupsGrid.BeforeRowsDeleted -= SelectionGroupsGrid_BeforeRowsDeleted;
                        row.Delete(false);
                    }
                    finally
                    {
                        mSelectionGroupsGrid.BeforeRowsDeleted += SelectionGroupsGrid_BeforeRowsDeleted;
                    }
                }
            }
        }
    }
}
