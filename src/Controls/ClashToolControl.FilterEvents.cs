/*
 * Handles the events of the clash tool's filter grid and its three omit checkboxes, keeping the
 * current clash job's filter list in step with what the user edits. Each grid row carries its
 * ClashFilter in the row Tag; cell edits write the chosen attribute, operator and value into that
 * object, and an attribute change resets any operator that does not suit the attribute's simple
 * type before the condition and value cells are rebuilt. The checkbox handlers compare the job's
 * existing filters of one kind with the checkbox state, then remove or create filters and
 * repopulate the grid only when the list actually changed. Grid row deletion is routed through
 * RemoveClashFilters, and Dispose detaches the colour scheme handler.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.IO;

using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win;

using TALLENEX.Shared.Controls;
using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Imports;
using TALLENEX.Shared.StruCad;
using TALLENEX.Shared.Utility;

using TALLENEX.Applications.StruWalker.Controls.Clash;
namespace TALLENEX.Applications.StruWalker.Controls
{
    /// <summary>
    /// Summary description for ClashToolControl.
    /// </summary>
    public partial class ClashToolControl : BaseToolControl
    {
        #region Clash Configuration Events
        /// <summary>
        /// Does nothing unless the active row's Tag is a ClashFilter and a clash job is current;
        /// the chosen item is read from the active cell's resolved value list rather than from the
        /// cell value.
        /// </summary>
        private void FiltersGrid_CellChange(object sender, CellEventArgs e)
        {
            ClashFilter vClashFilter = mFiltersGrid.ActiveCell.Row.Tag as ClashFilter;
            if (vClashFilter != null && mCurrentClashJob != null)
            {
                // A SelectedItemIndex of -1 means the typed text matched no list item, so the
                // attribute branch is skipped and the filter keeps its previous attribute.
                if (e.Cell.Column.Key == FilterAttributeColumnKey && mFiltersGrid.ActiveCell.ValueListResolved.SelectedItemIndex >= 0)
                {
                    // Each attribute list item pairs an attribute definition with the model it
                    // came from, so the filter records both the attribute name and that model's
                    // Source.
                    KeyValuePair<AttributeDefinition, StruWalkerModel> vValue = (KeyValuePair<AttributeDefinition, StruWalkerModel>)
                        mFiltersGrid.ActiveCell.ValueListResolved.GetValue(mFiltersGrid.ActiveCell.ValueListResolved.SelectedItemIndex);
                    vClashFilter.AttributeKey = vValue.Key.Name;
                    vClashFilter.Source = vValue.Value.Source;
                    vClashFilter.AttributeType = FindSimpleDataType(vValue.Key.DataType);

                    // Operators allowed per simple type: Number rejects Wildcard and StartsWith,
                    // String allows only Equal, and any other type rejects LessThan,
                    // GreaterThanOrEqual and GreaterThan. For example, a StartsWith filter
                    // switched to a numeric attribute becomes Equal with its value cleared.
                    if (vClashFilter.AttributeType == ClashFilter.SimpleType.Number)
                    {
                        if (vClashFilter.Operator == ClashFilter.FilterOperator.Wildcard
                            || vClashFilter.Operator == ClashFilter.FilterOperator.StartsWith)
                        {
                            vClashFilter.Operator = ClashFilter.FilterOperator.Equal;
                            vClashFilter.FilterValue = null;
                            // The cell text is blanked as well as FilterValue, so the grid does
                            // not keep showing a value that no longer belongs to the filter.
                            e.Cell.Row.Cells[FilterValueColumnKey].Value = string.Empty;
                        }
                    }
                    else if (vClashFilter.AttributeType == ClashFilter.SimpleType.String)
                    {
                        if (vClashFilter.Operator != ClashFilter.FilterOperator.Equal)
                        {
                            vClashFilter.Operator = ClashFilter.FilterOperator.Equal;
                            vClashFilter.FilterValue = null;
                            e.Cell.Row.Cells[FilterValueColumnKey].Value = string.Empty;
                        }
                    }
                    else
                    {
                        if (vClashFilter.Operator == ClashFilter.FilterOperator.LessThan
                            || vClashFilter.Operator == ClashFilter.FilterOperator.GreaterThanOrEqual
                            || vClashFilter.Operator == ClashFilter.FilterOperator.GreaterThan)
                        {
                            vClashFilter.Operator = ClashFilter.FilterOperator.Equal;
                            vClashFilter.FilterValue = null;
                            e.Cell.Row.Cells[FilterValueColumnKey].Value = string.Empty;
                        }
                    }
                    // Both cells are rebuilt after any operator reset, so the condition and value
                    // lists match the new attribute type.
                    PopulateFilterConditionCell(e.Cell.Row);
                    PopulateFilterValueCell(e.Cell.Row, mCurrentClashJob);
                }
                else if (e.Cell.Column.Key == FilterConditionColumnKey)
                {
                    ClashFilter.FilterOperator vValue = (ClashFilter.FilterOperator)
                        mFiltersGrid.ActiveCell.ValueListResolved.GetValue(mFiltersGrid.ActiveCell.ValueListResolved.SelectedItemIndex);
                    vClashFilter.Operator = vValue;
                }
                else if (e.Cell.Column.Key == FilterValueColumnKey)
                {
                    // The text is only parsed once the row has an attribute; a null result from
                    // FindFilterValue leaves the previous FilterValue untouched.
                    if (!String.IsNullOrEmpty(e.Cell.Row.Cells[FilterAttributeColumnKey].Text))
                    {
                        object vValue = FindFilterValue(mFiltersGrid.ActiveCell.Text, vClashFilter);
                        if (vValue != null)
                        {
                            vClashFilter.FilterValue = vValue;
                            // In this handler only a value change refreshes the standard filter
                            // checkboxes; attribute and operator changes do not.
                            UpdateStandardFilterCheckboxes(mCurrentClashJob);
                        }
                    }
                }

                // Commits the row's pending edits to the grid after every handled change,
                // including a change that altered no filter property.
                e.Cell.Row.Update();
            }
        }

        /// <summary>
        /// Runs as a cell leaves edit mode, and this is the point where a new filter joins the job.
        /// The filter is added to Filters only once a listed attribute is chosen, with Contains
        /// preventing a second copy, and ChangesMade is set. An empty attribute on an existing row
        /// shows a message and cancels the exit, keeping the user in the cell; on the add row it is
        /// allowed, so a new row can be abandoned.
        /// </summary>
        private void FiltersGrid_BeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e)
        {
            if (mFiltersGrid.ActiveCell != null)
            {
                ClashFilter vClashFilter = mFiltersGrid.ActiveCell.Row.Tag as ClashFilter;
                if (vClashFilter != null && mCurrentClashJob != null)
                {
                    if (mFiltersGrid.ActiveCell.Column.Key == FilterAttributeColumnKey)
                    {
                        // Whitespace-only text counts as empty unless the cell still holds a
                        // value.
                        if (mFiltersGrid.ActiveCell.Row.Cells[FilterAttributeColumnKey].Text.Trim().Length > 0 || mFiltersGrid.ActiveCell.Row.Cells[FilterAttributeColumnKey].Value != null)
                        {
                            if (mFiltersGrid.ActiveCell.ValueListResolved.SelectedItemIndex >= 0)
                            {
                                if (!mCurrentClashJob.Filters.Contains(vClashFilter))
                                {
                                    mCurrentClashJob.Filters.Add(vClashFilter);
                                }
                                KeyValuePair<AttributeDefinition, StruWalkerModel> vValue = (KeyValuePair<AttributeDefinition, StruWalkerModel>)
                                    mFiltersGrid.ActiveCell.ValueListResolved.GetValue(mFiltersGrid.ActiveCell.ValueListResolved.SelectedItemIndex);
                                vClashFilter.AttributeKey = vValue.Key.Name;
                                vClashFilter.Source = vValue.Value.Source;
                                vClashFilter.AttributeType = FindSimpleDataType(vValue.Key.DataType);
                                this.StruWalkerControl.ChangesMade = true;
                            }
                        }
                        else if (!mFiltersGrid.ActiveCell.Row.IsAddRow)
                        {
                            MessageBox.Show(StruCadErrorStrings.FilterAttributeLengthError, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            e.Cancel = true;
                        }
                    }
                    else if (mFiltersGrid.ActiveCell.Column.Key == FilterConditionColumnKey)
                    {
                        // The null list, index and item checks come before the cast because
                        // unboxing a null object to the enum would throw.
                        if (mFiltersGrid.ActiveCell.ValueListResolved != null && mFiltersGrid.ActiveCell.ValueListResolved.SelectedItemIndex >= 0
                            && mFiltersGrid.ActiveCell.ValueListResolved.GetValue(mFiltersGrid.ActiveCell.ValueListResolved.SelectedItemIndex) != null)
                        {
                            ClashFilter.FilterOperator vValue = (ClashFilter.FilterOperator)
                                mFiltersGrid.ActiveCell.ValueListResolved.GetValue(mFiltersGrid.ActiveCell.ValueListResolved.SelectedItemIndex);
                            vClashFilter.Operator = vValue;
                        }
                    }
                    else if (mFiltersGrid.ActiveCell.Column.Key == FilterValueColumnKey)
                    {
                        if (!String.IsNullOrEmpty(mFiltersGrid.ActiveCell.Row.Cells[FilterAttributeColumnKey].Text))
                        {
                            // Same parsing as in CellChange, but here the checkboxes are not
                            // refreshed and the row is not updated.
                            object vValue = FindFilterValue(mFiltersGrid.ActiveCell.Text, vClashFilter);
                            if (vValue != null)
                            {
                                vClashFilter.FilterValue = vValue;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The grid's own deletion is always cancelled after RemoveClashFilters runs, so the grid
        /// never removes selected rows by itself.
        /// </summary>
        private void FiltersGrid_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
        {
            RemoveClashFilters();
            e.Cancel = true;
        }

        /// <summary>
        /// The three omit checkboxes share one pattern. A mFiltersChanged that already holds a
        /// value is replaced with the current job paired with true, while an empty one stays empty,
        /// so this marks changes only when tracking is active.
        /// </summary>
        private void OmitDummyCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (mCurrentClashJob != null)
            {
                if (mFiltersChanged.HasValue)
                {
                    mFiltersChanged = new Pair<ClashJob, bool>(mCurrentClashJob, true);
                }
                // Four cases: filters exist and the box is unchecked, so all are removed; filters
                // exist and the box is checked, so nothing changes; none exist and the box is
                // checked, so one is created; none exist and the box is unchecked, so nothing
                // changes.
                List<string> vDummyFilterIdentities = HasDummyFilter(mCurrentClashJob);
                bool vUpdated = false;
                if (vDummyFilterIdentities.Count > 0)
                {
                    if (!mOmitDummyCheckBox.Checked)
                    {
                        // Removal matches on Identifier, so every filter with a listed identity
                        // goes, duplicates included.
                        mCurrentClashJob.Filters.RemoveAll(delegate(ClashFilter filter) { return vDummyFilterIdentities.Contains(filter.Identifier); });
                        vUpdated = true;
                    }
                }
                else
                {
                    if (mOmitDummyCheckBox.Checked)
                    {
                        vUpdated = ClashBusinessLogic.CreateDummyFilter(this.StruWalkerControl.StruWalkerDocument.Models, mCurrentClashJob);
                    }
                }

                if (vUpdated)
                {
                    // The grid is repopulated only on a real change; a false return from
                    // CreateDummyFilter also skips it.
                    PopulateClashJobFilters(mCurrentClashJob, true);
                }
            }
        }

        private void OmitWeldsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (mCurrentClashJob != null)
            {
                if (mFiltersChanged.HasValue)
                {
                    mFiltersChanged = new Pair<ClashJob, bool>(mCurrentClashJob, true);
                }
                // Weld filters are recognised only by the WeldDetail body type, unlike bolts,
                // which also match attribute filters.
                List<string> vWeldFilterIdentities = HasBodyTypeFilter(mCurrentClashJob, Body.BodyType.WeldDetail);
                bool vUpdated = false;
                if (vWeldFilterIdentities.Count > 0)
                {
                    if (!mOmitWeldsCheckBox.Checked)
                    {
                        mCurrentClashJob.Filters.RemoveAll(delegate(ClashFilter filter) { return vWeldFilterIdentities.Contains(filter.Identifier); });
                        vUpdated = true;
                    }
                }
                else
                {
                    if (mOmitWeldsCheckBox.Checked)
                    {
                        vUpdated = ClashBusinessLogic.CreateWeldFilter(this.StruWalkerControl.StruWalkerDocument.Models, mCurrentClashJob);
                    }
                }

                if (vUpdated)
                {
                    PopulateClashJobFilters(mCurrentClashJob, true);
                }
            }
        }

        private void OmitBoltsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (mCurrentClashJob != null)
            {
                if (mFiltersChanged.HasValue)
                {
                    mFiltersChanged = new Pair<ClashJob, bool>(mCurrentClashJob, true);
                }
                List<string> vBoltFilterIdentities = HasBodyTypeFilter(mCurrentClashJob, Body.BodyType.Bolt);

                // A bolt filter can also be an attribute filter that starts with the bolt caption:
                // "Body Type" for CATIA models and "Family" for Navisworks models. Adding these
                // without duplicates means unchecking removes every form, and checking creates
                // none while any form is present.
                foreach (string vIdentity in HasAttributeStartsWithFilter(mCurrentClashJob, StruWalkerModel.ModelSource.CATIA, "Body Type", StruCadSystemStrings.BoltCaption))
                {
                    // The Contains check keeps each identity once when a filter matches both the
                    // body type test and a caption test.
                    if (!vBoltFilterIdentities.Contains(vIdentity))
                    {
                        vBoltFilterIdentities.Add(vIdentity);
                    }
                }

                foreach (string vIdentity in HasAttributeStartsWithFilter(mCurrentClashJob, StruWalkerModel.ModelSource.Navisworks, "Family", StruCadSystemStrings.BoltCaption))
                {
                    if (!vBoltFilterIdentities.Contains(vIdentity))
                    {
                        vBoltFilterIdentities.Add(vIdentity);
                    }
                }

                bool vUpdated = false;
                // Only whether any bolt filter form exists matters here: while one exists,
                // checking the box creates nothing more.
                if (vBoltFilterIdentities.Count > 0)
                {
                    if (!mOmitBoltsCheckBox.Checked)
                    {
                        mCurrentClashJob.Filters.RemoveAll(delegate(ClashFilter filter) { return vBoltFilterIdentities.Contains(filter.Identifier); });
                        vUpdated = true;
                    }
                }
                else
                {
                    if (mOmitBoltsCheckBox.Checked)
                    {
                        vUpdated = ClashBusinessLogic.CreateBoltFilter(this.StruWalkerControl.StruWalkerDocument.Models, mCurrentClashJob);
                    }
                }

                if (vUpdated)
                {
                    PopulateClashJobFilters(mCurrentClashJob, true);
                }
            }
        }

        private void FiltersGrid_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            // Changing the selection only refreshes the enabled state of the add and remove filter
            // tools.
            UpdateFilterAddRemoveToolEnable();
        }
        #endregion

        #region Clean up code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // The handler is attached through the type rather than an instance, so it is
                // detached on explicit disposal to stop that event keeping this control
                // referenced.
                Office2007ColorTable.ColorSchemeChanged -= Office2007ColorTable_ColorSchemeChanged;
            }
            if( disposing && components != null )
            {
                // components holds designer-created components and may be null when there are
                // none.
                components.Dispose();
			}
			// The base class is disposed on both the explicit and the finalizer path.
			base.Dispose(disposing);
		}
		#endregion
    }//class
}
