/*
 * Keeps the ribbon in step with the 3D walker control. UpdatedRibbonStatesFromControl copies the
 * control's display flags, colours, units, background, camera mode and clash availability onto
 * ribbon tools, which are looked up by string key in mToolbarsManager. SetViewMode works the other
 * way: it pushes a chosen view mode into the camera. OnUserToolChange and
 * UpdateSelectedToolOnRibbon share the mUserToolChanging flag, so neither runs while either is
 * already changing tool check states. Every lookup casts the tool by key, so a renamed key or a
 * tool of a different type throws at runtime.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinGrid;
using TALLENEX.Shared.Graphics3D;
using TALLENEX.Shared.Controls;
using TALLENEX.Shared.StruCad;
using TALLENEX.Applications.StruWalker.Controls;
using TALLENEX.Applications.StruWalker.Controls.UserTools;
using TALLENEX.Shared.Controls.Forms;
using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Utility;

namespace TALLENEX.Applications.StruWalker
{
    public partial class MainStruWalkerForm : BaseRibbonForm, IStruWalkerFormInterface
    {
        #region Ribbon Update methods - Display

        /// <summary>
        /// This method makes sure the Ribbon button states are updated to the control's state.
        /// </summary>
        private void UpdatedRibbonStatesFromControl()
        {
            ((PopupMenuTool)mToolbarsManager.Tools["DisplayGrid"]).Checked = mStruWalkerControl.DisplayGrid;
            ((PopupMenuTool)mToolbarsManager.Tools["DisplayAxes"]).Checked = mStruWalkerControl.DisplayAxes;
            ((StateButtonTool)mToolbarsManager.Tools["DisplayClashes"]).Checked = mStruWalkerControl.DisplayClashes;
            ((StateButtonTool)mToolbarsManager.Tools["DisplayCoG"]).Checked = mStruWalkerControl.DisplayCentreOfGravity;
            ((StateButtonTool)mToolbarsManager.Tools["DisplayShadows"]).Checked = mStruWalkerControl.DisplayShadows;
            ((StateButtonTool)mToolbarsManager.Tools["DisplayGroundPlane"]).Checked = mStruWalkerControl.DisplayGroundPlane;
            ((StateButtonTool)mToolbarsManager.Tools["DisplayTerrain"]).Checked = mStruWalkerControl.DisplayTerrain;
            ((StateButtonTool)mToolbarsManager.Tools["NoGround"]).Checked = !mStruWalkerControl.DisplayGroundPlane && !mStruWalkerControl.DisplayTerrain;
            ((StateButtonTool)mToolbarsManager.Tools["DisplayReflections"]).Checked = mStruWalkerControl.DisplayReflections;
            ((StateButtonTool)mToolbarsManager.Tools["HidePlanes"]).Checked = !mStruWalkerControl.DisplayPlanes;
            ((PopupColorPickerTool)mToolbarsManager.Tools["GroundPlaneColour"]).SelectedColor = mStruWalkerControl.GroundPlaneColor;
            ((PopupColorPickerTool)mToolbarsManager.Tools["GridColour"]).SelectedColor = mStruWalkerControl.GridColor;
            ((PopupColorPickerTool)mToolbarsManager.Tools["AxesColour"]).SelectedColor = mStruWalkerControl.AxesColor;
            ((PopupColorPickerTool)mToolbarsManager.Tools["HighlightColour"]).SelectedColor = mStruWalkerControl.HighlightColor;
            ((PopupColorPickerTool)mToolbarsManager.Tools["EdgeColour"]).SelectedColor = mStruWalkerControl.EdgeColor;
            ((TextBoxTool)mToolbarsManager.Tools["GroundPlaneElevation"]).Text = ((Length)mStruWalkerControl.StruWalkerDocument.GroundPlane.Elevation).ToString(mStruWalkerControl);
            // Units must be refreshed before the Imperial caption check below, because that check
            // reads the Imperial checked state which this call sets.
            UpdateUnitsRibbonStatesFromControl();
            // Clashing

            ((StateButtonTool)mToolbarsManager.Tools["DisplayResultLabels"]).Checked = mStruWalkerControl.DisplayClashResultLabels;
            ((StateButtonTool)mToolbarsManager.Tools["ResultsAlwaysonTop"]).Checked = mStruWalkerControl.ClashResultsAlwaysOnTop;
            // The clash result options stay enabled only while clashes are displayed. Their
            // checked state is still copied above, so they show the right value when they are
            // enabled again.
            mToolbarsManager.Tools["DisplayResultLabels"].SharedProps.Enabled = mStruWalkerControl.DisplayClashes;
            mToolbarsManager.Tools["ResultsAlwaysonTop"].SharedProps.Enabled = mStruWalkerControl.DisplayClashes;
            // The caption is only written when Imperial is checked. In the metric case the caption
            // is left as it was.
            if (((PopupMenuTool)mToolbarsManager.Tools["Imperial"]).Checked)
            {
                mToolbarsManager.Tools["Imperial"].SharedProps.Caption = StruCadSystemStrings.ImperialCaption;
            }

            // Solid and graduated backgrounds also load their colours into the pickers. Any other
            // background type, including null, falls through to the textured button with no colour
            // update.
            if (mStruWalkerControl.Background is SolidBackground)
            {
                SolidBackground bg = (SolidBackground)mStruWalkerControl.Background;
                ((StateButtonTool)mToolbarsManager.Tools["SolidBackground"]).Checked = true;
                ((PopupColorPickerTool)mToolbarsManager.Tools["BackgroundColourPicker"]).SelectedColor = bg.BackgroundColour;
            }
            else if (mStruWalkerControl.Background is GraduatedBackground)
            {
                GraduatedBackground bg = (GraduatedBackground)mStruWalkerControl.Background;
                ((StateButtonTool)mToolbarsManager.Tools["GraduatedBackground"]).Checked = true;
                ((PopupColorPickerTool)mToolbarsManager.Tools["TopColourPicker"]).SelectedColor = bg.TopBackgroundColour;
                ((PopupColorPickerTool)mToolbarsManager.Tools["BottomColourPicker"]).SelectedColor = bg.BottomBackgroundColour;
            }
            else
            {
                ((StateButtonTool)mToolbarsManager.Tools["TexturedBackground"]).Checked = true;
            }

            // With no camera, the view mode buttons and the ViewModeMenu icon are left unchanged.
            // Otherwise a perspective camera in Fly mode maps to Fly, any other perspective camera
            // maps to Perspective, and a non-perspective camera maps to Orthographic.
            if (mStruWalkerControl.View3DControl.Camera != null)
            {
                if (mStruWalkerControl.View3DControl.Camera.IsPerspective)
                {
                    if (mStruWalkerControl.View3DControl.Camera.CameraMode == Camera.ControlMode.Fly)
                    {
                        ((StateButtonTool)mToolbarsManager.Tools["Fly"]).Checked = true;
                        // The view mode menu has a 16 pixel image for its small appearance and a
                        // 24 pixel image for its large one, and both are swapped together so the
                        // two sizes match.
                        mToolbarsManager.Tools["ViewModeMenu"].SharedProps.AppearancesSmall.Appearance.Image = SystemImageHandler.GetImage("Flythrough16");
                        mToolbarsManager.Tools["ViewModeMenu"].SharedProps.AppearancesLarge.Appearance.Image = SystemImageHandler.GetImage("Flythrough24");
                    }
                    else
                    {
                        ((StateButtonTool)mToolbarsManager.Tools["Perspective"]).Checked = true;
                        mToolbarsManager.Tools["ViewModeMenu"].SharedProps.AppearancesSmall.Appearance.Image = SystemImageHandler.GetImage("Perspective16");
                        mToolbarsManager.Tools["ViewModeMenu"].SharedProps.AppearancesLarge.Appearance.Image = SystemImageHandler.GetImage("Perspective24");
                    }
                }
                else
                {
                    ((StateButtonTool)mToolbarsManager.Tools["Orthographic"]).Checked = true;
                    mToolbarsManager.Tools["ViewModeMenu"].SharedProps.AppearancesSmall.Appearance.Image = SystemImageHandler.GetImage("Orthographic16");
                    mToolbarsManager.Tools["ViewModeMenu"].SharedProps.AppearancesLarge.Appearance.Image = SystemImageHandler.GetImage("Orthographic24");
                }
            }

            // DisplayClashes is first disabled and only re-enabled when there is something to
            // show. A document with no models therefore leaves it disabled, even though its
            // checked state was copied earlier.
            mToolbarsManager.Tools["DisplayClashes"].SharedProps.Enabled = false;
            foreach (StruWalkerModel model in mStruWalkerControl.StruWalkerDocument.Models)
            {
                // A model counts if it has clashes of its own or if its parent document has at
                // least one result across all clash jobs. SelectMany flattens those results, and
                // Count() > 0 enumerates them all. The loop stops at the first match.
                if (model.Clashes.Count > 0 || model.ParentDocument.ClashJobs.SelectMany(job => job.Results).Count() > 0)
                {
                    mToolbarsManager.Tools["DisplayClashes"].SharedProps.Enabled = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Imperial is checked only for UnitsOfMeasurement.imperial. The Denominator combo is
        /// enabled only in that case, but its value is always loaded from ImperialPrecision so it
        /// is ready when imperial is chosen.
        /// </summary>
        private void UpdateUnitsRibbonStatesFromControl()
        {
            // Units
            ((PopupMenuTool)mToolbarsManager.Tools["Imperial"]).Checked = mStruWalkerControl.Units == UnitsOfMeasurement.imperial;
            // Denominator holds the imperial fraction precision, so it has no meaning in any other
            // unit system.
            mToolbarsManager.Tools["Denominator"].SharedProps.Enabled = mStruWalkerControl.Units == UnitsOfMeasurement.imperial;
            ((ComboBoxTool)mToolbarsManager.Tools["Denominator"]).Value = mStruWalkerControl.ImperialPrecision;
            ((ComboBoxTool)mToolbarsManager.Tools["DisplayWeight"]).Value = mStruWalkerControl.UnitsOfMass;
        }


        #endregion

        #region Set mode

        /// <summary>
        /// Orthographic and Perspective both put the camera in Orbit mode and differ only in field
        /// of view. Fly uses Fly mode with a perspective field of view. AnimateViews is passed
        /// through to each field of view call. Only the ViewModeMenu icon is changed here, not the
        /// mode buttons' checked state. Any other tool name does nothing.
        /// </summary>
        private void SetViewMode(string toolName)
        {
            switch (toolName)
            {
                case "Orthographic":
                    mStruWalkerControl.View3DControl.SetCameraMode(Shared.Graphics3D.Camera.ControlMode.Orbit);
                    mStruWalkerControl.View3DControl.SetOrthographicFieldOfView(StruWalkerControl.AnimateViews);
                    mToolbarsManager.Tools["ViewModeMenu"].SharedProps.AppearancesSmall.Appearance.Image = SystemImageHandler.GetImage("Orthographic16");
                    mToolbarsManager.Tools["ViewModeMenu"].SharedProps.AppearancesLarge.Appearance.Image = SystemImageHandler.GetImage("Orthographic24");
                    break;
                case "Perspective":
                    mStruWalkerControl.View3DControl.SetCameraMode(Shared.Graphics3D.Camera.ControlMode.Orbit);
                    mStruWalkerControl.View3DControl.SetPerspectiveFieldOfView(StruWalkerControl.AnimateViews);
                    mToolbarsManager.Tools["ViewModeMenu"].SharedProps.AppearancesSmall.Appearance.Image = SystemImageHandler.GetImage("Perspective16");
                    mToolbarsManager.Tools["ViewModeMenu"].SharedProps.AppearancesLarge.Appearance.Image = SystemImageHandler.GetImage("Perspective24");
                    break;
                case "Fly":
                    mStruWalkerControl.View3DControl.SetCameraMode(Shared.Graphics3D.Camera.ControlMode.Fly);
                    mStruWalkerControl.View3DControl.SetPerspectiveFieldOfView(StruWalkerControl.AnimateViews);
                    mToolbarsManager.Tools["ViewModeMenu"].SharedProps.AppearancesSmall.Appearance.Image = SystemImageHandler.GetImage("Flythrough16");
                    mToolbarsManager.Tools["ViewModeMenu"].SharedProps.AppearancesLarge.Appearance.Image = SystemImageHandler.GetImage("Flythrough24");
                    break;
            }
        }

        /// <summary>
        /// Nothing happens if a tool change is already in progress. Clearing only takes place when
        /// Select, Clip or Measure is currently checked; otherwise the ribbon is left as it is and
        /// only the control is updated. For example, selectedKey "Clip" with Select checked
        /// unchecks the selected option-set button, Select and Measure, and leaves Clip as it is.
        /// Any other key unchecks all three.
        /// </summary>
        private void OnUserToolChange(String selectedKey)
        {
            if (mUserToolChanging == true)
            {
                return;
            }

            // Raised before any Checked assignment so that changes made here cannot run this
            // method again, or UpdateSelectedToolOnRibbon, part way through.
            mUserToolChanging = true;
            if (((PopupMenuTool)mToolbarsManager.Tools["Select"]).Checked == true || ((PopupMenuTool)mToolbarsManager.Tools["Clip"]).Checked == true || ((PopupGalleryTool)mToolbarsManager.Tools["Measure"]).Checked == true)
            {
                if (selectedKey == "Select")
                {
                    // Select, Clip and Measure are separate from the UserToolsSet option set, so
                    // its selected state button has to be unchecked by hand. `as` yields null when
                    // nothing is selected or the selection is not a StateButtonTool, hence the
                    // check.
                    StateButtonTool tool = mToolbarsManager.OptionSets["UserToolsSet"].SelectedTool as StateButtonTool;
                    if (tool != null)
                    {
                        tool.Checked = false;
                    }

                    ((PopupMenuTool)mToolbarsManager.Tools["Clip"]).Checked = false;
                    ((PopupGalleryTool)mToolbarsManager.Tools["Measure"]).Checked = false;
                }
                else if (selectedKey == "Clip")
                {
                    StateButtonTool tool = mToolbarsManager.OptionSets["UserToolsSet"].SelectedTool as StateButtonTool;
                    if (tool != null)
                    {
                        tool.Checked = false;
                    }

                    ((PopupMenuTool)mToolbarsManager.Tools["Select"]).Checked = false;
                    ((PopupGalleryTool)mToolbarsManager.Tools["Measure"]).Checked = false;
                }
                else if (selectedKey == "Measure")
                {
                    StateButtonTool tool = mToolbarsManager.OptionSets["UserToolsSet"].SelectedTool as StateButtonTool;
                    if (tool != null)
                    {
                        tool.Checked = false;
                    }

                    ((PopupMenuTool)mToolbarsManager.Tools["Select"]).Checked = false;
                    ((PopupMenuTool)mToolbarsManager.Tools["Clip"]).Checked = false;
                }
                else
                {
                    ((PopupMenuTool)mToolbarsManager.Tools["Select"]).Checked = false;
                    ((PopupMenuTool)mToolbarsManager.Tools["Clip"]).Checked = false;
                    ((PopupGalleryTool)mToolbarsManager.Tools["Measure"]).Checked = false;
                }
            }

            // The guard is lowered before UpdateSelectedToolFromRibbon, so that call runs with the
            // guard open.
            mUserToolChanging = false;

            // update control
            UpdateSelectedToolFromRibbon();
        }

        /// <summary>
        /// Mirrors the control's current user tool onto the ribbon by matching its exact runtime
        /// type. Because the match uses == on Type, a subclass of a listed tool falls to the final
        /// else and shows RotateView. Select and Clip are unchecked up front, and only their own
        /// branches check them again.
        /// </summary>
        private void UpdateSelectedToolOnRibbon()
        {
            if (mUserToolChanging == true)
            {
                return;
            }

            mUserToolChanging = true;
            ((PopupMenuTool)mToolbarsManager.Tools["Select"]).Checked = false;
            ((PopupMenuTool)mToolbarsManager.Tools["Clip"]).Checked = false;
            // CurrentUserTool must not be null here, because GetType on null throws.
            Type type = mStruWalkerControl.View3DControl.CurrentUserTool.GetType();
            if (type == typeof(MeasureTool))
            {
                ((PopupGalleryTool)mToolbarsManager.Tools["Measure"]).Checked = true;
            }
            else if (type == typeof(AnnotateTool))
            {
                ((StateButtonTool)mToolbarsManager.Tools["Annotate"]).Checked = true;
            }
            else if (type == typeof(MarkUpTool))
            {
                ((StateButtonTool)mToolbarsManager.Tools["MarkUp"]).Checked = true;
            }
            else if (type == typeof(MoveTool))
            {
                ((StateButtonTool)mToolbarsManager.Tools["MoveModel"]).Checked = true;
            }
            else if (type == typeof(SectioningTool))
            {
                ((StateButtonTool)mToolbarsManager.Tools["Sectioning"]).Checked = true;
            }
            else if (type == typeof(RotateTool))
            {
                ((StateButtonTool)mToolbarsManager.Tools["RotateView"]).Checked = true;
            }
            else if (type == typeof(ZoomTool))
            {
                ((StateButtonTool)mToolbarsManager.Tools["Zoom"]).Checked = true;
            }
            else if (type == typeof(PanTool))
            {
                ((StateButtonTool)mToolbarsManager.Tools["PanView"]).Checked = true;
            }
            else if (type == typeof(SelectionMultiPurpose))
            {
                // The multipurpose selection tool appears as Enquire when the control's
                // EnquireEnabled is set, and as the Select menu otherwise.
                if (mStruWalkerControl.EnquireEnabled == true)
                {
                    ((StateButtonTool)mToolbarsManager.Tools["Enquire"]).Checked = true;
                }
                else
                {
                    ((PopupMenuTool)mToolbarsManager.Tools["Select"]).Checked = true;
                }

                StateButtonTool tool = mToolbarsManager.OptionSets["UserToolsSet"].SelectedTool as StateButtonTool;
                if (tool != null)
                {
                    tool.Checked = false;
                }
            }
            else if (type == typeof(TargetCameraTool))
            {
                ((StateButtonTool)mToolbarsManager.Tools["CentreView"]).Checked = true;
            }
            else if (type == typeof(WindowInTool))
            {
                ((StateButtonTool)mToolbarsManager.Tools["WindowZoom"]).Checked = true;
            }
            else if (type == typeof(ClipPlaneTool))
            {
                ((StateButtonTool)mToolbarsManager.Tools["CrossSelect"]).Checked = false;
                ((StateButtonTool)mToolbarsManager.Tools["WindowSelect"]).Checked = false;
                ((PopupMenuTool)mToolbarsManager.Tools["Clip"]).Checked = true;
            }
            else if (type == typeof(CameraPathTool))
            {
                ((StateButtonTool)mToolbarsManager.Tools["CameraPath"]).Checked = true;
            }
            else if (type == typeof(LightTool))
            {
                ((StateButtonTool)mToolbarsManager.Tools["Lights"]).Checked = true;
            }
            else if (type == typeof(MaterialsTool))
            {
                ((StateButtonTool)mToolbarsManager.Tools["Materials"]).Checked = true;
            }
            else if (type == typeof(BIMConnectionTool))
            {
                ((StateButtonTool)mToolbarsManager.Tools["BIMConnect"]).Checked = true;
            }
            else if (type == typeof(SelectionWindowTool))
            {
                // The `as` cast cannot yield null here, since the branch already matched
                // SelectionWindowTool. Cross maps to CrossSelect, and any other SelectType maps to
                // WindowSelect.
                if ((mStruWalkerControl.View3DControl.CurrentUserTool as SelectionWindowTool).SelectType == Shared.Graphics3D.UserTool.Selection.Cross)
                {
                    ((StateButtonTool)mToolbarsManager.Tools["CrossSelect"]).Checked = true;
                }
                else
                {
                    ((StateButtonTool)mToolbarsManager.Tools["WindowSelect"]).Checked = true;
                }
            }
            else
            {
                ((StateButtonTool)mToolbarsManager.Tools["RotateView"]).Checked = true;
            }
            ((StateButtonTool)mToolbarsManager.Tools["Create Weld"]).Checked = (type == typeof(WeldTool));
            // The weld button above is set apart from the type chain, so it is unchecked for every
            // type except WeldTool. Pane visibility is refreshed while the guard is still raised,
            // and the guard is lowered last.
            UpdatePaneVisibility();
            mUserToolChanging = false;
        }
        #endregion
    }
}
