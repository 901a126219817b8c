/*
 * Reacts to clicks on the main form's toolbar and ribbon tools by switching on the clicked tool's
 * key string. Most cases forward to the 3D viewer control held in mStruWalkerControl, or to helper
 * methods elsewhere in this partial form. Other cases read the Checked state of tools through
 * mToolbarsManager.Tools so that viewer properties follow the buttons. Docked panels such as
 * clash, viewpoints, model data, drawings and Gantt chart are created on first use, then shown or
 * closed as their toggle changes. Demo license mode stops several panels and exports from opening.
 * After the switch the form is brought to front, whether a case matched or not, unless a case
 * throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinDock;
using TALLENEX.Shared.Controls;
using TALLENEX.Shared.Controls.Forms;
using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Graphics3D;
using TALLENEX.Shared.Graphics3D.Scene;
using TALLENEX.Applications.StruWalker.Forms;
using TALLENEX.Shared.Imports;
using TALLENEX.Applications.StruWalker.Controls;
using TALLENEX.Applications.StruWalker.Controls.Welding;
using TALLENEX.Shared.StruCad;
using System.IO;

using TALLENEX.Applications.StruWalker.Controls.WeldMarking;
using StandardView = TALLENEX.Shared.Graphics3D.Camera.StandardView;

namespace TALLENEX.Applications.StruWalker
{
	public partial class MainStruWalkerForm
	{

		/// <summary>
		/// Handler for the toolbars manager's tool click event. Each case ends with break, which
		/// only leaves the switch, so the closing BringToFront still runs after early exits such as
		/// the demo-mode checks.
		/// </summary>
		private void ToolbarsManager_ToolClick(object sender, ToolClickEventArgs e)
		{
			switch (e.Tool.Key)
			{
				case "ImportStruWalkerModel":
					// Uses the same loader as LoadStruWalkerModel and LoadModel, but passes true
					// as the first argument where those cases pass false.
					LoadDocument(true,false,"",false);
					break;

                case "SaveStruWalkerModelToFile":
                    mStruWalkerControl.SaveModel(true);
                    break;

                case "BIMShare":
                    CreateBIMShare();
                    break;

                case "PrintPreviewStruWalkerModel":
                    // Listeners are told before the screenshot is taken, so they can change the
                    // view first.
                    if (BeforePrintPreviewOpen != null)
                        BeforePrintPreviewOpen(this, new EventArgs());

                    // The preview is shown through the shell's print preview service. Without a
                    // shell that implements IShellInterface, the case ends and no image is
                    // captured.
                    var shell = ShellForm as IShellInterface;
                    if (shell == null)
                        break;

                    Bitmap printPreviewImage;
                    try
                    {
                        // Captures the view at twice the control's size for a sharper print; an
                        // 800x600 control gives a 1600x1200 bitmap. A null result or an exception
                        // falls back to a capture at the default size.
                        printPreviewImage = (Bitmap)mStruWalkerControl.View3DControl.GetScreenshot(mStruWalkerControl.Width * 2, mStruWalkerControl.Height * 2);
                        if (printPreviewImage == null)
                            printPreviewImage = (Bitmap)mStruWalkerControl.View3DControl.GetScreenshot();
                    }
                    catch
                    {
                        printPreviewImage = (Bitmap)mStruWalkerControl.View3DControl.GetScreenshot();
                    }

                    // Rotate180FlipX is the same as a vertical flip, so the captured image is
                    // turned top-to-bottom before it reaches the print document. Here the flip
                    // sits outside the try, so it applies to whichever capture succeeded.
                    printPreviewImage.RotateFlip(RotateFlipType.Rotate180FlipX);
                    var printPreviewForm = shell.GetApplicationInterface<IPrintPreviewInterface>();
                    // The print document gets the form's Container, the viewer and the flipped
                    // image, and the shell's preview service displays it.
                    printPreviewForm.ShowPrintPreview(new StruWalkerPrintDocument(Container, mStruWalkerControl, printPreviewImage));
                    break;

				// Print group
				case "PrintStruWalkerModel":

					Bitmap printImage;
					try
					{
						// Same capture-and-flip steps as the preview. Because the flip sits inside
						// the try here, a failure anywhere in the first attempt, including the
						// flip, leads to a fresh default-size capture that is flipped in the
						// catch.
						printImage = (Bitmap)mStruWalkerControl.View3DControl.GetScreenshot(mStruWalkerControl.Width * 2, mStruWalkerControl.Height * 2);
						if (printImage == null)
							printImage = (Bitmap)mStruWalkerControl.View3DControl.GetScreenshot();

						printImage.RotateFlip(RotateFlipType.Rotate180FlipX);
					}
					catch
					{
						printImage = (Bitmap)mStruWalkerControl.View3DControl.GetScreenshot();
						printImage.RotateFlip(RotateFlipType.Rotate180FlipX);
					}

					var printDocument = new StruWalkerPrintDocument(Container, mStruWalkerControl, printImage);

					var printDialog = new PrintDialog()
					{
						Document = printDocument,
						UseEXDialog = true
					};

					// The document prints only when the user confirms the dialog. Cancel discards
					// the prepared image and document.
					var dlgRes = printDialog.ShowDialog();
					if (dlgRes == DialogResult.OK)
						printDocument.Print();

					break;

				case "QuickPrintStruWalkerModel":
					Bitmap quickPrintImage;
					try
					{
						// Quick print captures the image the same way as the print case.
						quickPrintImage = (Bitmap)mStruWalkerControl.View3DControl.GetScreenshot(mStruWalkerControl.Width * 2, mStruWalkerControl.Height * 2);
						if (quickPrintImage == null)
							quickPrintImage = (Bitmap)mStruWalkerControl.View3DControl.GetScreenshot();

						quickPrintImage.RotateFlip(RotateFlipType.Rotate180FlipX);
					}
					catch
					{
						quickPrintImage = (Bitmap)mStruWalkerControl.View3DControl.GetScreenshot();
						quickPrintImage.RotateFlip(RotateFlipType.Rotate180FlipX);
					}

					var quickPrintDocument = new StruWalkerPrintDocument(Container, mStruWalkerControl, quickPrintImage);
					// Prints at once with the document's current printer settings; no dialog is
					// shown.
					quickPrintDocument.Print();
					break;

                // Print S-Files group
                case "AllDrawingFiles":
                    // Extract all CAD files
                    mStruWalkerControl.ExtractAllDrawingsToZip();

                    if (mModelDataControl != null)
                        mModelDataControl.RefreshGrid();
                    break;

                // Cam M-Files group
                case "AllCAMFiles":
                    // Extract all Cam files
                    mStruWalkerControl.ExtractAllCamFilesToZip();

                    if (mModelDataControl != null)
                        mModelDataControl.RefreshGrid();
                    break;

				// Views group
				case "FitView":
					// Fits the camera to the model's clipped bounding box, after its transform is
					// applied.
					mStruWalkerControl.FitViewToTransformedClippedBox();
					break;

				case "IsoView":
					// Each standard-view case moves the camera to a preset orientation, animated
					// when StruWalkerControl.AnimateViews is set. It then invalidates the viewer
					// so the new view is drawn.
					mStruWalkerControl.View3DControl.SetStandardView(StandardView.Iso, StruWalkerControl.AnimateViews);
					mStruWalkerControl.View3DControl.Invalidate();
					break;

				case "Iso2View":
					mStruWalkerControl.View3DControl.SetStandardView(StandardView.Iso2, StruWalkerControl.AnimateViews);
					mStruWalkerControl.View3DControl.Invalidate();
					break;

				case "Iso3View":
					mStruWalkerControl.View3DControl.SetStandardView(StandardView.Iso3, StruWalkerControl.AnimateViews);
					mStruWalkerControl.View3DControl.Invalidate();
					break;

				case "Iso4View":
					mStruWalkerControl.View3DControl.SetStandardView(StandardView.Iso4, StruWalkerControl.AnimateViews);
					mStruWalkerControl.View3DControl.Invalidate();
					break;

				case "PlanView":
					mStruWalkerControl.View3DControl.SetStandardView(StandardView.OrthoPlan, StruWalkerControl.AnimateViews);
					mStruWalkerControl.View3DControl.Invalidate();
					break;

				case "FrontView":
					mStruWalkerControl.View3DControl.SetStandardView(StandardView.OrthoFront, StruWalkerControl.AnimateViews);
					mStruWalkerControl.View3DControl.Invalidate();
					break;

				case "LeftView":
					mStruWalkerControl.View3DControl.SetStandardView(StandardView.OrthoLeft, StruWalkerControl.AnimateViews);
					mStruWalkerControl.View3DControl.Invalidate();
					break;

				case "BackView":
					mStruWalkerControl.View3DControl.SetStandardView(StandardView.OrthoBack, StruWalkerControl.AnimateViews);
					mStruWalkerControl.View3DControl.Invalidate();
					break;

				case "RightView":
					mStruWalkerControl.View3DControl.SetStandardView(StandardView.OrthoRight, StruWalkerControl.AnimateViews);
					mStruWalkerControl.View3DControl.Invalidate();
					break;

				// User Action group
                case "TooltipEnquire":
                    // Refreshes the mouse hover state after the enquiry tooltip tool changes.
                    UpdateMouseHoverState();
                    break;

				// Selection Mode group
				case "PartSelection":
					// The selection mode decides what a pick selects. EnquireEntities below also
					// reads it to choose between parts and assemblies.
					StruWalkerControl.CurrentSelectionMode = StruWalkerControl.SelectionMode.Part;
					break;

				case "AssemblySelection":
					StruWalkerControl.CurrentSelectionMode = StruWalkerControl.SelectionMode.Assembly;
					break;

				case "TopAssemblySelection":
					StruWalkerControl.CurrentSelectionMode = StruWalkerControl.SelectionMode.TopAssembly;
					break;

				// Select Similar group
				case "ConfigureSelectSimilar":
					// The dialog works on the current document. Its saved similar-entity
					// configurations are copied back only when it returns OK; a cancel leaves the
					// document untouched.
					var similarEntitiesFrm = new Forms.SimilarEntitiesForm(StruWalkerControl.StruWalkerDocument);
					if (similarEntitiesFrm.ShowDialog(this) != DialogResult.OK)
						break;
					else
					{
						StruWalkerControl.StruWalkerDocument.SavedSimilarEntityConfigurations = similarEntitiesFrm.Document.SavedSimilarEntityConfigurations;
					}
					break;


                // list tools 
				case "Enquire":
				case "Measure":
				case "Annotate":
                case "MarkUp":
				case "MoveModel":
                case "RotateView":
				case "Zoom":
				case "PanView":
				case "Select":
				case "Clip":
				case "Lights":
				case "CameraPath":
				case "Materials":
				case "WindowSelect":
				case "CrossSelect":
				case "CentreView":
				case "WindowZoom":
                case "BIMConnect":
				case "Sectioning":
					OnUserToolChange(e.Tool.Key);
					break;
				case "Clash":
					// The panel is closed only when the popup is unchecked and the panel already
					// exists. In every other state, including an unchecked click before the panel
					// exists, the else branch runs and tries to open it.
					if (!((PopupMenuTool)e.Tool).Checked && mClashTool != null)
					{
						mDockManager.PaneFromControl(mClashTool).Close();
					}
					else
					{
                        // In demo mode the break leaves the switch without creating or showing the
                        // panel.
                        if (LicenseState == LicenseChecker.LicenseState.DemoMode)
                        {
                            break;
                        }
						if (mClashTool == null)
						{
							// The clash panel is built once over the document's clash jobs. Later
							// clicks reuse the same instance.
							mClashTool = new ClashToolControl(mStruWalkerControl.StruWalkerDocument.ClashJobs);
						}
						// Docks the panel at the bottom under the key "Clash" with a localised
						// caption.
						ShowToolPanel(mClashTool, DockedLocation.DockedBottom, "Clash", StruCadSystemStrings.ClashCaption);
					}
					break;
				case "Viewpoints":
					// Same close-or-open pattern as the clash panel, but for viewpoints, docked on
					// the right.
					if (!((StateButtonTool)e.Tool).Checked && mViewPointTool != null)
					{
						mDockManager.PaneFromControl(mViewPointTool).Close();
					}
					else
					{
                        if (LicenseState == LicenseChecker.LicenseState.DemoMode)
                        {
                            break;
                        }
						if (mViewPointTool == null)
						{
							mViewPointTool = new ViewPointControl(mStruWalkerControl.StruWalkerDocument.ViewPoints);
						}
						ShowToolPanel(mViewPointTool, DockedLocation.DockedRight, "ViewPoints", StruCadSystemStrings.ViewPointsCaption);
					}
					break;

				// View menu
				case "Orthographic":
				case "Perspective":
				case "Fly":
					// The three view-mode keys share one setter, which receives the key.
					SetViewMode(e.Tool.Key);
					break;

				// Selection group
				case "SelectionHidden":
					// Hides the entities that are currently selected.
					mStruWalkerControl.HideSelected();
					break;

				case "SelectionEdges":
					mStruWalkerControl.SetDisplayEdgesOnSelected();
					break;

				case "SelectionFaces":
					mStruWalkerControl.SetDisplayFacesOnSelected();
					break;

				case "SelectionEdgesandFaces":
					mStruWalkerControl.SetDisplayEdgesAndFacesOnSelected();
					break;

				case "SelectedDisplayColour":
					// Reads the colour from the colour picker tool itself rather than from the
					// event arguments.
					mStruWalkerControl.SetSelectedDisplayColour(((PopupColorPickerTool)mToolbarsManager.Tools["SelectedDisplayColour"]).SelectedColor);
					break;

				case "Isolate":
					mStruWalkerControl.IsolateSelected(false);
					break;

				case "FitViewToSelection":
					// The box is used only when it is defined, which depends on what is selected.
					// Focus goes back to the viewer in either case.
					var bBox = mStruWalkerControl.GetSelectedBoundingBox();
					if (bBox.IsDefined)
						mStruWalkerControl.View3DControl.Camera.FitBox(bBox, StruWalkerControl.AnimateViews);
					mStruWalkerControl.Focus();
					break;

				case "ShowCentresOfGravity":
				case "DisplayAssemblyCentreofGravity":
					// The assembly variant passes true, and the per-entity variant passes false.
					mStruWalkerControl.DisplaySelectedEntitiesCentreOfGravity(e.Tool.Key == "DisplayAssemblyCentreofGravity");

                    // Once any loaded model holds at least one centre of gravity, the DisplayCoG
                    // toggle is checked so that its state matches what is drawn. This only happens
                    // while the ShowCentresOfGravity tool is a ButtonTool.
                    if ((mToolbarsManager.Tools["ShowCentresOfGravity"] is ButtonTool) &&
                        mStruWalkerControl.StruWalkerDocument.Models.SelectMany(x => x.CentresOfGravity).FirstOrDefault() != null)
                        ((StateButtonTool)mToolbarsManager.Tools["DisplayCoG"]).Checked = true;
					// Marks the document as changed.
					StruWalkerControl.ChangesMade = true;
					break;

				case "ShowDrawings":
					mStruWalkerControl.ShowSelectedDrawings(StruWalkerControl.DrawingType.Fabrication);
					break;

				case "ShowShaftDrawings":
					mStruWalkerControl.ShowSelectedDrawings(StruWalkerControl.DrawingType.Shaft);
					break;

				case "ShowFittingDrawings":
					mStruWalkerControl.ShowSelectedDrawings(StruWalkerControl.DrawingType.Fitting);
					break;

				case "ShowAssemblyDrawings":
					mStruWalkerControl.ShowSelectedDrawings(StruWalkerControl.DrawingType.Assembly);
					break;

				case "ShowCamFile":
                    if (LicenseState == LicenseChecker.LicenseState.DemoMode)
                    {
                        break;
                    }
					mStruWalkerControl.ShowSelectedCamFiles();
					break;
				
				// Display menu
				case "DisplayGrid":
					// A PopupMenuTool's Checked state is used here as an on/off switch for the
					// grid.
					var gridTool = e.Tool as PopupMenuTool;
					mStruWalkerControl.DisplayGrid = gridTool.Checked;
					break;

				case "DisplayAxes":
					var axisTool = e.Tool as PopupMenuTool;
					mStruWalkerControl.DisplayAxes = axisTool.Checked;
					break;

				case "DisplayClashes":
					var clashTool = e.Tool as StateButtonTool;
					mStruWalkerControl.DisplayClashes = clashTool.Checked;
					// The result-label and always-on-top tools can only be used while clashes are
					// displayed.
					mToolbarsManager.Tools["DisplayResultLabels"].SharedProps.Enabled = clashTool.Checked;
					mToolbarsManager.Tools["ResultsAlwaysonTop"].SharedProps.Enabled = clashTool.Checked;
					break;

				case "DisplayCoG":
					var cogTool = e.Tool as StateButtonTool;
					// The toggle takes effect only when the selected model has centres of gravity.
					// If it has none and the user has just checked the toggle, the toggle is
					// unchecked and a warning is shown. With no selected model, nothing changes
					// and the toggle keeps its clicked state.
					var model = GetSelectedModel();

					if (model != null && model.CentresOfGravity.Count > 0)
					{
						mStruWalkerControl.DisplayCentreOfGravity = cogTool.Checked;
						StruWalkerControl.ChangesMade = true;
					}
					else
					{
						if (model != null && cogTool.Checked)
						{
							cogTool.Checked = false;
							ErrorHandler.Instance.ReportErrorMessageBoxNoLog(StruCadErrorStrings.NoCentreOfGravityWarning, null, ErrorHandler.ErrorLevel.Warning);
						}
					}

					break;

				case "DisplayShadows":
					var shadowTool = e.Tool as StateButtonTool;
					mStruWalkerControl.DisplayShadows = shadowTool.Checked;
					break;

				// Background group
				case "SolidBackground":
				case "GraduatedBackground":
				case "TexturedBackground":
				case "SkyBoxBackground":
					// The four background keys share one handler, which receives the key.
					UpdateBackgroundGroup(e.Tool.Key);
					break;

				// Output Group
				case "TakeScreenshot":
					TakeScreenshot();
					break;

				case "EmailScreenshot":
					EmailScreenshot();
					break;

                // Full Screen Mode
                case "FullScreen":
					// Switches full screen mode to the opposite of its current state.
					mStruWalkerControl.SetFullScreen(!mStruWalkerControl.FullScreen);
					break;

				// Quick Selection tools
				case "AllEdges":
					// These quick tools set one display flag (edges, faces, both or hidden) on all
					// entities.
					mStruWalkerControl.SetAllEntityVisibility(Entity.DisplayFlag.Edges);
					break;
				case "AllFaces":
					mStruWalkerControl.SetAllEntityVisibility(Entity.DisplayFlag.Faces);
					break;
				case "AllEdgesandFaces":
					mStruWalkerControl.SetAllEntityVisibility(Entity.DisplayFlag.EdgesAndFaces);
					break;
				case "AllHidden":
					mStruWalkerControl.SetAllEntityVisibility(Entity.DisplayFlag.Hidden);
					break;
				case "TextureLoad":
					using (var openFileDialog = new OpenFileDialog())
					{
						// The first filter entry lists all four image extensions together,
						// followed by one entry for each format.
						openFileDialog.Filter = StruCadSystemStrings.AllSupportedImagesCaption + "|*.bmp;*.gif;*.jpg;*.png" +
						                        "|Bitmaps (*.bmp)|*.bmp" +
						                        "|GIFs (*.gif)|*.gif" +
						                        "|JPEGs (*.jpg)|*.jpg" +
						                        "|PNGs (*.png)|*.png";
						openFileDialog.FilterIndex = 0;
						openFileDialog.Multiselect = false;

						if (openFileDialog.ShowDialog(this) == DialogResult.OK)
						{
							// The chosen file becomes a textured background. Nothing changes if
							// the dialog is cancelled.
							mStruWalkerControl.Background = new TexturedBackground(openFileDialog.FileName);
						}
					}
					break;

				case "NoGround":
				case "DisplayTerrain":
				case "DisplayGroundPlane":
					// All three ground keys read both the ground-plane and terrain toggles from
					// the tool collection, whichever was clicked. The viewer then matches both
					// buttons before the group is updated.
					mStruWalkerControl.DisplayGroundPlane = ((StateButtonTool)(mToolbarsManager.Tools["DisplayGroundPlane"])).Checked;
					mStruWalkerControl.DisplayTerrain = ((StateButtonTool)(mToolbarsManager.Tools["DisplayTerrain"])).Checked;
					UpdateGroundPlaneGroup();
					break;

				case "HighlightShopFittings":
					mStruWalkerControl.HighlightSelectedShopFittings();
					break;

				case "DefaultFont":
					// After the viewer's fonts are reset, the font settings are read back from it
					// so the font controls show the defaults.
					mStruWalkerControl.View3DControl.SetDefaultFonts();
					PopulateFontSettingsFromView3DControl();

					break;

				// Clip Planes group
				case "NormalXPlane":
				case "InvertedXPlane":
				case "NormalYPlane":
				case "InvertedYPlane":
				case "NormalZPlane":
				case "InvertedZPlane":
					// All six clip-plane keys go to one method, which receives the key.
					EnableClipPlane(e.Tool.Key);
					break;

				// Erection Sequence group
				case "SequenceAttribute":
					// Unchecking the sequence gallery unchecks, disables and hides the pause tool,
					// hides the speed tool, stops the animation and clears the gallery's
					// selection. A checked click does nothing here.
					var sequences = (PopupGalleryTool)mToolbarsManager.Tools["SequenceAttribute"];
					if (!sequences.Checked)
					{
						((StateButtonTool)mToolbarsManager.Tools["PauseErectionSequence"]).Checked = false;
						mToolbarsManager.Tools["PauseErectionSequence"].SharedProps.Enabled = false;
						mToolbarsManager.Tools["PauseErectionSequence"].SharedProps.Visible = false;
						mToolbarsManager.Tools["AnimationSpeed"].SharedProps.Visible = false;
						mStruWalkerControl.StopErectionSequenceAnimation();
						sequences.SelectedItem = null;
						break;
					}

					break;

				case "PauseErectionSequence":
					var animatePauseTool = (StateButtonTool)e.Tool;
					var sequenceAtt = (PopupGalleryTool)mToolbarsManager.Tools["SequenceAttribute"];

					// The pause toggle's state after the click decides the action. Unchecked with
					// a sequence active starts the animation, and checked with a sequence active
					// pauses it. With no sequence active, nothing happens.
					if (!animatePauseTool.Checked && sequenceAtt.Checked)
					{
						mStruWalkerControl.StartErectionSequenceAnimation();
						break;
					}

					if (sequenceAtt.Checked)
					{
						mStruWalkerControl.PauseErectionSequenceAnimation();
						break;
					}
					break;

				// Color attribute group
				case "ColorByAttribute":
					// Unchecking colour-by-attribute restores the original colours and clears the
					// template combo selection. A checked click does nothing here.
					var colorGalery = (PopupGalleryTool)mToolbarsManager.Tools["ColorByAttribute"];
					if (!colorGalery.Checked)
					{
						RestoreColors();

						((ComboBoxTool)mToolbarsManager.Tools["ApplyExistingTemplate"]).SelectedItem = null;
					}
					break;
				case "GroundPlaneTexture":
					var fd = new OpenFileDialog();
					if (fd.ShowDialog(this) != DialogResult.OK)
						break;

					// Texturing is switched on before the texture from the chosen file is
					// assigned, and the viewer is then repainted.
					mStruWalkerControl.GroundPlane.EnableTexture = true;
					mStruWalkerControl.GroundPlane.GroundTexture = Render.Factory.CreateTexture(fd.FileName, false);
					mStruWalkerControl.View3DControl.Invalidate();

					break;

				case "ShowGridPanel":
					// Same close-or-open pattern as the clash panel. On first creation the model
					// data panel is docked, attached to the viewer and given the viewer's length,
					// mass, area and imperial-precision units. Its grid is then filled and the
					// entity context menu is attached to it.
					if (!((StateButtonTool)e.Tool).Checked && mModelDataControl != null)
					{
						mDockManager.PaneFromControl(mModelDataControl).Close();
					}
					else
					{
                        if (LicenseState == LicenseChecker.LicenseState.DemoMode)
                        {
                            break;
                        }

						if (mModelDataControl == null)
						{
							mModelDataControl = new ModelDataControl();

							DockToolPanel(mModelDataControl, DockedLocation.DockedBottom, "ModelData", StruCadSystemStrings.ModelDataCaption);
							mModelDataControl.SetStruWalkerControl();
							mModelDataControl.GridUnits = mStruWalkerControl.Units;
							mModelDataControl.GridUnitsOfMass = mStruWalkerControl.UnitsOfMass;
							mModelDataControl.GridUnitsOfArea = mStruWalkerControl.UnitsOfArea;
							mModelDataControl.ImperialPrecision = mStruWalkerControl.ImperialPrecision;
							mModelDataControl.RefreshGrid();
							var modelData = mModelDataControl.UnitsProvider as ACUltraGrid;
							if (modelData != null)
							{
								mToolbarsManager.SetContextMenuUltra(modelData, "EntityPopupMenu");
							}

							// When embedded, the grid's export, copy-to-clipboard and
							// print-preview options are hidden.
							if (CurrentMode == StruWalkerControl.StruWalkerMode.Embedded)
							{
								mModelDataControl.HideGridOptionsTools(new List<string> { "Export", "CopyToClipboard", "PrintPreview" });
							}

                            // The saved grid layout is loaded only after the units and columns are
                            // set up.
                            mModelDataControl.LoadGridLayout();
						}
						// Shows the pane whether the panel was just created or already existed,
						// then moves focus into it.
						mDockManager.PaneFromControl(mModelDataControl).Show();
						mModelDataControl.Focus();
					}
					break;

				case "ShowDrawingsPanel":
					// Unchecking closes the drawings pane. Checking creates the panel over the
					// document once, then shows and focuses it.
					if (!((StateButtonTool)e.Tool).Checked)
					{
						mDockManager.PaneFromControl(mDrawingsControl).Close();
					}
					else
					{
						if (mDrawingsControl == null)
						{
							mDrawingsControl = new DrawingsControl(mStruWalkerControl.StruWalkerDocument);

							DockToolPanel(mDrawingsControl, DockedLocation.DockedBottom, "Drawings", StruCadSystemStrings.DrawingsCaption);
						}
						mDockManager.PaneFromControl(mDrawingsControl).Show();
						mDrawingsControl.Focus();
					}
					break;

				case "ComparisonMode":
					OpenComparisonEnvironment();
					break;

				case "CloseComparisonMode":
					CloseComparisonEnvironment();
					break;

				case "LoadModel":
					// The import-completed handler is attached before the load starts, so the
					// alternate model's completion reaches it. The last argument, true, is what
					// separates this call from the other loads.
					mStruWalkerControl.AlternateModelImportCompleted += StruWalkerControl_AlternateModelImportCompleted;
					LoadDocument(false,false,"",true);
					// A completed load enables Compare, and Compare disables itself when run, so
					// each loaded model allows one comparison.
					mToolbarsManager.Tools["Compare"].SharedProps.Enabled = true;
					break;

				case "Compare":
					mToolbarsManager.Tools["Compare"].SharedProps.Enabled = false;
					mComparisonModeControl.GenerateTabs();
					mComparisonModeControl.SelectTab();
					break;

				case "LabelAttribArrowLength":
					int lineLength;
					var textTool = (TextBoxTool)e.Tool;
					// A numeric entry such as "250" sets every model's attribute annotation arrow
					// length to 250. Text that does not parse, such as "abc", resets the box to
					// "1000" and leaves the models as they were, but the document is still marked
					// changed and repainted.
					if (int.TryParse(textTool.Text, out lineLength))
					{
						foreach (var m in StruWalkerControl.StruWalkerDocument.Models)
							m.EditAttributeAnnotationsLength(lineLength);
					}
					else
						textTool.Text = "1000";
					StruWalkerControl.ChangesMade = true;

					StruWalkerControl.Invalidate();
					StruWalkerControl.View3DControl.Invalidate();
					break;

				case "ColorLegend":
					// The attribute colour legend pane is shown or closed to match the toggle.
					if (!((StateButtonTool)e.Tool).Checked)
					{
						mDockManager.PaneFromControl(mAttributeColorLegend).Close();
					}
					else
					{
						mDockManager.PaneFromControl(mAttributeColorLegend).Show();
					}
					break;

				case "ColorGradient":
					// Reapplies colour-by-attribute after the gradient tool is clicked.
					SetColorByAttribute();
					break;

				case "Imperial":
					// The tool is checked for imperial units and unchecked for metric, and its
					// caption is changed to name the units now in use.
					if (!((PopupMenuTool)e.Tool).Checked)
					{
						mStruWalkerControl.Units = TALLENEX.Shared.Utility.UnitsOfMeasurement.Metric;

						e.Tool.SharedProps.Caption = StruCadSystemStrings.MetricCaption;
					}
					else
					{
						mStruWalkerControl.Units = TALLENEX.Shared.Utility.UnitsOfMeasurement.Imperial;

						e.Tool.SharedProps.Caption = StruCadSystemStrings.ImperialCaption;
					}
					StruWalkerControl.ChangesMade = true;
					break;

				case "EditAttributes":
					// If no model data panel exists, one is built and configured as in
					// ShowGridPanel and its pane is then closed at once. The grid exists for
					// attribute editing without being shown, and this path has no demo-mode check.
					if (mModelDataControl == null)
					{
						mModelDataControl = new ModelDataControl();
						DockToolPanel(mModelDataControl, DockedLocation.DockedBottom, "ModelData", StruCadSystemStrings.ModelDataCaption);
						mModelDataControl.GridUnits = mStruWalkerControl.Units;
						mModelDataControl.GridUnitsOfMass = mStruWalkerControl.UnitsOfMass;
						mModelDataControl.GridUnitsOfArea = mStruWalkerControl.UnitsOfArea;
						mModelDataControl.ImperialPrecision = mStruWalkerControl.ImperialPrecision;
						mModelDataControl.SetStruWalkerControl();
						mModelDataControl.RefreshGrid();
						var modelData = mModelDataControl.UnitsProvider as ACUltraGrid;
						if (modelData != null)
						{
							mToolbarsManager.SetContextMenuUltra(modelData, "EntityPopupMenu");
						}

						if (CurrentMode == StruWalkerControl.StruWalkerMode.Embedded)
						{
							mModelDataControl.HideGridOptionsTools(new List<string> { "Export", "CopyToClipboard", "PrintPreview" });
						}
						
						mDockManager.PaneFromControl(mModelDataControl).Close();
					}
					// Runs on the existing or newly created panel.
					mModelDataControl.EditAttributes();
					break;

				case "RegenerateTerrain":
					// Rebuilds the terrain, repaints and marks the document changed.
					mStruWalkerControl.StruWalkerDocument.RegenerateTerrain();
					mStruWalkerControl.View3DControl.Invalidate();
					StruWalkerControl.ChangesMade = true;
					break;

				case "DisplayReflections":
					// Reads the reflections toggle by key from the tool collection, not from the
					// event.
					mStruWalkerControl.DisplayReflections = ((StateButtonTool)mToolbarsManager.Tools["DisplayReflections"]).Checked;
					StruWalkerControl.ChangesMade = true;
					break;



				case "MostRecentList":
					var recentToolsList = mToolbarsManager.Tools["MostRecentList"] as ListTool;
					// The list's "more items" entry is skipped. Any other entry's text is handed
					// to the shell's LoadStruWalker, provided the shell implements
					// IStruWalkerShellInterface.
					if (e.ListToolItem.Text != recentToolsList.MoreItemsText)
					{
						var shellForm = ShellForm as IStruWalkerShellInterface;
						if (shellForm == null)
							break;

						shellForm.LoadStruWalker(e.ListToolItem.Text);
					}
					break;

				case "HidePlanes":
					// The toggle is inverted: checked means the planes are hidden.
					mStruWalkerControl.DisplayPlanes = !((StateButtonTool)e.Tool).Checked;
					break;

				case "ShowGanttChartPanel":
					// Same close-or-open pattern as the other panels. A newly created Gantt chart
					// is given the currently selected model once, at creation.
					if (!((StateButtonTool)e.Tool).Checked && mGanttChartControl != null)
					{
						mDockManager.PaneFromControl(mGanttChartControl).Close();
					}
					else
					{
                        if (LicenseState == LicenseChecker.LicenseState.DemoMode)
                        {
                            break;
                        }

						if (mGanttChartControl == null)
						{
							mGanttChartControl = new GanttChartControl();

							DockToolPanel(mGanttChartControl, DockedLocation.DockedBottom, "GanttChart", StruCadSystemStrings.GanttChartCaption);
						    mGanttChartControl.SelectedModelChanged(GetSelectedModel());
						}
						mDockManager.PaneFromControl(mGanttChartControl).Show();
						mGanttChartControl.Focus();
					}
					break;

				case "AddLogo":
					// An information box appears first, and the file picker opens after it is
					// dismissed.
					MessageBox.Show(StruCadSystemStrings.AddLogoWarningCaption,
									StruCadSystemStrings.AddLogoCaption,
									MessageBoxButtons.OK,
									MessageBoxIcon.Information);
					using (var addLogofd = new OpenFileDialog())
					{
						addLogofd.Filter = StruCadSystemStrings.AllSupportedImagesCaption + "|*.bmp;*.gif;*.jpg;*.png" +
							"|Bitmaps (*.bmp)|*.bmp" +
							"|GIFs (*.gif)|*.gif" +
							"|JPEGs (*.jpg)|*.jpg" +
							"|PNGs (*.png)|*.png";
						addLogofd.FilterIndex = 0;
						addLogofd.Multiselect = false;

						if (addLogofd.ShowDialog(this) == DialogResult.OK)
						{
							// The logo texture is built from a Bitmap copy of the chosen image.
							// The viewer and its children are then repainted and the document
							// marked changed.
							mStruWalkerControl.StruWalkerDocument.Logo = Render.Factory.CreateTexture(new Bitmap(Image.FromFile(addLogofd.FileName)), true, false);
							mStruWalkerControl.Invalidate(true);
							mStruWalkerControl.ChangesMade = true;
						}
					}
					break;

				case "EnquireEntities":
					// Part mode enquires on the selected entities. Any other mode, assembly or top
					// assembly, enquires on the selected assemblies.
					if (mStruWalkerControl.CurrentSelectionMode == StruWalkerControl.SelectionMode.Part)
					{
						using (
							var frm = new EntityEnquireForm(mStruWalkerControl.GetSelectedEntities().ToList(),
								mStruWalkerControl))
						{
							frm.ShowDialog(this);
						}
					}
					else
					{
						using (
							var frm = new EntityEnquireForm(mStruWalkerControl.GetSelectedAssemblies().ToList(),
								mStruWalkerControl))
						{
							frm.ShowDialog(this);
						}
					}
					break;

				case "ResetPlanes":
					// Restores the document's default clip planes and, if the clip tool panel
					// exists, refreshes it so it shows them.
					mStruWalkerControl.StruWalkerDocument.SetupDefaultClipPlanes();
					if (mClipPlaneToolControl != null)
						mClipPlaneToolControl.RefreshClipTool();
					mStruWalkerControl.Invalidate(true);
					break;

				case "DisplayResultLabels":
					mStruWalkerControl.DisplayClashResultLabels = ((StateButtonTool)e.Tool).Checked;
					break;

				case "ResultsAlwaysonTop":
					mStruWalkerControl.ClashResultsAlwaysOnTop = ((StateButtonTool)e.Tool).Checked;
					break;

				case "ExportGoogleEarthModel":
					// The exports check LicenseChecker.CurrentLicenseState directly rather than
					// the form's LicenseState used by the panels.
					if(LicenseChecker.CurrentLicenseState == LicenseChecker.LicenseState.DemoMode){
						break;
					}
					// Exports the document as a KMZ file.
					mStruWalkerControl.ExportDocumentToKMZ();
					break;

				case "ExportSTRUMXDocument":
					if (LicenseChecker.CurrentLicenseState == LicenseChecker.LicenseState.DemoMode)
					{
						break;
					}
					mStruWalkerControl.ExportDocumentToSTRUMX();
					break;

				case "Export IFC file":
					if (LicenseChecker.CurrentLicenseState == LicenseChecker.LicenseState.DemoMode)
					{
						break;
					}
					// Builds an IFC exporter over the current document and runs it.
					var ifcExporter = new IfcExport(mStruWalkerControl.StruWalkerDocument);
					ifcExporter.ExportDocument();
					break;

				case "RFAfile":
					if (LicenseChecker.CurrentLicenseState == LicenseChecker.LicenseState.DemoMode)
					{
						break;
					}
					try
					{
						// Looks for the exporter library next to the executable first. Otherwise
						// LoadFrom is given the bare file name, which is resolved against the
						// current directory.
						var dllLocation = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "TALLENEX.Applications.StruWalker.RevitExporters.dll");
						System.Reflection.Assembly DLL;
						if (File.Exists(dllLocation))
						{
							DLL = System.Reflection.Assembly.LoadFrom(dllLocation);
						}
						else
						{
							DLL = System.Reflection.Assembly.LoadFrom("TALLENEX.Applications.StruWalker.RevitExporters.dll");
						}
						// The exporter type is found by full name and built with the document as
						// its only constructor argument. Its parameterless ExportDocument is then
						// invoked through reflection.
						Type type = DLL.GetType("TALLENEX.Applications.StruWalker.Controls.RfaExport");
						object o = Activator.CreateInstance(type, mStruWalkerControl.StruWalkerDocument);
						type.GetMethod("ExportDocument").Invoke(o, new object[] { });
					}
					catch (MyFileLoadException er)
					{
						// Only MyFileLoadException is caught here, and it shows two boxes: the
						// exception text, then its Result code. Other exceptions leave the
						// handler.
						MessageBox.Show(er.ToString());
						int res = er.Result;
						MessageBox.Show(res.ToString());
					}
					break;

				case "AttributeDisplay":
					using (var frm = new AttributeDisplayForm(mStruWalkerControl))
					{
						frm.ShowDialog(this);
					}
					break;

				case "SelectAssembly":
					// With one selected entity, every entity of its parent assembly is selected.
					// With several, each one's assembly is filled the same way; for example, two
					// parts of assembly A and one of B select all parts of A and B.
					var entities = mStruWalkerControl.GetSelectedEntities();

					if (entities.Count() == 1)
					{
						entities.First().ParentAssembly.Entities.ToList().ForEach(entity => entity.Selected = true);
					}
					else
						entities.ToList().ForEach(entity => entity.ParentAssembly.Entities.ToList().ForEach(child => child.Selected = true));

					// Syncs the grid's selection, if the grid exists, and repaints so the new
					// selection shows.
					if (mModelDataControl != null)
						mModelDataControl.RefreshGridSelection();
					mStruWalkerControl.View3DControl.Invalidate();
					break;

				case "ResetView":
					// If no clash panel exists, one is created and attached to the viewer without
					// being shown, so that the clash view can still be reset.
					if (mClashTool == null)
					{
						mClashTool = new ClashToolControl(mStruWalkerControl.StruWalkerDocument.ClashJobs);
						mClashTool.SetStruWalkerControl(StruWalkerControl);
					}

					if (mClashTool != null)
						mClashTool.ResetClashView(true);


                    // Weld inconsistency markers are cleared only when the assembly weld grid
                    // exists.
                    if (mAssemblyWeldGridControl != null)
                    {
                        mAssemblyWeldGridControl.ResetWeldInconsistencyWidgets();
                    }

					break;

				case "RemoveSelectedModel":
					// Removes whichever model is currently selected.
					mStruWalkerControl.RemoveModel(GetSelectedModel());
					break;

				case "GenerateEstimate":
					// A null path from the estimate export ends the case without starting
					// anything.
					var path = GenerateEstimateXML();
					if (path == null) break;
					// Starts the estimating program from the startup folder. A path of est.xml
					// gives the arguments /F:"est.xml" /L:ENG.
					var info = new System.Diagnostics.ProcessStartInfo(Path.Combine(Application.StartupPath, "ACEEstimatingLite.exe"))
					{
						Arguments = string.Format("/F:\"{0}\" /L:ENG", path)
					};

					System.Diagnostics.Process.Start(info);

					break;

                case "SafeMode":
                    // Sets the static safe-rendering flag on Render and repaints the viewer if it
                    // exists.
                    Render.SafeRenderingMode = ((StateButtonTool)e.Tool).Checked;
                    if (StruWalkerControl.View3DControl != null)
                        StruWalkerControl.View3DControl.Invalidate();
                    break;

				#region welding

				case "Assembly Welding":
					// Opens the welding environment, passing null.
					OpenWeldingEnvironment(null);
					break;

				case "Close Welding":
					CloseWeldingEnvironment();
					break;

				case "Create Weld":
					OnCreateWeldTool();
					break;

				case "Delete All":
					DeleteAllWeldsInAssembly();
					break;

				case "Delete Selected":
					DeleteSelectedWelds();
					break;

				case "Fix Welding":
					FixWelding();
					break;

				case "Check Welding":
					CheckWelding();
					break;

				case "Display Entity Placement":
					var displayEntityPlacement = e.Tool as StateButtonTool;
					// Passes the toggle's checked state on to the placement display.
					DisplayEntityPlacement(displayEntityPlacement.Checked);
					break;

				case "Export AWS":
					ExportAWSFile();
					break;

				case "Export Weld Marking":
					ExportWeldMarkingFile();
					break;

                case "FixUpCellBeams":
                    FixUpCellBeams();
                    break;

                case "ShowWeldPanel":
                    // The weld panel follows the toggle's checked state.
                    ShowWeldPanel(((StateButtonTool)e.Tool).Checked);
                    break;

				case "Undo Welding":
					UndoWelding();
					break;

				case "Redo Welding":
					RedoWelding();
					break;

                case "Part Order":
                    // Part ordering follows the toggle's checked state.
                    DoPartOrder(((StateButtonTool)e.Tool).Checked);
                    break;
				
                case "PrintDrawing":
                    // The two print cases send either fabrication or assembly drawings of the
                    // selection to print.
                    mStruWalkerControl.PrintSelectedDrawings(StruWalkerControl.DrawingType.Fabrication);
                    break;

				case "PrintAssembly":
                    mStruWalkerControl.PrintSelectedDrawings(StruWalkerControl.DrawingType.Assembly);
					break;

				#endregion

				#region labelling

				case "Label by Attribute":
					// Unchecking the label gallery clears every model's label-by-attribute
					// selection and hides the labels. Checking it sets the selection and shows
					// them. Both paths then update the enable states of the label tools.
					var labelAttPopup = (PopupGalleryTool)mToolbarsManager.Tools["Label by Attribute"];
					if (!labelAttPopup.Checked)
					{
						foreach (var m in StruWalkerControl.StruWalkerDocument.Models)
							m.ClearSelectedModelsForLabelByAttribute();
                        HideLabelAttributesOnSelected();
					}
					else
					{
                        foreach (var m in StruWalkerControl.StruWalkerDocument.Models)
                            m.SetSelectedModelsForLabelByAttribute();
                        ShowLabelAttributesOnSelected();
					}

					UpdateLabelByAttributeEnableStates();

					break;

				#endregion

				#region about/options/help/exit

				case "About":
					// About, Help and LoadStruWalkerModel do nothing in standalone mode, while
					// Exit only closes the form in embedded mode.
					if (StruWalkerControl.Mode == StruWalkerControl.StruWalkerMode.Standalone)
						break;
					ShowAbout();

					break;

				case "Options":
					ShowOptionsForm();

					break;

				case "Exit":
					if (StruWalkerControl.Mode == StruWalkerControl.StruWalkerMode.Embedded)
						Close();

					break;

				case "Help":
					if (StruWalkerControl.Mode == StruWalkerControl.StruWalkerMode.Standalone)
						break;
					// Opens help with a fixed help identifier.
					ShowHelp(90001);

					break;

				case "LoadStruWalkerModel":
					if (StruWalkerControl.Mode == StruWalkerControl.StruWalkerMode.Standalone)
						break;

					LoadDocument(false,false,"",false);
					break;

				case "LabelByAttributeKey":
					// The legend is visible only when the key toggle is checked and the label
					// gallery is checked as well. The labels on the selection are redrawn in every
					// case.
					if (!((StateButtonTool)e.Tool).Checked)
						SetAttributeLabelLegendVisibility(false);
					else if (((PopupGalleryTool)mToolbarsManager.Tools["Label by Attribute"]).Checked)
						SetAttributeLabelLegendVisibility(true);
					else
						SetAttributeLabelLegendVisibility(false);

					ShowLabelAttributesOnSelected();

					break;

                case "HideMeasurements":
                    // Stores the toggle on the document and repaints the form and its children.
                    StruWalkerControl.StruWalkerDocument.HideMeasurements =
                        ((StateButtonTool)e.Tool).Checked;
                    Invalidate(true);
                    break;

				case "BIMShareTool":
					SetBIMShareControlVisibility(((StateButtonTool)e.Tool).Checked);
					break;

                #endregion

                case "Create Colour By Attribute Template":
                    // Template items are prepared before the template form opens, and the apply
                    // handler is attached before the modal dialog is shown.
                    createAttributeTemplateItemAll();
                    using (TALLENEX.Applications.StruWalker.Forms.ColourByAttributeTemplateForm fmrColourAttTem = new ColourByAttributeTemplateForm(StruWalkerControl.StruWalkerDocument))
                    {
                        fmrColourAttTem.ApplyClicked += ColourByAttributeTemplateForm_ApplyClicked;
                        fmrColourAttTem.ShowDialog();
                        // After the dialog closes, each file in the user templates folder under
                        // common application data is read as an AttributeTemplate. The full list
                        // goes to the colour-by-attribute list handler.
                        string drive = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"BrivoRix Ltd\BIMReview\AttributeTemplates\User");
                        string[] fileArray;
                        fileArray = Directory.GetFiles(drive);
                        List<AttributeTemplate> atts = new List<AttributeTemplate>();
                        AttributeTemplate mAttTemp;
                        foreach (string file in fileArray)
                        {
                            mAttTemp = new AttributeTemplate();
                            mAttTemp.Read(file);
                            atts.Add(mAttTemp);
                        }
                        AttributeTemplates_ColourByAttributeListChanged(atts);
                    }
                    break;



                #region DSTV Weld mark export


                case "Mark":
                    // Marking works on the selected assemblies, or on all assemblies when nothing
                    // is selected.
                    var defaultAssemblies = mStruWalkerControl.GetSelectedAssemblies().ToList();
                    var assemblies = defaultAssemblies.Any() ? defaultAssemblies : mStruWalkerControl.GetAllAssemblies().ToList();

                    // The WeldMarking toggle decides whether any files are written. When it is
                    // off, this case only builds the dictionaries below.
                    var writeOutDstv = ((StateButtonTool)mToolbarsManager.Tools["WeldMarking"]).Checked;

                    var assemblyDictionary = new Dictionary<string, List<Assembly>>();

                    var masterAssemblyDictionary = new Dictionary<string, Assembly>();

                    // Assemblies are grouped by their "Assembly Number" attribute, and those
                    // without it are skipped. The first assembly with a number goes into the
                    // master dictionary, and later ones with the same number go into
                    // assemblyDictionary. For example, numbers A1, A1, A2, A1 give master {A1, A2}
                    // and duplicates {A1: 2 entries}.
                    foreach (var assembly in assemblies)
                    { 
                        string assemblyNumber = "";
                        if (assembly.GetAttribute<string>("Assembly Number", ref assemblyNumber))
                        {
                            if (!masterAssemblyDictionary.ContainsKey(assemblyNumber))
                            {
                                masterAssemblyDictionary.Add(assemblyNumber, assembly);
                            }
                            else
                            {
                                if (!assemblyDictionary.ContainsKey(assemblyNumber))
                                {
                                    assemblyDictionary[assemblyNumber] = new List<Assembly> {assembly};
                                }
                                else
                                {
                                    assemblyDictionary[assemblyNumber].Add(assembly);
                                }
                            }
                        }
                    }

                    if (writeOutDstv)
                    {
                        using (var fbd = new FolderBrowserDialog())
                        {
                            if (fbd.ShowDialog(this) == DialogResult.OK)
                            {
                                // The result collections are sorted dictionaries keyed by assembly
                                // number, so the summaries below list assemblies in key order.
                                Dictionary<Weld.WeldTypeEnum, double> globalExcludeOptions = null;
                                var globalLogFileContent = new SortedDictionary<string, Tuple<string, string, int>>();
                                var restults = new SortedDictionary<string, int>();
                                var restultsMissingNfiles = new SortedDictionary<string, bool>();
                                var restultsHasBends = new SortedDictionary<string, int>();

                                foreach (var nameAssemblyPair in masterAssemblyDictionary)
                                {

                                    var name = nameAssemblyPair.Key;
                                    var assembly = nameAssemblyPair.Value;

                                    // Counts duplicates only; in the example above A1 gets 2 and
                                    // A2 gets 0.
                                    int numInstances = assemblyDictionary.ContainsKey(name) ? assemblyDictionary[name].Count : 0;

                                    var weldMarking = new WeldMarkingDSTVExport();

									// One file is written for each distinct assembly number, named
									// from the attribute value, such as A1_WeldMarked.nc1 in the
									// chosen folder.
									string fileName = Path.Combine(fbd.SelectedPath, string.Format("{0}_WeldMarked.nc1", (assembly.Attributes[assembly.ParentModel.GetAttributeDefinitionByName("Assembly Number")]).ToString()));
                                    //create a dstv for each visible assembly
                                    weldMarking.ExportWeldAndLayoutMarking(mStruWalkerControl.Units, mStruWalkerControl.ImperialPrecision, assembly, fileName);

                                    // Keeps the output file, this assembly's own results log and
                                    // its duplicate count for the combined log.
                                    globalLogFileContent.Add(name, new Tuple<string, string,int>(fileName, weldMarking.ResultsLog, numInstances));

                                    // Only assemblies with at least one failed weld mark are
                                    // recorded.
                                    if (weldMarking.NumFailedWelds != 0)
                                    {
                                        restults.Add(name, weldMarking.NumFailedWelds);
                                    }

                                    if (weldMarking.CamFilenameNullOrEmpty)
                                    {
                                        // Only the key matters here; the false value just records
                                        // the assembly.
                                        restultsMissingNfiles.Add(name, false);
                                    }

                                    // Bend codes: 1 means main part only, 2 means secondary parts
                                    // only, 3 means both. Assemblies without bends get no entry.
                                    if (weldMarking.HasBendsInMainPartDstv && !weldMarking.HasBendsInSecondaryPartDstv)
                                    {
                                        //only bends in main dstv 
                                        restultsHasBends.Add(name, 1);
                                    }
                                    else if (!weldMarking.HasBendsInMainPartDstv && weldMarking.HasBendsInSecondaryPartDstv)
                                    {
                                        //only bends in secondary dstv 
                                        restultsHasBends.Add(name, 2);
                                    }
                                    else if (weldMarking.HasBendsInMainPartDstv && weldMarking.HasBendsInSecondaryPartDstv)
                                    {
                                        //both main and secondary dstv have kink notches
                                        restultsHasBends.Add(name, 3);
                                    }
                                    // The exclude options shown in the log come from the first
                                    // exported assembly only.
                                    if (globalExcludeOptions == null)
                                    {
                                        globalExcludeOptions = weldMarking.ExcludeWeldSizes;
                                    }
                                }

                                // The log is written only when at least one assembly was exported.
                                if (globalLogFileContent.Count > 0)
                                {
                                    globalLogFileContent.OrderBy(x => x.Key);
                                    restults.OrderBy(x => x.Key);
                                    restultsMissingNfiles.OrderBy(x => x.Key);
                                    restultsHasBends.OrderBy(x => x.Key);

                                    //write out the script summary
                                    string logFilecontent = "******************************************************************************************************************************************"+Environment.NewLine;
                                    logFilecontent += "BRIVORIX DSTV WELD MARK EXPORT LOG" + Environment.NewLine;

                                    // A new exporter instance supplies the marking tolerances and
                                    // exclude settings printed in the log header.
                                    WeldMarkingDSTVExport tempMarker = new WeldMarkingDSTVExport();
                                    logFilecontent += "------------------------------------------------------------------------------------------------------------------------------------------" + Environment.NewLine;
                                    logFilecontent += "TOLERENCES" + Environment.NewLine;
                                    logFilecontent += "Min Distance To Edge....................... " + tempMarker.MarkingProperties.MinimumDistanceToEdge + Environment.NewLine;
                                    logFilecontent += "Min Distance To Hole....................... " + tempMarker.MarkingProperties.MinimumDistanceToHole + Environment.NewLine;
                                    logFilecontent += "Min text Height............................ " + tempMarker.MarkingProperties.MinimumTextHeight + Environment.NewLine;
                                    logFilecontent += "Preferred Text Height...................... " + tempMarker.MarkingProperties.PreferredTextHeight + Environment.NewLine;
                                    logFilecontent += "Tool Diameter.............................. " + tempMarker.MarkingProperties.ToolDiameter + Environment.NewLine;
                                    logFilecontent += "Tool Safety Margin......................... " + tempMarker.MarkingProperties.ToolSafetyMargin + Environment.NewLine;
                                    logFilecontent += Environment.NewLine;

                                    //filters
                                    logFilecontent += "------------------------------------------------------------------------------------------------------------------------------------------" + Environment.NewLine;
                                    logFilecontent += "EXCLUDE FILTERS" + Environment.NewLine;
                                    logFilecontent += "Exclude Filters Enabled.................... " + tempMarker.ExcludeFiltersEnabled + Environment.NewLine;
                                    logFilecontent += "Exclude Weld Types......................... " + tempMarker.ExcludeWeldTypes + Environment.NewLine;

                                    // Each weld type name is padded to 40 characters, and every
                                    // space, its own and the padding, becomes a dot. A value of -1
                                    // prints "Exclude All"; any other value, such as 6, prints
                                    // "Exclude If Size=6".
                                    foreach (var pair in globalExcludeOptions)
                                    {
                                        var left = pair.Key.ToString().PadRight(40);
                                        left = left.Replace(" ",".");

                                        var right = pair.Value != -1 ? "Exclude If Size=" + pair.Value : "Exclude All";
                                        logFilecontent += left + "... " + right + Environment.NewLine;
                                    }
                                    logFilecontent += "------------------------------------------------------------------------------------------------------------------------------------------" + Environment.NewLine;
                                    //the input file(s)
                                    logFilecontent += "INPUT FILE(S):" + Environment.NewLine;
                                    // The input section names only the model of the first assembly
                                    // in the list.
                                    logFilecontent += assemblies[0].ParentModel.Name + Environment.NewLine;
                                    logFilecontent += "------------------------------------------------------------------------------------------------------------------------------------------" + Environment.NewLine;
                                    //the output file(s)
                                    logFilecontent += "OUTPUT FILE(S):" + Environment.NewLine;
                                    foreach (var pair in globalLogFileContent)
                                    {
                                        var fileName = pair.Value.Item1;
                                        // Adding one turns the duplicate count into a total. A
                                        // total of 1 adds no note, while A1 with 2 duplicates
                                        // gives 3 and a note that only one of 3 instances was
                                        // written.
                                        var numInstances = pair.Value.Item3 +1;
                                        string numInstancesString = numInstances == 1 ? "" : "  (Note: There are "+numInstances+" instances of this assembly. Only one has been written out)";

                                        var line = "Assembly: " + pair.Key;
                                        // Padding to 20 characters lines up the columns; longer
                                        // assembly names push the rest of the line to the right.
                                        line = line.PadRight(20);
                                        line += "Output File: " + fileName + numInstancesString + Environment.NewLine;
                                        logFilecontent += line;
                                    }
                                    logFilecontent += "------------------------------------------------------------------------------------------------------------------------------------------" + Environment.NewLine;
                                    //summaries of restults
                                    logFilecontent += "SUMMARY OF ASSEMBLIES CONTAINING FAILED MARKS:" + Environment.NewLine;
                                    foreach (var pair in restults)
                                    {
                                        // Failure lines are padded to 40 characters, and the bend
                                        // note matching the stored code is then appended.
                                        var line = "Assembly: " + pair.Key;
                                        line = line.PadRight(20);
                                        line += "has " + pair.Value + " failed marks";
                                        line = line.PadRight(40);

                                        //check for hasBends
                                        if (restultsHasBends.ContainsKey(pair.Key))
                                        {

                                            if (restultsHasBends[pair.Key] == 1)
                                            {
                                                line += " [Has KA bends within DSTV data of main part]";
                                            }
                                            else if (restultsHasBends[pair.Key] ==2)
                                            {
                                                line += " [Has KA bends within DSTV data of one or more secondary parts]";
                                            }
                                            else if (restultsHasBends[pair.Key] ==3)
                                            {
                                                line += " [Has KA bends within DSTV data of main part and one or more secondary parts]";
                                            }

                                        }

                                        logFilecontent += line + Environment.NewLine;
                                    }
                                    logFilecontent += "------------------------------------------------------------------------------------------------------------------------------------------" + Environment.NewLine;

                                    //summaries of restults
                                    logFilecontent += "------------------------------------------------------------------------------------------------------------------------------------------" + Environment.NewLine;
                                    logFilecontent += "SUMMARY OF ASSEMBLIES WITH MISSING NC FILES:" + Environment.NewLine;
                                    // Lists each assembly whose CAM file name was null or empty.
                                    foreach (var pair in restultsMissingNfiles)
                                    {
                                        var line = "Assembly: " + pair.Key;
                                        line = line.PadRight(20);
                                        line += "has no nc file";
                                        logFilecontent += line + Environment.NewLine;
                                    }
                                    logFilecontent += "------------------------------------------------------------------------------------------------------------------------------------------" + Environment.NewLine;

                                    // Each assembly's own results log is appended after three
                                    // blank lines, between two star banners.
                                    foreach (var pair in globalLogFileContent)
                                    {

                                        var individualLogFilecontent = pair.Value.Item2;

                                        logFilecontent += Environment.NewLine;
                                        logFilecontent += Environment.NewLine;
                                        logFilecontent += Environment.NewLine;

                                        logFilecontent += "******************************************************************************************************************************************" + Environment.NewLine;
                                        logFilecontent += individualLogFilecontent;
                                        logFilecontent += "******************************************************************************************************************************************" + Environment.NewLine;
                                    }

                                    // Saves the combined log as "_" plus the model name plus
                                    // ".WeldMarkLog.txt" in the chosen folder. WriteAllText
                                    // replaces any file of that name.
                                    System.IO.File.WriteAllText(Path.Combine(fbd.SelectedPath, "_" + assemblies[0].ParentModel.Name + ".WeldMarkLog.txt"), logFilecontent);
                                }
                            }
                        }
                    }
                   
                    break;

                case "MarkingOptions":
                    var markingShell = ShellForm as IShellInterface;
                    if (markingShell != null)
                    {
                        // The WeldMarking toggle chooses between the weld marking and layout
                        // marking groups of the options form.
                        var welding = ((StateButtonTool)mToolbarsManager.Tools["WeldMarking"]).Checked;
                        markingShell.ShowOptionsForm(welding ? "WeldMarkingOptionsGroup" : "LayoutMarkingOptionsGroup");
                    }
                    break;
                #endregion
            }

			// Runs after any case that reaches the end of the switch, and after unknown keys.
			BringToFront();


		}
	}
}
