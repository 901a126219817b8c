using System;
using System.Linq;
using System.Drawing.Printing;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinGanttView;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Shared;
using WeiCalc = Infragistics.Win.UltraWinCalcManager;

using TALLENEX.Shared.StruCad;
using TALLENEX.Shared.Utility;
using TALLENEX.Shared.DatabaseAccess;
using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.ModelObjects;
using TALLENEX.Shared.Graphics3D;
using TALLENEX.Shared.Controls.Forms;
using TALLENEX.Applications.StruWalker.Controls;
using TALLENEX.Applications.StruWalker.Controls.Welding;
using TALLENEX.Applications.StruWalker.Forms;
using TALLENEX.Shared.Utility.Commands;

namespace TALLENEX.Applications.StruWalker
{
    public partial class MainStruWalkerForm : BaseRibbonForm, IStruWalkerFormInterface
    {
        public List<StruWalkerDocument> ComparisonDocumentList
        {
            get { return mComparisonDocumentList; }
            set { mComparisonDocumentList = value; }
        }

        /// <summary>
        /// Show the comparison environment, with the toolbars and docked panels.
        /// </summary>
        public void OpenComparisonEnvironment()
        {
            // Guards against opening twice, which would subscribe the ribbon tab handler a second
            // time and overwrite the saved panel visibility with the hidden state.
            if (mCompareModeOpen)
                return;

            // Close the tool windows.
            if (mModelDataControl != null)
            {
                // Find the window that hosts it
                var pane = mDockManager.PaneFromControl(mModelDataControl);
                if (pane != null)
                {
                    // Remember whether the model grid was visible so closing the mode can restore
                    // it; this must be read before the pane is closed.
                    mShowModelGrid = pane.IsVisible;
                    pane.Close();
                }
            }
            if (mClashTool != null)
            {
                var pane = mDockManager.PaneFromControl(mClashTool);
                if (pane != null)
                    pane.Close();
            }
            if (mViewPointTool != null)
            {
                // Unlike the other panes, these lookups are not null-checked, so a viewpoint or
                // Gantt control that exists without a hosting pane would throw here.
                mDockManager.PaneFromControl(mViewPointTool).Close();
            }
            if (mGanttChartControl != null)
            {
                mDockManager.PaneFromControl(mGanttChartControl).Close();
            }
            if (mAssemblyWeldGridControl != null)
            {
                var pane = mDockManager.PaneFromControl(mAssemblyWeldGridControl);
                if (pane != null)
                {
                    // Saved here and read on closing the welding environment to decide whether to
                    // re-check the weld panel button.
                    mShowAssemblyWeldGrid = pane.IsVisible;
                    pane.Close();
                }
            }

            // Change the select tool so you can select multiple.
            mStruWalkerControl.DefaultUserTool = new SelectionTool(mStruWalkerControl.View3DControl);
            mStruWalkerControl.View3DControl.SelectSingleSelectTool();

            // Activate the Compare ribbon tab
            if (mToolbarsManager.Ribbon.Tabs.Exists("Compare"))
            {
                var tab = mToolbarsManager.Ribbon.Tabs["Compare"];
                tab.Visible = true;

                mToolbarsManager.MdiParentManager.Ribbon.SelectedTab = tab.AttachedParentTab;
                // Subscribed on every open and removed on close; the handler is shared with the
                // welding mode, so opening and closing must stay paired.
                mToolbarsManager.MdiParentManager.BeforeRibbonTabSelected += MdiParentManager_BeforeRibbonTabSelected;

                mToolbarsManager.Tools["CloseComparisonMode"].SharedProps.Enabled = true;
                mToolbarsManager.Tools["LoadModel"].SharedProps.Enabled = true;
                // Compare is disabled while the mode is active so the environment cannot be
                // reopened from the ribbon.
                mToolbarsManager.Tools["Compare"].SharedProps.Enabled = false;
            }

            // Show the comparison model controls window.
            if (mComparisonModeControl == null)
            {
                mComparisonModeControl = new ComparisonModeControl(mStruWalkerControl);
                // The panel is created once and afterwards only shown again, so its state lives as
                // long as the form.
                DockToolPanel(mComparisonModeControl, DockedLocation.DockedRight, "Comparison Grid", StruCadSystemStrings.CompareCaption);
            }
            else
            {
                mDockManager.PaneFromControl(mComparisonModeControl).Show();
            }

            mStruWalkerControl.FitViewToTransformedClippedBox();
            // Colours are cached before the comparison recolours entities, and restored from this
            // cache when the mode is closed.
            mStruWalkerControl.CacheAllEntityColors();
            // Starts with an empty change list so results from a previous comparison are not
            // shown (nor used to hide or colour the entities).
            mComparisonModeControl.AllChanges = null;
            mComparisonModeControl.PopulateGrid(new List<Change>());
            mComparisonModeControl.Update3DViewColours();
            mComparisonModeControl.UltraTabControl1.SelectedTab = mComparisonModeControl.UltraTabControl1.Tabs[0];
        }

        /// <summary>
        /// Assumes the comparison control exists; it is only created by opening the comparison
        /// environment.
        /// </summary>
        private void CloseComparisonEnvironment()
        {
            // Clear the comparison 
            mComparisonModeControl.buttonClear_Click(this, new EventArgs());
            // Clearing runs before the tab handler is removed, while the comparison state is still
            // intact.
            mComparisonModeControl.ClearTabs();

            mToolbarsManager.MdiParentManager.BeforeRibbonTabSelected -= MdiParentManager_BeforeRibbonTabSelected;

            if (mToolbarsManager.Ribbon.Tabs.Exists("Compare"))
            {
                mToolbarsManager.Ribbon.Tabs["Compare"].Visible = false;

                // Currently only applies to the model data panel
                mModelDataControl?.RefreshGrid();

                // Tool and panel restoration only happens when the Compare tab exists, mirroring
                // the open path that only configured them in that case.
                mStruWalkerControl.View3DControl.Invalidate();

                // Restore the default user tool, which is rotate.
                mStruWalkerControl.DefaultUserTool = null;
                mStruWalkerControl.View3DControl.SelectUserTool(new RotateTool(mStruWalkerControl.View3DControl));

                // Close the comparison panel
                if (mComparisonModeControl != null)
                    mDockManager.PaneFromControl(mComparisonModeControl).Close();

                // Show the model data panel if it were open before.
                if (mModelDataControl != null && mShowModelGrid)
                {
                    ((StateButtonTool)mToolbarsManager.Tools["ShowGridPanel"]).Checked = true;
                    mDockManager.PaneFromControl(mModelDataControl).Show();
                }
            }

            // Remove any entities added by comparison.
            foreach (var entityId in mComparisonModeControl.addedEntityIdentifiers)
            {
                // Entities added by the comparison are removed from every model of the document,
                // since the control records only their instance IDs.
                foreach (var model in StruWalkerControl.StruWalkerDocument.Models)
                {
                    // SingleOrDefault throws if a model holds two entities with the same instance
                    // ID.
                    if (model.Entities.Where(ent => ent.InstanceID == entityId).SingleOrDefault() != null)
                        model.RemoveEntity(model.Entities.Where(ent => ent.InstanceID == entityId).SingleOrDefault());
                }
            }

            mStruWalkerControl.ResetIsolate(true);
            mStruWalkerControl.View3DControl.Invalidate();
            // Colours are restored last, after isolation is reset, so every entity gets back its
            // cached colour.
            mStruWalkerControl.RestoreAllCachedEntityColors();
        }

        /// <summary>
        ///  Called from control to enable/disable the compare button according to whether
        ///  there's an appropriate model loaded.
        /// </summary>
        public void EnableCompareButton(bool enable)
        {
            mToolbarsManager.Tools["Compare"].SharedProps.Enabled = enable;
        }

        /// <summary>
        /// Show the welding environment, with the toolbars and docked panels.
        /// </summary>
        public void OpenWeldingEnvironment(Assembly selectedAssembly = null)
        {
            // Avoid loading two sets of dockable windows;
            if (mAssemblyWelding != null)
                return;

            var assemblies = new List<Assembly>();
            if (selectedAssembly == null)
            {
                // There could be lots of entities selected here.
                // Need to work out if they are all in the same assembly
                // in that case we can get the assembly from the entities
                // instead of using the selected assembly parameter.
                foreach (var ent in StruWalkerControl.GetSelectedEntities())
                {
                    var asm = ent.TopLevelAssembly;
                    // Entities outside any assembly are skipped and each assembly is listed once,
                    // so selecting many parts of one assembly still counts as a single assembly.
                    if (asm != null && !assemblies.Contains(asm))
                        assemblies.Add(asm);
                }
            }
            else
            {
                assemblies.Add(selectedAssembly);
            }

            // Close the tool windows.
            if (mModelDataControl != null)
            {
                // Find the window that hosts it
                var pane = mDockManager.PaneFromControl(mModelDataControl);
                if (pane != null)
                {
                    mShowModelGrid = pane.IsVisible;
                    pane.Close();
                }
            }
            if (mClashTool != null)
            {
                var pane = mDockManager.PaneFromControl(mClashTool);
                if (pane != null)
                    pane.Close();
            }
            if (mViewPointTool != null)
            {
                mDockManager.PaneFromControl(mViewPointTool).Close();
            }
            if (mGanttChartControl != null)
            {
                mDockManager.PaneFromControl(mGanttChartControl).Close();
            }
            if (mAssemblyWeldGridControl != null)
            {
                var pane = mDockManager.PaneFromControl(mAssemblyWeldGridControl);
                if (pane != null)
                {
                    mShowAssemblyWeldGrid = pane.IsVisible;
                    pane.Close();
                }
            }

            // Welding only opens for exactly one top-level assembly; with zero or several, the
            // tool panes above are already closed and nothing else happens.
            if (assemblies.Count == 1)
            {
                // The welding session is created before the consistency check so the check can run
                // on it; every cancel path below must close it and reset the field, or the early
                // guard would block reopening.
                mAssemblyWelding = new AssemblyWelding(assemblies[0], StruWalkerControl.GetAllEntities());
                var consistent = mAssemblyWelding.CheckAssemblyConsistency();
                if (consistent == AssemblyInstance.ConsistencyEnum.onlyAssemblyParts)
                {
                    if (MessageBox.Show(StruCadSystemStrings.InconsistentPartsCaption, StruCadSystemStrings.ErrorCaption, MessageBoxButtons.OKCancel, MessageBoxIcon.Hand) == DialogResult.Cancel)
                    {
                        mAssemblyWelding.Close();
                        mAssemblyWelding = null;
                        return;
                    }
                }
                else if (consistent == AssemblyInstance.ConsistencyEnum.weldingNotConsistent)
                {
                    var result = MessageBox.Show(StruCadSystemStrings.InconsistentWeldingCaption, StruCadSystemStrings.WarningCaption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Hand);
                    switch (result)
                    {
                        case DialogResult.Yes:
                            // Synchronising is stored as an undoable command before editing
                            // begins, so it can be undone separately from later weld edits.
                            var command = mAssemblyWelding.SynchronizeWelding();
                            mCommandManager.Store(command);
                            // This mode decides how the session applies changes when it is closed;
                            // No keeps the existing welding untouched.
                            mAssemblyWelding.ApplyChanges = AssemblyWelding.ApplyChangesEnum.UserApplyChanges;
                            break;
                        case DialogResult.No:
                            mAssemblyWelding.ApplyChanges = AssemblyWelding.ApplyChangesEnum.NoChanges;
                            break;
                        case DialogResult.Cancel:
                            mAssemblyWelding.Close();
                            mAssemblyWelding = null;
                            return;
                    }
                }

                // Change the select tool so you can select multiple.
                mStruWalkerControl.DefaultUserTool = new SelectionTool(mStruWalkerControl.View3DControl);
                mStruWalkerControl.View3DControl.SelectSingleSelectTool();

                // Activate the Welding ribbon tab
                if (mToolbarsManager.Ribbon.Tabs.Exists("Welding"))
                {
                    var tab = mToolbarsManager.Ribbon.Tabs["Welding"];
                    tab.Visible = true;

                    mToolbarsManager.MdiParentManager.Ribbon.SelectedTab = tab.AttachedParentTab;
                    mToolbarsManager.MdiParentManager.BeforeRibbonTabSelected += MdiParentManager_BeforeRibbonTabSelected;

                    // Undo and redo start disabled because the session begins with an empty
                    // command history.
                    mToolbarsManager.Tools["Undo Welding"].SharedProps.Enabled = false;
                    mToolbarsManager.Tools["Redo Welding"].SharedProps.Enabled = false;

                    // Check part order state and if it has ever been run
                    var partOrderFile = new PartOrder();
                    var status = partOrderFile.GetPartOrderStatus(mAssemblyWelding);
                    // The part order button is only usable when a part order has run and is either
                    // OK or needs review.
                    mToolbarsManager.Tools["Part Order"].SharedProps.Enabled = (status == StruCadSystemStrings.OKCaption || status == StruCadSystemStrings.NeedsReviewCaption);
                }

                if (mWeldGridControl == null)
                {
                    mWeldGridControl = new WeldGridControl();
                    DockToolPanel(mWeldGridControl, DockedLocation.DockedBottom, "WeldGrid", StruCadSystemStrings.WeldsCaption);
                    // The grid and weld panels are created once and reused across sessions; only
                    // the session they point at changes.
                    mWeldGridControl.SetContextMenu(mToolbarsManager);
                }
                mWeldGridControl.AssemblyWelding = mAssemblyWelding;
                mWeldGridControl.PopulateDataSource(mAssemblyWelding.CurrentAssembly);

                if (mWeldControl == null)
                {
                    mWeldControl = new WeldControl();
                    DockToolPanel(mWeldControl, DockedLocation.DockedLeft, "Weld", StruCadSystemStrings.WeldCaption);
                }

                // New Weld Checks
                mAssemblyWelding.SetActive(true);

                mWeldControl.AssemblyWelding = mAssemblyWelding;
                // These subscriptions are detached by closing the session, which is why Close is
                // called before the field is cleared.
                mAssemblyWelding.WeldEvent += mWeldGridControl.OnWeldEvent;
                mAssemblyWelding.WeldEvent += mWeldControl.OnWeldEvent;
                mAssemblyWelding.WeldEvent += OnWeldEvent;
                mAssemblyWelding.CommandManager.CommandEvent += OnCommandEvent;
                mAssemblyWelding.InvalidateViewEvent += delegate (object x, EventArgs y)
                {
                    mStruWalkerControl.View3DControl.Idle(this, EventArgs.Empty);
                    mStruWalkerControl.View3DControl.Invalidate();
                };

                var pane = mDockManager.PaneFromControl(mWeldGridControl);
                pane.Show();
                if (mAssemblyWelding.AssemblyMark != null)
                    pane.Text = string.Format(StruCadSystemStrings.WeldsGridTitle, mAssemblyWelding.AssemblyMark, mAssemblyWelding.AssemblyCount);
                mDockManager.PaneFromControl(mWeldControl).Show();

                // Fit the assembly in the view.
                var assemblyBox = new TALLENEX.Shared.Geometry.Box();
                foreach (var entity in mAssemblyWelding.CurrentAssembly.Entities)
                {
                    assemblyBox.Expand(entity.WorldBoundingBox);
                }
                // An assembly without entity bounds leaves the box undefined, so the view is just
                // redrawn instead of fitted.
                if (assemblyBox.IsDefined)
                    mStruWalkerControl.View3DControl.Camera.FitBox(assemblyBox, StruWalkerControl.AnimateViews);
                else
                    mStruWalkerControl.View3DControl.Invalidate();

                // This is a last-minute hack to stop undo and redo when the 3D control has the focus.
                // It could very well cause problems.
                mStruWalkerControl.View3DControl.KeyDown += View3DOpenGLControl_KeyDown;

                // I'd like to put this inside the event procedure for when the OpenGL control has the focus
                // But haven't managed to work out and effective way to have the animate view respected.
                DisplayWeldApproachVectors(true);
            }
        }

        /// <summary>
        /// This is used because the checking might be called from an event that's 
        /// directly caused by the user.
        /// Doesn't have to be in the welding environment.  Can also be called when
        /// the models are loaded.
        /// </summary>
        private void OnWeldEvent(object sender, EventArgs e)
        {
            if (e is WeldEventArgs)
            {
                WeldEventArgs.ActionEnum action = (e as WeldEventArgs).Action;
                // Only adding or modifying a weld clears the part order; deletes and other actions
                // leave it in place.
                if (action == WeldEventArgs.ActionEnum.Add || action == WeldEventArgs.ActionEnum.Modify)
                {
                    var partOrderButton = mToolbarsManager.Tools["Part Order"] as StateButtonTool;
                    // The Enabled check means the clear runs once per valid part order, since the
                    // button is disabled right afterwards.
                    if (partOrderButton.SharedProps.Enabled)
                    { 
                        partOrderButton.Checked = false;
                        partOrderButton.SharedProps.Enabled = false;
                        // Create a command to restore it later.
                        var pord = new TALLENEX.Applications.StruWalker.Controls.Welding.PartOrder();
                        pord.ClearAllAttributes(mAssemblyWelding);
                        var command = pord.CreateCommand("System clear the part order");
                        // The clear is executed straight away and also kept as a command, so
                        // closing the session can fold it into the saved changes.
                        command.Execute();

                        if (mPartOrderControl == null)
                        {
                            mPartOrderControl = new PartOrderControl();
                            // The part order panel is created on demand so the command has
                            // somewhere to be kept.
                            DockToolPanel(mPartOrderControl, DockedLocation.DockedLeft, "PartOrderControl", StruCadSystemStrings.PartOrderCaption);
                        }
                        mPartOrderControl.AddCommand(command);
                    }
                }
            }
        }

        private void OnCreateWeldTool()
        {
            // The tool follows the button state: checked starts interactive weld creation with the
            // shared new-weld input data, unchecked goes back to selection.
            if (((StateButtonTool)mToolbarsManager.Tools["Create Weld"]).Checked)
            {
                var weldTool = new WeldTool(mStruWalkerControl, mAssemblyWelding);
                mStruWalkerControl.View3DControl.SelectUserTool(weldTool);

                weldTool.InputData = AssemblyWelding._NewWeldInputData;
                mWeldControl.WeldInputData = weldTool.InputData;
            }
            else
            {
                mStruWalkerControl.View3DControl.SelectSingleSelectTool();
                mWeldControl.WeldInputData = null;
            }
        }

        /// <summary>
        /// Clear welding environment.
        /// </summary>
        private void CloseWeldingEnvironment()
        {
            // Every step needs the weld grid and ribbon manager; if the welding environment was
            // never opened nothing is done.
            if (mWeldGridControl != null && mToolbarsManager != null && mToolbarsManager.MdiParentManager != null)
            {
                // Any grid edit in progress is committed first so it is part of the change command
                // collected below.
                mWeldGridControl.EnsureEditExit();
                mToolbarsManager.MdiParentManager.BeforeRibbonTabSelected -= MdiParentManager_BeforeRibbonTabSelected;

                if (mToolbarsManager.Ribbon.Tabs.Exists("Welding"))
                {
                    ((StateButtonTool)mToolbarsManager.Tools["Part Order"]).Checked = false;
                    mToolbarsManager.Ribbon.Tabs["Welding"].Visible = false;

                    if (mAssemblyWelding != null)
                    {
                        // Magical save function - create a command to change the welding
                        var needRefresh = mAssemblyWelding.RefreshNeeded;
                        // The session's net changes become one undoable command; null means
                        // nothing changed.
                        var overallCommand = mAssemblyWelding.GetChangeCommand();
                        if (overallCommand != null)
                            mCommandManager.Store(overallCommand);

                        mAssemblyWelding.SetActive(false);
                        mAssemblyWelding.Close(); // detach the event handlers

                        // Magical save function for the part order
                        if (mPartOrderControl != null)
                        {
                            // The part order command is nested in the welding command when one
                            // exists, so one undo reverts both; otherwise it is stored alone.
                            var partOrderCommand = mPartOrderControl.GetCommand(mAssemblyWelding);
                            if (partOrderCommand != null)
                            {
                                // A part order change always forces a refresh, even when the
                                // welding itself needed none.
                                needRefresh = true;
                                if (overallCommand == null)
                                    mCommandManager.Store(partOrderCommand);
                                else
                                    overallCommand.CommandList.Add(partOrderCommand);
                            }
                        }

                        if (needRefresh)
                        {
                            // Refresh the multiassembly grid since dims or orientation may have changed.
                            if (mAssemblyWeldGridControl != null)
                            {
                                mAssemblyWeldGridControl.UpdateAssembly(mAssemblyWelding, true);
                            }
                            // Marks the document as modified so the changes are offered for
                            // saving.
                            mStruWalkerControl.ChangesMade = true;
                            // Currently only applies to the model data panel
                            if (mModelDataControl != null)
                            {
                                mModelDataControl.RefreshGrid();
                            }
                        }

                        // Cleared only after all commands are collected, because the part order
                        // command is built from this session.
                        mAssemblyWelding = null;
                    }

                    mStruWalkerControl.View3DControl.Invalidate();

                    // Restore the default user tool if needed
                    mStruWalkerControl.DefaultUserTool = null;
                    // Welding mode leaves a multi-purpose selection tool, while comparison mode
                    // leaves a rotate tool.
                    mStruWalkerControl.View3DControl.SelectUserTool(new SelectionMultiPurpose(mStruWalkerControl.View3DControl));

                    // This is a last-minute hack to stop undo and redo when the 3D control has the focus.
                    // It could very well cause problems.
                    mStruWalkerControl.View3DControl.KeyDown -= View3DOpenGLControl_KeyDown;

                    if (mWeldControl != null)
                    {
                        mWeldControl.WeldInputData = null;
                        mDockManager.PaneFromControl(mWeldControl).Close();
                    }
                    if (mWeldGridControl != null)
                    {
                        mDockManager.PaneFromControl(mWeldGridControl).Close();
                    }

                    if (mModelDataControl != null && mShowModelGrid)
                    {
                        ((StateButtonTool)mToolbarsManager.Tools["ShowGridPanel"]).Checked = true;
                        mDockManager.PaneFromControl(mModelDataControl).Show();
                    }
                    if (mAssemblyWeldGridControl != null)
                    {
                        if (mShowAssemblyWeldGrid)
                            ((StateButtonTool)mToolbarsManager.Tools["ShowWeldPanel"]).Checked = true;
                    }

                    // I tried to put this inside the event procedure for when the OpenGL control has the focus
                    // But haven't managed to work out and effective way to have the animate view respected.
                    DisplayWeldApproachVectors(false);
                }
            }
        }

        private void RefreshModelGrid(object sender, EventArgs e)
        {
            if (mModelDataControl != null)
                mModelDataControl.RefreshGrid();
        }

        /// <summary>
        /// A heavy-handed approach for deleting welds. OK early in development of the welding environment..
        /// </summary>
        private void DeleteAllWeldsInAssembly()
        {
            var tool = mStruWalkerControl.View3DControl.CurrentUserTool;
            // Deleting is ignored while a weld tool is active so its state does not point at
            // removed welds.
            if (tool is WeldTool)
                return;

            if (mAssemblyWelding != null)
            {
                mStruWalkerControl.Focus();
                mAssemblyWelding.DeleteAllWelds();
                mWeldControl.WeldInputData = null;
            }
        }

        /// <summary>
        /// The program will attempt to delete any selected entity that's a weld.
        /// If no selected entities were weld, an error message is shown.
        /// If some selected entities were not welds, a warning is displayed.
        /// </summary>
        private void DeleteSelectedWelds()
        {
            var tool = mStruWalkerControl.View3DControl.CurrentUserTool;
            if (tool is WeldTool)
                return;

            var allWelds = true;
            var toDelete = new List<Weld>();
            foreach (var ent in mStruWalkerControl.GetSelectedEntities())
            {
                if (ent.Type == Entity.ElementType.Weld)
                {
                    // Welds from other assemblies are deselected instead of deleted, because only
                    // the current assembly is edited.
                    if (ent.ParentAssembly == mAssemblyWelding.CurrentAssembly)
                        toDelete.Add(ent as Weld);
                    else
                    {
                        ent.Selected = false;
                        mStruWalkerControl.View3DControl.Invalidate();
                    }
                }
                else
                    allWelds = false;
            }

            var result = DialogResult.Yes;
            // With no deletable welds an error is shown and nothing is deleted; mixed selections
            // need the user's consent.
            if (toDelete.Count == 0)
            {
                MessageBox.Show(StruCadErrorStrings.DeleteNoWeldsError, StruCadSystemStrings.WarningCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                result = DialogResult.No;
            }
            else if (!allWelds)
                result = MessageBox.Show(StruCadErrorStrings.DeleteNonWeldsError, StruCadSystemStrings.WarningCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);

            if (result == DialogResult.Yes)
            {
                mStruWalkerControl.Focus();
                mAssemblyWelding.DeleteWelds(toDelete);
                // The weld input data is cleared because it may describe a deleted weld.
                mWeldControl.WeldInputData = null;
            }
        }

        /// <summary>
        /// Assuming the current user tool is not alive (if it's a weld tool, somehow.)
        /// This procedure will highlight the selected weld if there's only one selected.
        /// this can be called by either the weld grid routines or the interactive 3D selection.
        /// </summary>
        private void SetSelectedWelds()
        {
            // List the welds that are selected
            var selectedWelds = new List<Weld>();
            foreach (var entity in mStruWalkerControl.GetSelectedEntities())
            {
                if (entity.Type == Entity.ElementType.Weld)
                {
                    selectedWelds.Add(entity as Weld);
                }
            }

            // Check if there's only one.  Looping twice might be naughty.
            if (selectedWelds.Count == 1)
            {
                var weld = selectedWelds.First();
                // Create tool input data or update the existing tool that's available.
                mWeldControl.WeldInputData = new WeldInputData(weld);
            }
            else
            {
                mWeldControl.WeldInputData = null;
            }

            // The grid and part order panel only follow a single selected entity of any type;
            // anything else clears the grid selection.
            if (mStruWalkerControl.GetSelectedEntities().Count() == 1)
            {
                var entity = mStruWalkerControl.GetSelectedEntities().First();
                mWeldGridControl.SelectEntity(entity);
                if (mPartOrderControl != null)
                {
                    mPartOrderControl.SelectPart(entity);
                }
            }
            else
                mWeldGridControl.SelectEntity(null);
        }

        /// <summary>
        /// Show the dialog for checking the welds of the current weld. 
        /// Test welds selected or all in current assembly.
        /// Create and run a weld checker.
        /// </summary>
        private void CheckWelding()
        {
            using (var wcf = new WeldCheckForm(mStruWalkerControl))
            {
                if (wcf.ShowDialog() == DialogResult.OK)
                {
                    var checker = WeldCheckForm.CreateChecker();
                    mAssemblyWelding.CheckWelds(checker);
                    mWeldControl.WeldInputData = null;
                }
            }
        }

        private void FixWelding()
        {
            using (var wff = new WeldFixForm(mStruWalkerControl))
            {
                if (wff.ShowDialog() == DialogResult.OK)
                {
                    // The form's settings are applied before the fixer is created from them.
                    wff.OnClickedOk();
                    var fixer = WeldFixForm.CreateFixer();
                    try
                    {
                        mAssemblyWelding.FixWelds(fixer);

                        mWeldControl.WeldInputData = null;
                        if (mWeldGridControl != null)
                        {
                            // The grid is rebuilt from the assembly because fixing can add, remove
                            // or change welds.
                            mWeldGridControl.PopulateDataSource(mAssemblyWelding.CurrentAssembly);
                            mWeldGridControl.Invalidate();
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failed fix is reported to the user and does not close the welding
                        // environment.
                        ErrorHandler.Instance.ReportErrorMessageBoxNoLog("ErrorCaption", ex);
                    }
                }
            }
        }

        private void DisplayEntityPlacement(bool display)
        {
            // Adding or removing the draw handler must stay paired; showing twice would draw
            // placements twice.
            if (display)
                mStruWalkerControl.View3DControl.DrawEvent += DrawAssemblyPlacements;
            else
                mStruWalkerControl.View3DControl.DrawEvent -= DrawAssemblyPlacements;
            mStruWalkerControl.View3DControl.Invalidate();
        }
    }
}
