/*
 * Adds welding, export and ribbon-mode behaviour to the main form, plus the static tool and help
 * tables the form uses. Two draw handlers paint welding overlays: coordinate systems at template
 * part placements, and approach and profile vectors for visible welds. Other methods show and hide
 * the docked weld-grid and part-order panels, export the current welding assembly to files picked
 * in a save dialog, and keep the Undo and Redo buttons in step with the welding command manager. A
 * ribbon handler confirms or cancels leaving the Welding or Compare tab. Most of these methods
 * share mAssemblyWelding, mStruWalkerControl, mDockManager and mToolbarsManager, and mostly expect
 * a welding session to exist.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using TALLENEX.Applications.StruWalker.Controls;
using TALLENEX.Applications.StruWalker.Controls.AWS;
using TALLENEX.Applications.StruWalker.Controls.Clash;
using TALLENEX.Applications.StruWalker.Controls.Welding;
using TALLENEX.Shared.Controls;
using TALLENEX.Shared.Controls.Forms;
using TALLENEX.Shared.DatabaseAccess;
using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Graphics3D;
using TALLENEX.Shared.Imports;
using TALLENEX.Shared.Utility;
using Infragistics.Win;
using Infragistics.Win.Printing;
using Infragistics.Win.SupportDialogs;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Ionic.Zip;
using Microsoft.Win32;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;
using StruCad = TALLENEX.Shared.StruCad;

namespace TALLENEX.Applications.StruWalker
{
    public partial class MainStruWalkerForm : BaseRibbonForm, IStruWalkerFormInterface
    {
        /// <summary>
        /// Draws one coordinate-system marker for each template assembly part of the active welding
        /// session, and draws nothing when there is no session. The drawing sits between a Disable
        /// call and an Enable call that take the same state constant, so the renderer's depth state
        /// is put back once the markers are drawn. It reports Completed in every case.
        /// </summary>
        private View3DControl.DrawResult DrawAssemblyPlacements(View3DControl view3DControl)
        {
            if (mAssemblyWelding != null)
            {
                Render.Impl.DisableDepthStencilState(
                    RenderConst.DepthStencilState.DepthStencilState_DepthEnableOff_MaskEnableOff_StencilDisable);
                {
                    foreach (var entity in mAssemblyWelding.GetTemplateAssemblyParts())
                    {
                        // Takes the origin from the entity transform's translation and the axes
                        // from its 3x3 matrix part, so each marker shows where the part sits and
                        // which way it faces.
                        var coordSys = new CoordinateSystem
                            {Origin = entity.EntityTransform.Translation, Axes = entity.EntityTransform.Matrix3};
                        Render.Impl.DrawCoordinateSystem(coordSys);
                    }
                }
                Render.Impl.EnableDepthStencilState(
                    RenderConst.DepthStencilState.DepthStencilState_DepthEnableOff_MaskEnableOff_StencilDisable);
            }

            return View3DControl.DrawResult.Completed;
        }

        /// <summary>
        /// Adds or removes the weld-vector draw handler on the 3D view. Each call with true adds
        /// one more subscription and each call with false removes one, so callers should pair them.
        /// Invalidate makes the change show up at once instead of on the next repaint.
        /// </summary>
        private void DisplayWeldApproachVectors(bool display)
        {
            if (display)
            {
                mStruWalkerControl.View3DControl.DrawEvent += DrawAssemblyWeldApproachVectors;
            }
            else
            {
                mStruWalkerControl.View3DControl.DrawEvent -= DrawAssemblyWeldApproachVectors;
            }

            mStruWalkerControl.View3DControl.Invalidate();
        }

        /// <summary>
        /// Draw handler for weld overlays. It does nothing unless a welding session, a current
        /// assembly and that assembly's entity list all exist. Otherwise every weld entity that is
        /// not hidden draws its leg approach and profile vectors, and parts of the model are
        /// skipped.
        /// </summary>
        private View3DControl.DrawResult DrawAssemblyWeldApproachVectors(View3DControl view3DControl)
        {
            if (mAssemblyWelding != null)
                if (mAssemblyWelding.CurrentAssembly != null)
                    if (mAssemblyWelding.CurrentAssembly.Entities != null)
                    {
                        // Works out once per draw whether anything is selected, and passes the
                        // same flag to every weld drawn in this pass.
                        var partsSelected = mStruWalkerControl.GetSelectedEntities().Count() > 0;
                        foreach (var entity in mAssemblyWelding.CurrentAssembly.Entities)
                        {
                            if (entity.Type == Entity.ElementType.Weld)
                                if (!entity.Hidden)
                                {
                                    // The ElementType test is what picks out welds here. The cast
                                    // assumes that every entity marked as a weld is a Weld object.
                                    var weld = entity as Weld;
                                    weld.DrawLegApproachAndProfileVectors(partsSelected);
                                }
                        }
                    }

            return View3DControl.DrawResult.Completed;
        }

        /// <summary>
        /// Maps a tool key to a help page number. Keys are matched exactly and are case-sensitive
        /// under the default comparer. A duplicate key in this initializer would throw when the
        /// type is initialized, so a new entry needs a key that is not already in the table.
        /// </summary>
        public static readonly Dictionary<string, int> HelpPageLookups = new Dictionary<string, int>
        {
            {"RotateView", 90002},
            {"PanView", 90003},
            {"Zoom", 90004},
            {"FitView", 90005},
            {"CentreView", 90006},
            {"WindowZoom", 90007},
            {"SnapsPopupMenu", 90008},
            {"IsoView", 90009},
            {"Iso2View", 90010},
            {"Iso3View", 90011},
            {"Iso4View", 90012},
            {"PlanView", 90013},
            {"FrontView", 90014},
            {"BackView", 90015},
            {"LeftView", 90016},
            {"RightView", 90017},
            {"ViewModeMenu", 90018},
            {"Orthographic", 90019},
            {"Perspective", 90020},
            {"Fly", 90021},
            {"Select", 90022},
            {"CrossSelect", 90023},
            {"WindowSelect", 90024},
            {"Annotate", 90025},
            {"Measure", 90026},
            {"Clip", 90027},
            {"MoveModel", 90028},
            {"Materials", 9000029},
            {"Lights", 90030},
            {"CameraPath", 90031},
            {"MarkUp", 900217},
            {"Enquire", 90032},
            {"Screenshots", 90033},
            {"TakeScreenshot", 90034},
            {"EmailScreenshot", 90035},
            {"FullScreen", 90036},
            {"ShowAll", 90037},
            {"AllEdges", 90038},
            {"AllFaces", 90039},
            {"AllEdgesandFaces", 90040},
            {"AllHidden", 90041},
            {"Transparency", 90042},
            {"DisplayAxes", 90043},
            {"DisplayClashes", 90044},
            {"DisplayCoG", 90045},
            {"AxesColour", 90046},
            {"EdgeColour", 90047},
            {"HighlightColour", 90048},
            {"FontList", 90049},
            {"FontSize", 90050},
            {"DefaultFont", 90051},
            {"Imperial", 90052},
            {"DisplayWeight", 90053},
            {"Denominator", 90054},
            {"DisplayShadows", 90055},
            {"BackgroundType", 90056},
            {"SolidBackground", 90057},
            {"GraduatedBackground", 90058},
            {"TexturedBackground", 90059},
            {"BackgroundColourPicker", 90060},
            {"TopColourPicker", 90061},
            {"BottomColourPicker", 90062},
            {"BackgroundGallery", 90063},
            {"GroundPlaneType", 90064},
            {"NoGround", 90065},
            {"DisplayGroundPlane", 90066},
            {"DisplayTerrain", 90067},
            {"GroundPlaneElevation", 90068},
            {"GroundPlaneColour", 90069},
            {"RegenerateTerrain", 90070},
            {"DisplayReflections", 90071},
            {"ShowGridPanel", 90072},
            {"SelectedModel", 90073},
            {"DisplayGrid", 90074},
            {"GridLevel", 90075},
            {"GridColour", 90076},
            {"SequenceAttribute", 90077},
            {"ErectionSequence", 90078},
            {"PauseErectionSequence", 90079},
            {"AnimationSpeed", 90080},
            {"ColorByAttribute", 90081},
            {"ColorLegend", 90082},
            {"ColorGradient", 90083},
            {"RestoreColors", 90084},
            {"FindByAttribute", 90085},
            {"EnquireAttributes", 90086},
            {"UserAttributes", 90087},
            {"ImportStruWalkerModel", 90100},
            {"SaveStruWalkerModelToFile", 90101},
            {"PrintStruWalkerModel", 90102},
            {"QuickPrintStruWalkerModel", 90103},
            {"PrintPreviewStruWalkerModel", 90104},
            {"Load", 90105},
            {"LoadStruWalkerModel", 90106},
            {"LoadDrawing", 90107},
            {"About", 90095},
            {"Options", 90108},
            {"Exit", 90109},
            {"BuyNow", 90110},
            {"Activate", 90111},
            {"FitViewToSelection", 90200},
            {"Isolate", 90201},
            {"HighlightShopFittings", 90202},
            {"ShowCentresOfGravity", 90203},
            {"Visibility", 90204},
            {"SelectionEdges", 90205},
            {"SelectionFaces", 90206},
            {"SelectionEdgesandFaces", 90207},
            {"SelectionHidden", 90208},
            {"EntityTransparency", 90209},
            {"SelectedDisplayColour", 90210},
            {"ShowShaftDrawings", 90211},
            {"ShowDrawings", 90212},
            {"ShowFittingDrawings", 90213},
            {"ShowAssemblyDrawings", 90214},
            {"FileAttachments", 90215},
            {"EditAttributes", 90216}
        };

        /// <summary>
        /// Attribute key names that are exposed publicly so that other code can refer to them
        /// instead of repeating the strings.
        /// </summary>
        public static readonly string StruMISAssemblyIDKey = "StruMISAssemblyID";
        public static readonly string StruMISMarkIDKey = "StruMISMarkID";
        public static readonly string StruMISMarkItemIDKey = "StruMISMarkItemID";
        public static readonly int ComboButtonSpaceWidth = 24;

        private static readonly Size DefaultToolPanelDockSize = new Size(300, 300);

        /// <summary>
        /// A static field, so its value is shared by every instance of the form in the process.
        /// </summary>
        public static bool DeveloperMode = false;

        /// <summary>
        /// Tool keys in the free group. List lookups are linear and tolerate duplicate entries,
        /// which this list has, since SelectedDisplayColour appears twice.
        /// </summary>
        private static readonly List<string> FreeToolKeys = new List<string>
        {
            "SaveStruWalkerModelToFile",
            "PrintPreviewStruWalkerModel",
            "PrintStruWalkerModel",
            "FitView",
            "IsoView",
            "Iso2View",
            "Iso3View",
            "Iso4View",
            "PlanView",
            "FrontView",
            "LeftView",
            "BackView",
            "RightView",
            "Enquire",
            "RotateView",
            "Zoom",
            "PanView",
            "Select",
            "WindowSelect",
            "CrossSelect",
            "Measure",
            "CentreView",
            "WindowZoom",
            "Orthographic",
            "Perspective",
            "Fly",
            "SelectionHidden",
            "SelectionEdges",
            "SelectionFaces",
            "SelectionEdgesandFaces",
            "SelectedDisplayColour",
            "Isolate",
            "FitViewToSelection",
            "ShowDrawings",
            "ShowShaftDrawings",
            "ShowFittingDrawings",
            "ShowAssemblyDrawings",
            "ShowCamFile",
            "DisplayGrid",
            "DisplayAxes",
            "DisplayClashes",
            "SolidBackground",
            "GraduatedBackground",
            "AllEdges",
            "AllFaces",
            "AllEdgesandFaces",
            "AllHidden",
            "NoGround",
            "HighlightShopFittings",
            "DefaultFont",
            "Imperial",
            "MostRecentList",
            "HidePlanes",
            "EnquireEntities",
            "SelectAssembly",
            "ResetView",
            "Help",
            "SnapsPopupMenu",
            "ViewModeMenu",
            "ShowAll",
            "BackgroundType",
            "GroundPlaneType",
            "PrintMenu",
            "Visibility",
            "FindMenu",
            "DisplayWeight",
            "Denominator",
            "SelectedModel",
            "BackgroundColourPicker",
            "TopColourPicker",
            "BottomColourPicker",
            "HighlightColour",
            "EdgeColour",
            "SelectedDisplayColour",
            "GridColour",
            "AxesColour",
            "FontColour",
            "Transparency",
            "EdgeTransparency",
            "EntityTransparency",
            "EntityEdgeTransparency",
            "FindByAttribute"
        };

        /// <summary>
        /// Tool keys in the lite group. DisplayClashes appears in both this list and the free list.
        /// </summary>
        private static readonly List<string> LiteToolKeys = new List<string>
        {
            "BIMShare",
            "Lights",
            "Materials",
            "Clash",
            "DisplayClashes",
            "DisplayShadows",
            "TexturedBackground",
            "DisplayTerrain",
            "DisplayReflections",
            "ShowGanttChartPanel",
            "BIMShareTool"
        };

        /// <summary>
        /// Builds the options file path under the machine-wide common application data folder, so
        /// all users share one settings file. The inner folder string ends in a backslash, and the
        /// outer Combine then adds the file name to it.
        /// </summary>
        private static readonly string SettingsFilePath = Path.Combine(
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                "Northgate Systems\\BIMReview\\"), "BIMReviewOptions.xml");

        /// <summary>
        /// Returns false when the weld grid has not been created yet, when there is no dock
        /// manager, or when the control is not in any dock pane. Otherwise it returns the pane's
        /// current visibility.
        /// </summary>
        public bool IsWeldPanelShown()
        {
            var isShown = false;

            if (mAssemblyWeldGridControl != null && mDockManager != null)
                if (mDockManager.PaneFromControl(mAssemblyWeldGridControl) != null)
                {
                    isShown = mDockManager.PaneFromControl(mAssemblyWeldGridControl).IsVisible;
                }

            return isShown;
        }

        /// <summary>
        /// Exports the current welding assembly as AWS XML. The export always uses millimetres
        /// whatever the display units are. If the dialog is cancelled, no file is written. Both the
        /// dialog and the export expect mAssemblyWelding to be set.
        /// </summary>
        private void ExportAWSFile()
        {
            using (var saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Filter = "AWS-XML File (*.xml)|*.xml";
                var result = saveFileDialog.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    var awsExport = new AwsExport();
                    awsExport.Export(UnitsOfMeasurement.Millimetres, mAssemblyWelding.CurrentAssembly, mAssemblyWelding,
                        saveFileDialog.FileName);
                }
            }
        }

        /// <summary>
        /// Writes layout marking for the current assembly in the viewer's current units and
        /// imperial precision. The assembly is given both to the constructor and to the export
        /// call.
        /// </summary>
        private void ExportLayoutMarking()
        {
            using (var saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Filter = "NC File (*.nc1)|*.nc1";
                var result = saveFileDialog.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    var layoutMarking = new LayoutMarking(mAssemblyWelding.CurrentAssembly);
                    layoutMarking.ExportWeldLayoutMarking(mStruWalkerControl.Units, mStruWalkerControl.ImperialPrecision,
                        mAssemblyWelding.CurrentAssembly,
                        saveFileDialog.FileName);
                }
            }
        }

        /// <summary>
        /// Writes weld and layout marking for the current assembly to the chosen file. It then
        /// hands that file to the parent form's CAM file viewer.
        /// </summary>
        private void ExportWeldMarkingFile()
        {
            using (var saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Filter = "NC File (*.nc1)|*.nc1";
                var result = saveFileDialog.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    var weldMarkingExport = new WeldMarkingDSTVExport();
                    weldMarkingExport.ExportWeldAndLayoutMarking(mStruWalkerControl.Units,
                        mStruWalkerControl.ImperialPrecision,
                        mAssemblyWelding.CurrentAssembly, saveFileDialog.FileName);
                    // Only files that exist are opened in the viewer, so an export that wrote
                    // nothing opens no preview.
                    if (File.Exists(saveFileDialog.FileName))
                    {
                        // If the parent form does not implement the form interface, the cast gives
                        // null and the null-conditional call below skips the preview quietly.
                        var form = mStruWalkerControl.ParentForm as IStruWalkerFormInterface;
                        form?.ShowCamFile(saveFileDialog.FileName);
                    }
                }
            }
        }

        /// <summary>
        /// Showing the panel does nothing while the trial has expired. On the first show the grid
        /// control is created, docked at the bottom and filled with data. Later shows reuse the
        /// same control and pane without filling it again. The hide branch expects the panel to
        /// have been created by an earlier show.
        /// </summary>
        private void ShowWeldPanel(bool show)
        {
            if (show)
            {
                if (LicenseState != LicenseChecker.LicenseState.TrialExpired)
                {
                    if (mAssemblyWeldGridControl == null)
                    {
                        mAssemblyWeldGridControl = new AssemblyWeldGridControl(mStruWalkerControl, mCommandManager);

                        DockToolPanel(mAssemblyWeldGridControl, DockedLocation.DockedBottom, "AssemblyWeldGrid",
                            StruCad.StruCadSystemStrings.AssembliesCaption);
                        mAssemblyWeldGridControl.PopulateDataSource();
                    }
                    mDockManager.PaneFromControl(mAssemblyWeldGridControl).Show();
                    mAssemblyWeldGridControl.Focus();
                    // Removing the handler before adding it keeps exactly one RefreshModelGrid
                    // subscription, however many times the panel is shown.
                    mAssemblyWeldGridControl.OnModelChange -= RefreshModelGrid;
                    mAssemblyWeldGridControl.OnModelChange += RefreshModelGrid;
                    mAssemblyWeldGridControl.OnShowWeldPanel();
                }
            }
            else
            {
                mAssemblyWeldGridControl.OnHideWeldPanel();
                mDockManager.PaneFromControl(mAssemblyWeldGridControl).Close();
            }
        }

        /// <summary>
        /// Keeps the Undo Welding and Redo Welding buttons in step with the welding command
        /// manager, and puts the caption of the next undo or redo into each tooltip. A disabled
        /// button keeps whatever tooltip it had before, because only the enabled branch sets the
        /// text.
        /// </summary>
        private void OnCommandEvent(object sender, EventArgs e)
        {
            // Handle Undo buttons
            var undoButton = mToolbarsManager.Tools["Undo Welding"];
            if (mAssemblyWelding.CommandManager.CanUndo)
            {
                undoButton.SharedProps.Enabled = true;
                undoButton.SharedProps.ToolTipTitle = "Undo";
                undoButton.SharedProps.ToolTipText = mAssemblyWelding.CommandManager.UndoCaption;
            }
            else
            {
                undoButton.SharedProps.Enabled = false;
            }

            // Handle Redo buttons
            var redoButton = mToolbarsManager.Tools["Redo Welding"];
            if (mAssemblyWelding.CommandManager.CanRedo)
            {
                redoButton.SharedProps.Enabled = true;
                redoButton.SharedProps.ToolTipTitle = "Redo";
                redoButton.SharedProps.ToolTipText = mAssemblyWelding.CommandManager.RedoCaption;
            }
            else
            {
                redoButton.SharedProps.Enabled = false;
            }
        }

        /// <summary>
        /// Moves focus to the 3D view before undoing. After each undo it clears the weld control's
        /// pending input, since that input may refer to state the undo has just changed. It does
        /// nothing when there is no welding session.
        /// </summary>
        private void UndoWelding()
        {
            if (mAssemblyWelding != null)
            {
                mStruWalkerControl.View3DControl.Focus();
                mAssemblyWelding.CommandManager.Undo();
                mWeldControl.WeldInputData = null;
            }
        }

        /// <summary>
        /// The same steps as UndoWelding, but for redo: focus the view, redo, then clear the
        /// pending weld input.
        /// </summary>
        private void RedoWelding()
        {
            if (mAssemblyWelding != null)
            {
                mStruWalkerControl.View3DControl.Focus();
                mAssemblyWelding.CommandManager.Redo();
                mWeldControl.WeldInputData = null;
            }
        }

        /// <summary>
        /// Showing the panel creates it and docks it on the right the first time. Every show
        /// unchecks the Create Weld button and initializes the panel again from the current welding
        /// session. Hiding the panel saves its changes before the pane closes, so changes made in
        /// the panel are kept when it is hidden.
        /// </summary>
        private void DoPartOrder(bool show)
        {
            if (show)
            {
                if (mPartOrderControl == null)
                {
                    mPartOrderControl = new PartOrderControl();

                    DockToolPanel(mPartOrderControl, DockedLocation.DockedRight, "PartOrderControl",
                        StruCad.StruCadSystemStrings.PartOrderCaption);
                }

                mDockManager.PaneFromControl(mPartOrderControl).Show();
                mPartOrderControl.Focus();

                var weldButton = (StateButtonTool) mToolbarsManager.Tools["Create Weld"];
                weldButton.Checked = false;

                mPartOrderControl.Initialize(mAssemblyWelding);
            }
            else
            {
                mPartOrderControl.SaveChanges();
                mDockManager.PaneFromControl(mPartOrderControl).Close();
            }
        }

        /// <summary>
        /// Runs before the ribbon changes tab, and SelectedTab is still the tab being left. Leaving
        /// the Welding tab asks for confirmation: Yes closes the welding environment, and No
        /// cancels the switch. If the current tab is not Welding but a welding session still
        /// exists, that session is closed without asking, the current tab is hidden and the form
        /// repaints. Otherwise, leaving the Compare tab asks for confirmation in the same way. For
        /// example, a user on Welding who clicks another tab and answers No stays on Welding.
        /// </summary>
        private void MdiParentManager_BeforeRibbonTabSelected(object sender, BeforeRibbonTabSelectedEventArgs e)
        {
            if (mToolbarsManager.MdiParentManager != null &&
                mToolbarsManager.MdiParentManager.Ribbon.SelectedTab != null &&
                mToolbarsManager.MdiParentManager.Ribbon.SelectedTab.UnderlyingTab != null &&
                mToolbarsManager.MdiParentManager.Ribbon.SelectedTab.UnderlyingTab.Key == "Welding")
            {
                if (MessageBox.Show(StruCad.StruCadSystemStrings.LeaveAssemblyWeldingCaption,
                        StruCad.StruCadSystemStrings.WarningCaption, MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    if (mAssemblyWelding != null)
                    {
                        CloseWeldingEnvironment();
                    }
                }
                else
                {
                    e.Cancel = true;
                    return;
                }
            }
            else if (mAssemblyWelding != null)
            {
                if (mToolbarsManager.MdiParentManager != null)
                    if (mToolbarsManager.MdiParentManager.Ribbon.SelectedTab != null)
                    {
                        CloseWeldingEnvironment();
                        mToolbarsManager.MdiParentManager.Ribbon.SelectedTab.Visible = false;
                        Refresh();
                    }
            }
            else
            {
                if (mToolbarsManager.MdiParentManager != null)
                    if (mToolbarsManager.MdiParentManager.Ribbon.SelectedTab != null)
                        if (mToolbarsManager.MdiParentManager.Ribbon.SelectedTab.UnderlyingTab != null)
                            if (mToolbarsManager.MdiParentManager.Ribbon.SelectedTab.UnderlyingTab.Key ==
                                "Compare")
                            {
                                if (MessageBox.Show(StruCad.StruCadSystemStrings.LeaveComparisonModeCaption,
                                        StruCad.StruCadSystemStrings.WarningCaption,
                                        MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Warning) == DialogResult.Yes)
                                {
                                    CloseComparisonEnvironment();
                                }
                                else
                                {
                                    e.Cancel = true;
                                }
                            }
            }
        }

        /// <summary>
        /// Delete removes the selected welds. Setting Handled stops the key from being processed
        /// further, and every other key is passed through unchanged.
        /// </summary>
        private void View3DOpenGLControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                e.Handled = true;
                DeleteSelectedWelds();
            }
        }
    }
    /// <summary>
    /// Event data that carries the print document being raised. The property can be set, so a
    /// handler can replace the document.
    /// </summary>
    public class PrintDocumentEventArgs : EventArgs
    {
        public PrintDocumentEventArgs(UltraPrintDocument printDocument)
        {
            Document = printDocument;
        }

        public UltraPrintDocument Document { get; set; }
    }

    /// <summary>
    /// A FileLoadException that has only a private constructor, so only code inside this class can
    /// create an instance.
    /// </summary>
    internal class MyFileLoadException : FileLoadException
    {
        private MyFileLoadException()
        {
        }

        /// <summary>
        /// Exposes the exception's HResult through a read-only property.
        /// </summary>
        public int Result
        {
            get { return HResult; }
        }
    }
}
