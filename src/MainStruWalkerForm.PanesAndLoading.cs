/*
 * Turns the ribbon's checked tool button into the active 3D user tool, keeps the docked side panes
 * in step with that tool, passes viewpoint and clash requests on, fills the font controls, toggles
 * clip planes and hands document loading to the walker control. UpdateSelectedToolFromRibbon
 * installs a tool in View3DControl and then calls UpdatePaneVisibility. That method closes the
 * tool panes, reopens only the one for the checked button and binds it to
 * View3DControl.CurrentUserTool, so it relies on the tool installed just before. Panes are created
 * on first use, kept in fields and docked through DockToolPanel. The LoadDocument overloads all
 * end in one call that picks the walker control's overload by whether a selection result is given.
 */
using System;
using System.Windows.Forms;
using TALLENEX.Shared.Controls;
using TALLENEX.Shared.Controls.Forms;
using TALLENEX.Shared.Graphics3D;
using TALLENEX.Shared.Geometry;
using TALLENEX.Applications.StruWalker;
using TALLENEX.Applications.StruWalker.Controls;
using System.Linq;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinListView;
using TALLENEX.Applications.StruWalker.Common;
using TALLENEX.Applications.StruWalker.Core;
using Infragistics.Win.UltraWinDock;
using TALLENEX.Shared.StruCad;
using TALLENEX.Shared.ModelObjects;

namespace TALLENEX.Applications.StruWalker
{
    public partial class MainStruWalkerForm : BaseRibbonForm, IStruWalkerFormInterface
    {
        /// <summary>
        /// Reads the ribbon and installs the matching user tool in View3DControl, then refreshes
        /// the side panes; buttons are tested in a fixed order and the first checked one wins, so
        /// if two are checked the earlier branch takes precedence.
        /// </summary>
        private void UpdateSelectedToolFromRibbon()
        {
            // Returns at once if a switch is already under way, so nested calls made while this
            // method runs do nothing.
            if (mUserToolChanging)
                return;

            mUserToolChanging = true;

            // Enquire is switched off before the branches; only the Enquire branch turns it back
            // on, so any other choice leaves it disabled.
            mStruWalkerControl.EnquireEnabled = false;

            // Measure is cast to PopupGalleryTool, Select and Clip to PopupMenuTool and the rest
            // to StateButtonTool; each cast must match the tool type registered under that key, or
            // an InvalidCastException is thrown.
            if (((PopupGalleryTool)(mToolbarsManager.Tools["Measure"])).Checked)
            {
                // A new MeasureTool is created on every switch and also handed to the measure pane
                // and the legend when they exist, so neither keeps showing the previous tool.
                MeasureTool measureTool = new MeasureTool(mStruWalkerControl);
                mStruWalkerControl.View3DControl.SelectUserTool(measureTool);

                if (mMeasureToolControl != null)
                    mMeasureToolControl.MeasureTool = measureTool;

                if (mMeasurementLegend != null)
                    mMeasurementLegend.MeasureTool = measureTool;
            }
            else if (((StateButtonTool)(mToolbarsManager.Tools["Annotate"])).Checked)
                mStruWalkerControl.View3DControl.SelectUserTool(new AnnotateTool(mStruWalkerControl));
            else if (((StateButtonTool)(mToolbarsManager.Tools["MarkUp"])).Checked)
                mStruWalkerControl.View3DControl.SelectUserTool(new MarkUpTool(mStruWalkerControl));
            else if (((StateButtonTool)(mToolbarsManager.Tools["MoveModel"])).Checked)
            {
                MoveTool moveTool = new MoveTool(mStruWalkerControl);
                mStruWalkerControl.View3DControl.SelectUserTool(moveTool);
            }
            else if (((StateButtonTool)(mToolbarsManager.Tools["Sectioning"])).Checked)
            {
                SectioningTool sectioningTool = new SectioningTool(mStruWalkerControl);
                mStruWalkerControl.View3DControl.SelectUserTool(sectioningTool);
            }
            else if (((StateButtonTool)(mToolbarsManager.Tools["RotateView"])).Checked)
                mStruWalkerControl.View3DControl.SelectUserTool(new RotateTool(mStruWalkerControl.View3DControl));
            else if (((StateButtonTool)(mToolbarsManager.Tools["Zoom"])).Checked)
                mStruWalkerControl.View3DControl.SelectUserTool(new ZoomTool(mStruWalkerControl.View3DControl));
            else if (((StateButtonTool)(mToolbarsManager.Tools["PanView"])).Checked)
                mStruWalkerControl.View3DControl.SelectUserTool(new PanTool(mStruWalkerControl.View3DControl));
            else if (((PopupMenuTool)(mToolbarsManager.Tools["Select"])).Checked)
                mStruWalkerControl.View3DControl.SelectMultiPurposeSelectTool();
            else if (((PopupMenuTool)(mToolbarsManager.Tools["Clip"])).Checked)
            {
                ClipPlaneTool clipPlaneTool = new ClipPlaneTool(mStruWalkerControl.View3DControl);
                mStruWalkerControl.View3DControl.SelectUserTool(clipPlaneTool);
            }
            else if (((StateButtonTool)(mToolbarsManager.Tools["CameraPath"])).Checked)
            {
                CameraPathTool cameraPathTool = new CameraPathTool(mStruWalkerControl.View3DControl);
                mStruWalkerControl.View3DControl.SelectUserTool(cameraPathTool);
            }
            else if (((StateButtonTool)(mToolbarsManager.Tools["BIMConnect"])).Checked)
                mStruWalkerControl.View3DControl.SelectUserTool(new Controls.UserTools.BIMConnectionTool(mStruWalkerControl));
            else if (((StateButtonTool)(mToolbarsManager.Tools["Lights"])).Checked)
            {
                LightTool lightTool = new LightTool(mStruWalkerControl.View3DControl);
                mStruWalkerControl.View3DControl.SelectUserTool(lightTool);
            }
            else if (((StateButtonTool)(mToolbarsManager.Tools["Materials"])).Checked)
            {
                mStruWalkerControl.View3DControl.SelectUserTool(new TALLENEX.Applications.StruWalker.Controls.UserTools.MaterialsTool(mStruWalkerControl.View3DControl));
            }
            else if (((StateButtonTool)(mToolbarsManager.Tools["CrossSelect"])).Checked)
                mStruWalkerControl.View3DControl.SelectCrossSelectTool();
            else if (((StateButtonTool)(mToolbarsManager.Tools["WindowSelect"])).Checked)
                mStruWalkerControl.View3DControl.SelectWindowSelectTool();
            else if (((StateButtonTool)(mToolbarsManager.Tools["CentreView"])).Checked)
                mStruWalkerControl.View3DControl.SelectTargetTool();
            else if (((StateButtonTool)(mToolbarsManager.Tools["WindowZoom"])).Checked)
                mStruWalkerControl.View3DControl.SelectWindowInTool(); 
            else if (((StateButtonTool)(mToolbarsManager.Tools["Enquire"])).Checked)
            {
                // Enquire uses the same select tool as Select; the only difference is that
                // EnquireEnabled is turned back on.
                mStruWalkerControl.EnquireEnabled = true;
                mStruWalkerControl.View3DControl.SelectMultiPurposeSelectTool();
            }
            else
            {
                ((StateButtonTool)(mToolbarsManager.Tools["RotateView"])).Checked = true;
                // With no button checked, RotateView is checked on the ribbon and a rotate tool is
                // installed, so the view falls back to rotating.
                mStruWalkerControl.View3DControl.SelectUserTool(new RotateTool(mStruWalkerControl.View3DControl));
            }
            // Must run after a tool is installed, because the pane branches cast CurrentUserTool
            // to the tool type of the checked button.
            UpdatePaneVisibility();
            // The flag is cleared only when the method finishes normally; if an exception is
            // thrown above, it stays set and later calls return at once.
            mUserToolChanging = false;
        }

        /// <summary>
        /// Works in two passes: it first closes every tool pane that has been created and detaches
        /// the tools they hold, then shows only the pane for the checked button, creating it on
        /// first use.
        /// </summary>
        private void UpdatePaneVisibility()
        {
            // close any panes which were activated but are no longer the current tool
            if (mMeasureToolControl != null)
            {
                // When the measure pane is showing a tool, that tool resets the document's
                // transparency before it is detached.
                if (mDockManager.PaneFromControl(mMeasureToolControl).IsVisible 
                    && mMeasureToolControl != null 
                    && mMeasureToolControl.MeasureTool!=null)        
                    // reset the document transparency 
                    mMeasureToolControl.MeasureTool.ResetDocumentTransparency();
                
                // The measure tool is detached before the pane closes, so a closed pane holds no
                // tool until the second pass assigns a new one.
                mMeasureToolControl.MeasureTool = null;

                mDockManager.PaneFromControl(mMeasureToolControl).Close();
               
                // Measure-specific visibility is turned off here and turned back on only in the
                // Measure branch below.
                SetMeasureToolVisibility(false);
            }
            if (mMoveToolControl != null)
            {
                mMoveToolControl.MoveTool = null;
                mDockManager.PaneFromControl(mMoveToolControl).Close();
            }
            if (mSectioningToolControl != null)
            {
                mSectioningToolControl.SectioningTool = null;
                mDockManager.PaneFromControl(mSectioningToolControl).Close();
            }
            if (mClipPlaneToolControl != null)
            {
                mClipPlaneToolControl.ClipPlaneTool = null;
                mDockManager.PaneFromControl(mClipPlaneToolControl).Close();
            }
            if (mCameraPathToolControl != null)
            {
                mCameraPathToolControl.CameraPathTool = null;
                mDockManager.PaneFromControl(mCameraPathToolControl).Close();
            } 
            // The Lights, Materials, Annotation, MarkUp and BIMConnect panes are only closed here;
            // no tool reference is cleared for them.
            if (mLightsToolControl != null)
                mDockManager.PaneFromControl(mLightsToolControl).Close();

            if (mMaterialsToolControl != null)
                mDockManager.PaneFromControl(mMaterialsToolControl).Close();
            
            if (mAnnotationToolControl != null)
                mDockManager.PaneFromControl(mAnnotationToolControl).Close();

            if (mMarkUpToolControl != null)
                mDockManager.PaneFromControl(mMarkUpToolControl).Close();

            if (mBIMConnectToolControl != null)
                mDockManager.PaneFromControl(mBIMConnectToolControl).Close();

            // The second pass tests the buttons in the same order as UpdateSelectedToolFromRibbon,
            // so the pane it opens matches the tool installed there.
            if (((PopupGalleryTool)(mToolbarsManager.Tools["Measure"])).Checked)
            {
                if (mMeasureToolControl == null)
                {
                    // DockToolPanel registers the new control with the dock manager;
                    // PaneFromControl below depends on that registration to find the pane.
                    mMeasureToolControl = new MeasureToolControl();
                    DockToolPanel(mMeasureToolControl, DockedLocation.DockedRight, "Measure", StruCadSystemStrings.MeasureCaption);
                }
                SetMeasureToolVisibility(true);
                // The cast holds because UpdateSelectedToolFromRibbon installed a MeasureTool for
                // this button; MeasurementTool_ItemSaved is then told when the tool's measure
                // groups change.
                mMeasureToolControl.MeasureTool = (MeasureTool)mStruWalkerControl.View3DControl.CurrentUserTool;
                mMeasureToolControl.MeasureTool.MeasureGroupsChanged += MeasurementTool_ItemSaved;
                mMeasureToolControl.UpdateCheckboxEnabledStates();
                mDockManager.PaneFromControl(mMeasureToolControl).Show();
                mMeasureToolControl.Focus();
                // The pane is reset after it is shown and focused, so it starts from a clean state
                // for the new tool.
                mMeasureToolControl.Reset();
            }
            else if (((StateButtonTool)(mToolbarsManager.Tools["Annotate"])).Checked)
            {
                if (mAnnotationToolControl == null)
                {
                    mAnnotationToolControl = new AnnotationToolControl();
                    DockToolPanel(mAnnotationToolControl, DockedLocation.DockedRight, "Annotate", StruCadSystemStrings.AnnotateCaption);
                }
                mDockManager.PaneFromControl(mAnnotationToolControl).Show();
                mAnnotationToolControl.Focus();
            }
            else if (((StateButtonTool)(mToolbarsManager.Tools["MarkUp"])).Checked)
            {
                if (mMarkUpToolControl == null)
                {
                    // The MarkUp pane takes the document's MarkUps collection in its constructor;
                    // this method passes it only when the pane is first created.
                    mMarkUpToolControl = new MarkUpToolControl(mStruWalkerControl.StruWalkerDocument.MarkUps);
                    DockToolPanel(mMarkUpToolControl, DockedLocation.DockedRight, "MarkUp", StruCadSystemStrings.MarkUpCaption);
                }

                mDockManager.PaneFromControl(mMarkUpToolControl).Show();
                mMarkUpToolControl.Focus();
            }
            else if (((StateButtonTool)(mToolbarsManager.Tools["MoveModel"])).Checked)
            {
                if (mMoveToolControl == null)
                {
                    mMoveToolControl = new MoveToolControl();
                    DockToolPanel(mMoveToolControl, DockedLocation.DockedRight, "Move", StruCadSystemStrings.MoveCaption);
                }
                // ensure movetoolcontrol is using the current moveTool
                mMoveToolControl.MoveTool = (MoveTool)mStruWalkerControl.View3DControl.CurrentUserTool;
                mDockManager.PaneFromControl(mMoveToolControl).Show();
                mMoveToolControl.Focus();
            }
            else if (((StateButtonTool)(mToolbarsManager.Tools["Sectioning"])).Checked)
            {
                if (mSectioningToolControl == null)
                {
                    mSectioningToolControl = new SectioningToolControl();
                    DockToolPanel(mSectioningToolControl, DockedLocation.DockedRight, "Sectioning",StruCadSystemStrings.SectioningCaption);
                }
                mSectioningToolControl.SectioningTool = (SectioningTool)mStruWalkerControl.View3DControl.CurrentUserTool;
                mDockManager.PaneFromControl(mSectioningToolControl).Show();
                mSectioningToolControl.Focus();
                // Each time this branch runs, the installed tool's SectionBox is added to the
                // document's SectioningBoxes; because a new SectioningTool is made on every
                // switch, each switch adds one box.
                mStruWalkerControl.StruWalkerDocument.SectioningBoxes.Add(mSectioningToolControl.SectioningTool.SectionBox);
            }
            else if (((PopupMenuTool)(mToolbarsManager.Tools["Clip"])).Checked)
            {
                if (mClipPlaneToolControl == null)
                {
                    mClipPlaneToolControl = new ClipPlaneToolControl();
                    // On first creation the clip tool is assigned before docking; on later opens
                    // only the assignment in the else branch is needed.
                    mClipPlaneToolControl.ClipPlaneTool = (ClipPlaneTool)mStruWalkerControl.View3DControl.CurrentUserTool;
                    DockToolPanel(mClipPlaneToolControl, DockedLocation.DockedRight, "Clip", StruCadSystemStrings.ClipCaption);
                }
                else
                {
                    mClipPlaneToolControl.ClipPlaneTool = (ClipPlaneTool)mStruWalkerControl.View3DControl.CurrentUserTool;
                }

                mDockManager.PaneFromControl(mClipPlaneToolControl).Show();
                mClipPlaneToolControl.Focus();
            }
            else if (((StateButtonTool)(mToolbarsManager.Tools["CameraPath"])).Checked)
            {
                if (mCameraPathToolControl == null)
                {
                    mCameraPathToolControl = new CameraPathToolControl();
                    mCameraPathToolControl.CameraPathTool = new CameraPathTool(mStruWalkerControl.View3DControl);
                    DockToolPanel(mCameraPathToolControl, DockedLocation.DockedRight, "CameraPath", StruCadSystemStrings.CameraPathCaption);
                }
                // The pane is bound to the tool that View3DControl reports as current.
                mCameraPathToolControl.CameraPathTool = (CameraPathTool)mStruWalkerControl.View3DControl.CurrentUserTool;
                mDockManager.PaneFromControl(mCameraPathToolControl).Show();
                mCameraPathToolControl.Focus();
            }
            else if (((StateButtonTool)(mToolbarsManager.Tools["BIMConnect"])).Checked)
            {
                // The tool is read before the null check because the pane's constructor needs it;
                // UserTool is then set on every open so an existing pane follows the new tool.
                Controls.UserTools.BIMConnectionTool bimConnectionTool = (Controls.UserTools.BIMConnectionTool)mStruWalkerControl.View3DControl.CurrentUserTool;
                if (mBIMConnectToolControl == null)
                {
                    mBIMConnectToolControl = new BIMConnectToolControl(bimConnectionTool);
                    DockToolPanel(mBIMConnectToolControl, DockedLocation.DockedRight, "BIMConnect", BIMConnect.BIMConnectionStrings.BIMConnectCaption);
                }
                mBIMConnectToolControl.UserTool = bimConnectionTool;
                mDockManager.PaneFromControl(mBIMConnectToolControl).Show();
                mBIMConnectToolControl.Focus();
            }
            else if (((StateButtonTool)(mToolbarsManager.Tools["Lights"])).Checked)
            {
                if (mLightsToolControl == null)
                {
                    mLightsToolControl = new LightsToolControl();
                    DockToolPanel(mLightsToolControl, DockedLocation.DockedRight, "Lights", StruCadSystemStrings.LightsCaption);
                }
                // The light tool is given the document's bounding box before the pane is bound to
                // it.
                Box box = mStruWalkerControl.StruWalkerDocument.BoundingBox;
                ((LightTool)(mStruWalkerControl.View3DControl.CurrentUserTool)).ModelBoundingBox = box;
                mDockManager.PaneFromControl(mLightsToolControl).Show();
                mLightsToolControl.LightTool = (LightTool)(mStruWalkerControl.View3DControl.CurrentUserTool);
                mLightsToolControl.Focus();
            }
            else if (((StateButtonTool)(mToolbarsManager.Tools["Materials"])).Checked)
            {
                if (mMaterialsToolControl == null)
                {
                    mMaterialsToolControl = new MaterialsToolControl();
                    DockToolPanel(mMaterialsToolControl, DockedLocation.DockedRight, "Materials", StruCadSystemStrings.MaterialsCaption);
                    // The material combo is filled only once, when the pane is created; the
                    // property grid is refreshed on every open.
                    mMaterialsToolControl.PopulateMaterialCombo();
                }
                mMaterialsToolControl.UpdatePropertyGrid();
                mDockManager.PaneFromControl(mMaterialsToolControl).Show();
                mMaterialsToolControl.Focus();
            }
        }

        /// <summary>
        /// Docks the viewpoint pane on first show, judged by whether the dock manager already has a
        /// pane for the control, then shows and focuses it.
        /// </summary>
        public void ShowViewPointsTool()
        {
            if (mDockManager.PaneFromControl(mViewPointTool) == null)
            {
                DockToolPanel(mViewPointTool, DockedLocation.DockedRight, "ViewPoints", StruCadSystemStrings.ViewPointsCaption);
            }
            mDockManager.PaneFromControl(mViewPointTool).Show();
            mViewPointTool.Focus();
        }

        /// <summary>
        /// Reuses the dock area already at the given location; otherwise it creates one keyed by
        /// the location name plus "Area", for example "DockedRightArea", sized and placed from the
        /// ViewPoints dock settings whichever pane is being docked.
        /// </summary>
        public void DockToolPanel(Control toolPanel, DockedLocation location, String paneKey, String paneCaption)
        {
            DockAreaPane dockArea = StruWalkerBusinessLogic.FindExistingDockArea(mDockManager, location);
            if (dockArea == null)
                dockArea = StruWalkerBusinessLogic.CreateDockAreaPane(mDockManager, location.ToString() + "Area", location, Core.Properties.StruWalkerSettings.Default.ViewPointsDockSize, Core.Properties.StruWalkerSettings.Default.ViewPointsDockPosition);
            StruWalkerBusinessLogic.DockRuntimeControl(toolPanel, dockArea, paneKey, paneCaption, string.Empty);
        }

        /// <summary>
        /// Looks up the dock area at the location and passes it by reference to the undock helper
        /// along with the pane key.
        /// </summary>
        public void UndockToolPanel(DockedLocation location, String paneKey)
        {
            DockAreaPane dockArea = StruWalkerBusinessLogic.FindExistingDockArea(mDockManager, location);
            StruWalkerBusinessLogic.UndockRuntimeControl(ref dockArea, paneKey);
        }

        /// <summary>
        /// Docks the panel only if the dock manager has no pane for it yet, so repeated calls show
        /// the same pane instead of docking it again.
        /// </summary>
        void ShowToolPanel(Control toolPanel, DockedLocation location, String paneKey, String paneCaption)
        {
            // If tool do not already exist.
            if (mDockManager.PaneFromControl(toolPanel) == null)
            {
                DockToolPanel(toolPanel, location, paneKey, paneCaption);
            }

            mDockManager.PaneFromControl(toolPanel).Show();
            toolPanel.Focus();
        }

        #region IStruWalkerFormInterface Members

        /// <summary>
        /// Passes the request to the viewpoint pane and does nothing when that pane is null.
        /// </summary>
        public void ActivateViewPoint(TALLENEX.Applications.StruWalker.Controls.ViewPoints.ViewPoint viewPoint, bool bNew)
        {
            if( mViewPointTool!=null)
                mViewPointTool.ActivateViewPoint(viewPoint, bNew);
        }

        /// <summary>
        /// Sets the ViewPoints ribbon button's Checked state to bEnable; if no StateButtonTool is
        /// registered under that key, nothing changes.
        /// </summary>
        public void EnableViewPointTool(bool bEnable)
        {
            //If the viewpoint tool checkbox is uncheck when the dockablepanel is open 
            //and the user manually closes the panel we have to uncheck the viewpoint checkbox
            var viewPointTool = mToolbarsManager.Tools["ViewPoints"] as StateButtonTool;
            if (viewPointTool != null)
            {
                viewPointTool.Checked = bEnable;
            }
        }

        public void ViewViewPoint(TALLENEX.Applications.StruWalker.Controls.ViewPoints.ViewPoint viewPoint)
        {
            if (mViewPointTool != null)
                mViewPointTool.ViewViewPoint(viewPoint);
        }

        /// <summary>
        /// Turns off the clash tool's isolate-result mode; does nothing when there is no clash
        /// tool.
        /// </summary>
        public void ResetIsolateClashResult()
        {
            if( mClashTool!=null )
                mClashTool.IsolateClashResultActive = false;
        }

        /// <summary>
        /// Tells the clash tool that the viewpoint with this identifier is missing, passing false,
        /// so its result rows can be refreshed after a delete.
        /// </summary>
        public void RefreshResultGridRowsAfterDelete(string identifier)
        {
            if (mClashTool != null)
                mClashTool.MissingViewPoint(identifier, false);
        }

        #endregion

        /// <summary>
        /// Mouse hover follows the Enquire button's checked state, and any tooltip on screen is
        /// hidden so none is left over from the previous state.
        /// </summary>
        private void UpdateMouseHoverState()
        {
            var enquireTool = (StateButtonTool)mToolbarsManager.Tools["Enquire"];
            mStruWalkerControl.View3DControl.MouseHoverEnabled = enquireTool.Checked;
            mStruWalkerControl.HideToolTip();
        }

        /// <summary>
        /// Adds sizes from the minimum to the maximum in steps of 2: with a minimum of 8 and a
        /// maximum of 13, items 8, 10 and 12 are added, and 13 is not, because the next step, 14,
        /// passes the maximum. Items are appended without clearing the list.
        /// </summary>
        private void PopulateFontSizeCombo()
        {
            var fontSizeCombo = mToolbarsManager.Tools["FontSize"] as ComboBoxTool;
            for (Single fontSize = Render.MinimumFontSize;
                 fontSize <= Render.MaximumFontSize;
                 fontSize += 2f)
                fontSizeCombo.ValueList.ValueListItems.Add(new Infragistics.Win.ValueListItem(fontSize.ToString()));
        }

        /// <summary>
        /// Copies the view's current font family and size into the ribbon controls; the change
        /// handlers are detached first so these assignments do not raise them, and reattached
        /// afterwards.
        /// </summary>
        private void PopulateFontSettingsFromView3DControl()
        {
            var fontSizeCombo = mToolbarsManager.Tools["FontSize"] as ComboBoxTool;
            var fontListTool = mToolbarsManager.Tools["FontList"] as FontListTool;

            ((ToolBase)fontListTool).ToolValueChanged -= FontTool_ToolValueChanged;
            ((ToolBase)fontSizeCombo).ToolValueChanged -= FontSizeCombo_ToolValueChanged;

            // If no list item's value equals the view's font family, FirstOrDefault returns null
            // and no item is selected.
            fontListTool.SelectedItem = fontListTool.ValueList.ValueListItems.Cast<Infragistics.Win.ValueListItem>().
                FirstOrDefault(x=>(string)x.DataValue == mStruWalkerControl.View3DControl.CurrentFontFamily);
            fontSizeCombo.Value = mStruWalkerControl.View3DControl.CurrentFontSize;

            ((ToolBase)fontListTool).ToolValueChanged += FontTool_ToolValueChanged;
            ((ToolBase)fontSizeCombo).ToolValueChanged += FontSizeCombo_ToolValueChanged;
        }

        /// <summary>
        /// Uses the key's position in mClipPlaneNames as the index into the document's ClipPlanes,
        /// so both lists must be in the same order.
        /// </summary>
        private void EnableClipPlane(string key)
        {
            var button = mToolbarsManager.Tools[key] as StateButtonTool;
            if (mStruWalkerControl.StruWalkerDocument.ClipPlanes.Count != 0)
            {
                // An unchecked button leaves an Active plane enabled; otherwise Enabled follows
                // the button. Unchecked and Active gives true, unchecked and not Active gives
                // false, and checked gives true.
                if (!button.Checked && mStruWalkerControl.StruWalkerDocument.ClipPlanes[mClipPlaneNames.IndexOf(key)].Active)
                    mStruWalkerControl.StruWalkerDocument.ClipPlanes[mClipPlaneNames.IndexOf(key)].Enabled = true;
                else
                    mStruWalkerControl.StruWalkerDocument.ClipPlanes[mClipPlaneNames.IndexOf(key)].Enabled = button.Checked;

                // Repaints the view so the clip change shows at once.
                mStruWalkerControl.View3DControl.Invalidate();
            }
            else
                button.Checked = false;
        }

        /// <summary>
        /// Loads without a selection result by passing null to the overload that takes one.
        /// </summary>
        public void LoadDocument(string filename, bool importToExistingDocument, bool waitUntilFinished)
        {
            LoadDocument(filename, importToExistingDocument, waitUntilFinished, null);
        }

        /// <summary>
        /// Applies the auto-save settings, then loads with no selection result.
        /// </summary>
        public void LoadDocument(string filename, bool importToExistingDocument, bool waitUntilFinished, bool autoSave, string autoSaveFilename)
        {
            LoadDocument(filename, importToExistingDocument, waitUntilFinished, autoSave, autoSaveFilename, null);
        }

        public void LoadDocument(string filename, bool importToExistingDocument, bool waitUntilFinished, bool autoSave, string autoSaveFilename, ImportSelectionResult? selectionResult)
        {
            // Auto-save is applied only when autoSave is true and the file name is not empty;
            // otherwise the control's existing AutoSave and AutoSaveFileName are left as they
            // were, and false never clears them.
            if (autoSave && autoSaveFilename != string.Empty)
            {
                mStruWalkerControl.AutoSave = autoSave;
                mStruWalkerControl.AutoSaveFileName = autoSaveFilename;
            }

            // prepare the import
            LoadDocument(filename, importToExistingDocument, waitUntilFinished, selectionResult);
        }

        /// <summary>
        /// Every LoadDocument overload ends here; the selection result is unwrapped only when it
        /// has a value, and both calls pass false as the fourth argument.
        /// </summary>
        public void LoadDocument(string filename, bool importToExistingDocument, bool waitUntilFinished, ImportSelectionResult? selectionResult)
        {
            if (selectionResult.HasValue)
                mStruWalkerControl.LoadDocument(filename, importToExistingDocument, waitUntilFinished, false, selectionResult.Value);
            else
                mStruWalkerControl.LoadDocument(filename, importToExistingDocument, waitUntilFinished, false);
        }

        /// <summary>
        /// Passes the whole file array to the control in one call, with false as the fourth
        /// argument as in the single-file loads.
        /// </summary>
        public void LoadDocuments(string[] filenames, bool importToExistingDocument, bool waitUntilFinished)
        {
            // prepare the import
            mStruWalkerControl.LoadDocuments(filenames, importToExistingDocument, waitUntilFinished, false);
        }
    }
}
