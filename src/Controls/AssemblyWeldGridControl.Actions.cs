/*
 * Grid actions for reviewing welds, which keep the 3D view, the grid rows and the undo history in
 * step with changes to the model. Check, Fix, SetWeldSizes, CalculatePartOrder and Undo/Redo
 * change welds or parts, store or replay a command in mCommandManager, and then refresh the
 * affected assemblies through UpdateAssembly or UpdateAssemblies. HideFilteredParentRows then
 * hides parents whose children are all filtered out and recounts weld errors, and OnModelChanged
 * raises OnModelChange. Selection and camera helpers go the other way, from grid rows to model
 * entities or from entities to grid rows, using the Tag of each UltraDataRow to reach the
 * Assembly, Weld or reference pair behind a row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win;
using TALLENEX.Applications.StruWalker.Controls.Welding;
using ShareSystemStrings = TALLENEX.Shared.StruCad.StruCadSystemStrings;
using Shared = TALLENEX.Shared;
using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.DatabaseAccess;
using TALLENEX.Shared.ModelObjects;
using TALLENEX.Shared.Graphics3D;
using TALLENEX.Shared.Utility;
using System.Xml.Linq;
using TALLENEX.Shared.StruCad;

namespace TALLENEX.Applications.StruWalker.Controls
{
  /// <summary>
  /// Grid control listing assemblies, connections and welds for reviewing and editing the welds of the model.
  /// </summary>

  public partial class AssemblyWeldGridControl : Shared.Controls.ACGridOptionsControl
  {
    /// <summary>
    /// Raised by OnModelChanged after any action that changed welds or parts.
    /// </summary>
    public event EventHandler OnModelChange;

    /// <summary>
    /// Shows only the parts whose top-level assembly is in the list and hides every other part of
    /// every model. The view is repainted in every case.
    /// </summary>
    private void IsolateAssemblies(List<Assembly> assemblies, bool fitToView)
    {
      var boxAllParts = new Box();
      foreach (var model in mStruWalkerControl.StruWalkerDocument.Models)
      {
        foreach (var part in model.Entities)
        {
          if (assemblies.Contains(part.TopLevelAssembly))
          {
            part.ShowEdges = true;
            part.ShowFaces = true;
            // Only here does the box grow, so with fitToView false it stays as created and the
            // FitView call below is skipped.
            if (fitToView)
            {
              boxAllParts.Expand(part.WorldBoundingBox);
            }
          }
          else
          {
            part.ShowEdges = false;
            part.ShowFaces = false;
          }
        }
      }
      if (boxAllParts.IsDefined)
      {
        mStruWalkerControl.View3DControl.FitView(boxAllParts);
      }
      mStruWalkerControl.View3DControl.Invalidate();
    }

    /// <summary> 
    /// Collects the data rows of the given band below a row, descending through group-by rows.
    /// </summary>

    private List<UltraGridRow> GetChildGridRows(UltraGridRow row, string bandKey)
    {
      var rows = new List<UltraGridRow>();
      // Only the first child band is read. Group-by rows are descended recursively, so data rows
      // grouped under headings are still found.
      foreach (UltraGridRow childRow in row.ChildBands[0].Rows)
      {
        if (childRow.IsGroupByRow)
        {
          var groupByRow = childRow as UltraGridGroupByRow;
          rows.AddRange(GetChildGridRows(groupByRow, bandKey));
        }
        else if (childRow.IsDataRow && childRow.Band.Key == bandKey)
        {
          rows.Add(childRow);
        }
      }
      return rows;
    }

    /// <summary>
    /// Hides connection and assembly rows whose welds are all filtered out, and writes each
    /// assembly's count of visible welds whose status is not OK into NumberWeldErrors.
    /// </summary>
    private void HideFilteredParentRows()
    {
      bool filterPresent = false;
      // A weld filter counts as present when any weld column has at least one condition.
      foreach (ColumnFilter columnFilter in mGrid.DisplayLayout.Bands["Weld"].ColumnFilters)
      {
        if (columnFilter.FilterConditions.Count > 0)
        {
          filterPresent = true;
        }
      }

      foreach (UltraGridRow assemblyRow in mGrid.DisplayLayout.Bands["Assembly"].GetRowEnumerator(GridRowType.DataRow))
      {
        var iErrorCount = 0;
        // Assemblies without exactly one child band are left as they are, and their error count is
        // written as 0.
        if (assemblyRow.ChildBands.Count == 1)
        {
          bool allConnectionsFiltered = true;
          foreach (UltraGridRow connectionRow in GetChildGridRows(assemblyRow, "Connection"))
          {
            if (!connectionRow.IsFilteredOut && connectionRow.ChildBands.Count == 1)
            {
              bool allWeldsFiltered = true;
              // A connection with no weld rows is hidden only while a weld filter is active, so it
              // stays visible when nothing is filtered.
              if (connectionRow.ChildBands[0].Rows.Count == 0)
              {
                allWeldsFiltered = filterPresent;
              }
              foreach (var weldRow in GetChildGridRows(connectionRow, "Weld"))
              {
                if (!weldRow.IsFilteredOut)
                {
                  allWeldsFiltered = false;
                  // Status is read from the bound data row, not from the grid cell, so a display
                  // formatting of the cell does not affect the count.
                  var weld = (Weld.WeldStatusEnum)(weldRow.ListObject as UltraDataRow)["Status"];
                  if (weld != Weld.WeldStatusEnum.OK)
                  {
                    iErrorCount++;
                  }
                }
              }
              if (allWeldsFiltered)
              {
                connectionRow.Hidden = true;
              }
              else
              {
                allConnectionsFiltered = false;
                connectionRow.Hidden = false;
              }
            }
          }
          // Connections that are filtered out themselves never clear allConnectionsFiltered, so an
          // assembly whose connections are all filtered out or all empty under a filter is hidden.
          assemblyRow.Hidden = allConnectionsFiltered;
        }
        (assemblyRow.ListObject as UltraDataRow).SetCellValue("NumberWeldErrors", iErrorCount);
      }
    }

    /// <summary>
    /// Summaries are switched only on the first band. Turning them off also removes any summaries
    /// already added there.
    /// </summary>
    protected override void RowSummaries(bool show)
    {
      if (mGrid.DisplayLayout.Bands.Count > 0)
      {
        foreach (UltraGridColumn column in mGrid.DisplayLayout.Bands[0].Columns)
        {
          column.AllowRowSummaries = show ? AllowRowSummaries.True : AllowRowSummaries.False;
        }
        if (!show)
        {
          mGrid.DisplayLayout.Bands[0].Summaries.Clear();
        }
      }
    }

    protected override void ShowHideColumns()
    {
      using (var form = new TALLENEX.Shared.Controls.Forms.GridOptionsForm(mGrid))
      {
        form.ShowDialog();
      }
    }

    #region Events

    /// <summary>
    /// Event handler for command manger events.
    /// Handling involves updating the undo and redo buttons of the tool bar.
    /// </summary>

    private void OnCommandEvent(object sender, EventArgs e)
    {
      // Each tool is enabled only when the matching operation is possible, and its tooltip then
      // shows the caption of the command it would apply.
      ToolBase undoTool = mGridOptionsToolbarsManager.Tools["Undo"];
      if (mCommandManager.CanUndo)
      {
        undoTool.SharedProps.Enabled = true;
        undoTool.SharedProps.ToolTipTitle = "Undo";
        undoTool.SharedProps.ToolTipText = mCommandManager.UndoCaption;
      }
      else
      {
        undoTool.SharedProps.Enabled = false;
      }
      ToolBase redoTool = mGridOptionsToolbarsManager.Tools["Redo"];
      if (mCommandManager.CanRedo)
      {
        redoTool.SharedProps.Enabled = true;
        redoTool.SharedProps.ToolTipTitle = "Redo";
        redoTool.SharedProps.ToolTipText = mCommandManager.RedoCaption;
      }
      else
      {
        redoTool.SharedProps.Enabled = false;
      }
    }

    #endregion

    #region Undo, Redo

    /// <summary>
    /// Update the grid to show the effect of changes undone or redone
    /// </summary>

    private void UpdateFromRollbackCommand(TALLENEX.Shared.Utility.Commands.ICommand command)
    {
      // Assemblies that are instances of one another are refreshed once per group: each pass
      // builds AssemblyWelding for the first remaining assembly and removes all of its instances
      // from the list before updating it.
      BoundGrid.BeginUpdate();
      List<Assembly> affectedAssemblies = AssemblyWelding.GetAffectedAssemblies(command);
      while (affectedAssemblies.Count > 0)
      {
        var assemblyWelding = new AssemblyWelding(affectedAssemblies.First());
        foreach (Assembly instance in assemblyWelding.AllInstances)
        {
          affectedAssemblies.Remove(instance);
        }
        UpdateAssembly(assemblyWelding, false);
      }
      // Filters and error counts are recomputed once after all updates, inside the same
      // BeginUpdate/EndUpdate pair.
      HideFilteredParentRows();
      OnModelChanged();
      BoundGrid.EndUpdate(true);
      // The standard combo is set to the first model's weld standard so that an undone or redone
      // standard change shows. Tag holds true only while the value is assigned.
      var standardTool = mGridOptionsToolbarsManager.Tools["Welding Standard"] as ComboBoxTool;
      standardTool.Tag = true;
      standardTool.Value = mStruWalkerControl.StruWalkerDocument.Models.First().WeldStandard;
      standardTool.Tag = null;
    }

    private void Undo()
    {
      try
      {
        Cursor.Current = Cursors.WaitCursor;
        // The command is taken before Undo, while it is still the last entry of the undo list.
        var command = mCommandManager.UndoCommandList.Last();
        mCommandManager.Undo();
        mStruWalkerControl.View3DControl.Invalidate();
        UpdateFromRollbackCommand(command);
      }
      finally
      {
        Cursor.Current = Cursors.Default;
      }
    }

    private void Redo()
    {
      try
      {
        Cursor.Current = Cursors.WaitCursor;
        mCommandManager.Redo();
        // Here the command is read after Redo, from the undo list, so both Undo and Redo pass the
        // command they just applied to UpdateFromRollbackCommand.
        var command = mCommandManager.UndoCommandList.Last();
        mStruWalkerControl.View3DControl.Invalidate();
        UpdateFromRollbackCommand(command);
      }
      finally
      {
        Cursor.Current = Cursors.Default;
      }
    }

    #endregion

    #region Weld checking

    /// <summary>
    /// Returns the Assembly held in each data source row's Tag. Rows tagged with anything else are
    /// skipped.
    /// </summary>
    private List<Assembly> GetAllVisibleAssemblies()
    {
      var allVisibleAssemblies = new List<Assembly>();
      foreach (UltraDataRow dataRow in mUltraDataSource.Rows)
      {
        if (dataRow.Tag is Assembly)
        {
          allVisibleAssemblies.Add(dataRow.Tag as Assembly);
        }
      }
      return allVisibleAssemblies;
    }

    private void Check()
    {
      WeldChecker checker = null;
      // Nothing changes if the dialog is not confirmed with OK. The checker comes from the form's
      // static factory only after OK.
      using (var form = new StruWalker.Forms.WeldCheckForm(mStruWalkerControl))
      {
        if (form.ShowDialog() == DialogResult.OK)
        {
          checker = StruWalker.Forms.WeldCheckForm.CreateChecker();
          try
          {
            Cursor.Current = Cursors.WaitCursor;
            checker.CheckAssemblies(GetAllVisibleAssemblies());
            // Rows are refreshed from the checker's modified assemblies before its command is
            // stored. A null command means there is nothing to undo, and then nothing is stored.
            UpdateAssemblies(checker.ModifiedAssemblies);
            var command = checker.CreateCommand();
            if (command != null)
            {
              mCommandManager.Store(command);
            }
            OnModelChanged();
          }
          finally
          {
            Cursor.Current = Cursors.Default;
          }
        }
      }
    }

    private void Fix()
    {
      using (var form = new StruWalker.Forms.WeldFixForm(mStruWalkerControl))
      {
        if (form.ShowDialog() == DialogResult.OK)
        {
          // The form's settings are applied with OnClickedOk before the fixer is created from
          // them.
          form.OnClickedOk();
          WeldFixer fixer = StruWalker.Forms.WeldFixForm.CreateFixer();
          try
          {
            Cursor.Current = Cursors.WaitCursor;
            fixer.FixAssemblies(GetAllVisibleAssemblies());
            var command = fixer.CreateCommand();
            if (command != null)
            {
              mCommandManager.Store(command);
            }
            UpdateAssemblies(fixer.ModifiedAssemblies);
            mStruWalkerControl.View3DControl.Invalidate();
            OnModelChanged();
          }
          catch (Exception ex)
          {
            ErrorHandler.Instance.ReportErrorMessageBoxNoLog("ErrorCaption", ex);
          }
          finally
          {
            Cursor.Current = Cursors.Default;
          }
        }
      }
    }

    #endregion

    #region Camera and 3D model control

    /// <summary>
    /// Fits the camera to whatever the active cell's row stands for, and makes hidden entities in
    /// it visible first.
    /// </summary>
    private void FitToView()
    {
      var entities = new List<Entity>();

      if (mGrid.ActiveCell != null)
      {
        string selectedBandKey = mGrid.ActiveCell.Row.Band.Key;
        switch (selectedBandKey)
        {
          case "Assembly":
            Assembly assembly = (mGrid.ActiveCell.Row.ListObject as UltraDataRow).Tag as Assembly;
            entities.AddRange(assembly.Entities);
            break;
          case "Connection":
            Assembly parentAssembly = (mGrid.ActiveCell.Row.ParentRow.ListObject as UltraDataRow).Tag as Assembly;
            var assemblyWelding = new AssemblyWelding(parentAssembly);
            // A connection row's Tag holds two part references. A column whose key starts with
            // "Main" selects the first one, and any other column selects the second. Parts of the
            // parent assembly whose id matches are gathered.
            var references = (mGrid.ActiveCell.Row.ListObject as UltraDataRow).Tag as string[];
            string partId = null;
            if (mGrid.ActiveCell.Column.Key.StartsWith("Main"))
            {
              partId = references[0];
            }
            else
            {
              partId = references[1];
            }
            foreach (Entity part in assemblyWelding.GetAssemblyParts(parentAssembly))
            {
              if (partId == assemblyWelding.GetPartId(part))
              {
                entities.Add(part);
              }
            }
            break;
          case "Weld":
            var weld = (mGrid.ActiveCell.Row.ListObject as UltraDataRow).Tag as Weld;
            // A weld without a defined world box falls back to its main and secondary parts, so
            // the camera still has something to fit.
            if (weld.WorldBoundingBox.IsDefined)
            {
              entities.Add(weld);
            }
            else
            {
              entities.Add(weld.MainPart);
              entities.Add(weld.SecondaryPart);
            }
            break;
          default:
            break;
        }
      }

      var weldBox = new Box();
      foreach (var entity in entities)
      {
        if (entity.WorldBoundingBox.IsDefined)
        {
          weldBox.Expand(entity.WorldBoundingBox);
        }
        if (entity.Hidden)
        {
          // Visible and On are both set, so a hidden entity in the fitted box is shown.
          entity.DisplayFlags |= Entity.DisplayFlag.Visible | Entity.DisplayFlag.On;
        }
      }
      // With no active cell, or only undefined boxes, the box stays undefined and the camera does
      // not move.
      if (weldBox.IsDefined)
      {
        mStruWalkerControl.View3DControl.Camera.FitBox(weldBox, StruWalkerControl.AnimateViews);
      }
    }
    #endregion

    #region Batch update

    /// <summary>
    /// Gathers welds from the selected rows: a weld row gives its own weld, a connection row its
    /// direct child welds, and an assembly row every weld under each of its connections. A weld is
    /// listed twice when its row and a parent row are both selected.
    /// </summary>
    private void BatchUpdate()
    {
      var welds = new List<Weld>();
      foreach (UltraGridRow selectedRow in mGrid.Selected.Rows)
      {
        switch (selectedRow.Band.Key)
        {
          case "Weld":
            var ultraWeldDataRow = selectedRow.ListObject as UltraDataRow;
            welds.Add(ultraWeldDataRow.Tag as Weld);
            break;
          case "Connection":
            var weldRow = selectedRow.GetChild(ChildRow.First);
            while (weldRow != null)
            {
              var ultraDataRow = weldRow.ListObject as UltraDataRow;
              welds.Add(ultraDataRow.Tag as Weld);
              weldRow = weldRow.GetSibling(SiblingRow.Next);
            }
            break;
          case "Assembly":
            var connectionRow = selectedRow.GetChild(ChildRow.First);
            while (connectionRow != null)
            {
              var weld = connectionRow.GetChild(ChildRow.First);
              while (weld != null)
              {
                var weldDataRow = weld.ListObject as UltraDataRow;
                welds.Add(weldDataRow.Tag as Weld);
                weld = weld.GetSibling(SiblingRow.Next);
              }
              connectionRow = connectionRow.GetSibling(SiblingRow.Next);
            }
            break;
          default:
            break;
        }
      }
      using (var form = new StruWalker.Forms.WeldBatchUpdateForm(welds, mStruWalkerControl, this))
      {
        form.ShowDialog();
        // Every command collected by the form is stored, whatever the dialog result was.
        foreach (var command in form.CommandList)
        {
          mCommandManager.Store(command);
        }
      }
    }

    #endregion

    #region Set Welds Sizes

    private void SetWeldSizes()
    {
      using (var form = new StruWalker.Forms.WeldSizeForm(mStruWalkerControl))
      {
        if (form.ShowDialog() == DialogResult.OK)
        {
          try
          {
            Cursor.Current = Cursors.WaitCursor;
            var weldEditor = new WeldBatchEditor(mStruWalkerControl.StruWalkerDocument.Models);
            bool someWeldSizesReduced = false;
            // someWeldSizesReduced is set by the editor when it made a weld smaller, and that case
            // triggers the warning below.
            weldEditor.ModifyWeldSizes(form.DataSource, form.DataSource.TableName, ref someWeldSizesReduced);

            if (someWeldSizesReduced)
            {
              System.Windows.Forms.MessageBox.Show(ShareSystemStrings.WeldSizeReducedCaption,
                ShareSystemStrings.WarningCaption,
                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }

            if (weldEditor.CommandList.Count > 0)
            {
              // Only the first of the editor's commands goes to the undo history.
              mCommandManager.Store(weldEditor.CommandList.First());
            }

            UpdateAssemblies(weldEditor.ModifiedAssemblies);
          }
          finally
          {
            Cursor.Current = Cursors.Default;
          }
        }
      }
    }


    #endregion

    #region Part Order

    private void CalculatePartOrder()
    {
      var partOrder = new PartOrder();
      partOrder.CalculatePartOrder(GetAllVisibleAssemblies());
      var command = partOrder.CreateCommand(ShareSystemStrings.CalculatePartOrderCaption);
      if (command != null)
      {
        // Here the command goes through StoreAndExecute, not Store as in Check and Fix. The grid
        // is refreshed and OnModelChange raised even when no command was created.
        mCommandManager.StoreAndExecute(command);
      }
      UpdateAssemblies(partOrder.ModifiedAssemblies);
      OnModelChanged();
    }

    #endregion

    #region Headers placement

    /// <summary>
    /// Sets header placement on every band, and then recomputes which child band headers are
    /// visible, because that depends on the placement.
    /// </summary>
    private void HeadersAtTop(bool headersAtTop)
    {
      foreach (UltraGridBand band in mGrid.DisplayLayout.Bands)
      {
        band.Override.HeaderPlacement = headersAtTop ?
          HeaderPlacement.FixedOnTop : HeaderPlacement.RepeatOnBreak;
      }
      HideChildBandHeaders();
    }

    /// <summary>
    /// When headers are fixed on top and no row filtering is allowed, the column headers of the
    /// connection and weld bands are only shown while rows of their parent band are expanded.
    /// </summary>

    private void HideChildBandHeaders()
    {
      // Both headers stay visible unless headers are fixed on top and no column in any band allows
      // row filtering.
      bool showAssemblyHeaders = true, showConnectionHeaders = true;
      bool rowFilteringAllowed = false;
      foreach (UltraGridBand band in mGrid.DisplayLayout.Bands)
      {
        foreach (UltraGridColumn column in band.Columns)
        {
          if (column.AllowRowFiltering == DefaultableBoolean.True)
          {
            rowFilteringAllowed = true;
          }
        }
      }
      if (!rowFilteringAllowed && mGrid.DisplayLayout.Bands[0].Override.HeaderPlacement == HeaderPlacement.FixedOnTop)
      {
        showAssemblyHeaders = false;
        showConnectionHeaders = false;
        // Connection headers show when at least one assembly row is expanded.
        foreach (UltraGridRow mainRow in
          mGrid.DisplayLayout.Bands["Assembly"].GetRowEnumerator(GridRowType.DataRow))
        {
          if (mainRow.IsExpanded)
          {
            showAssemblyHeaders = true;
          }
        }
        if (showAssemblyHeaders)
        {
          foreach (UltraGridRow firstChildRow in
            mGrid.DisplayLayout.Bands["Connection"].GetRowEnumerator(GridRowType.DataRow))
          {
            // Weld headers need an expanded connection row whose parent assembly is also expanded.
            // For example, an expanded connection under a collapsed assembly keeps them hidden.
            if (firstChildRow.IsExpanded && firstChildRow.ParentRow != null && firstChildRow.ParentRow.IsExpanded)
            {
              showConnectionHeaders = true;
            }
          }
        }
      }
      mGrid.DisplayLayout.Bands["Connection"].ColHeadersVisible = showAssemblyHeaders;
      mGrid.DisplayLayout.Bands["Weld"].ColHeadersVisible = showConnectionHeaders;
    }

    #endregion

    #region FilterEvents

    /// <summary>
    /// Rewrites the conditions of a filter before it is applied, choosing the case by column.
    /// </summary>
    private void BeforeRowFilterChanged(ColumnFilter columnFilter)
    {
      if (columnFilter.Column.Key == "Status")
      {
        WeldStatusFilterOperand operand;
        Weld.WeldStatusEnum? weldState = null;
        var toRemove = new List<FilterCondition>();
        foreach (FilterCondition filterCondition in columnFilter.FilterConditions)
        {
          // Each status operand condition is collected, and the status of the last one is kept.
          if (filterCondition.CompareValue is WeldStatusFilterOperand)
          {
            operand = filterCondition.CompareValue as WeldStatusFilterOperand;
            weldState = operand.WeldStatus;
            toRemove.Add(filterCondition);
          }
        }
        // All operand conditions are replaced by a single WeldStatusFilterCondition for that
        // status. When there is none, the filter is left untouched.
        if (weldState != null)
        {
          foreach (var filterCondition in toRemove)
          {
            columnFilter.FilterConditions.Remove(filterCondition);
          }
          columnFilter.FilterConditions.Add(
            new WeldStatusFilterCondition((Weld.WeldStatusEnum)weldState));
        }
      }
      else if (columnFilter.Column.Key.StartsWith("Above"))
      {
        // Conditions are copied before ClearFilterConditions empties the collection. They are then
        // added back wrapped in WeldPathFilterCondition, and DBNull compare values are dropped.
        var filterConditions = new List<FilterCondition>();
        foreach (FilterCondition filterCondition in columnFilter.FilterConditions)
        {
          filterConditions.Add(filterCondition);
        }
        columnFilter.ClearFilterConditions();
        foreach (FilterCondition filterCondition in filterConditions)
        {
          if (filterCondition.CompareValue != DBNull.Value)
          {
            columnFilter.FilterConditions.Add(new WeldPathFilterCondition(filterCondition, mStruWalkerControl));
          }
        }
      }
      else if (columnFilter.Column.DataType == typeof(Length))
      {
        foreach (FilterCondition filterCondition in columnFilter.FilterConditions)
        {
          if (filterCondition.CompareValue is string)
          {
            Length length;
            // Text typed into a Length column is parsed with the control's units. A string that
            // fails to parse is kept as a string.
            if (Length.TryParse(filterCondition.CompareValue as string,
              mStruWalkerControl, out length))
            {
              filterCondition.CompareValue = length;
            }
          }
        }
      }
    }

    /// <summary>
    /// Keeps only the value list entries whose display text starts with "(", in their original
    /// order, and drops all others.
    /// </summary>
    private static void ClearFilterValues(ValueList valueList)
    {
      var valueListItems = new List<ValueListItem>();

      foreach (var vli in valueList.ValueListItems)
      {
        if (vli.DisplayText.StartsWith("("))
        {
          valueListItems.Add(vli);
        }
      }

      valueList.ValueListItems.Clear();
      valueListItems.ForEach(vli => valueList.ValueListItems.Add(vli));
    }

    #endregion
    private void OnModelChanged()
    {
      // Raised only when a handler is attached.
      if (OnModelChange != null)
      {
        OnModelChange(this, EventArgs.Empty);
      }
    }

    /// <summary>
    /// Mirrors a selection made outside the grid. It does nothing while this control has focus, and
    /// otherwise clears the row selection before selecting.
    /// </summary>
    public void SelectEntities(IEnumerable<Entity> entities)
    {
      if (ContainsFocus)
      {
        return;
      }

      mGrid.Selected.Rows.Clear();

      foreach (var entity in entities)
      {
        // Only PART entities are considered, and each is matched to grid rows through its parent
        // assembly's mark.
        if (entity.Type == Entity.ElementType.PART)
        {
          var assembly = entity.ParentAssembly;
          if (assembly != null)
          {
            var assemblyWelding = new AssemblyWelding(assembly);
            string assemblyMark = assemblyWelding.AssemblyMark;
            foreach (UltraGridRow mainRow in
              mGrid.DisplayLayout.Bands["Assembly"].GetRowEnumerator(GridRowType.DataRow))
            {
              if (mainRow.Cells["Mark"].Value as string == assemblyMark)
              {
                Assembly currentAssembly = (mainRow.ListObject as UltraDataRow).Tag as Assembly;
                Weld correspondingWeld = null;
                // On the assembly's own row the entity itself is looked up. On a row for another
                // instance, the entity is mapped through that instance's WeldMap after
                // CheckAssemblyConsistency.
                if (currentAssembly == assembly)
                {
                  correspondingWeld = entity as Weld;
                }
                else
                {
                  assemblyWelding.CheckAssemblyConsistency();
                  foreach (var assemblyInstance in assemblyWelding.OtherInstances)
                  {
                    if (assemblyInstance.Instance == currentAssembly)
                    {
                      assemblyInstance.WeldMap.TryGetValue(entity as Weld, out correspondingWeld);
                    }
                  }
                }
                foreach (UltraGridRow childRow in GetChildGridRows(mainRow, "Connection"))
                {
                  foreach (UltraGridRow weldRow in GetChildGridRows(childRow, "Weld"))
                  {
                    object weld = (weldRow.ListObject as UltraDataRow).Tag;
                    if (weld == (object)correspondingWeld)
                    {
                      // A matching weld row is selected, and its connection and assembly rows are
                      // expanded and scrolled to, so the row can be seen.
                      weldRow.Selected = true;
                      childRow.Expanded = true;
                      mainRow.Expanded = true;
                      mGrid.ActiveRowScrollRegion.ScrollRowIntoView(weldRow);
                    }
                  }
                }
                // Only the first assembly row with a matching mark is searched.
                break;
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Grid localisation is done explicitly.
    /// </summary>

    private void Grid_BeforeColumnHeaderLocalisation(Object sender, Shared.Controls.BeforeColumnLocalisationEventArgs e)
    {
      // Skips the shared localisation for every column header.
      e.SkipLocalisation = true;
    }
  }
}
