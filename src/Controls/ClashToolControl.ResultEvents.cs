using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Resources;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinGrid;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;
using Infragistics.Shared;
using TALLENEX.Shared.Graphics3D;
using TALLENEX.Shared.Controls;
using TALLENEX.Shared.Utility;
using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.ModelObjects;
using TALLENEX.Applications.StruWalker.Controls.Clash;
using TALLENEX.Shared.StruCad;

namespace TALLENEX.Applications.StruWalker.Controls
{
  /// <summary>
  /// Interface to control generation and directing of clashing tests
  /// </summary>
  public partial class ClashToolControl : BaseToolControl
  {
    /// <summary>
    /// Event handler for handling the mouse leaving the attached control element
    /// </summary>
    /// <param name="sender">The object that sent the event</param>
    /// <param name="e">The UI element triggering the event</param>
    private void SelectionGroupsGrid_MouseLeaveElement(object sender, UIElementEventArgs e)
    {
      // The leave event can fire for a child cell or text element, so the row is taken from the
      // element itself or its nearest RowUIElement ancestor; outside a row nothing is
      // un-highlighted.
      UIElement MouseElement = e.Element as RowUIElement;

      if (MouseElement == null)
      {
        MouseElement = e.Element.GetAncestor(typeof(RowUIElement));
      }
      
      if (MouseElement != null)
      {
        UltraGridRow Row = MouseElement.GetContext(typeof(UltraGridRow)) as UltraGridRow;

        // Row can be null when the element carries no UltraGridRow context;
        // EnterExitSelectionGroup receives it as is.
        EnterExitSelectionGroup(Row, false);
      }
    }

    /// <summary>
    /// Event handler for processing the mouse over event on the rows of a selection set item tree node
    /// </summary>
    /// <param name="sender">The object that sent the event</param>
    /// <param name="e">The UI element triggering the event</param>
    private void SelectionSetTree_MouseEnterElement(object sender, UIElementEventArgs e)
    {
      UltraTree Tree = sender as UltraTree;

      if ((Tree != null) && (e.Element is NodeTextUIElement))
      {
        // The node is found from the top-left corner of the text element, so the point always lies
        // inside the node being entered rather than wherever the mouse happens to be.
        Point NodeLocation = new Point(e.Element.Rect.X, e.Element.Rect.Y);
        UltraTreeNode Node = Tree.GetNodeFromPoint(NodeLocation);

        // Nodes without a Tag are headings rather than set items and are ignored.
        if ((Node != null) && (Node.Tag != null))
        {
          // The 3D view is only redrawn when the highlight state actually changed, which keeps
          // hover movement across the tree from forcing repeated repaints.
          if (EnterExitSelectionSetItem(Node, true))
          {
            StruWalkerControl.View3DControl.Invalidate();
          }
        }
      }
    }

    /// <summary>
    /// Event handler for handling the mouse leaving the nodes of a selection set item tree
    /// </summary>
    /// <param name="sender">The object that sent the event</param>
    /// <param name="e">The UI element triggering the event</param>
    private void SelectionSetTree_MouseLeaveElement(object sender, UIElementEventArgs e)
    {
      UltraTree Tree = sender as UltraTree;

      if ((Tree != null) && (e.Element is NodeTextUIElement))
      {
        // Same corner lookup as the enter handler so enter and leave resolve to the same node.
        Point NodeLocation = new Point(e.Element.Rect.X, e.Element.Rect.Y);
        UltraTreeNode Node = Tree.GetNodeFromPoint(NodeLocation);

        if ((Node != null) && (Node.Tag != null))
        {
          if (EnterExitSelectionSetItem(Node, false))
          {
            StruWalkerControl.View3DControl.Invalidate();
          }
        }
      }
    }

    /// <summary>
    /// Event handler for handling the selection set items tree node being clicked
    /// </summary>
    /// <param name="sender">The object that sent the event</param>
    /// <param name="e">The UI element triggering the event</param>
    private void SelectionSetTree_Click(object sender, EventArgs e)
    {
      MouseEventArgs MouseE = e as MouseEventArgs;

      // Click is raised with a plain EventArgs in some cases; only mouse clicks on an ACUltraTree
      // carry the position needed to find the node.
      if ((MouseE != null) && (sender is ACUltraTree))
      {
        if (MouseE.Button == MouseButtons.Right)
        {
          ACUltraTree Tree = sender as ACUltraTree;
          UltraTreeNode Node = Tree.GetNodeFromPoint(MouseE.X, MouseE.Y);

          if ((Node != null) && (Node.Tag != null))
          {
            // A single existing selection is replaced by the right-clicked node, while a
            // multi-selection is kept and the clicked node is added to it, so the popup can act on
            // several items.
            if (Tree.SelectedNodes.Count == 1)
            {
              Tree.SelectedNodes.Clear();
            }

            Node.Selected = true;

            // The popup is only shown when the tool is registered as a PopupMenuTool, so a missing
            // or differently typed tool simply shows nothing.
            if (mClashToolbarsManager.Tools["SetItemPopupMenu"] is PopupMenuTool)
            {
              mClashToolbarsManager.ShowPopup("SetItemPopupMenu", Cursor.Position);
            }
          }
        }
      }
    }

    // The 3D view and tool updates are only performed on clash completion rather than on clash completion AND selection change
    private void JobGrid_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
    {
      // Every data row is walked, not just the selected ones, so that jobs losing selection also
      // get Active cleared.
      List<ClashJob> Jobs = new List<ClashJob>();

      foreach (UltraGridRow Row in mJobGrid.Rows.GetRowEnumerator(GridRowType.DataRow, null, null))
      {
        ClashJob Job = Row.Tag as ClashJob;

        if (Job != null)
        {
          // Active mirrors the grid selection and is what the completion handler checks before
          // showing results.
          Job.Active = Row.Selected;
          Jobs.Add(Job);
        }
      }

      UpdateJobToolEnable(Jobs);
      StruWalkerControl.View3DControl.Invalidate();
    }

    /// <summary>
    /// Event handler for the user clicking on a clash job in the job grid, this will select the row if the job is locked or is a structural clash job
    /// </summary>
    /// <param name="sender">The object that sent the event</param>
    /// <param name="e">The arguments associated with the event</param>
    private void JobGrid_ClickCell(object sender, ClickCellEventArgs e)
    {
      ClashJob ClickedJob = e.Cell.Row.Tag as ClashJob;

      if (ClickedJob != null)
      {
        // Structural clash jobs (named with the StruCad clashes caption prefix) and locked jobs
        // are forced to stay selected when clicked.
        if (ClickedJob.Name.StartsWith(StruCadSystemStrings.StruCadClashesCaption) || ClickedJob.Locked)
        {
          e.Cell.Row.Selected = true;
        }
      }
    }

    /// <summary>
    /// Event handler for receiving a progress event from a clash job thread
    /// </summary>
    /// <param name="sender">The object that sent the event</param>
    /// <param name="e">The progress event arguments associated with the event</param>
    public void ClashJobProgressEvent(object sender, ProgressEventArgs e)
    {
      ClashJob Job = sender as ClashJob;

      if (Job != null)
      {
        UltraGridRow Row = null;

        // The job thread only passes the job itself, so its row has to be found by matching the
        // Tag; a job no longer in the grid is ignored.
        foreach (UltraGridRow GridRow in mJobGrid.Rows.GetRowEnumerator(GridRowType.DataRow, null, null))
        {          
          if (GridRow.Tag as ClashJob == Job)
          {           
            Row = GridRow;
            break;
          }
        }

        if (Row != null)
        {
          // Progress is a whole percentage, truncated; for example 37 of 120 gives 30. A
          // CurrentTotalValue of zero yields a non-finite double whose int cast is undefined in
          // value, so callers should send a positive total.
          Job.Progress = (int) (((double)e.CurrentValue / (double)e.CurrentTotalValue) * 100);
          //update the text in the job list
          if ( e.Phase == ProgressEventArgs.Phases.Initialising )
          {            
            Row.Cells[ClashJobStatusColumnKey].Value = FindClashStatusText(Job, StruCadSystemStrings.InitialisingCaption + " ");
          }
          else if ( e.Phase == ProgressEventArgs.Phases.CalculatingObjects )
          {                        
            Row.Cells[ClashJobStatusColumnKey].Value = FindClashStatusText(Job, StruCadSystemStrings.CalculatingObjectsCaption + " ");
          }
          else if (e.Phase == ProgressEventArgs.Phases.MinimumDistance)
          {
            // The MinimumDistance phase shows the clash caption and the Clashing phase shows the
            // minimum-distance caption; the captions are paired with phases exactly as written
            // here.
            Row.Cells[ClashJobStatusColumnKey].Value = FindClashStatusText(Job, StruCadSystemStrings.ClashCaption + " ");
          }
          else if ( e.Phase == ProgressEventArgs.Phases.Clashing )
          {            
            Row.Cells[ClashJobStatusColumnKey].Value = FindClashStatusText(Job, StruCadSystemStrings.MinimumDistanceCalculatingCaption + " ");
          }
          else
          {
            // Any other phase shows the status text with no phase prefix.
            Row.Cells[ClashJobStatusColumnKey].Value = FindClashStatusText(Job, string.Empty);
          }

          // Row.Update commits the cell change so the grid repaints with the new status.
          Row.Update();
        }
      }
    }   

    /// <summary>
    /// Event handler for receiving a clash job complete event from a clash job thread
    /// </summary>
    /// <param name="sender">The object that sent the event</param>
    /// <param name="e">The arguments associated with the event</param>
    public void ClashJobCompleteEvent(object sender, EventArgs e)       
    {
      ClashJob Job = sender as ClashJob;

      if (Job != null)
      {
        UltraGridRow Row = null;
        // All data rows are counted, so JobRowCount is the total number of jobs, not the number
        // selected.
        int JobRowCount = 0;

        foreach (UltraGridRow GridRow in mJobGrid.Rows.GetRowEnumerator(GridRowType.DataRow, null, null))
        {
          if (GridRow.Tag as ClashJob == Job)
          {
            Row = GridRow;
          }

          // The loop does not break on a match because the full count is needed below.
          ++JobRowCount;
        }

        if (Row != null)
        {
          // The totals and warnings are written only once the job has finished, since results are
          // incomplete before then.
          Row.Cells[ClashJobTotalColumnKey].Value = Job.Results.Count;
          Row.Cells[ClashJobResultWarningColumnKey].Value = CreateJobWarningsText(Job);

          if (Job.Active)
          {
            // Display the results when the results tab is already shown or when there is a single job
            if ((mClashToolTabControl.SelectedTab.Key == "ClashResults") || (JobRowCount == 1)) 
            {
              // The results are switched to and rebuilt from the currently selected jobs, not only
              // the one that finished.
              SwitchToResultsTab();
              PopulateClashResults(SelectedClashJobs);
            }
          }
        }

        // Finish off this process with the 3D screen and tools
        //update statics in StruCad 3D to remove prior items and show/hide as specified
        StruWalkerForm.ClashJobsChanged();
        // These refresh steps run even if the job's row was not found, so the 3D view stays in
        // step with the document's clash jobs.
        StruWalkerForm.ShowClashes();
        //mark view to redraw
        StruWalkerControl.View3DControl.Invalidate();
        // Tool enabling is refreshed from the selected jobs, as a finished job may allow actions
        // that were disabled while it ran.
        UpdateJobToolEnable(SelectedClashJobs);

        // A completed job changes the stored results, so the document is marked as modified.
        StruWalkerControl.ChangesMade = true;
      }
    }   

    private void ClashResultsGrid_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
    {
      // Each result's Selected flag is rewritten from the grid selection so the 3D view draws
      // exactly the selected clashes.
      foreach (UltraGridRow Row in mClashResultsGrid.Rows.GetRowEnumerator(GridRowType.DataRow, null, null))
      {
        ClashResult Result = Row.ListObject as ClashResult;

        if (Result != null)
        {
          Result.Selected = mClashResultsGrid.Selected.Rows.Contains(Row);
        }
      }

      // The viewpoint is only restored for a single selection, so multi-selecting does not make
      // the camera jump between clashes.
      if (mClashResultsGrid.Selected.Rows.Count == 1)
      {
        ClashResult Result = mClashResultsGrid.Selected.Rows[0].ListObject as ClashResult;

        // A result with no saved viewpoint identifier leaves the camera where it is.
        if ((Result != null) && (string.IsNullOrEmpty(Result.ViewpointIdentifier) == false))
        {
          FindRestoreClashViewpoint(Result);
        }

      }
      StruWalkerControl.View3DControl.Invalidate();
    }

    private void ClashResultsGrid_AfterCellUpdate(object sender, CellEventArgs e)
    {
      StruWalkerControl.View3DControl.Invalidate();
    }

    /// <summary>
    /// Event handler for processsing a mouse over event on a row of the clash results grid
    /// </summary>
    /// <param name="sender">The object that sent the event</param>
    /// <param name="e">The UI element triggering the event</param>
    private void ClashResultsGrid_MouseEnterElement(object sender, UIElementEventArgs e)
    {
      // All entity highlights across every model are cleared first so only the row now under the
      // mouse is highlighted; this touches every entity on each enter event.
      StruWalkerControl.StruWalkerDocument.Models.SelectMany(model => model.Entities).ToList().ForEach(entity => entity.Highlighted = false);

      UIElement MouseElement = e.Element as RowUIElement;

      if (MouseElement == null)
      {
        MouseElement = e.Element.GetAncestor(typeof(RowUIElement));
      }

      if (MouseElement != null)
      {
        UltraGridRow Row = MouseElement.GetContext(typeof(UltraGridRow)) as UltraGridRow;

        EnterExitClashResult(Row, true);
      }
    }

    /// <summary>
    /// Event handler for handling the mouse leaving the attached control element
    /// </summary>
    /// <param name="sender">The object that sent the event</param>
    /// <param name="e">The UI element triggering the event</param>
    private void ClashResultsGrid_MouseLeaveElement(object sender, UIElementEventArgs e)
    {
      UIElement MouseElement = e.Element as RowUIElement;

      if (MouseElement == null)
      {
        MouseElement = e.Element.GetAncestor(typeof(RowUIElement));
      }

      if (MouseElement != null)
      {
        UltraGridRow Row = MouseElement.GetContext(typeof(UltraGridRow)) as UltraGridRow;

        EnterExitClashResult(Row, false);
      }
    }

    /// <summary>
    /// Event handler for handling a change to the selected clash item in the colour status combo editor
    /// </summary>
    /// <param name="sender">The object that sent the event</param>
    /// <param name="e">The arguments associated with the event</param>
    private void ColourClashStatusComboEditor_SelectionChanged(object sender, EventArgs e)
    {
      // Only respond to events if the item changed is a valid clash status and
      // a current clash job object has been set
      if ((mColourClashStatusComboEditor.Value != null) &&
      (mColourClashStatusComboEditor.Value is ClashResult.ResultStatus) && (mCurrentClashJob != null))
      {
        ClashResult.ResultStatus Status = (ClashResult.ResultStatus)mColourClashStatusComboEditor.Value;       

        AssignColourPickerDropDownImage(Status);
      }              
    }

    /// <summary>
    /// Event handler for the colour picker dropping down which forces the colour picker to reset the selected colour to a 'none selected'
    /// so that the value changed event can always fire when selection a new coular to fix a bug with the colour picker
    /// </summary>
    /// <param name="sender">The object that sent the event</param>
    /// <param name="e">The arguments associated with the event</param>
    private void ColourPickerDropDownButton_DroppingDown(object sender, CancelEventArgs e)
    {
      PopupColorPickerTool PickerTool = mClashToolbarsManager.Tools["ClashStatusColourPicker"] as PopupColorPickerTool;

      // The handler is detached while resetting, so clearing the selection does not itself run the
      // value-changed handler as a colour change.
      PickerTool.ToolValueChanged -= ClashStatusColourPicker_ToolValueChanged;

      // Reset the selected colour to null so that colours can be reselected back to back 
      // without nothing happening as the value does not change
      PickerTool.ResetSelectedColor();

      PickerTool.ToolValueChanged += ClashStatusColourPicker_ToolValueChanged;
    }

    /// <summary>
    /// Clash Status Colour Picker ValueChanged Event Handler
    /// </summary>
    /// <param name="sender">The sender Object</param>
    /// <param name="e">Event arguments</param>
    private void ClashStatusColourPicker_ToolValueChanged(object sender, ToolEventArgs e) 
    {
      // Only respond to events if the item changed is a valid clash status and
      // a current clash job object has been set
      if ((mColourClashStatusComboEditor.Value != null) &&
      (mColourClashStatusComboEditor.Value is ClashResult.ResultStatus) && (mCurrentClashJob != null))
      {
        ClashResult.ResultStatus Status = (ClashResult.ResultStatus)mColourClashStatusComboEditor.Value;
        PopupColorPickerTool PickerTool = e.Tool as PopupColorPickerTool;
        
        // The colour is stored per status on the current job only, not shared between jobs.
        mCurrentClashJob.ClashStatusColours[Status] = PickerTool.SelectedColor;                
        
        // The drop-down image is refreshed so the button shows the colour just chosen.
        AssignColourPickerDropDownImage(Status);
      }
    }

    /// <summary>
    /// Event handler for the clash results being changed fon one of the text boxes and stores the value on the clash result object.
    /// </summary>
    /// <param name="sender">The object that sent the event</param>
    /// <param name="e">The cell event arguments</param>
    private void ClashResultsGrid_CellChange(object sender, CellEventArgs e)
    {
      // Only the status, visible and notes text columns are copied back to the result; other
      // column edits are ignored here.
      if ((e.Cell.Column.Key == ClashResultStatusTextColumnKey)
       || (e.Cell.Column.Key == ClashResultVisibleTextColumnKey)
       || (e.Cell.Column.Key == ClashResultNotesColumnKey))
      {
        ClashResult Result = e.Cell.Row.ListObject as ClashResult;
        
        if (Result != null)
        {
          if (e.Cell.Column.Key == ClashResultStatusTextColumnKey)
          {
            Result.StatusText = e.Cell.Text;
          }
          else if (e.Cell.Column.Key == ClashResultVisibleTextColumnKey)
          {
            Result.VisibleText = e.Cell.Text;
          }
          else if (e.Cell.Column.Key == ClashResultNotesColumnKey)
          {
            Result.Notes = e.Cell.Text;
          }

          // Status and visibility text affect how clashes are drawn, so the 3D view is redrawn
          // after any of these edits.
          StruWalkerControl.View3DControl.Invalidate();
          e.Cell.Row.Update();
        }
      }
    }

    /// <summary>
    /// Event handler for when a clash results grid button cell has been clicked
    /// </summary>
    /// <param name="sender">The object that sent the event</param>
    /// <param name="e">The cell event arguments</param>
    private void ClashResultsGrid_ClickCellButton(object sender, CellEventArgs e)
    {
      if (e.Cell.Column.Key == ClashResultViewpointTextColumnKey)
      {
        ClashResult Result = e.Cell.Row.ListObject as ClashResult;

        if (Result != null)
        {
          FindRestoreClashViewpoint(Result);
        }
      }
    }

    /// <summary>
    /// Event handler for the tool control model being changed
    /// </summary>
    /// <remarks>
    /// This method will force a refresh against the new model data matching that of the newly assigned model
    /// </remarks>
    /// <param name="sender">The object that sent the event</param>
    /// <param name="e">The arguments associated with the event</param>
    private void StruWalkerControl_ModelChanged(object sender, EventArgs e)
    {
      // The job list is re-bound to the new document's collection before repopulating, so the grid
      // never shows jobs of the previous model.
      mClashJobs = StruWalkerControl.StruWalkerDocument.ClashJobs;
      PopulateClashJobs();

      // After a model change the panel always returns to the jobs tab.
      mClashToolTabControl.SelectedTab = mClashToolTabControl.Tabs["ClashJobs"];
    }

    /// <summary>
    /// Event handler for when the selected rows on the group box change which will trigger the add/remove
    /// group tool buttons being updated accordingly
    /// </summary>
    /// <param name="sender">The object that sent the event</param>
    /// <param name="e">The arguments associated with the event</param>
    private void SelectionGroupsGrid_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
    {
      UpdateGroupAddRemoveToolEnable();
    }

    /// <summary>
    /// Event handler for when the selected entities on the screen are changed
    /// </summary>
    /// <param name="sender">The object that sent the event</param>
    /// <param name="e">The arguments associated with the event</param>
    private void StruWalkerControl_SelectionChangedEvent(object sender, EventArgs e)
    {
      UpdateSetToolEnable(FindActiveSelectionSet());
    }

    /// <summary>
    /// Event handler to denote that the user has selected a node in the selection set item tree view, the
    /// add/remove group tools will need to be updated accordingly
    /// </summary>
    /// <param name="sender">The object that sent the event</param>
    /// <param name="e">The arguments associated with the event</param>
    private void SelectionSetTree_AfterSelect(object sender, SelectEventArgs e)
    {
      UpdateSetToolEnable(FindActiveSelectionSet());
    }

    /// <summary>
    /// Event handler for the clash exclusion folder tool button being clicked
    /// </summary>
    /// <param name="sender">The object that sent the event</param>
    /// <param name="e">The event arguments</param>
    private void FolderPickerButton_Click(object sender, EditorButtonEventArgs e)
    {
      using (FolderBrowserDialog Dlg = new FolderBrowserDialog())
      {
        // An empty path leaves the dialog at its default start folder.
        if (string.IsNullOrEmpty(mExclusionFolderTextBox.Text) == false)
        {
          Dlg.SelectedPath = mExclusionFolderTextBox.Text;
        }

        if (Dlg.ShowDialog(this) == DialogResult.OK)
        {
          mExclusionFolderTextBox.Text = Dlg.SelectedPath;
        }
      }
    }

    /// <summary>
    /// Event handler for the exclusion folder path being set
    /// </summary>
    /// <param name="sender">The object that sent the event</param>
    /// <param name="e">The event arguments</param>
    private void ExclusionFolderTextBox_TextChanged(object sender, EventArgs e)
    {
      // Changes are only applied when exactly one job is selected, since the folder belongs to a
      // single job.
      if ((string.IsNullOrEmpty(mExclusionFolderTextBox.Text) == false) && (SelectedClashJobs.Count == 1))
      {        
        // The checkbox is disabled first and only re-enabled when the folder holds exclude files,
        // so an invalid path always leaves it off.
        mUseExcludeFilesCheckBox.Enabled = false;

        if (ClashBusinessLogic.FindClashExcludeFiles(mExclusionFolderTextBox.Text))
        {
          mUseExcludeFilesCheckBox.Enabled = true;
        }

        // A null mFiltersChanged means filters are not being tracked yet, for example while the
        // controls are being populated, and the change is not written to the job.
        if (mFiltersChanged != null)
        {
          //Note: This is so that the filter values changed event doesn't trigger the changes made to the model as
          //      the user has only updated the path, so they haven't changed the filters at this point. They will
          //      only be changed on next load
          mFiltersChanged = new Pair<ClashJob, bool>(mCurrentClashJob, true);
          mCurrentClashJob.ExclusionFilesFolderPath = mExclusionFolderTextBox.Text;
        }
      }
    }

    /// <summary>
    /// Event handler for the use excluded files check box changing
    /// </summary>
    /// <param name="sender">The object that sent the event</param>
    /// <param name="e">The event arguments</param>
    private void UseExcludeFilesCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      if (mFiltersChanged != null)
      {
        //Note: This is so that the filter values changed event doesn't trigger the changes made to the model as
        //      the user has only updated the path, so they haven't changed the filters at this point. They will
        //      only be changed on next load
        mFiltersChanged = new Pair<ClashJob, bool>(mCurrentClashJob, true);
        mCurrentClashJob.UseStruCadExcludeFiles = mUseExcludeFilesCheckBox.Checked;
      }
    }

    /// <summary>
    /// Event handler for the grid adding rows so that when a single clash job is attached to the model, it will be highlighted
    /// and marked so it will be processed on view focused which is the start of new model attachments
    /// </summary>
    /// <param name="sender">The object that sent the event</param>
    /// <param name="e">The arguments associated with the event</param>
    private void JobGrid_AfterRowInsert(object sender, RowEventArgs e)
    {
      // Rows are only auto-selected when exactly one job is new; with several new jobs none is
      // selected and their New flags stay set.
      IEnumerable<ClashJob> NewItems = mClashJobs.Where(job => job.New).ToList();

      if (NewItems.Count() == 1)
      {
        foreach (UltraGridRow Row in mJobGrid.Rows.GetRowEnumerator(GridRowType.DataRow, null, null))
        {
          ClashJob Job = Row.Tag as ClashJob;

          if (Job != null)
          {
            if (Job == NewItems.ElementAt(0))
            {
              Row.Selected = true;
              Job.Active = true;
              Row.Activate();
            }

            // New is cleared on every job in the grid so the same job is not auto-selected again
            // on the next row insert.
            Job.New = false;
          }
        }        
      }
    }

    /// <summary>
    /// Event handler for the initializing of rows on the filters grid
    /// </summary>
    /// <param name="sender">The object that sent the event</param>
    /// <param name="e">The event arguments</param>
    private void FiltersGrid_InitializeRow(object sender, InitializeRowEventArgs e)
    {
      // In the designer there is no document or job to bind to.
      if (DesignMode == true)
      {
        return;
      }

      //Note: Tag is being maintained as a ClashFilter that is associated to this row and providing
      //      the backing data for it. It is possible to run into an issue where the user has loaded
      //      the visible control without a clash job being selected is it will be null, the code that
      //      consumes this must perform a check for this being null before attempting to consume it.
      //      A 'find' should not be performed on a back end model to determine if this filter is there
      //      as the actions are not kept in sync with the back end so if a user selects an edit filter
      //      action from the context menu for example, the clash job's filter item will go into an edit
      //      mode, but the existing row will not go into an edit mode until the user reselects a clash
      //      job that had a filter in edit mode (so it populates it), or one that doesn't (do it has a
      //      row with the new filter in it already) and that reassigns the new filter out
      if (mCurrentClashJob != null)
      {       
        // An existing Tag is kept so a filter already bound to this row is not replaced on
        // re-initialisation.
        if (e.Row.Tag == null)
        {
          e.Row.Tag = mCurrentClashJob.Filters.Find(filter => filter.Identifier == e.Row.Cells[FilterIdentifierColumnKey].Text);
          
          if (e.Row.Tag == null)
          {
            // A row with no matching filter in the job gets a fresh empty filter, so Tag is never
            // null past this point while a job is set.
            e.Row.Tag = new ClashFilter();
          }
        }  

        ClashFilter Filter = e.Row.Tag as ClashFilter;

        if (Filter != null)
        {         
          UltraGridCell AttributeCell = e.Row.Cells[FilterAttributeColumnKey];
          
          AttributeCell.CellDisplayStyle = CellDisplayStyle.PlainText;

          if ((mFilterAttributeMap != null) && (mFilterAttributeMap.Count > 0))
          {
            ValueList ValueList = new ValueList();

            foreach (string Key in mFilterAttributeMap.Keys)
            {                         
              string AttributeName = null;
              AttributeDefinition Definition = mFilterAttributeMap[Key].Key;

              // Keys starting with "EUA" use the definition name directly; other keys use a
              // localised caption when one exists, falling back to the name, and keys of three
              // characters or fewer always use the name.
              if (Definition.Key != null && Definition.Key.Length > 3)
              {
                if (Definition.Key.Substring(0, 3) == "EUA")
                {
                  AttributeName = Definition.Name;
                }
                else if (SystemStringHandler.StringExists(Definition.Key + "Caption"))
                {
                  string AttributeKey = SystemStringHandler.GetString(Definition.Key + "Caption");
                  if (ProductData.Initialised)
                  {
                    // The placeholder product name inside captions is swapped for the real product
                    // name once product data is loaded.
                    AttributeKey = AttributeKey.Replace("bim-review", ProductData.ProductName, StringComparison.InvariantCultureIgnoreCase);
                  }
                  AttributeName = AttributeKey;
                }
                else
                {
                  AttributeName = Definition.Name;
                }
              }
              else
              {
                AttributeName = Definition.Name;
              }
              // Value key and value equal the display text, with the value key + (Type) being the value
              ValueList.ValueListItems.Add(mFilterAttributeMap[Key], GetAttributeKeyPlusType(Filter.Source, AttributeName));
            }

            AttributeCell.ValueList = ValueList;
            AttributeCell.Style = ColumnStyle.DropDownList;            
          }
          
          if (string.IsNullOrEmpty(Filter.AttributeKey) == false)
          {
            string SearchKey = null;
            
            // The attribute key goes through the same naming rules as the drop-down so the stored
            // key maps to the same display text.
            if (Filter.AttributeKey != null && Filter.AttributeKey.Length > 3)
            {
              if (Filter.AttributeKey.Substring(0, 3) == "EUA")
              {
                SearchKey = Filter.AttributeKey;
              }
              else if (SystemStringHandler.StringExists(Filter.AttributeKey + "Caption"))
              {
                string Result = SystemStringHandler.GetString(Filter.AttributeKey + "Caption");
                if (ProductData.Initialised)
                {
                  Result = Result.Replace("bim-review", ProductData.ProductName, StringComparison.InvariantCultureIgnoreCase);
                }
                SearchKey = Result;
              }
              else
              {
                SearchKey = Filter.AttributeKey;
              }
            }
            else
            {
              SearchKey = Filter.AttributeKey;
            }


            string AttributeKeyPlusType = GetAttributeKeyPlusType(Filter.Source, Filter.AttributeKey);
            string SearchKeyKeyPlusType = GetAttributeKeyPlusType(Filter.Source, SearchKey);

            // The map is checked with the raw key plus type, but the cell is set to the display
            // form, so a key not in the map leaves the cell empty.
            if (mFilterAttributeMap.ContainsKey(AttributeKeyPlusType))
            {
              AttributeCell.Value = SearchKeyKeyPlusType;
            }
          }

          //populate the filter condition cell if there is one to be found
          PopulateFilterConditionCell(e.Row);         

          //populate the filter values cell if there is one to be found (note, needs condition matched first)
          PopulateFilterValueCell(e.Row, mCurrentClashJob);

          e.Row.Update();
        }
      }
    }
  }
}
