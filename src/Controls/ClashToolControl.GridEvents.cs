/*
 * Handles the clash tool's grid and editor events: the job grid, the overlap-tolerance and
 * minimum-distance option editors, the clash results grid, the selection groups grid and the
 * selection set tile panel. Option edits flag the current job in mOptionsChanged while that
 * tracking is active, and keep each distance box's text in step with its units combo. Each
 * selection-group row is tied to a ClashGroup through Row.Tag in InitializeRow, which also builds
 * the row's dropdown lists. CellChange and BeforeExitEditMode then write the user's choices back
 * into that group, add it to the current job once a model is chosen, and set ChangesMade. Row
 * deletion in both grids is cancelled and routed through RemoveClashJobs or RemoveClashGroups.
 */
#region

using System;
using System.Drawing;
using System.Collections.Generic;

using System.Data;
using System.Windows.Forms;

using TALLENEX.Shared.Utility;
using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Graphics3D;

using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;
using Infragistics.Win.UltraWinEditors;
using TALLENEX.Shared.Controls;
using TALLENEX.Applications.StruWalker.Controls.Clash;
using TALLENEX.Shared.StruCad;

using TALLENEX.Applications.StruWalker.Forms;
using Infragistics.Win;
using System.Linq;
using Infragistics.Shared;

#endregion '#Region' Using.

namespace TALLENEX.Applications.StruWalker.Controls
{
    public partial class ClashToolControl : BaseToolControl
    {

        #region ManagerControl Methods.

        #region Job Grid Event Handlers

        /// <summary>
        /// Turns the job grid's row deletion into a call to RemoveClashJobs, so jobs are removed by
        /// that method rather than by the grid.
        /// </summary>
        private void JobGrid_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
        {

            // The removal runs before the cancel below, so RemoveClashJobs is the only path by
            // which rows leave the job grid.
            RemoveClashJobs();

            // Cancelling stops the grid from deleting the selected rows itself after
            // RemoveClashJobs has run.
            e.Cancel = true;

        }

        #endregion '#Region' Job Grid Event Handlers

        #region Job Tab Event Handlers

        /// <summary>
        /// Converts the overlap tolerance text to the newly chosen unit system when the units combo
        /// changes, falling back to the job's stored tolerance if the text cannot be read.
        /// </summary>
        private void OverlapTolUnitsComboEditor_ValueChanged(object sender, EventArgs e)
        {

            // A change is recorded only while mOptionsChanged holds a value; when it is null, as
            // during loading, the edit is not marked as a user change.
            if (this.mOptionsChanged.HasValue)
            {

                // The pair ties the change flag to the job being edited, so the flag can be
                // matched to the job it belongs to.
                this.mOptionsChanged = new Pair<ClashJob, bool>(this.mCurrentClashJob, true);

            }

            // Starts at zero so distance has a value even when TryParse fails.
            Length distance = 0.0;

            // The text is parsed in the opposite system to the combo's new value, since it still
            // holds the previous units: switching to Metric reads the text as Imperial, and any
            // other value reads it as Metric. The parsed length is then rewritten in the new
            // system.
            if (Length.TryParse(mOverlapTolTextBox.Text, (UnitsOfMeasurement)((int)this.mOverlapTolUnitsComboEditor.Value == (int)UnitsOfMeasurement.Metric ? (int)UnitsOfMeasurement.Imperial : (int)UnitsOfMeasurement.Metric), out distance))
            {

                // ImperialPrecision sets how finely imperial output is written; the new combo
                // value picks the output system.
                this.mOverlapTolTextBox.Text = distance.ToString((UnitsOfMeasurement)(int)this.mOverlapTolUnitsComboEditor.Value, this.StruWalkerControl.ImperialPrecision);

            }
            else
            {

                // Unreadable text is replaced by the job's saved OverlapTolerance in the new
                // units, so the box never keeps text that no unit system can read.
                this.mOverlapTolTextBox.Text = ((Length)this.mCurrentClashJob.OverlapTolerance).ToString((UnitsOfMeasurement)(int)this.mOverlapTolUnitsComboEditor.Value, this.StruWalkerControl.ImperialPrecision);

            }

        }

        /// <summary>
        /// Same conversion as the overlap tolerance handler, applied to the minimum distance box
        /// and its units combo.
        /// </summary>
        private void MinDistanceUnitsComboEditor_ValueChanged(object sender, EventArgs e)
        {

            if (this.mOptionsChanged.HasValue)
            {

                this.mOptionsChanged = new Pair<ClashJob, bool>(this.mCurrentClashJob, true);

            }

            Length distance = 0.0;

            // The text is read in the system opposite to the newly selected one, since it was
            // written in the previous units before this change.
            if (Length.TryParse(mMinDistanceTextBox.Text, (UnitsOfMeasurement)((int)this.mMinDistanceUnitsComboEditor.Value == (int)UnitsOfMeasurement.Metric ? (int)UnitsOfMeasurement.Imperial : (int)UnitsOfMeasurement.Metric), out distance))
            {

                this.mMinDistanceTextBox.Text = distance.ToString((UnitsOfMeasurement)(int)this.mMinDistanceUnitsComboEditor.Value, this.StruWalkerControl.ImperialPrecision);

            }
            else
            {

                // If parsing fails, the job's stored MinimumDistance is shown in the selected
                // units instead of the unreadable text.
                this.mMinDistanceTextBox.Text = ((Length)this.mCurrentClashJob.MinimumDistance).ToString((UnitsOfMeasurement)(int)this.mMinDistanceUnitsComboEditor.Value, this.StruWalkerControl.ImperialPrecision);

            }

        }

        /// <summary>
        /// Typing in the tolerance box only marks the options as changed; the text is not parsed
        /// here, only when the units change.
        /// </summary>
        private void OverlapTolTextBox_ValueChanged(object sender, EventArgs e)
        {

            if (this.mOptionsChanged.HasValue)
            {

                this.mOptionsChanged = new Pair<ClashJob, bool>(this.mCurrentClashJob, true);

            }

        }

        private void MinDistanceTextBox_ValueChanged(object sender, EventArgs e)
        {

            if (this.mOptionsChanged.HasValue)
            {

                this.mOptionsChanged = new Pair<ClashJob, bool>(this.mCurrentClashJob, true);

            }

        }

        /// <summary>
        /// Marks the change, then enables or disables the tolerance inputs to match the check box,
        /// so a value can only be edited while the option is on.
        /// </summary>
        private void OverlapTolCheckBox_CheckedChanged(object sender, EventArgs e)
        {

            if (this.mOptionsChanged.HasValue)
            {

                this.mOptionsChanged = new Pair<ClashJob, bool>(this.mCurrentClashJob, true);

            }

            // The text box and its units combo are switched together so neither can be edited
            // without the other.
            this.mOverlapTolTextBox.Enabled = this.mOverlapTolCheckBox.Checked;
            this.mOverlapTolUnitsComboEditor.Enabled = this.mOverlapTolCheckBox.Checked;

        }

        /// <summary>
        /// Mirror of the overlap check box handler for the minimum distance inputs.
        /// </summary>
        private void MinimumDistanceCheckBox_CheckedChanged(object sender, EventArgs e)
        {

            if (this.mOptionsChanged.HasValue)
            {

                this.mOptionsChanged = new Pair<ClashJob, bool>(this.mCurrentClashJob, true);

            }

            this.mMinDistanceTextBox.Enabled = this.mMinimumDistanceCheckBox.Checked;
            this.mMinDistanceUnitsComboEditor.Enabled = this.mMinimumDistanceCheckBox.Checked;

        }

        #endregion '#Region' Job Tab Event Handlers

        #region Context Tab Event Handlers

        /// <summary>
        /// Sets up each clash result row as it is bound: dropdown lists for status and visibility,
        /// a pink highlight for some result types, and a cleared viewpoint cell when the result has
        /// no viewpoint.
        /// </summary>
        private void ClashResultsGrid_InitializeRow(object sender, InitializeRowEventArgs e)
        {

            // In the designer there is no live data or business logic to build lists from.
            if (this.DesignMode) { return; }

            // Rows whose list object is not a ClashResult are left untouched.
            ClashResult clashResult = e.Row.ListObject as ClashResult;

            if (clashResult != null)
            {

                UltraGridCell statusCell = e.Row.Cells[ClashResultStatusTextColumnKey];

                statusCell.CellDisplayStyle = CellDisplayStyle.PlainText;

                // A new list is built for every row, so each status cell owns its own list.
                ValueList statusValueList = new ValueList();

                // Every ResultStatus value gets an entry, using its display text as both stored
                // value and caption, so the cell holds the status text rather than the enum.
                foreach (Object value in Enum.GetValues(typeof(ClashResult.ResultStatus)))
                {

                    String text = ClashBusinessLogic.FindResultStatusText((ClashResult.ResultStatus)((int)value));

                    statusValueList.ValueListItems.Add(text, text);

                }

                // DropDownList lets the user pick only listed statuses, with no free text.
                statusCell.ValueList = statusValueList;
                statusCell.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;

                // The visible cell likewise stores the Yes or No caption text itself as its value.
                UltraGridCell visibleCell = e.Row.Cells[ClashResultVisibleTextColumnKey];

                visibleCell.CellDisplayStyle = CellDisplayStyle.PlainText;

                ValueList visibileValueList = new ValueList();

                visibileValueList.ValueListItems.Add(StruCadSystemStrings.YesCaption, StruCadSystemStrings.YesCaption);
                visibileValueList.ValueListItems.Add(StruCadSystemStrings.NoCaption, StruCadSystemStrings.NoCaption);

                visibleCell.ValueList = visibileValueList;
                visibleCell.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;

                // Clearance and Heavy results are given a light pink row background; other result
                // types keep the default.
                if (clashResult.Type == ClashResult.ResultType.Clearance || clashResult.Type == ClashResult.ResultType.Heavy)
                {

                    e.Row.Appearance.BackColor = Color.LightPink;

                }

                // A result without a viewpoint identifier gets the default cell style and an empty
                // value, so the viewpoint column shows nothing for it.
                UltraGridCell viewpointCell = e.Row.Cells[ClashResultViewpointTextColumnKey];

                if (String.IsNullOrEmpty(clashResult.ViewpointIdentifier))
                {

                    viewpointCell.Style = ColumnStyle.Default;
                    viewpointCell.Value = String.Empty;

                }

            }

        }

        #endregion '#Region' Context Tab Event Handlers

        #region Selections Tab Event Handlers

        /// <summary>
        /// Ties each selection-group row to a ClashGroup and builds its model, selection, value and
        /// self-clash cells. Groups created here are held only in Row.Tag until a model is chosen
        /// in CellChange or BeforeExitEditMode.
        /// </summary>
        private void SelectionGroupsGrid_InitializeRow(object sender, InitializeRowEventArgs e)
        {

            if (this.DesignMode) { return; }

            // Without a current job there is no group list to match rows against, so the row is
            // left as it is.
            if (this.mCurrentClashJob != null)
            {

                // A row is bound once; later InitializeRow calls, such as the refresh after
                // creating a selection set, reuse the group already in Tag.
                if (e.Row.Tag == null)
                {

                    // Finds the job's group whose Identifier equals the row's identifier cell
                    // text; the first match is used.
                    ClashGroup selectionGroup = this.mCurrentClashJob.SelectionGroups.Find(delegate (ClashGroup searchClashGroup)
                    {

                        return searchClashGroup.Identifier == e.Row.Cells[ClashToolControl.SelectionGroupIdentifierColumnKey].Text;

                    });

                    // No match, as with the grid's add row, yields a fresh group with a new GUID
                    // identifier; it is not yet added to the job.
                    if (selectionGroup == null)
                    {

                        selectionGroup = new ClashGroup();
                        selectionGroup.Identifier = System.Guid.NewGuid().ToString();

                    }

                    e.Row.Tag = selectionGroup;

                }

                ClashGroup clashGroup = e.Row.Tag as ClashGroup;

                if (clashGroup != null)
                {

                    UltraGridCell modelCell = e.Row.Cells[ClashToolControl.SelectionGroupModelColumnKey];

                    modelCell.CellDisplayStyle = CellDisplayStyle.PlainText;

                    // Each model's Identifier is stored as the item value and its Name is shown,
                    // so the cell value is the identifier.
                    ValueList modelValueList = new ValueList();

                    foreach (StruWalkerModel model in this.StruWalkerControl.StruWalkerDocument.Models)
                    {

                        modelValueList.ValueListItems.Add(model.Identifier, model.Name);

                    }

                    modelCell.ValueList = modelValueList;
                    modelCell.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;

                    // An empty ModelIdentifier leaves the cell value unset, so a new group shows
                    // no model.
                    if (!String.IsNullOrEmpty(clashGroup.ModelIdentifier))
                    {

                        modelCell.Value = clashGroup.ModelIdentifier;

                    }

                    // The selection list depends on the group's model, since only that model's
                    // selection sets are offered.
                    this.PopulateSelectionGroupTypeCell(e.Row, clashGroup);

                    UltraGridCell valueCell = e.Row.Cells[ClashToolControl.SelectionGroupValueColumnKey];

                    // Only attribute-value groups get a button in the value cell, which opens the
                    // attribute dialog in ClickCellButton; every other type has its value cleared.
                    if (clashGroup.GroupType == ClashGroup.SelectionGroupType.AttributeValue)
                    {

                        valueCell.Style = ColumnStyle.Button;

                    }
                    else
                    {

                        valueCell.Style = ColumnStyle.Default;
                        valueCell.Value = String.Empty;

                    }

                    UltraGridCell selfClashCell = e.Row.Cells[ClashToolControl.SelectionGroupSelfClashColumnKey];

                    selfClashCell.CellDisplayStyle = CellDisplayStyle.PlainText;

                    // The self-clash list stores real Boolean values behind the Yes and No
                    // captions, which BeforeExitEditMode and CellChange cast straight back to
                    // Boolean.
                    ValueList selfClashValueList = new ValueList();

                    selfClashValueList.ValueListItems.Add(true, StruCadSystemStrings.YesCaption);
                    selfClashValueList.ValueListItems.Add(false, StruCadSystemStrings.NoCaption);

                    selfClashCell.ValueList = selfClashValueList;
                    selfClashCell.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;

                    selfClashCell.Value = clashGroup.SelfClash;

                    // Only rows whose group is already in the job have their pending edits
                    // committed; an unsaved new group is left alone.
                    if (this.mCurrentClashJob.SelectionGroups.Contains(clashGroup))
                    {

                        e.Row.Update();

                    }

                }

            }

        }

        /// <summary>
        /// Fills a row's selection cell with the fixed group types, the selection sets of the
        /// group's model, and a new-selection-set entry, then shows the group's current choice.
        /// Does nothing if the row or group is null.
        /// </summary>
        private void PopulateSelectionGroupTypeCell(UltraGridRow row, ClashGroup clashGroup)
        {

            if (row != null && clashGroup != null)
            {

                UltraGridCell selectionCell = row.Cells[ClashToolControl.SelectionGroupSelectionColumnKey];

                selectionCell.CellDisplayStyle = CellDisplayStyle.PlainText;

                ValueList selectionValueList = new ValueList();

                // The three fixed choices store SelectionGroupType values, while selection sets
                // below store strings; the edit handlers tell the two apart by the string prefix.
                selectionValueList.ValueListItems.Add(ClashGroup.SelectionGroupType.All, StruCadSystemStrings.AllCaption);
                selectionValueList.ValueListItems.Add(ClashGroup.SelectionGroupType.Visible, StruCadSystemStrings.VisibleCaption);
                selectionValueList.ValueListItems.Add(ClashGroup.SelectionGroupType.AttributeValue, StruCadSystemStrings.AttributeValueCaption);

                foreach (ClashSelection selectionSet in this.StruWalkerControl.StruWalkerDocument.ClashSelectionSets)
                {

                    // A set is listed only when its ModelIdentifier equals the group's; a group
                    // with no model gets only sets whose ModelIdentifier equals its own unset
                    // value.
                    if (selectionSet.ModelIdentifier == clashGroup.ModelIdentifier)
                    {

                        // The entry's value and caption are both the selection set caption, a
                        // space, then the set name: with set name Beams the value is that caption
                        // followed by " Beams".
                        selectionValueList.ValueListItems.Add(StruCadSystemStrings.SelectionSetCaption + " " + selectionSet.Name, StruCadSystemStrings.SelectionSetCaption + " " + selectionSet.Name);

                    }

                }

                // The new-selection-set entry carries a null value, which the edit handlers use to
                // skip it when deciding a group type.
                selectionValueList.ValueListItems.Add(null, StruCadSystemStrings.NewSelectionSetCaption);

                selectionCell.ValueList = selectionValueList;
                selectionCell.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;

                // A SelectionSet group is shown by rebuilding the same prefixed string from its
                // SelectionKey so it matches a list entry; other types are shown by their enum
                // value.
                if (clashGroup.GroupType == ClashGroup.SelectionGroupType.SelectionSet)
                {

                    selectionCell.Value = StruCadSystemStrings.SelectionSetCaption + " " + clashGroup.SelectionKey;

                }
                else
                {

                    selectionCell.Value = clashGroup.GroupType;

                }

            }

        }

        /// <summary>
        /// Opens the attribute dialog for an attribute-value group and, on OK, stores the chosen
        /// attribute name and value in the group and writes them into the value cell.
        /// </summary>
        private void SelectionGroupsGrid_ClickCellButton(object sender, CellEventArgs e)
        {

            ClashGroup clashGroup = e.Cell.Row.Tag as ClashGroup;

            // The dialog needs a model, so groups without a ModelIdentifier or of another type do
            // nothing.
            if (clashGroup != null && clashGroup.GroupType == ClashGroup.SelectionGroupType.AttributeValue && !String.IsNullOrEmpty(clashGroup.ModelIdentifier))
            {

                // The first model in the document whose Identifier matches the group's is used; if
                // none matches, nothing happens.
                StruWalkerModel selectedModel = this.StruWalkerControl.StruWalkerDocument.Models.FirstOrDefault((StruWalkerModel model) =>
                {

                    return model.Identifier == clashGroup.ModelIdentifier;

                });

                if (selectedModel != null)
                {

                    // The using block disposes the form once the dialog closes, whatever result it
                    // returns.
                    using (AttributeValueForm attributeValueForm = new AttributeValueForm(selectedModel, this.StruWalkerControl))
                    {

                        // The form is filled with the earlier name and value only when a value was
                        // stored before, so a new group opens the dialog empty.
                        if (!String.IsNullOrEmpty(clashGroup.SelectionValue))
                        {

                            attributeValueForm.AttributeName = clashGroup.SelectionKey;
                            attributeValueForm.AttributeValue = clashGroup.SelectionValue;

                        }

                        if (System.Windows.Forms.DialogResult.OK == attributeValueForm.ShowDialog())
                        {

                            clashGroup.SelectionKey = attributeValueForm.AttributeName;
                            clashGroup.SelectionValue = attributeValueForm.AttributeValue;

                            // selectionKey is the display text for the attribute name, chosen from
                            // the rules below.
                            String selectionKey = null;

                            // Keys longer than three characters that start with EUA are shown as
                            // they are; otherwise a system string named key plus Caption is used
                            // as the label if one exists. Shorter or null keys are shown raw.
                            if (clashGroup.SelectionKey != null && clashGroup.SelectionKey.Length > 3)
                            {

                                if (clashGroup.SelectionKey.Substring(0, 3) == "EUA")
                                {

                                    selectionKey = clashGroup.SelectionKey;

                                }
                                else if (SystemStringHandler.StringExists(clashGroup.SelectionKey + "Caption"))
                                {

                                    String caption = SystemStringHandler.GetString(clashGroup.SelectionKey + "Caption");

                                    if (ProductData.Initialised)
                                    {

                                        // When product data is loaded, every bim-review in the
                                        // caption, in any letter case, is replaced by the product
                                        // name.
                                        caption = caption.Replace("bim-review", ProductData.ProductName, StringComparison.InvariantCultureIgnoreCase);

                                    }

                                    selectionKey = caption;

                                }
                                else
                                {

                                    selectionKey = clashGroup.SelectionKey;

                                }

                            }
                            else
                            {

                                selectionKey = clashGroup.SelectionKey;

                            }

                            // The cell shows label, " = ", then value: key K with value 10 shows
                            // K's caption followed by " = 10" when K has a caption string.
                            e.Cell.Row.Cells[ClashToolControl.SelectionGroupValueColumnKey].Value = selectionKey + " = " + clashGroup.SelectionValue;

                        }

                    }

                }

            }

        }

        /// <summary>
        /// Checks and saves the active cell's value as the user leaves a cell: the model column is
        /// required on existing rows, and the selection and self-clash columns are written back
        /// into the row's group.
        /// </summary>
        private void SelectionGroupsGrid_BeforeExitEditMode(object sender, Infragistics.Win.UltraWinGrid.BeforeExitEditModeEventArgs e)
        {

            if (this.mSelectionGroupsGrid.ActiveCell != null)
            {

                if (this.mSelectionGroupsGrid.ActiveCell.Column.Key == ClashToolControl.SelectionGroupModelColumnKey)
                {

                    ClashGroup clashGroup = this.mSelectionGroupsGrid.ActiveCell.Row.Tag as ClashGroup;

                    if (clashGroup != null && this.mCurrentClashJob != null)
                    {

                        // A non-blank model adds the group to the current job if it is not there
                        // already, making a new row's group part of the job.
                        if (this.mSelectionGroupsGrid.ActiveCell.Row.Cells[ClashToolControl.SelectionGroupModelColumnKey].Text.Trim().Length > 0)
                        {

                            if (!this.mCurrentClashJob.SelectionGroups.Contains(clashGroup))
                            {

                                this.mCurrentClashJob.SelectionGroups.Add(clashGroup);

                            }

                            // The model comes from the selected item's value, the model
                            // Identifier, not from the displayed name.
                            String modelIdentifier = this.mSelectionGroupsGrid.ActiveCell.ValueListResolved.GetValue(this.mSelectionGroupsGrid.ActiveCell.ValueListResolved.SelectedItemIndex).ToString();

                            if (!String.IsNullOrEmpty(modelIdentifier))
                            {

                                clashGroup.ModelIdentifier = modelIdentifier;

                            }

                            this.StruWalkerControl.ChangesMade = true;

                        }
                        else
                        {

                            // A blank model on an existing row shows an error and cancels the
                            // exit, keeping focus in the cell; the add row may be left with no
                            // model.
                            if (!this.mSelectionGroupsGrid.ActiveCell.Row.IsAddRow)
                            {

                                MessageBox.Show(StruCadErrorStrings.SelectionModelLengthError, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                                e.Cancel = true;

                            }

                        }

                    }

                }
                else if (this.mSelectionGroupsGrid.ActiveCell.Column.Key == ClashToolControl.SelectionGroupSelectionColumnKey)
                {

                    ClashGroup clashGroup = this.mSelectionGroupsGrid.ActiveCell.Row.Tag as ClashGroup;

                    // A null cell value, or a selected item whose value is null such as the
                    // new-selection-set entry, leaves the group unchanged.
                    if (clashGroup != null && this.mCurrentClashJob != null && this.mSelectionGroupsGrid.ActiveCell.Value != null)
                    {

                        if (this.mSelectionGroupsGrid.ActiveCell.ValueListResolved.SelectedItemIndex >= 0)
                        {

                            if (this.mSelectionGroupsGrid.ActiveCell.ValueListResolved.GetValue(this.mSelectionGroupsGrid.ActiveCell.ValueListResolved.SelectedItemIndex) != null)
                            {

                                ClashGroup.SelectionGroupType groupType = ClashGroup.SelectionGroupType.SelectionSet;

                                // Values that begin with the selection set caption are selection
                                // set strings; anything else is a stored group type read back
                                // through int.
                                if (!this.mSelectionGroupsGrid.ActiveCell.ValueListResolved.GetValue(this.mSelectionGroupsGrid.ActiveCell.ValueListResolved.SelectedItemIndex).ToString().StartsWith(StruCadSystemStrings.SelectionSetCaption))
                                {

                                    groupType = (ClashGroup.SelectionGroupType)(int)this.mSelectionGroupsGrid.ActiveCell.ValueListResolved.GetValue(this.mSelectionGroupsGrid.ActiveCell.ValueListResolved.SelectedItemIndex);

                                }

                                clashGroup.GroupType = groupType;

                                if (groupType == ClashGroup.SelectionGroupType.SelectionSet)
                                {

                                    // The set name is the cell text with the caption and its
                                    // trailing space removed; an empty result keeps the old
                                    // SelectionKey.
                                    String selectionSetName = this.mSelectionGroupsGrid.ActiveCell.Text.Replace(StruCadSystemStrings.SelectionSetCaption + " ", "");

                                    if (!String.IsNullOrEmpty(selectionSetName))
                                    {

                                        clashGroup.SelectionKey = selectionSetName;

                                    }

                                }

                            }

                        }

                    }

                }
                else if (this.mSelectionGroupsGrid.ActiveCell.Column.Key == ClashToolControl.SelectionGroupSelfClashColumnKey)
                {

                    ClashGroup clashGroup = this.mSelectionGroupsGrid.ActiveCell.Row.Tag as ClashGroup;

                    if (clashGroup != null && this.mCurrentClashJob != null && this.mSelectionGroupsGrid.ActiveCell.Value != null)
                    {

                        // The self-clash item values are the Booleans placed in the list by
                        // InitializeRow.
                        clashGroup.SelfClash = (Boolean)this.mSelectionGroupsGrid.ActiveCell.ValueListResolved.GetValue(this.mSelectionGroupsGrid.ActiveCell.ValueListResolved.SelectedItemIndex);
                        

                    }

                }

            }            

        }

        /// <summary>
        /// Runs on each edit in the selection groups grid and applies it to the row's group right
        /// away, updating the job's group list, tool buttons and dependent cells as needed.
        /// </summary>
        private void SelectionGroupsGrid_CellChange(object sender, CellEventArgs e)
        {

            // The group is read from the active cell's row, which is the row being changed.
            ClashGroup clashGroup = this.mSelectionGroupsGrid.ActiveCell.Row.Tag as ClashGroup;

            if (clashGroup != null && this.mCurrentClashJob != null)
            {

                if (e.Cell.Column.Key == ClashToolControl.SelectionGroupModelColumnKey)
                {

                    String modelIdentifier = this.mSelectionGroupsGrid.ActiveCell.ValueListResolved.GetValue(this.mSelectionGroupsGrid.ActiveCell.ValueListResolved.SelectedItemIndex).ToString();

                    if (!String.IsNullOrEmpty(modelIdentifier))
                    {

                        clashGroup.ModelIdentifier = modelIdentifier;

                    }

                    // A model change adds a new group to the job; tool enabling is updated only
                    // when the group is newly added.
                    if (this.mSelectionGroupsGrid.ActiveCell.Row.Cells[ClashToolControl.SelectionGroupModelColumnKey].Text.Trim().Length > 0)
                    {

                        if (!this.mCurrentClashJob.SelectionGroups.Contains(clashGroup))
                        {

                            this.mCurrentClashJob.SelectionGroups.Add(clashGroup);                            

                            this.UpdateJobToolEnable(new List<ClashJob>() { this.mCurrentClashJob });

                        }

                        this.StruWalkerControl.ChangesMade = true;

                    }

                    // The selection list is rebuilt so it offers the selection sets of the newly
                    // chosen model.
                    this.PopulateSelectionGroupTypeCell(this.mSelectionGroupsGrid.ActiveCell.Row, clashGroup);

                }
                else if (e.Cell.Column.Key == ClashToolControl.SelectionGroupSelectionColumnKey)
                {

                    UltraGridCell valueCell = e.Cell.Row.Cells[ClashToolControl.SelectionGroupValueColumnKey];

                    // The new-selection-set entry has a null value, so it skips this block and is
                    // handled below.
                    if (e.Cell.ValueListResolved.SelectedItemIndex != -1 && e.Cell.ValueListResolved.GetValue(e.Cell.ValueListResolved.SelectedItemIndex) != null)
                    {

                        ClashGroup.SelectionGroupType groupType = ClashGroup.SelectionGroupType.SelectionSet;

                        if (!e.Cell.ValueListResolved.GetValue(e.Cell.ValueListResolved.SelectedItemIndex).ToString().StartsWith(StruCadSystemStrings.SelectionSetCaption))
                        {

                            groupType = (ClashGroup.SelectionGroupType)e.Cell.ValueListResolved.GetValue(e.Cell.ValueListResolved.SelectedItemIndex);

                        }

                        // Choosing attribute value turns the value cell into a button and shows
                        // any stored raw key and value.
                        if (groupType == ClashGroup.SelectionGroupType.AttributeValue)
                        {

                            valueCell.Style = ColumnStyle.Button;

                            if (!String.IsNullOrEmpty(clashGroup.SelectionValue))
                            {

                                e.Cell.Row.Cells[ClashToolControl.SelectionGroupValueColumnKey].Value = clashGroup.SelectionKey + " = " + clashGroup.SelectionValue;

                            }

                        }
                        else
                        {

                            // Other choices clear the value cell; a selection set choice also
                            // takes the set name as SelectionKey.
                            valueCell.Style = ColumnStyle.Default;
                            valueCell.Value = String.Empty;

                            if (groupType == ClashGroup.SelectionGroupType.SelectionSet)
                            {

                                String selectionSetName = e.Cell.Text.Replace(StruCadSystemStrings.SelectionSetCaption + " ", "");

                                if (!String.IsNullOrEmpty(selectionSetName))
                                {

                                    clashGroup.SelectionKey = selectionSetName;

                                }

                            }

                        }

                        // GroupType is set only after the value cell is updated to match it.
                        clashGroup.GroupType = groupType;

                    }

                    // The new-selection-set entry is matched by caption text, since its value is
                    // null.
                    if (e.Cell.ValueListResolved.SelectedItemIndex != -1 && e.Cell.ValueListResolved.GetText(e.Cell.ValueListResolved.SelectedItemIndex) == StruCadSystemStrings.NewSelectionSetCaption)
                    {

                        CreateNewSelectionSet(clashGroup);

                        // Refreshing fires InitializeRow again, which rebuilds the row's lists
                        // from the document's current selection sets.
                        e.Cell.Row.Refresh(RefreshRow.FireInitializeRow);

                    }

                }
                else if (e.Cell.Column.Key == ClashToolControl.SelectionGroupSelfClashColumnKey)
                {                    

                    if (e.Cell.Value != null)
                    {

                        clashGroup.SelfClash = (Boolean)this.mSelectionGroupsGrid.ActiveCell.ValueListResolved.GetValue(this.mSelectionGroupsGrid.ActiveCell.ValueListResolved.SelectedItemIndex);


                    }

                }

                // Any handled change in any column marks the document as changed, provided the row
                // has a group and there is a current job.
                this.StruWalkerControl.ChangesMade = true;

            }

        }

        /// <summary>
        /// Routes selection-group row deletion through RemoveClashGroups and cancels the grid's own
        /// deletion, as the job grid does.
        /// </summary>
        private void SelectionGroupsGrid_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
        {

            RemoveClashGroups();

            e.Cancel = true;

        }

        /// <summary>
        /// Shows a tile's selection set in full preview when the tile leaves the Normal state, in
        /// plain preview otherwise, then updates the set tools for the active selection set.
        /// </summary>
        private void SelectionSetTilePanel_TileStateChanged(object sender, Infragistics.Win.Misc.TileStateChangedEventArgs e)
        {

            SetSelectionTileControl(e.Tile.Tag as ClashSelection, e.Tile, (e.OldState == TileState.Normal) ? TileControlMode.FullPreview : TileControlMode.Preview);

            this.UpdateSetToolEnable(this.FindActiveSelectionSet());

        }

        /// <summary>
        /// Recolours every tile header to match the Office 2007 colour scheme: Blue and Default use
        /// the blue colour, every other scheme uses the silver-black colour.
        /// </summary>
        private void Office2007ColorTable_ColorSchemeChanged(object sender, EventArgs e)
        {

            Office2007ColorScheme colourScheme = Office2007ColorTable.ColorScheme;

            foreach (UltraTile tile in this.mSelectionSetTilePanel.Tiles)
            {

                if (colourScheme == Office2007ColorScheme.Blue || colourScheme == Office2007ColorScheme.Default)
                {

                    tile.Settings.HeaderAppearance.BackColor = Constants.UserInterface.Office2007BlueBackColour;

                }
                else
                {

                    tile.Settings.HeaderAppearance.BackColor = Constants.UserInterface.Office2007SilverBlackBackColour;

                }

            }

        }

        /// <summary>
        /// Finds the grid row under the mouse, from the element itself or its nearest RowUIElement
        /// ancestor, and passes it to EnterExitSelectionGroup with true for entering.
        /// </summary>
        private void SelectionGroupsGrid_MouseEnterElement(object sender, UIElementEventArgs e)
        {

            UIElement rowElement = e.Element as RowUIElement;

            if (rowElement == null)
            {

                // Cells and other inner elements are not rows, so the search moves up to the row
                // that contains them.
                rowElement = e.Element.GetAncestor(typeof(RowUIElement));

            }

            if (rowElement != null)
            {

                UltraGridRow mouseEnterRow = rowElement.GetContext(typeof(UltraGridRow)) as UltraGridRow;

                EnterExitSelectionGroup(mouseEnterRow, true);

            }

        }

        #endregion '#Region' Selections Tab Event Handlers

        #endregion '#Region' ManagerControl Methods.

    }

}
