/*
 * Handles the main form's ribbon, popup-menu, trackbar and dock-pane events, turning each into a
 * change on the shared StruWalker control, its 3D view or its document. The selection handlers
 * mark entities as selected and then invalidate the view. The colour, trackbar and font handlers
 * push tool values into the view. The attachment handlers work in pairs: a BeforeToolDropdown
 * handler checks whether all selected entities share an equal attachment list and stores that in a
 * flag. The matching Changed handler then uses the flag to replace, merge or remove each entity's
 * attribute, and clears it afterwards.
 */
using TALLENEX.Applications.StruWalker.Controls;
using TALLENEX.Applications.StruWalker.Controls.BIMShare;
using TALLENEX.Shared.Graphics3D;
using TALLENEX.Shared.StruCad;
using Infragistics.Shared;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace TALLENEX.Applications.StruWalker
{
    public partial class MainStruWalkerForm : TALLENEX.Shared.Controls.Forms.BaseRibbonForm, IStruWalkerFormInterface
    {
        /// <summary>
        /// Adds to the current selection every entity whose values match a selected entity on all
        /// attributes of a saved configuration. The configuration is an XML file named after the
        /// clicked tool's caption, in a fixed folder under the common application-data folder. If
        /// that file is gone, a message is shown and the tool is removed from the toolbar.
        /// </summary>
        private void SimilarSelect_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            TALLENEX.Applications.StruWalker.Controls.SimilarEntityConfiguration lcConfiguration = new TALLENEX.Applications.StruWalker.Controls.SimilarEntityConfiguration();
            if (System.IO.File.Exists(System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), @"BrivoRix Ltd\BIMReview\SimilarEntityConfigs\User" + @"\" + e.Tool.SharedProps.Caption + ".xml")))
            {
                lcConfiguration.Read(System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), @"BrivoRix Ltd\BIMReview\SimilarEntityConfigs\User" + @"\" + e.Tool.SharedProps.Caption + ".xml"));
                int lcMatchCount;
                // Each selected entity is compared against every entity in the control, so the
                // work grows as selected × all × attributes. The existing selection is never
                // cleared, so matches from different selected entities add up.
                foreach (TALLENEX.Applications.StruWalker.Controls.Entity lcSelectedEntity in mStruWalkerControl.StruWalkerDocument.SelectedEntities)
                {
                    foreach (TALLENEX.Applications.StruWalker.Controls.Entity lcEntity in mStruWalkerControl.GetAllEntities())
                    {
                        // The count restarts for each candidate, so matches on one candidate never
                        // carry over to the next.
                        lcMatchCount = 0;
                        object lcEntityAttributeValue;
                        object lcSelectedDescriptionAttributeValue;
                        foreach (TALLENEX.Applications.StruWalker.Controls.AttributeDefinition lcAttribute in lcConfiguration.ListOfAttributes)
                        {
                            // An attribute counts only when both entities return a value for it
                            // and the values are Equal; if either entity lacks the attribute, it
                            // counts as a mismatch.
                            if (lcEntity.GetAttribute(lcAttribute, out lcEntityAttributeValue) && lcSelectedEntity.GetAttribute(lcAttribute, out lcSelectedDescriptionAttributeValue))
                            {
                                if (lcEntityAttributeValue.Equals(lcSelectedDescriptionAttributeValue))
                                {
                                    lcMatchCount++;
                                }
                            }
                        }
                        // Every configured attribute must match: with three attributes and two
                        // matches, 2 != 3 and the entity is left alone. With an empty attribute
                        // list, 0 == 0, so every entity is selected as long as at least one entity
                        // was selected to begin with.
                        if (lcMatchCount == lcConfiguration.ListOfAttributes.Count)
                        {
                            lcEntity.Selected = true;
                        }
                    }
                }
                // The view is redrawn first, then the control is told the selection changed.
                mStruWalkerControl.View3DControl.Invalidate();
                mStruWalkerControl.OnSelectionChanged();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Configuration no longer exists. Please select another.");
                // Removing the tool keeps a configuration whose file has been deleted from being
                // offered again.
                mToolbarsManager.Tools.Remove(e.Tool);
            }
        }
        /// <summary>
        /// Replaces the whole selection with the entities of the assembly behind the clicked tool,
        /// then redraws the view.
        /// </summary>
        private void AssemblySelect_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            mStruWalkerControl.StruWalkerDocument.DeselectAllEntities();
            // The clicked tool's key finds the matching child tool inside the SelectAssembly popup
            // menu. That child's Tag holds a WeakReference to the assembly, and Target gives the
            // assembly itself.
            TALLENEX.Applications.StruWalker.Controls.Assembly lcAssembly = ((TALLENEX.Shared.Utility.WeakReference<TALLENEX.Applications.StruWalker.Controls.Assembly>)((ToolsCollectionBase)((PopupMenuTool)(mToolbarsManager.Tools["SelectAssembly"])).Tools)[((ToolEventArgs)e).Tool.Key].Tag).Target;
            List<TALLENEX.Applications.StruWalker.Controls.Assembly> lcSearchAssemblies = new List<TALLENEX.Applications.StruWalker.Controls.Assembly>();
            lcSearchAssemblies.Add(lcAssembly);
            // EntityIteration gets a one-item list holding this assembly and an empty list to
            // fill, and returns the entities it gathers.
            List<TALLENEX.Applications.StruWalker.Controls.Entity> lcEntities = StruWalkerControl.EntityIteration(lcSearchAssemblies, new List<TALLENEX.Applications.StruWalker.Controls.Entity>());
            foreach (TALLENEX.Applications.StruWalker.Controls.Entity lcEntity in lcEntities)
            {
                lcEntity.Selected = true;
            }
            mStruWalkerControl.View3DControl.Invalidate();
        }
        /// <summary>
        /// Asks the user for a folder and starts a new BIM share project there for the current
        /// document. Returns true once the project is created and false if the user cancels at any
        /// prompt.
        /// </summary>
        private bool CreateBIMShare()
        {
            string InstallDird;
            try
            {
                // The start folder comes from the second line of host.db under the user's
                // application-data folder. That line is Base64-decoded and its bytes are read as
                // ASCII text.
                byte[] inarr = System.Convert.FromBase64String(System.IO.File.ReadAllLines(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Dropbox\\host.db"))[1]);
                InstallDird = Encoding.ASCII.GetString(inarr);
            }
            catch
            {
                // Any failure here falls back to c: as the start folder, for example a missing
                // file, fewer than two lines, or text that is not valid Base64.
                InstallDird = @"c:";
            }

            folderbrowser.SelectedPath = InstallDird;
            if (folderbrowser.ShowDialog() == DialogResult.OK)
            {
                // Choosing the start folder itself does not create the project straight away. The
                // user is warned and asked again, so that each project gets its own subfolder.
                if (folderbrowser.SelectedPath == InstallDird)
                {
                    DialogResult isOKAns;
                    // Each pass shows the warning and then reopens the folder browser. The loop
                    // ends when the user cancels the message, cancels the browser (which forces
                    // Cancel) or picks a folder other than the root.
                    do
                    {
                        isOKAns = MessageBox.Show("The selected folder is the root of the drop box folder, we recommend you create a new folder for each BIM Share project", "Sub folder required", MessageBoxButtons.OKCancel);
                        if (folderbrowser.ShowDialog() == DialogResult.Cancel)
                        {
                            isOKAns = DialogResult.Cancel;
                        }
                    } while (isOKAns == DialogResult.OK & folderbrowser.SelectedPath == InstallDird);
                    // OK here means the loop ended because a different folder was chosen, so the
                    // project is created there. Cancel falls through and returns false.
                    if (isOKAns == DialogResult.OK)
                    {
                        StruWalkerControl.StruWalkerDocument.BIMShareProject = new BIMShareProject();
                        // The new project is attached to the document before NewBimShareProject is
                        // given the document and the chosen folder.
                        StruWalkerControl.StruWalkerDocument.BIMShareProject.NewBimShareProject(StruWalkerControl.StruWalkerDocument, folderbrowser.SelectedPath);
                        // Finalise runs after the project is set up and before its events are
                        // hooked, so no reload or import handler is attached during that call.
                        Finalise();
                        // FileReloaded is routed to BIM_Share_Reloaded and BeforeChangesImport to
                        // BIM_Share_BeforeImport on this form.
                        StruWalkerControl.StruWalkerDocument.BIMShareProject.FileReloaded += new BIMShareProject.ChangeDetectedDelegate(BIM_Share_Reloaded);
                        StruWalkerControl.StruWalkerDocument.BIMShareProject.BeforeChangesImport += new BIMShareProject.ChangeDetectedDelegate(BIM_Share_BeforeImport);
                        // blinktool is set to the BIMShareTool state button only when the document
                        // now holds a project.
                        if (StruWalkerControl.StruWalkerDocument.BIMShareProject != null) blinktool = (StateButtonTool)mToolbarsManager.Tools["BIMShareTool"];
                        MessageBox.Show(StruCadSystemStrings.BIMShare_ShareCompleteMessage, StruCadSystemStrings.BIMShare_ShareCompleteTitle, MessageBoxButtons.OK);
                        return true;
                    }
                }
                else
                {
                    StruWalkerControl.StruWalkerDocument.BIMShareProject = new BIMShareProject();
                    StruWalkerControl.StruWalkerDocument.BIMShareProject.NewBimShareProject(StruWalkerControl.StruWalkerDocument, folderbrowser.SelectedPath);
                    Finalise();
                    StruWalkerControl.StruWalkerDocument.BIMShareProject.FileReloaded += new BIMShareProject.ChangeDetectedDelegate(BIM_Share_Reloaded);
                    StruWalkerControl.StruWalkerDocument.BIMShareProject.BeforeChangesImport += new BIMShareProject.ChangeDetectedDelegate(BIM_Share_BeforeImport);
                    if (StruWalkerControl.StruWalkerDocument.BIMShareProject != null) blinktool = (StateButtonTool)mToolbarsManager.Tools["BIMShareTool"];
                    MessageBox.Show(StruCadSystemStrings.BIMShare_ShareCompleteMessage, StruCadSystemStrings.BIMShare_ShareCompleteTitle, MessageBoxButtons.OK);
                    return true;
                }
            }
            // Reached when the first folder browser is cancelled or the root-folder warning loop
            // ends in Cancel.
            return false;
        }
        /// <summary>
        /// While the entity popup menu is open, the tooltip is hidden and hover handling in the 3D
        /// view is switched off, if that view exists.
        /// </summary>
        private void EntityPopupMenu_AfterToolDropdown(object sender, ToolDropdownEventArgs e)
        {
            mStruWalkerControl.HideToolTip();
            if (mStruWalkerControl.View3DControl != null) mStruWalkerControl.View3DControl.MouseHoverEnabled = false;
        }
        private void EntityPopupMenu_AfterToolCloseup(object sender, ToolDropdownEventArgs e)
        {
        }
        /// <summary>
        /// Sends a colour picker's new colour to the setting named by the tool's key. Keys that are
        /// not listed leave everything unchanged.
        /// </summary>
        private void ColorPicker_ToolValueChanged(object sender, ToolEventArgs e)
        {
            if (((ToolEventArgs)e).Tool is PopupColorPickerTool)
            {
                PopupColorPickerTool attributeColor;
                switch (((KeyedSubObjectBase)e.Tool).Key)
                {
                    case "GridColour":
                        mStruWalkerControl.GridColor = ((PopupColorPickerTool)e.Tool).SelectedColor;
                        break;
                    case "AxesColour":
                        mStruWalkerControl.AxesColor = ((PopupColorPickerTool)e.Tool).SelectedColor;
                        break;
                    case "HighlightColour":
                        mStruWalkerControl.HighlightColor = ((PopupColorPickerTool)e.Tool).SelectedColor;
                        break;
                    case "EdgeColour":
                        // EdgeColour and SelectedDisplayColour read the colour from the toolbar
                        // manager's tool with that key, not from the event's tool.
                        mStruWalkerControl.SetSelectedEdgeDisplayColour(((PopupColorPickerTool)mToolbarsManager.Tools["EdgeColour"]).SelectedColor);
                        break;
                    // A gradient needs both ends. Changing the top picker pairs its new colour
                    // with the bottom picker's current colour, and the bottom case does the
                    // reverse, so the other end is kept.
                    case "TopColourPicker":
                        Color lcTopColor = ((PopupColorPickerTool)e.Tool).SelectedColor;
                        Color lcBottomColor = ((PopupColorPickerTool)mToolbarsManager.Tools["BottomColourPicker"]).SelectedColor;
                        mStruWalkerControl.Background = new GraduatedBackground(lcTopColor, lcBottomColor);
                        break;
                    case "BottomColourPicker":
                        Color lcTopColor2 = ((PopupColorPickerTool)mToolbarsManager.Tools["TopColourPicker"]).SelectedColor;
                        Color lcBottomColor2 = ((PopupColorPickerTool)e.Tool).SelectedColor;
                        mStruWalkerControl.Background = new GraduatedBackground(lcTopColor2, lcBottomColor2);
                        break;
                    // A single background colour replaces any gradient with a solid background.
                    case "BackgroundColourPicker":
                        Color lcSolidColor = ((PopupColorPickerTool)e.Tool).SelectedColor;
                        mStruWalkerControl.Background = new SolidBackground(lcSolidColor);
                        break;
                    // Besides setting the ground colour, this turns off the ground texture when
                    // one is loaded.
                    case "GroundPlaneColour":
                        mStruWalkerControl.GroundPlaneColor = ((PopupColorPickerTool)e.Tool).SelectedColor;
                        if (mStruWalkerControl.GroundPlane.GroundTexture != null)
                        {
                            mStruWalkerControl.GroundPlane.EnableTexture = false;
                        }
                        break;
                    case "SelectedDisplayColour":
                        mStruWalkerControl.SetSelectedDisplayColour(((PopupColorPickerTool)mToolbarsManager.Tools["SelectedDisplayColour"]).SelectedColor);
                        break;
                    // The label colour is kept in attributelabelcolour and applied to the
                    // attribute labels of every model in the document. Both the control and its 3D
                    // view are then redrawn.
                    case "FontColour":
                        attributeColor = (PopupColorPickerTool)e.Tool;
                        attributelabelcolour = attributeColor.SelectedColor;
                        for (int i = 0; i < StruWalkerControl.StruWalkerDocument.Models.Count; i++)
                        {
                            StruWalkerControl.StruWalkerDocument.Models[i].EditAttributeLabelColour(attributelabelcolour);
                        }
                        StruWalkerControl.Invalidate();
                        StruWalkerControl.View3DControl.Invalidate();
                        break;
                }
            }
        }
        /// <summary>
        /// The trackbar value is cast to byte, so only its low 8 bits are used and the range is
        /// meant to stay within 0 to 255. The false argument applies it as the entity transparency,
        /// where the edge handler below passes true.
        /// </summary>
        private void TransparencyTrackbar_ValueChanged(object sender, EventArgs e)
        {
            UltraTrackBar transparencyTrackbar = (UltraTrackBar)sender;
            mStruWalkerControl.CombineAllEntityTransparency((byte)transparencyTrackbar.Value, false);
            // Any transparency change marks the document as changed. It also turns off the clash
            // tool's isolate-result state, when a clash tool exists.
            StruWalkerControl.ChangesMade = true;
            if (mClashTool != null) mClashTool.IsolateClashResultActive = false;
        }

        private void EdgeTransparencyTrackbar_ValueChanged(object sender, EventArgs e)
        {
            UltraTrackBar edgeTrackbar = (UltraTrackBar)sender;
            mStruWalkerControl.CombineAllEntityTransparency((byte)edgeTrackbar.Value, true);
            StruWalkerControl.ChangesMade = true;
            if (mClashTool != null) mClashTool.IsolateClashResultActive = false;
        }

        private void FieldOfViewTrackBar_ValueChanged(object sender, EventArgs e)
        {
            UltraTrackBar sourceControl = (UltraTrackBar)sender;
            // The field of view is taken from the trackbar value and is animated when
            // StruWalkerControl.AnimateViews is set.
            mStruWalkerControl.SetFieldOfView(sourceControl.Value, TALLENEX.Applications.StruWalker.Controls.StruWalkerControl.AnimateViews);
        }

        /// <summary>
        /// Before the view-mode menu opens, exactly one of the Orthographic, Perspective and Fly
        /// buttons is checked to match the current camera.
        /// </summary>
        private void ViewModePopupMenu_BeforeToolDropdown(object sender, BeforeToolDropdownEventArgs e)
        {
            StateButtonTool orthoTool = (StateButtonTool)mToolbarsManager.Tools["Orthographic"];
            StateButtonTool perspTool = (StateButtonTool)mToolbarsManager.Tools["Perspective"];
            StateButtonTool flyTool = (StateButtonTool)mToolbarsManager.Tools["Fly"];

            // The ToolClick handler is detached while the buttons are set here, so
            // ToolbarsManager_ToolClick does not treat these changes as user clicks. It is
            // attached again at the end.
            mToolbarsManager.ToolClick -= new ToolClickEventHandler(ToolbarsManager_ToolClick);
            orthoTool.Checked = false;
            perspTool.Checked = false;
            flyTool.Checked = false;
            // Fly mode wins over projection. Otherwise the camera's IsPerspective flag picks
            // Perspective or Orthographic.
            if (mStruWalkerControl.View3DControl.Camera.CameraMode == Camera.ControlMode.Fly)
            {
                flyTool.Checked = true;
            }
            else if (!mStruWalkerControl.View3DControl.Camera.IsPerspective)
            {
                orthoTool.Checked = true;
            }
            else
            {
                perspTool.Checked = true;
            }
            mToolbarsManager.ToolClick += new ToolClickEventHandler(ToolbarsManager_ToolClick);
        }
        /// <summary>
        /// When a pinned dock pane is closed, the ribbon tool that opened it is unchecked, so the
        /// tool's state matches the pane again. The pane is matched to its tool by comparing the
        /// pane's control with each tool-panel field.
        /// </summary>
        private void DockManager_PaneHidden(object sender, PaneHiddenEventArgs e)
        {
            // Only a pane that is both pinned and closed is handled here. Any other hidden pane is
            // handled only in the Gantt chart case below.
            if (((ControlPaneEventArgs)e).Pane.Pinned && ((DockablePaneBase)((ControlPaneEventArgs)e).Pane).Closed)
            {
                if (((ControlPaneEventArgs)e).Pane.Control == mAnnotationToolControl)
                {
                    StateButtonTool annotateTool = (StateButtonTool)mToolbarsManager.Tools["Annotate"];
                    annotateTool.Checked = false;
                }
                else if (((ControlPaneEventArgs)e).Pane.Control == mMarkUpToolControl)
                {
                    StateButtonTool markUpTool = (StateButtonTool)mToolbarsManager.Tools["MarkUp"];
                    markUpTool.Checked = false;
                }
                else if (((ControlPaneEventArgs)e).Pane.Control == mMeasureToolControl)
                {
                    PopupGalleryTool measureDistanceTool = ((PopupGalleryTool)mToolbarsManager.Tools["Measure"]);
                    measureDistanceTool.Checked = false;
                }
                else if (((ControlPaneEventArgs)e).Pane.Control == mMoveToolControl)
                {
                    StateButtonTool moveModelTool = (StateButtonTool)mToolbarsManager.Tools["MoveModel"];
                    moveModelTool.Checked = false;
                }
                else if (((ControlPaneEventArgs)e).Pane.Control == mClipPlaneToolControl)
                {
                    PopupMenuTool clipModelTool = (PopupMenuTool)mToolbarsManager.Tools["Clip"];
                    clipModelTool.Checked = false;
                }
                else if (((ControlPaneEventArgs)e).Pane.Control == mLightsToolControl)
                {
                    StateButtonTool viewLightsTool = (StateButtonTool)mToolbarsManager.Tools["Lights"];
                    viewLightsTool.Checked = false;
                }
                else if (((ControlPaneEventArgs)e).Pane.Control == mCameraPathToolControl)
                {
                    StateButtonTool cameraPathTool = (StateButtonTool)mToolbarsManager.Tools["CameraPath"];
                    cameraPathTool.Checked = false;
                }
                else if (((ControlPaneEventArgs)e).Pane.Control == mMaterialsToolControl)
                {
                    StateButtonTool materialsTool = (StateButtonTool)mToolbarsManager.Tools["Materials"];
                    materialsTool.Checked = false;
                }
                else if (((ControlPaneEventArgs)e).Pane.Control == mModelDataControl)
                {
                    StateButtonTool modelDataTool = (StateButtonTool)mToolbarsManager.Tools["ShowGridPanel"];
                    modelDataTool.Checked = false;
                }
                else if (((ControlPaneEventArgs)e).Pane.Control == mAttributeColorLegend)
                {
                    StateButtonTool attributeColorLegend = (StateButtonTool)mToolbarsManager.Tools["ColorLegend"];
                    attributeColorLegend.Checked = false;
                }
                else if (((ControlPaneEventArgs)e).Pane.Control == mGanttChartControl)
                {
                    StateButtonTool annotateTool = (StateButtonTool)mToolbarsManager.Tools["ShowGanttChartPanel"];
                    annotateTool.Checked = false;
                }
                else if (((ControlPaneEventArgs)e).Pane.Control == mClashTool && mClashTool != null)
                {
                    // For the clash pane, the Clash menu tool is unchecked only when a clash tool
                    // exists and its pane is closed.
                    if (((DockablePaneBase)((ControlPaneEventArgs)e).Pane).Closed)
                    {
                        PopupMenuTool clashTool = (PopupMenuTool)mToolbarsManager.Tools["Clash"];
                        clashTool.Checked = false;
                    }
                }
                else if (((ControlPaneEventArgs)e).Pane.Control == mBIMConnectToolControl)
                {
                    StateButtonTool bimConnectTool = (StateButtonTool)mToolbarsManager.Tools["BIMConnect"];
                    bimConnectTool.Checked = false;
                }
                else if (((ControlPaneEventArgs)e).Pane.Control == mAssemblyWeldGridControl)
                {
                    StateButtonTool weldTool = (StateButtonTool)mToolbarsManager.Tools["ShowWeldPanel"];
                    weldTool.Checked = false;
                }
                else if (((ControlPaneEventArgs)e).Pane.Control == mPartOrderControl)
                {
                    StateButtonTool partOrderTool = (StateButtonTool)mToolbarsManager.Tools["Part Order"];
                    partOrderTool.Checked = false;
                }
                else if (((ControlPaneEventArgs)e).Pane.Control == mAttributeLabelLegend)
                {
                    // Besides unchecking its tool, the label-legend pane also turns off the
                    // attribute label legend.
                    StateButtonTool attributeLabelTool = (StateButtonTool)mToolbarsManager.Tools["LabelByAttributeKey"];
                    attributeLabelTool.Checked = false;
                    SetAttributeLabelLegendVisibility(false);
                }
            }
            else if (((ControlPaneEventArgs)e).Pane.Control == mGanttChartControl && mGanttChartControl.ChildFormOpen)
            {
                //Flyout the pane to prevent it closing while the tasks editor is open.
                ((ControlPaneEventArgs)e).Pane.Flyout(false, false);
            }
        }
        /// <summary>
        /// Changes the 3D view's font family to the one now in the FontList tool and keeps the
        /// current font size.
        /// </summary>
        private void FontTool_ToolValueChanged(object sender, ToolEventArgs e)
        {
            string currentFontFamily = ((string)((ComboBoxTool)(mToolbarsManager.Tools["FontList"] as FontListTool)).Value);
            mStruWalkerControl.View3DControl.SetFontAndSize(currentFontFamily, mStruWalkerControl.View3DControl.CurrentFontSize);
        }

        /// <summary>
        /// The size is parsed from the combo's value text: "12" sets 12, while text that is not a
        /// number, such as "abc", leaves the font unchanged.
        /// </summary>
        private void FontSizeCombo_ToolValueChanged(object sender, ToolEventArgs e)
        {
            float size;
            if (float.TryParse((((e.Tool as ComboBoxTool).Value)).ToString(), out size))
            {
                mStruWalkerControl.View3DControl.SetFontAndSize(mStruWalkerControl.View3DControl.CurrentFontFamily, size);
            }
        }
        /// <summary>
        /// Sets a model's current grid level from a gallery item. The item's Tag holds the level as
        /// a double, and the group's Tag holds a WeakReference to the model. Items without a tag,
        /// and a reference whose Target is null, change nothing.
        /// </summary>
        private void MainStruWalkerForm_GalleryToolItemClick(object sender, GalleryToolItemEventArgs e)
        {
            if (e.Item.Tag != null)
            {
                double lcLevel = ((double)(e.Item.Tag));
                TALLENEX.Applications.StruWalker.Controls.StruWalkerModel lcModel = ((TALLENEX.Shared.Utility.WeakReference<TALLENEX.Applications.StruWalker.Controls.StruWalkerModel>)e.Group.Tag).Target;
                if (lcModel != null)
                {
                    lcModel.Grid.CurrentLevel = lcLevel;
                    mStruWalkerControl.View3DControl.Invalidate();
                }
            }
        }
        /// <summary>
        /// Before the file-attachment dropdown opens, the editor is loaded with the list that all
        /// selected entities share. mMatchingFileAttributes is true only if every selected entity
        /// has a FileAttachments list Equal to the first one's. Example: if A and B have equal
        /// lists, the editor shows A's list; if B has none, the editor gets a new empty list.
        /// </summary>
        private void FileAttachmentsContainer_BeforeToolDropdown(object sender, BeforeToolDropdownEventArgs e)
        {
            // Skipped while FileAttributeControl_FilesChanged is writing attributes back, so the
            // editor's list is not swapped out during that update.
            if (!mFileControlUpdating)
            {
                TALLENEX.Applications.StruWalker.Controls.FileListAttribute lcLastRefrencedAttribute = null;
                IEnumerable<TALLENEX.Applications.StruWalker.Controls.Entity> lcSelectedEntities = mStruWalkerControl.GetSelectedEntities();
                // The first selected entity's list is the reference that every other entity is
                // compared with.
                lcSelectedEntities.First<TALLENEX.Applications.StruWalker.Controls.Entity>().GetAttribute<TALLENEX.Applications.StruWalker.Controls.FileListAttribute>("FileAttachments", out lcLastRefrencedAttribute);
                foreach (TALLENEX.Applications.StruWalker.Controls.Entity lcEntity in lcSelectedEntities)
                {
                    TALLENEX.Applications.StruWalker.Controls.FileListAttribute lcFileAttribute = null;
                    lcEntity.GetAttribute<TALLENEX.Applications.StruWalker.Controls.FileListAttribute>("FileAttachments", out lcFileAttribute);
                    // The flag is overwritten for each entity, and the break keeps the first
                    // false. A null list on either side counts as a mismatch.
                    mMatchingFileAttributes = (lcFileAttribute != null && lcLastRefrencedAttribute != null && lcLastRefrencedAttribute.Equals(lcFileAttribute));
                    if (!mMatchingFileAttributes)
                    {
                        break;
                    }
                }
                // On a match, the editor works on the first entity's list itself. Otherwise it
                // gets a new empty list, so whatever the user enters there is treated as new
                // attachments.
                if (mMatchingFileAttributes)
                {
                    mFileAttributeControl.FileListAttribute = lcLastRefrencedAttribute;
                }
                else
                {
                    mFileAttributeControl.FileListAttribute = new TALLENEX.Applications.StruWalker.Controls.FileListAttribute();
                }
            }
        }
        /// <summary>
        /// Works like the file-attachment dropdown above, for LinkAttachments: it sets
        /// mMatchingLinkAttributes and loads the link editor with the shared list or a new empty
        /// one.
        /// </summary>
        private void LinkAttachmentsContainer_BeforeToolDropdown(object sender, BeforeToolDropdownEventArgs e)
        {
            if (!mLinkControlUpdating)
            {
                TALLENEX.Applications.StruWalker.Controls.LinkListAttribute lcLastRefrencedAttribute = null;
                IEnumerable<TALLENEX.Applications.StruWalker.Controls.Entity> lcSelectedEntities = mStruWalkerControl.GetSelectedEntities();
                lcSelectedEntities.First<TALLENEX.Applications.StruWalker.Controls.Entity>().GetAttribute<TALLENEX.Applications.StruWalker.Controls.LinkListAttribute>("LinkAttachments", out lcLastRefrencedAttribute);
                foreach (TALLENEX.Applications.StruWalker.Controls.Entity lcEntity in lcSelectedEntities)
                {
                    TALLENEX.Applications.StruWalker.Controls.LinkListAttribute lcLinkAttribute = null;
                    lcEntity.GetAttribute<TALLENEX.Applications.StruWalker.Controls.LinkListAttribute>("LinkAttachments", out lcLinkAttribute);
                    mMatchingLinkAttributes = (lcLinkAttribute != null && lcLastRefrencedAttribute != null && lcLastRefrencedAttribute.Equals(lcLinkAttribute));
                    if (!mMatchingLinkAttributes)
                    {
                        break;
                    }
                }
                if (mMatchingLinkAttributes)
                {

                    mLinkAttributeControl.LinkListAttribute = lcLastRefrencedAttribute;
                }
                else
                {
                    mLinkAttributeControl.LinkListAttribute = new TALLENEX.Applications.StruWalker.Controls.LinkListAttribute();
                }
            }
        }
        /// <summary>
        /// Writes the file editor's list back to each selected entity. When the editor's list has
        /// files, an entity without attachments gets that list, and when the lists matched, each
        /// entity's list is replaced by it. Otherwise the editor's files are added to each entity's
        /// own list. Example: two entities with different lists and one file entered in the blank
        /// editor end up with that file added to both lists.
        /// </summary>
        private void FileAttributeControl_FilesChanged(object sender, EventArgs e)
        {
            List<TALLENEX.Applications.StruWalker.Controls.Entity> lcChangedEntities = new List<TALLENEX.Applications.StruWalker.Controls.Entity>();
            // The updating flag makes the dropdown handler skip its rebuild until this method
            // finishes.
            mFileControlUpdating = true;
            IEnumerable<TALLENEX.Applications.StruWalker.Controls.Entity> lcSelectedEntities = mStruWalkerControl.GetSelectedEntities();
            foreach (TALLENEX.Applications.StruWalker.Controls.Entity lcEntity in lcSelectedEntities)
            {
                lcChangedEntities.Add(lcEntity);
                // An empty editor list means the attachments should be removed rather than set.
                if (mFileAttributeControl.FileListAttribute.Files.Count > 0)
                {
                    TALLENEX.Applications.StruWalker.Controls.FileListAttribute lcExistingAttribute = null;
                    if (lcEntity.GetAttribute<TALLENEX.Applications.StruWalker.Controls.FileListAttribute>("FileAttachments", out lcExistingAttribute))
                    {
                        if (mMatchingFileAttributes)
                        {
                            lcEntity.SetAttribute("FileAttachments", mFileAttributeControl.FileListAttribute);
                        }
                        else if (lcExistingAttribute != mFileAttributeControl.FileListAttribute)
                        {
                            foreach (TALLENEX.Applications.StruWalker.Controls.FileAttribute lcFile in mFileAttributeControl.FileListAttribute.Files)
                            {
                                lcExistingAttribute.Files.Add(lcFile);
                            }
                            lcEntity.SetAttribute("FileAttachments", lcExistingAttribute);
                        }
                    }
                    else
                    {
                        // Each entity without attachments is given the same list object that the
                        // editor holds.
                        lcEntity.SetAttribute("FileAttachments", mFileAttributeControl.FileListAttribute);
                    }
                }
                else
                {
                    // Removal happens only when one entity is selected or all lists matched. With
                    // several entities whose lists differ, an empty editor leaves every list in
                    // place.
                    if (lcSelectedEntities.Count<TALLENEX.Applications.StruWalker.Controls.Entity>() == 1 || mMatchingFileAttributes)
                    {
                        lcEntity.RemoveAttribute("FileAttachments");
                    }
                }
            }
            // When the grid panel exists, the grid is refreshed and then each entity handled here
            // is marked as selected again.
            if (mModelDataControl != null)
            {
                mModelDataControl.RefreshGrid();
                for (int i = 0; i < lcChangedEntities.Count<TALLENEX.Applications.StruWalker.Controls.Entity>(); i++)
                {
                    lcChangedEntities[i].Selected = true;
                }
            }

            // Both flags are cleared, so the next edit relies on a new dropdown to work out
            // whether the lists match.
            mFileControlUpdating = false;
            mMatchingFileAttributes = false;
        }
        /// <summary>
        /// Works like FileAttributeControl_FilesChanged, for LinkAttachments: it replaces, appends
        /// to or removes each selected entity's link list depending on mMatchingLinkAttributes and
        /// on whether the editor's list is empty.
        /// </summary>
        private void LinkAttributeControl_LinksChanged(object sender, EventArgs e)
        {
            List<TALLENEX.Applications.StruWalker.Controls.Entity> lcChangedEntities = new List<TALLENEX.Applications.StruWalker.Controls.Entity>();
            mLinkControlUpdating = true;
            IEnumerable<TALLENEX.Applications.StruWalker.Controls.Entity> lcSelectedEntities = mStruWalkerControl.GetSelectedEntities();
            foreach (TALLENEX.Applications.StruWalker.Controls.Entity lcEntity in lcSelectedEntities)
            {
                lcChangedEntities.Add(lcEntity);
                // An empty link list in the editor means the links should be removed rather than
                // set.
                if (mLinkAttributeControl.LinkListAttribute.Links.Count > 0)
                {
                    TALLENEX.Applications.StruWalker.Controls.LinkListAttribute lcExistingAttribute = null;
                    if (lcEntity.GetAttribute<TALLENEX.Applications.StruWalker.Controls.LinkListAttribute>("LinkAttachments", out lcExistingAttribute))
                    {
                        if (mMatchingLinkAttributes)
                        {
                            lcEntity.SetAttribute<TALLENEX.Applications.StruWalker.Controls.LinkListAttribute>("LinkAttachments", mLinkAttributeControl.LinkListAttribute);
                        }
                        else if (lcExistingAttribute != mLinkAttributeControl.LinkListAttribute)
                        {
                            for (int i = 0; i < mLinkAttributeControl.LinkListAttribute.Links.Count; i++)
                            {
                                lcExistingAttribute.Links.Add(mLinkAttributeControl.LinkListAttribute.Links[i]);
                            }
                            lcEntity.SetAttribute("LinkAttachments", lcExistingAttribute);

                        }
                    }
                    else
                    {
                        lcEntity.SetAttribute<TALLENEX.Applications.StruWalker.Controls.LinkListAttribute>("LinkAttachments", mLinkAttributeControl.LinkListAttribute);
                    }
                }
                else
                {
                    // As with files, links are removed only when one entity is selected or all the
                    // link lists matched.
                    if (lcSelectedEntities.Count<TALLENEX.Applications.StruWalker.Controls.Entity>() == 1 || mMatchingLinkAttributes)
                    {
                        lcEntity.RemoveAttribute("LinkAttachments");
                    }
                }
            }

            if (mModelDataControl != null)
            {
                mModelDataControl.RefreshGrid();
                for (int i = 0; i < lcChangedEntities.Count<TALLENEX.Applications.StruWalker.Controls.Entity>(); i++)
                {
                    lcChangedEntities[i].Selected = true;
                }
            }
            // Clearing both flags lets the link dropdown rebuild the editor the next time it
            // opens.
            mLinkControlUpdating = false;
            mMatchingLinkAttributes = false;
        }

    }
}
