/*
 * Handles this form's document loading from file dialogs, XML text or memory streams, screenshot
 * capture, and form closing, and drives the ribbon's attribute galleries, the selected-model
 * combo, licence-based tool enabling and context help. Ribbon tools are reached by string key
 * through mToolbarsManager, and model data comes from mStruWalkerControl.StruWalkerDocument. When
 * the selected model changes, OnSelectedModelChanged rebuilds the galleries, the tooltip attribute
 * list and the tool visibility, then notifies the open panels and raises SelectedModelChanged.
 * SetColorByAttribute and RestoreColors share the lazily created mAttributeColorLegend, and each
 * repaints the 3D view once it has changed entity colours.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;
using System.Drawing;


using TALLENEX.Applications.StruWalker.Core.Properties;

using TALLENEX.Shared.Graphics3D;
using TALLENEX.Shared.ModelObjects;
using TALLENEX.Shared.Utility;
using TALLENEX.Shared.StruCad;
using TALLENEX.Shared.Controls;
using TALLENEX.Shared.Controls.Forms;
using TALLENEX.Shared.Geometry;

using TALLENEX.Applications.StruWalker.Controls;
using static TALLENEX.Applications.StruWalker.Controls.LicenseChecker;
using TALLENEX.Applications.StruWalker.Controls.Welding;

using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinListView;

namespace TALLENEX.Applications.StruWalker
{
    public partial class MainStruWalkerForm : BaseRibbonForm, IStruWalkerFormInterface
    {
        #region Event Handlers

        /// <summary>
        /// This method shows an open file dialog and loads or imports the selected files.
        /// </summary>
        public void LoadDocument(bool importToExistingDocument, bool waitUntilFinished, string rootfolder="", bool useAlternateImportHandling=false)
        {
            // The product name replaces "bim-review" in the caption, ignoring case, only after
            // ProductData is initialised; otherwise the resource text is used as it is.
            string caption = StruCadSystemStrings.StruWalkerFileCaption;

            if (ProductData.Initialised)
            {
                caption = caption.Replace("bim-review", ProductData.ProductName, StringComparison.InvariantCultureIgnoreCase);
            }

            var openFileDialog = new OpenFileDialog();

           
            // The filter string is a run of description|pattern pairs. This first pair is the
            // dialog's default entry, and its trailing "|" lets the next line append more pairs.
            string supportedFormatCaption = StruCadSystemStrings.AllFilesCaption + " (*.bswx;*.bsw;*.stp;*.step;*.igs;*.iges;*.ifc;*.ifcZip;*.xml;*.gtcx;*.asproj;*.i.dgn)|*.bswx;*.bsw;*.stp;*.step;*.igs;*.iges;*.ifc;*.ifcZip;*.xml;*.gtcx;*.smlx;*.asproj;*.i.dgn;*.dwg;*.dxf|";
            openFileDialog.Filter = supportedFormatCaption + caption + " (*.bswx)|*.bswx|" + caption + " (*.bsw)|*.bsw|" + StruCadSystemStrings.StepFileCaption + " (*.stp;*.step)|*.stp;*.step|" + StruCadSystemStrings.IgesFileCaption + " (*.igs;*.iges)|*.igs;*.iges|" + StruCadSystemStrings.IFCFileCaption + " (*.ifc)|*.ifc|" + StruCadSystemStrings.IFCFileZipCaption + " (*.ifcZip)|*.ifcZip" + "|" + StruCadSystemStrings.IModelFileCaption + "(*.i.dgn)|*.i.dgn|" + StruCadSystemStrings.SDSTwoXmlFileCaption + " (*.xml)|*.xml|" + StruCadSystemStrings.BocadFileCaption + " (*.xml)|*.xml";
            openFileDialog.Filter += "|" + StruCadSystemStrings.LorviViaSharedFileCaption + " (*.asproj)|*.asproj";
            // This condition equals "not initialised, or product name is not MBSBIM", so the
            // Advance export filter is left out only for that one product.
            if ((!ProductData.Initialised) || (ProductData.Initialised && ProductData.ProductName != "MBSBIM"))
            {
                openFileDialog.Filter += "|" + StruCadSystemStrings.AdvanceExportFileCaption + " (*.gtcx;*.smlx)|*.gtcx;*.smlx";
            }

            // With multiselect on, FileNames may hold several paths, and all of them go to
            // LoadDocuments in a single call.
            openFileDialog.Multiselect = true;
            // An empty rootfolder leaves InitialDirectory unset, so the dialog opens in its
            // default folder.
            if (rootfolder != string.Empty)
                openFileDialog.InitialDirectory = rootfolder;
            
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                // Nothing is loaded if the dialog is cancelled. The three flags are forwarded
                // unchanged.
                mStruWalkerControl.LoadDocuments(openFileDialog.FileNames, importToExistingDocument, waitUntilFinished, useAlternateImportHandling);
            }
        }

        /// <summary>
        /// This method loads a model from XML text.
        /// </summary>
        public void LoadSELLARIOTextXml(string textXml, bool importToExistingDocument, bool waitUntilFinished)
        {            
            // The last flag is fixed to false here, whereas LoadDocument lets its caller choose
            // the matching value. The memory-stream loader below does the same.
            mStruWalkerControl.LoadDocumentFromSellarioTextXml(textXml, importToExistingDocument, waitUntilFinished, false);
        }
        /// <summary>
        /// This method loads a model from a memory stream.
        /// </summary>
        public void LoadSELLARIOMemoryStream(MemoryStream stream, bool importToExistingDocument, bool waitUntilFinished)
        {
            mStruWalkerControl.LoadDocumentFromSellarioMemoryStream(stream, importToExistingDocument, waitUntilFinished, false);
        }
        /// <summary>
        /// This method takes a screenshot and saves it to a user-specified filename.
        /// </summary>
        private void TakeScreenshot()
        {
            // The using block disposes the dialog form. A screenshot is written only when the user
            // confirms with OK.
            using (SaveScreenShotForm saveScreenShotForm = new SaveScreenShotForm(mStruWalkerControl.View3DControl))
            {
                if (saveScreenShotForm.ShowDialog(this) == DialogResult.OK)
                {
                    saveScreenShotForm.TakeScreenshot();
                }
            }
        }

        /// <summary>
        /// This method saves a screenshot and sends it as an email.
        /// </summary>
        private void EmailScreenshot()
        {
            using (SaveScreenShotForm saveScreenShotForm = new SaveScreenShotForm(mStruWalkerControl.View3DControl))
            {
                // A temporary PNG name is preset before the dialog opens. After OK that file is
                // written and then handed to the mail helper as the attachment, with an empty
                // first argument.
                saveScreenShotForm.FileName = ApplicationFolders.GetTemporaryFilename("screenshot", "png");

                if (saveScreenShotForm.ShowDialog(this) == DialogResult.OK)
                {
                    saveScreenShotForm.TakeScreenshot();
                    EmailHelper.SendMessageLocal(String.Empty, saveScreenShotForm.FileName);
                }
            }
        }

        /// <summary>
        /// This event handler asks the user if they want to save if the document is dirty.
        /// It provides user with the chance to cancel.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            // UnloadModel decides this value; false means the close may go ahead.
            bool cancel = false;

            // Grid layouts are saved before the unload and whether or not the close is later
            // cancelled.
            if (mModelDataControl != null)
                mModelDataControl.SaveGridLayout();

            if (mAssemblyWeldGridControl != null)
                mAssemblyWeldGridControl.SaveGridLayout();

            // The welding environment is closed before the model is unloaded.
            if (AssemblyWelding._Active)
                CloseWeldingEnvironment();

            Focus();
            // UnloadModel can prompt about unsaved changes and reports through cancel whether the
            // user backed out.
            mStruWalkerControl.UnloadModel(out cancel);

            // Setting e.Cancel to true keeps the form open.
            e.Cancel = cancel;

            // Depending on whether we are in an SELLARIO Shell, inform the shell to handle the close
            if (MdiParent is IStruWalkerShellInterface)
            {
                if (MdiParent is IStruWalkerShellInterface)
                    ((IStruWalkerShellInterface)MdiParent).PreventClose = cancel;
            }
            else
            {
                // Without a shell parent, the form's own ClosePermitted gets the inverse of
                // cancel. Inside a shell, the shell's PreventClose is set instead.
                ClosePermitted = !cancel;
            }

            // Panel visibility is read from the state buttons and saved even when the close was
            // cancelled.
            FormSettings.Default.ShowGridPanel = ((StateButtonTool)mToolbarsManager.Tools["ShowGridPanel"]).Checked;
            FormSettings.Default.ShowGanttChartPanel = ((StateButtonTool)mToolbarsManager.Tools["ShowGanttChartPanel"]).Checked;

            FormSettings.Default.Save();

            SaveClashToolLocation();
        }

        /// <summary>
        /// Dock settings are saved only when the clash tool has been created. The viewpoint pane is
        /// looked up only inside that same block.
        /// </summary>
        private void SaveClashToolLocation()
        {
            if (mClashTool != null)
            {
                DockableControlPane pane = (DockableControlPane)mDockManager.PaneFromControl(mClashTool);
                if (pane != null)
                {
                    // The docked location is stored as an int. Size and floating location are kept
                    // too, so a floating pane can also be restored.
                    StruWalkerSettings.Default.ClashDockLocationEnum = (int)pane.DockAreaPane.DockedLocation;
                    StruWalkerSettings.Default.ClashDockSize = pane.DockAreaPane.Size;
                    StruWalkerSettings.Default.ClashDockPosition = pane.DockAreaPane.FloatingLocation;
                }

                DockableControlPane viewpointPane = (DockableControlPane)mDockManager.PaneFromControl(mViewPointTool);
                if (viewpointPane != null)
                {
                    StruWalkerSettings.Default.ViewPointsDockLocation = (int)viewpointPane.DockAreaPane.DockedLocation;
                    StruWalkerSettings.Default.ViewPointsDockSize = viewpointPane.DockAreaPane.Size;
                    StruWalkerSettings.Default.ViewPointsDockPosition = viewpointPane.DockAreaPane.FloatingLocation;
                }

                // The settings file is written only if at least one of the two panes was found.
                if (pane != null || viewpointPane != null)
                {
                    StruWalkerSettings.Default.Save();
                }
            }
        }

        #endregion
        /// <summary>
        /// This method creates the attribute legend dock, sorts through the selected attribute, handles the case of transparency on colour, etc.
        /// </summary>
        private void SetColorByAttribute()
        {
            var colorByAttributePopupGalleryTool = (PopupGalleryTool)mToolbarsManager.Tools["ColorByAttribute"];
            var colorGradientStateButtonTool = (StateButtonTool)mToolbarsManager.Tools["ColorGradient"];

            if (colorByAttributePopupGalleryTool.SelectedItem != null)
            {
                // A selected item whose Tag is not an AttributeDefinition gives null, and then
                // nothing is recoloured.
                var attribute = colorByAttributePopupGalleryTool.SelectedItem.Tag as AttributeDefinition;
                bool haveRange = false;

                if (attribute != null)
                {
                    // The legend is created once: it is docked left and then closed at once so it
                    // stays hidden until shown. CheckChanged is therefore hooked only once.
                    if (mAttributeColorLegend == null)
                    {
                        mAttributeColorLegend = new AttributeColorLegendList();
                        mAttributeColorLegend.Units = mStruWalkerControl.Units;
                        mAttributeColorLegend.UnitsOfMass = mStruWalkerControl.UnitsOfMass;
                        mAttributeColorLegend.ImperialPrecision = mStruWalkerControl.ImperialPrecision;
                        DockToolPanel(mAttributeColorLegend, DockedLocation.DockedLeft, "ColourLegend", StruCadSystemStrings.ColorLegendCaption);
                        mDockManager.PaneFromControl(mAttributeColorLegend).Close();

                        mAttributeColorLegend.CheckChanged += new EventHandler(AttributeColorLegend_CheckChanged);
                    }
                    // Keys longer than three characters that start with "EUA" use the attribute
                    // name. Other long keys use the Key+"Caption" string if one exists, otherwise
                    // the name. Null or short keys also use the name; for example, key "EUA1"
                    // gives Name.
                    if (attribute.Key != null && attribute.Key.Length >3)
                    {
                        if (attribute.Key.Substring(0, 3) == "EUA") //its a userattribute which doesnt need a caption
                            mAttributeColorLegend.Title = attribute.Name;
                        else
                            mAttributeColorLegend.Title = SystemStringHandler.StringExists(attribute.Key + "Caption") ? SystemStringHandler.GetString(attribute.Key + "Caption") : attribute.Name;
                    }
                    else
                        mAttributeColorLegend.Title = attribute.Name;

                    // A gradient is tried only when the gradient button is checked. Any exception
                    // falls back to keyed colours below.
                    if (colorGradientStateButtonTool.Checked)
                    {
                        try
                        {
                            // The returned pair's First and Second become the legend's gradient
                            // bounds, passed with the attribute's data type.
                            Pair<double, double> range = mStruWalkerControl.StruWalkerDocument.SetGradientColorFromAttribute(attribute);
                            mStruWalkerControl.View3DControl.Invalidate();
                            mAttributeColorLegend.SetColorGradient(range.First, range.Second, attribute.DataType);
                            haveRange = true;
                        }
                        catch (Exception)
                        {
                            haveRange = false;
                        }
                    }

                    // Keyed colouring covers the entities of every loaded model. The gradient
                    // button is then unchecked, so it also clears itself after a failed gradient
                    // attempt.
                    if (!haveRange)
                    {
                        var attributeColorList = mStruWalkerControl.StruWalkerDocument.SetKeyedColorFromAttribute(attribute, mStruWalkerControl.StruWalkerDocument.Models.SelectMany(model => model.Entities));
                        mStruWalkerControl.View3DControl.Invalidate();
                        mAttributeColorLegend.SetColors(attributeColorList);
                        colorGradientStateButtonTool.Checked = false;
                    }
                }
            }
        }
        /// <summary>
        /// This method sets all the color by attributes to their deafult values, restoring the initial color of the entity.
        /// </summary>
        private void RestoreColors()
        {
            ((PopupGalleryTool)mToolbarsManager.Tools["ColorByAttribute"]).SelectedItem = null;

            // The legend is emptied every time, but its pane is closed only when mFromContractView
            // is false.
            if (mAttributeColorLegend != null)
            {
                mAttributeColorLegend.Clear();
                
                if (!mFromContractView)
                    mDockManager.PaneFromControl(mAttributeColorLegend).Close();
            }

            // Each entity gets back its InitialColor before transparency is reapplied through the
            // static SetAllEntityTransparency.
            foreach (Entity entity in mStruWalkerControl.GetAllEntities())
            {
                entity.DisplayColor = entity.InitialColor;
            }

            StruWalkerControl.SetAllEntityTransparency();
            // With the gallery selection cleared above, the legend and gradient tools are now
            // hidden unless the gallery itself is checked.
            UpdateColorByAttributeEnableStates();

            mStruWalkerControl.View3DControl.Invalidate();
        }
        /// <summary>
        /// This method updates the enable state of the colour on attribute button.
        /// </summary>
        private void UpdateColorByAttributeEnableStates()
        {
            var colorPopUpGalleryTool = (PopupGalleryTool)mToolbarsManager.Tools["ColorByAttribute"];
            bool galleryItemSelected = colorPopUpGalleryTool.SelectedItem != null;

            // A checked gallery counts as a selection, so the legend and gradient tools stay
            // visible even with no item chosen.
            if (!galleryItemSelected && colorPopUpGalleryTool.Checked)
            {
                galleryItemSelected = true;
            }

            mToolbarsManager.Tools["ColorLegend"].SharedProps.Visible = galleryItemSelected;
            mToolbarsManager.Tools["ColorGradient"].SharedProps.Visible = galleryItemSelected;
            // The template tool is shown whatever the selection.
            mToolbarsManager.Tools["Create Colour By Attribute Template"].SharedProps.Visible = true;
        }
        /// <summary>
        /// This method updates the enable state of the label on attribute button.
        /// </summary>
        private void UpdateLabelByAttributeEnableStates()
        {
            // no longer restricted by Label font/size etc

            bool galleryItemSelected = ((PopupGalleryTool)mToolbarsManager.Tools["Label by Attribute"]).SelectedItem != null;

            // Forcing true means the arrow-length and font-size tools are shown whatever the
            // gallery selection.
            galleryItemSelected = true;

            mToolbarsManager.Tools["LabelAttribArrowLength"].SharedProps.Visible = galleryItemSelected;
            mToolbarsManager.Tools["FontSize"].SharedProps.Visible = galleryItemSelected;
        }
        /// <summary>
        /// This method updates the enable state of the animation sequence pop up controls.
        /// </summary>
        private void UpdateAnimationSequenceEnableStates()
        {
            // Speed and pause controls appear only while a sequence attribute is selected.
            bool galleryItemSelected = ((PopupGalleryTool)mToolbarsManager.Tools["SequenceAttribute"]).SelectedItem != null;
            mToolbarsManager.Tools["AnimationSpeed"].SharedProps.Visible = galleryItemSelected;
            mToolbarsManager.Tools["PauseErectionSequence"].SharedProps.Visible = galleryItemSelected;
        }

        /// <summary>
        /// Any type that implements IConvertible passes, and this includes string, bool and
        /// DateTime as well as the numeric types. A class without IConvertible returns false.
        /// </summary>
        public static bool CanConvertToNumeric(Type type)
        {
            return typeof(IConvertible).IsAssignableFrom(type);
        }

        private void PopulateSelectedModelCombo()
        {

            // The combo is taken from the quick access toolbar; if it is not a ComboBoxTool,
            // nothing happens.
            ComboBoxTool comboTool = mToolbarsManager.Ribbon.QuickAccessToolbar.Tools["SelectedModel"] as ComboBoxTool;

            if (comboTool != null)
            {
                StruWalkerModel model = null;

                // The previously selected model is taken from its weak reference before the list
                // is cleared, so it can be selected again afterwards.
                if (comboTool.Value != null)
                {
                    model = ((TALLENEX.Shared.Utility.WeakReference<StruWalkerModel>)comboTool.Value).Target;
                }
                comboTool.ValueList.ValueListItems.Clear();
                comboTool.Value = null;

                foreach (StruWalkerModel m in mStruWalkerControl.StruWalkerDocument.Models)
                {
                    // Each model gets a new weak-reference wrapper shown by its name, and the
                    // item's check box mirrors the model's Visible flag.
                    comboTool.ValueList.ValueListItems.Add(new TALLENEX.Shared.Utility.WeakReference<StruWalkerModel>(m), m.Name).CheckState = (m.Visible ? CheckState.Checked : CheckState.Unchecked);
                }

                // The old selection is found by comparing the referenced model, because the
                // wrapper objects are all new.
                foreach (var item in comboTool.ValueList.ValueListItems)
                {
                    var reference = item.DataValue as TALLENEX.Shared.Utility.WeakReference<StruWalkerModel>;
                    if (model != null && reference != null && reference.Target == model)
                    {
                        comboTool.Value = item.DataValue;
                        break;
                    }
                }

                // No items matching the previosuly selected model, so select the first item 
                if (comboTool.Value == null)
                {
                    if (comboTool.ValueList.ValueListItems.Count > 0)
                    {
                        // The value-changed handler is detached while index 0 is set, so it does
                        // not fire. OnSelectedModelChanged is then called directly, even when the
                        // list is empty.
                        mToolbarsManager.Tools["SelectedModel"].ToolValueChanged -= new ToolEventHandler(SelectedModelCombo_ToolValueChanged);
                        comboTool.SelectedIndex = 0;
                        mToolbarsManager.Tools["SelectedModel"].ToolValueChanged += new ToolEventHandler(SelectedModelCombo_ToolValueChanged);
                    }
                    OnSelectedModelChanged();
                }
            }
        }

        public StruWalkerModel GetSelectedModel()
        {
            // Returns null when the combo has no selected item; otherwise it returns the model
            // held by the selected value's weak reference.
            ComboBoxTool selectModelCombo = (ComboBoxTool)mToolbarsManager.Tools["SelectedModel"];
            if (selectModelCombo.SelectedItem != null)
            {
                return ((TALLENEX.Shared.Utility.WeakReference<StruWalkerModel>)selectModelCombo.Value).Target;
            }
            return null;
        }

        private void OnSelectedModelChanged()
        {
            // Grid levels, galleries and the tooltip list are rebuilt first, so the visibility
            // updates that follow see the new gallery contents.
            PopulateGridLevels();

            PopulateAttributeGalleries();
            PopulateToolTipAttributesContainer();

            UpdateColorByAttributeEnableStates();

            UpdateAnimationSequenceEnableStates();

            // Add the control on demand  
            mToolbarsManager.BeginUpdate();

            // The user attribute control is created on the first call only. It is added to the
            // form and set as the popup container's control inside BeginUpdate/EndUpdate.
            if (mUserAttributeControl == null)
            {
                mUserAttributeControl = new UserAttributeControl();
                Controls.Add(mUserAttributeControl);

                var userAttributesTool = (PopupControlContainerTool)mToolbarsManager.Tools["UserAttributes"];
                mUserAttributeControl.AttributeChangedEvent += new EventHandler(UserAttributeControl_AttributeChangedEvent);
      
                userAttributesTool.Control = mUserAttributeControl;
            }
            mToolbarsManager.EndUpdate();

            // The user attributes are refilled on every model change, not only when the control is
            // created.
            mUserAttributeControl.PopulateUserAttributes();

            if (mModelDataControl != null)
            {
                // Rebuild the model data since the components might be different now
                mModelDataControl.RefreshGrid();
            }

            // Open panels receive the current selection before SelectedModelChanged is raised for
            // outside listeners.
            if (mGanttChartControl != null)
                mGanttChartControl.SelectedModelChanged(GetSelectedModel());

            if (mBIMConnectToolControl != null)
                mBIMConnectToolControl.SelectedModelChanged(GetSelectedModel());

            if (SelectedModelChanged != null)
                SelectedModelChanged(this, new EventArgs());
        }        
        /// <summary>
        /// This method fills the sequence, colour and label attribute galleries.
        /// </summary>
        protected void PopulateAttributeGalleries()
        {
            // All three galleries are filled separately from the same attribute set.
            PopulateGalleryWithAttributes("SequenceAttribute");
            PopulateGalleryWithAttributes("ColorByAttribute");
            PopulateGalleryWithAttributes("Label by Attribute");
        }

        private void UpdateMostRecentList()
        {
            ListTool mostRecentListTool = mToolbarsManager.Tools["MostRecentList"] as ListTool;
            // Items are added newest-first, reading RecentFileList from its end. With three files,
            // key "0" shows entry 2 and key "2" shows entry 0. An empty recent list leaves the old
            // items in place.
            int count = mStruWalkerControl.RecentFileList.Count;
            if (count > 0)
            {
                mostRecentListTool.ListToolItems.Clear();
                for (int i = 0; i < count; i++)
                {
                    mostRecentListTool.ListToolItems.Add(i.ToString(), mStruWalkerControl.RecentFileList[(count-1) - i]);
                }
            }
        }
        /// <summary>
        /// This method fills the given gallery tool with the numeric attributes of the loaded models, sorted by title.
        /// </summary>
        private void PopulateGalleryWithAttributes(string galleryToolKey)
        {
            PopupGalleryTool attributeGalleryTool = (PopupGalleryTool)mToolbarsManager.Tools[galleryToolKey];
            // Old items are removed each time, so switching models cannot leave stale attributes
            // in the gallery.
            attributeGalleryTool.Items.Clear();

            // The counter increases only for accepted attributes, which gives item keys "0", "1"
            // and so on that are unique within the gallery.
            int i = 0;

            // Definitions from all models are merged, and duplicates are dropped as judged by
            // AttributeEqualityComparer.
            IEnumerable<AttributeDefinition> attributes = mStruWalkerControl.StruWalkerDocument.Models.SelectMany(model => model.AttributeDefinitions).Distinct(new AttributeEqualityComparer());

            if (attributes != null)
            {
                List<GalleryToolItem> items = new List<GalleryToolItem>();
                foreach (AttributeDefinition attribute in attributes)
                {
                    // Only types that pass CanConvertToNumeric get a gallery item.
                    if (CanConvertToNumeric(attribute.DataType))
                    {
						string attributename;
                        GalleryToolItem tool = new GalleryToolItem((i++).ToString());
						attributename=string.Empty;
						// Here a key needs only three characters. For example, key "EUA" keeps the
						// name, while "ABC" tries the "ABCCaption" string.
						if ((attribute.Key!=null)&&(attribute.Key.Length>2)&&(attribute.Key.Substring(0,3)!="EUA"))
						{
							attributename=SystemStringHandler.StringExists(attribute.Key + "Caption") ? SystemStringHandler.GetString(attribute.Key + "Caption") : attribute.Name;
						}
						// An empty caption falls back to the attribute name.
						tool.Title=attributename!=string.Empty?attributename:attribute.Name;
                        tool.Tag = attribute;
                        items.Add(tool);
                    }
                }

                // Items are sorted by title before being added. The loop bound uses items.Count,
                // which equals the sorted list's length.
                List<GalleryToolItem> galleryToolItems = items.OrderBy(x => x.Title).ToList();
                for (int j = 0; j < items.Count; j++)
                {
                    attributeGalleryTool.Items.Add(galleryToolItems[j]); 
                }
                items.Clear();
                galleryToolItems.Clear();
            }
        }

        /// <summary>
        /// This method enables or disables the tools according to the license state and the lite mode.
        /// </summary>
        private void ApplyLimitedVersionChanges()
        {
            // With a usable licence, a tool is enabled unless lite mode is on and its key is in
            // LiteToolKeys. With an invalid licence, only FreeToolKeys tools are enabled.
            foreach (ToolBase tool in mToolbarsManager.Tools)
            {   
                if (mLicenseState != LicenseState.Invalid)
                {   
                    tool.SharedProps.Enabled = (!mStruWalkerControl.LiteMode || !LiteToolKeys.Contains(tool.Key));
                }
                else
                {
                    tool.SharedProps.Enabled = FreeToolKeys.Contains(tool.Key);
                }
                
                // These model-count checks can only turn an enabled tool off, never turn a
                // disabled one on; import needs at least one loaded model.
                if (tool.Key == "ImportStruWalkerModel" && tool.SharedProps.Enabled)
                    tool.SharedProps.Enabled = mStruWalkerControl.StruWalkerDocument.Models.Count > 0;
                // Removing the selected model needs another model left, as in EnableRibbonTools.
                if (tool.Key == "RemoveSelectedModel" && tool.SharedProps.Enabled)
                    tool.SharedProps.Enabled = mStruWalkerControl.StruWalkerDocument.Models.Count > 1;

				if (mLicenseState == LicenseState.Invalid)
				{
                    // The product name is substituted in the tooltip text the same way as in the
                    // file dialog caption.
                    string message = StruCadSystemStrings.BIMReviewUnavailableTooltipCaption;
                    if (ProductData.Initialised)
                    {
                        message = message.Replace("bim-review", ProductData.ProductName, StringComparison.InvariantCultureIgnoreCase);
                    }

					tool.SharedProps.ToolTipText = message;
				}
				else
				{
					tool.SharedProps.ToolTipText = string.Empty;
				}
            }

            // With an invalid licence, the model data and Gantt chart panes are closed if they
            // have been created.
            if (mLicenseState == LicenseState.Invalid)
            {
                if (mModelDataControl != null)
                {
                    // If a BIM Review licence is not valid
                    // then close the model data 
                    mDockManager.PaneFromControl(mModelDataControl).Close();
                }

                if (mGanttChartControl != null)
                {
                    // If a BIM Review licence is not valid
                    // then close the gantt chart
                    mDockManager.PaneFromControl(mGanttChartControl).Close();
                }
            }

            // The view is returned to its multi-purpose select tool after the tools are enabled or
            // disabled.
            if (mStruWalkerControl.View3DControl != null)
                mStruWalkerControl.View3DControl.SelectMultiPurposeSelectTool();
        }

        private void PopulateToolTipAttributesContainer()
        {
            StruWalkerModel model = GetSelectedModel();

            // The check-state handler is detached while items are rebuilt, so setting CheckState
            // below does not trigger it. It is reattached at the end, even when no model is
            // selected and the list is left empty.
            mEnquireAttributesListView.ItemCheckStateChanged -= new ItemCheckStateChangedEventHandler(EnquireAttributesListView_ItemCheckStateChanged);

            mEnquireAttributesListView.Items.Clear();

            if (model != null)
            {
                foreach (AttributeDefinition attribute in model.AttributeDefinitions)
                {
                    string text = string.Empty;
                    // Unlike the galleries, this test looks at the attribute Name for the "EUA"
                    // prefix and the caption lookup, and it also needs a non-null Key.
                    if ((attribute.Name.Length > 2)
                        && (attribute.Name.Substring(0, 3) != "EUA")
                        && (attribute.Key != null))
                    {
                        text = SystemStringHandler.GetString(attribute.Name + "Caption");
                    }
                    if (text == string.Empty)
                        text = attribute.Name;
    
                    // Items are keyed by attribute key, and each one starts checked or unchecked
                    // from VisibleInToolTip.
                    UltraListViewItem item = mEnquireAttributesListView.Items.Add(attribute.Key, text);
                    item.Tag = attribute;
                    if (attribute.VisibleInToolTip)
                    {
                        item.CheckState = CheckState.Checked;
                    }
                    else
                    {
                        item.CheckState = CheckState.Unchecked;
                    }
                }
            }

            mEnquireAttributesListView.ItemCheckStateChanged += new ItemCheckStateChangedEventHandler(EnquireAttributesListView_ItemCheckStateChanged);
        }

        /// <summary>
        /// Gives both combos of a pair the same width, wide enough for the longer caption.
        /// </summary>
        /// <param name="firstCombo">First combo in the pair</param>
        /// <param name="secondCombo">Second combo in the pair</param>
        private void AdjustComboPairSizes(ComboBoxTool firstCombo, ComboBoxTool secondCombo)
        {
            using (Graphics g = CreateGraphics())
            {
                // Both captions are measured in the form's font, and the larger width is cut to an
                // int before DefaultComboBoxSize is added. For example, widths 80.6 and 52.3 give
                // 80 plus the default size.
                int width = (int)(new List<SizeF>() { g.MeasureString(firstCombo.SharedProps.Caption, Font),
                                                      g.MeasureString(secondCombo.SharedProps.Caption, Font) }.Select(x => x.Width)).Max();
                width += Constants.UserInterface.DefaultComboBoxSize;
                firstCombo.InstanceProps.Width = width;
                secondCombo.InstanceProps.Width = width;
            }
        }

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            // When a tool is active, its key is looked up in HelpPageLookups. An unknown key shows
            // no help, but the event is still marked handled.
            if (mToolbarsManager.ActiveTool != null)
            {
                String toolKey = mToolbarsManager.ActiveTool.Key;
                int pageID;

                if (HelpPageLookups.TryGetValue(toolKey, out pageID))
                {
                    ShowHelp(pageID);
                }

                hevent.Handled = true;
            }
            else
            {
                // With no active tool, page 0 is shown and the event is not marked handled.
                ShowHelp(0);
            }
        }
    }
}
