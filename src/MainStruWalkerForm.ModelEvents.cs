/*
 * Wires the main form's reactions to model, ribbon and gallery events onto the shared StruWalker
 * control and its document. When a model change is raised, the form re-syncs the window caption,
 * ribbon tool states, dock panes and template combo from the document. Gallery and button handlers
 * then change the models' labels, colouring, sequence animation, transparency and background. Most
 * of them set ChangesMade afterwards so the control knows the document has been edited. Dock panes
 * for BIM Share, measurements and the label legend are docked the first time they are shown and
 * are then shown or closed by their pane keys.
 */
namespace TALLENEX.Applications.StruWalker
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;
    using Shared.Controls;
    using Shared.Geometry;
    using Shared.Graphics3D;
    using Shared.StruCad;
    using Shared.Utility;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinDock;
    using Infragistics.Win.UltraWinToolbars;
    using Controls;
    using Infragistics.Win.UltraWinEditors;

    /// <summary>
    /// Provides the functionality to support the StruWalker application
    /// </summary>
    public partial class MainStruWalkerForm : Shared.Controls.Forms.BaseRibbonForm, IStruWalkerFormInterface
    {
        /// <summary>
        /// Handle when document changes
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void StruWalkerControl_CurrentModelChanged(object sender, EventArgs e)
        {
            // The data grid is created on demand, so it is refreshed only if it already exists;
            // the change is then flagged on the control.
            if (mModelDataControl != null)
                mModelDataControl.RefreshGrid();
            mStruWalkerControl.ChangesMade = true;
        }

        /// <summary>
        /// Handle when document changes
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void StruWalkerControl_ModelChanged(object sender, EventArgs e)
        {
            // The license key version fix-up below runs only in this one mode; in other modes the
            // stored key version is left as it is.
            if (CurrentMode == StruWalkerControl.StruWalkerMode.BrivoRix)
            {
                Version currentVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                // A major and minor version of 0 and 0 is read as no key version; for example, an
                // assembly at version 5.2 gives the key 5 and 2.
                if (LicenseChecker.LicenseKeyMajorVersion == 0 && LicenseChecker.LicenseKeyMinorVersion == 0)
                {
                    // No license key or no major/minor version found, so just change it to the current program version to prevent instant time bombing.
                    LicenseChecker.LicenseKeyMajorVersion = currentVersion.Major;
                    LicenseChecker.LicenseKeyMinorVersion = currentVersion.Minor;
                }
            }

            // The view control may not exist yet; font settings are pushed to it and then read
            // back into the ribbon font tools.
            if (mStruWalkerControl.View3DControl != null)
            {
                // The handler is subscribed each time this event fires while the view control
                // exists.
                mStruWalkerControl.View3DControl.UserToolChanged += View3DOpenGLControl_UserToolChanged;

                mStruWalkerControl.View3DControl.SetFontAndSize(FormSettings.Default.Font, FormSettings.Default.FontSize);
                PopulateFontSettingsFromView3DControl();
            }

            // When product data is initialised, a fixed token in the caption is replaced by the
            // product name, matched without regard to case.
            string baseText = StruCadSystemStrings.StruWalkerEvolutionApplicationCaption;
            if (ProductData.Initialised)
                baseText = baseText.Replace( "bim-review", ProductData.ProductName, StringComparison.InvariantCultureIgnoreCase);

            // Everything down to the matching else runs only when at least one model is loaded;
            // otherwise the caption is reset and the ribbon tools are disabled.
            if (this.mStruWalkerControl.StruWalkerDocument.Models.Count > 0)
            {
                string productName = baseText;

                // Ribbon states, the model combo, the recent list and annotation colours are
                // refreshed before the caption is built, so they reflect the newly loaded models.
                UpdatedRibbonStatesFromControl();
                PopulateSelectedModelCombo();
                UpdateMostRecentList();
                mStruWalkerControl.AssignAnnotationColorsByCategory();

                ReadOnlyCollection<StruWalkerModel> models = mStruWalkerControl.StruWalkerDocument.Models;
                int modelCount = models.Count;
                // The caption names only the first model and adds ", ..." when there are more; for
                // example, models "Frame" and "Roof" give "<product> [Frame, ...]".
                if (modelCount == 0)
                {
                    this.Text = productName;
                    EnableRibbonTools(false);
                }
                else if (modelCount == 1)
                {
                    this.Text = string.Format("{0} [{1}]", productName, models[0].Name);
                    EnableRibbonTools(true);
                }
                else
                {
                    this.Text = string.Format("{0} [{1}, ...]", productName, models[0].Name);
                    EnableRibbonTools(true);
                }

                if (modelCount > 0)
                {
                    // If the data grid has not been created or its pane is hidden, the grid panel
                    // button is set from the saved setting rather than from the pane.
                    if (mModelDataControl == null || !mDockManager.PaneFromControl(mModelDataControl).IsVisible)
                    {
                        // Sync checked state if models were loaded through drag/drop
                        bool gridPanelState = FormSettings.Default.ShowGridPanel; 
                        ((StateButtonTool) mToolbarsManager.Tools["ShowGridPanel"]).Checked = gridPanelState;
                    }

                    // The Gantt panel button is synced from its saved setting only when the
                    // license key major version is above 4 and the Gantt pane is absent or hidden.
                    if (LicenseChecker.LicenseKeyMajorVersion > 4 && (mGanttChartControl == null || !mDockManager.PaneFromControl(mGanttChartControl).IsVisible))
                    {
                        bool ganttChartPanelState = FormSettings.Default.ShowGanttChartPanel;
                        ((StateButtonTool)mToolbarsManager.Tools["ShowGanttChartPanel"]).Checked = ganttChartPanelState;
                    }
                    else
                    {
                        // This branch also runs whenever the Gantt condition above is false, and
                        // it refreshes the existing data grid.
                        if (mModelDataControl != null)
                            mModelDataControl.RefreshGrid();
                    }
                    // A BIM Share project raises reload and pre-import events; the form subscribes
                    // to both so it can react to outside changes.
                    if (this.StruWalkerControl.StruWalkerDocument.BIMShareProject != null)
                    {
                        StruWalkerControl.StruWalkerDocument.BIMShareProject.FileReloaded += BIM_Share_Reloaded;
                        StruWalkerControl.StruWalkerDocument.BIMShareProject.BeforeChangesImport += BIM_Share_BeforeImport;
                    }
                }

                // Ensure the control is ready for interaction in SelectTool mode
                mToolbarsManager.BeginUpdate();

                ((PopupMenuTool)mToolbarsManager.Tools["Select"]).Checked = true;
                // The find-by-attribute control is built only once and reused on later model
                // changes; its back colour follows the Office 2007 colour scheme.
                if (mFindByAttributeControl == null)
                {
                    mFindByAttributeControl = new FindByAttributeControl();
                    mFindByAttributeControl.Name = "mFindByAttributeControl";
                    if ((Office2007ColorTable.ColorScheme == Office2007ColorScheme.Black) || (Office2007ColorTable.ColorScheme == Office2007ColorScheme.SystemColors))
                        mFindByAttributeControl.BackColor = Constants.UserInterface.DefaultBlackFooterColour;
                    else
                        mFindByAttributeControl.BackColor = Constants.UserInterface.DefaultBlueFooterColour;
                    mFindByAttributeControl.FormBackgroundStyle = Shared.Controls.BaseControls.BaseControl.BackgroundStyle.Standard;
                    mFindByAttributeControl.TransparentBackground = false;
                    // Setting child index 0 puts the control at the front of the form's z-order
                    // before it is attached to the FindByAttribute popup container tool.
                    this.Controls.Add(mFindByAttributeControl);
                    this.Controls.SetChildIndex(mFindByAttributeControl, 0);
                    mFindByAttributeControl.Visible = true;
                    mFindByAttributeControl.StruWalkerControl = mStruWalkerControl;
                    ((PopupControlContainerTool)mToolbarsManager.Tools["FindByAttribute"]).Control = mFindByAttributeControl;
                }

                // EndUpdate pairs with the BeginUpdate above, so the tool changes made in between
                // are applied as one update.
                mToolbarsManager.EndUpdate();
            }
            else
            {
                this.Text = baseText;
                EnableRibbonTools(false);
            }
            // Cleared after the refresh, so a freshly loaded or changed document starts with no
            // pending changes.
            mStruWalkerControl.ChangesMade = false;
            // The BIM Share button is kept only when the document has a BIM Share project.
            if (this.StruWalkerControl.StruWalkerDocument.BIMShareProject != null)
                blinktool = (StateButtonTool)mToolbarsManager.Tools["BIMShareTool"];
            // User colour templates are read from a folder under the common application data
            // directory; if the folder is missing, the template combo is left as it was.
            string colorTemplateDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"BrivoRix Ltd\BIMReview\AttributeTemplates\User");
            if (Directory.Exists(colorTemplateDir))
            {
                List<AttributeTemplate> templates = new List<AttributeTemplate>();
                // Every file in the folder is read as a template, whatever its extension.
                string[] templateFiles = Directory.GetFiles(colorTemplateDir);
                foreach (var file in templateFiles)
                {
                    AttributeTemplate template = new AttributeTemplate();
                    template.Read(file);
                    templates.Add(template);
                }
                AttributeTemplates_ColourByAttributeListChanged(templates);
            }
        }
        /// <summary>
        /// Refills the ApplyExistingTemplate combo: each template object is the item's value and
        /// its TemplateName is the text shown.
        /// </summary>
        private void AttributeTemplates_ColourByAttributeListChanged(List<AttributeTemplate> templates)
        {
            ComboBoxTool tool = (ComboBoxTool)mToolbarsManager.Tools["ApplyExistingTemplate"];
            ValueList entries = new ValueList();
            foreach (var template in templates)
            {
                entries.ValueListItems.Add(template, template.TemplateName);
            }
            tool.ValueList = entries;
            // An index of -1 leaves no template selected after the list is replaced.
            tool.SelectedIndex = -1;
        }
        /// <summary>
        /// Closes the form only when a failed load leaves the document with no models; if other
        /// models are still loaded, the form stays open.
        /// </summary>
        private void StruWalkerControl_ModelLoadFailed(object sender, EventArgs e)
        {
            if (this.mStruWalkerControl.StruWalkerDocument.Models.Count == 0)
            {
                Close();
            }
        }

        /// <summary>
        /// Before the clip menu opens, each plane's toggle button is synced to that plane's Enabled
        /// flag.
        /// </summary>
        private void Clip_BeforeToolDropdown(object sender, BeforeToolDropdownEventArgs e)
        {
            if (mStruWalkerControl.StruWalkerDocument.ClipPlanes.Count != 0)
            {
                // The i-th entry of mClipPlaneNames is taken to name the button for the i-th clip
                // plane, so the two lists must stay in the same order.
                for (int i = 0; i < mClipPlaneNames.Count; i++)
                {
                    StateButtonTool checkTool = (StateButtonTool)mToolbarsManager.Tools[mClipPlaneNames[i]];
                    checkTool.Checked = this.mStruWalkerControl.StruWalkerDocument.ClipPlanes[i].Enabled;
                }
            }
        }

        /// <summary>
        /// Starts an erection sequence animation built from the attribute stored in the clicked
        /// item's Tag.
        /// </summary>
        private void SequenceAttribute_GalleryToolItemClick(object sender, GalleryToolItemEventArgs e)
        {
            AttributeDefinition attribute = e.Item.Tag as AttributeDefinition;
            if (attribute != null)
            {
                // If animating with Gantt sync mode, need to end animation first.
                if (mGanttChartControl != null && mStruWalkerControl.SequenceAnimator is GanttErectionSequenceAnimator)
                    mGanttChartControl.StopGanttSequenceAnimation();
                mStruWalkerControl.GenerateErectionSequenceFromAttribute(attribute);
                mStruWalkerControl.StartErectionSequenceAnimation();
                ((PopupGalleryTool)mToolbarsManager.Tools["SequenceAttribute"]).Checked = true;
                ((StateButtonTool)mToolbarsManager.Tools["PauseErectionSequence"]).Checked = false;
            }
            // Enable states are updated and changes are flagged even when the item's Tag is not an
            // attribute definition.
            UpdateAnimationSequenceEnableStates();
            this.StruWalkerControl.ChangesMade = true;
        }

        /// <summary>
        /// Applies attribute labels to each model's selected entities, then either shows the labels
        /// or, when no annotations result, clears them.
        /// </summary>
        private void LabelByAttribute_GalleryToolItemClick(object sender, GalleryToolItemEventArgs e)
        {
            if (e.Item != null)
            {
                PopupGalleryTool gallery = (PopupGalleryTool)mToolbarsManager.Ribbon.Tabs["ViewTools"].Groups["Attributes"].Tools["Label by Attribute"];
                AttributeDefinition attribute = e.Item.Tag as AttributeDefinition;
                int count = 0;

                if (attribute != null)
                {
                    // Add any items from the selection to the model's selection
                    for (int i = 0; i < StruWalkerControl.StruWalkerDocument.Models.Count; i++)
                    {
                        StruWalkerControl.StruWalkerDocument.Models[i].AppendSelectedModelsForLabelByAttribute();
                        if (StruWalkerControl.StruWalkerDocument.Models[i].SelectedAttributeEntities.Count == 0)
                        {
                            MessageBox.Show("Please select items from within the 3D view before selecting attributes", "Warning");
                        }
                        else
                        {
                            // Clear the model's selected attribute annotations
                            StruWalkerControl.StruWalkerDocument.Models[i].ClearAttributeAnnotations();

                            // Add any attribute annotations which are selected
                            StruWalkerControl.StruWalkerDocument.Models[i].AddOrRemoveAttributeAnnotations(attribute);
                            // count is overwritten for each model that has a selection, so it ends
                            // up as the annotation count of the last such model.
                            count = StruWalkerControl.StruWalkerDocument.Models[i].SelectedAttributeAnnotations.Count;
                        }
                    }

                    if (count == 0)
                    {
                        HideLabelAttributesOnSelected();
                        return;
                    }

                    gallery.Checked = true;

                    ShowLabelAttributesOnSelected();
                    // With one or two annotations the gallery is opened again so more attributes
                    // can be picked; any error from opening the dropdown is ignored.
                    if (count < 3 && count > 0)
                    {
                        try
                        {
                            gallery.DropDown();
                        }
                        catch { }
                    }
                }
            }
        }

        /// <summary>
        /// Turns label-by-attribute off for all models: annotations are cleared, ghosting is
        /// undone, the default label colour is restored, and the legend pane is closed.
        /// </summary>
        private void HideLabelAttributesOnSelected()
        {
            PopupGalleryTool gallery = (PopupGalleryTool)mToolbarsManager.Tools["Label by Attribute"];
            for (int i = 0; i < StruWalkerControl.StruWalkerDocument.Models.Count; i++)
            {
                StruWalkerControl.StruWalkerDocument.Models[i].ClearAttributeAnnotations();
                StruWalkerControl.StruWalkerDocument.Models[i].AttributeLabelUnGhost();

                StruWalkerControl.StruWalkerDocument.Models[i].EditAttributeLabelColour(attributelabelcolour);
                StruWalkerControl.StruWalkerDocument.Models[i].AtributeLabelClearAttributes();
            }

            SetAttributeLabelLegendVisibility(false);
            // Gallery check marks and bold text follow the first model's selected annotations
            // only.
            foreach (GalleryToolItem item in gallery.Items)
            {
                if (StruWalkerControl.StruWalkerDocument.Models[0].SelectedAttributeAnnotations.Contains(item.Tag as AttributeDefinition))
                {
                    item.Settings.Appearance.Image = Shared.StruCad.StruCadImages.CHECK16;
                    item.Settings.Appearance.FontData.Bold = DefaultableBoolean.True;
                }
                else
                {
                    item.Settings.Appearance.Image = null;
                    item.Settings.Appearance.FontData.Bold = DefaultableBoolean.False;
                }
            }
            UpdateLabelByAttributeEnableStates();
            gallery.Checked = false;
            // Both the control and its 3D view are invalidated so the removed labels are redrawn.
            StruWalkerControl.ChangesMade = true;
            StruWalkerControl.Invalidate();
            StruWalkerControl.View3DControl.Invalidate();
        }

        /// <summary>
        /// Rebuilds the attribute labels on every model, using the arrow length text box and, if
        /// the key button is checked, a shared legend.
        /// </summary>
        private void ShowLabelAttributesOnSelected()
        {
            PopupGalleryTool gallery = (PopupGalleryTool)mToolbarsManager.Tools["Label by Attribute"];

            List<string> attributeValuesForLegend = new List<string>();
            TextBoxTool arrowLength = (TextBoxTool)mToolbarsManager.Tools["LabelAttribArrowLength"];
            int length = 0;
            bool showLegend = ((StateButtonTool)mToolbarsManager.Tools["LabelByAttributeKey"]).Checked;
            // Text that is not a valid integer is replaced by a length of 500; for example, "abc"
            // becomes 500 in both the box and the labels.
            if (!Int32.TryParse(arrowLength.Text, out length))
            {
                arrowLength.Text = "500";
                length = 500;
            }
            arrowLength = null;

            // Each model's annotations are cleared before they are populated again. When the
            // legend is on, every model adds its values to the same list through ref, so the
            // legend covers all models.
            for (int i = 0; i < StruWalkerControl.StruWalkerDocument.Models.Count; i++)
            {
                StruWalkerControl.StruWalkerDocument.Models[i].ClearAttributeAnnotations();
                StruWalkerControl.StruWalkerDocument.Models[i].PopulateAttributeAnnotations(length, attributelabelcolour);
                if (showLegend)
                    StruWalkerControl.StruWalkerDocument.Models[i].ConvertAttributeAnnotationsToLegend(ref attributeValuesForLegend);
            }
            foreach (GalleryToolItem item in gallery.Items)
            {
                if (StruWalkerControl.StruWalkerDocument.Models[0].SelectedAttributeAnnotations.Contains(item.Tag as AttributeDefinition))
                {
                    item.Settings.Appearance.Image = Shared.StruCad.StruCadImages.CHECK16;
                    item.Settings.Appearance.FontData.Bold = DefaultableBoolean.True;
                }
                else
                {
                    item.Settings.Appearance.Image = null;
                    item.Settings.Appearance.FontData.Bold = DefaultableBoolean.False;
                }
            }

            // With a legend, label colours are taken from the legend's key colours after its
            // values are set; without one, every model falls back to the single label colour.
            if (showLegend)
            {
                mAttributeLabelLegend.SetNewValues(attributeValuesForLegend);
                foreach (StruWalkerModel model in StruWalkerControl.StruWalkerDocument.Models)
                {
                    model.SetAnnotationAttributeColoursOnLegend(mAttributeLabelLegend.KeyColours);
                }
            }
            else
            {
                foreach (StruWalkerModel model in StruWalkerControl.StruWalkerDocument.Models)
                {
                    model.EditAttributeLabelColour(attributelabelcolour);
                }
            }

            // Legend pane visibility follows the key button, the same state that decided whether
            // legend values were gathered above.
            SetAttributeLabelLegendVisibility(((StateButtonTool)mToolbarsManager.Tools["LabelByAttributeKey"]).Checked);
            UpdateLabelByAttributeEnableStates();
            StruWalkerControl.ChangesMade = true;
            StruWalkerControl.Invalidate();
            StruWalkerControl.View3DControl.Invalidate();
        }

        /// <summary>
        /// Shows or hides the BIM Share pane; the pane is docked only the first time and is later
        /// found by the key "BIMSharePane".
        /// </summary>
        private void SetBIMShareControlVisibility(bool show)
        {
            if (!show)
            {
                if (mDockManager.ControlPanes.Contains(mBIMShareControl))
                {
                    mDockManager.ControlPanes["BIMSharePane"].Close();
                }
                
            }
            else
            {
                // With no BIM Share project, the user is asked to convert the project. If the
                // conversion fails, the ribbon button is unchecked so it matches the hidden pane.
                if(this.StruWalkerControl.StruWalkerDocument.BIMShareProject != null)
                {
                    if (!mDockManager.ControlPanes.Contains(mBIMShareControl))
                    {
                        DockToolPanel(mBIMShareControl, DockedLocation.DockedLeft, "BIMSharePane", StruCadSystemStrings.BIMShareTitleCaption);
                    }
                    mBIMShareControl.Document = StruWalkerControl.StruWalkerDocument;
                    mDockManager.ControlPanes["BIMSharePane"].Show();
                    mBIMShareControl.Visible = true;
                    mBIMShareControl.RefreshGridView();
                }
                else
                {
                    if (MessageBox.Show("You must convert your project into a BIM Share project to use this funtionality, would you like to do this now?", "BIM Share", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        if (this.CreateBIMShare())
                        {
                            if (!mDockManager.ControlPanes.Contains(mBIMShareControl))
                            {
                                DockToolPanel(mBIMShareControl, DockedLocation.DockedLeft, "BIMSharePane", StruCadSystemStrings.BIMShareTitleCaption);
                            }
                            mBIMShareControl.Document = StruWalkerControl.StruWalkerDocument;
                            mDockManager.ControlPanes["BIMSharePane"].Show();
                            mBIMShareControl.Visible = true;
                            mBIMShareControl.RefreshGridView();
                        }
                        else
                        {
                            ((StateButtonTool)mToolbarsManager.Tools["BIMShareTool"]).Checked = false;
                        }
                    }


                }
            }
        }
        /// <summary>
        /// Closing the measurement pane copies the HideMeasurements toggle into the document;
        /// showing it requires at least one measurement.
        /// </summary>
        private void SetMeasureToolVisibility(bool show)
        {
            if (!show)
            {
                if (mDockManager.ControlPanes.Contains(mMeasurementLegend))
                {
                    mDockManager.ControlPanes["MeasurementLegend"].Close();
                    if (((StateButtonTool)mToolbarsManager.Tools["HideMeasurements"]).Checked)
                        StruWalkerControl.StruWalkerDocument.HideMeasurements = true;
                    else
                        StruWalkerControl.StruWalkerDocument.HideMeasurements = false; ;
                }

            }
            else
            {
                if (StruWalkerControl.StruWalkerDocument.MeasurementCount > 0)
                {
                    if (!mDockManager.ControlPanes.Contains(mMeasurementLegend))
                    {
                        DockToolPanel(mMeasurementLegend, DockedLocation.DockedLeft, "MeasurementLegend", StruCadSystemStrings.MeasureLegendTitle);
                    }
                    mMeasurementLegend.Document = StruWalkerControl.StruWalkerDocument;
                    mDockManager.ControlPanes["MeasurementLegend"].Show();
                    mMeasurementLegend.Visible = true;
                    // While the legend pane is shown, the document's HideMeasurements is set to
                    // true.
                    StruWalkerControl.StruWalkerDocument.HideMeasurements = true;
                    mMeasurementLegend.RefreshGrid();

                }
            }
        }
        /// <summary>
        /// Closes or shows the label legend pane, docking it on the left the first time it is
        /// shown.
        /// </summary>
        private void SetAttributeLabelLegendVisibility(bool show)
        {
            if (!show)
            {
                if (mDockManager.ControlPanes.Contains(mAttributeLabelLegend))
                {
                    mDockManager.ControlPanes["LabelLegend"].Close();
                }
            }
            else
            {
                if (!mDockManager.ControlPanes.Contains(mAttributeLabelLegend))
                {
                    DockToolPanel(mAttributeLabelLegend, DockedLocation.DockedLeft, "LabelLegend", StruCadSystemStrings.LabelByAttributeLegendTitle);
                }
                mDockManager.ControlPanes["LabelLegend"].Show();
                mAttributeLabelLegend.Visible = true;
            }
        }

        /// <summary>
        /// The existing-template selection is cleared so the combo does not show a template as
        /// applied while colouring comes from the gallery.
        /// </summary>
        private void ColorByAttribute_GalleryToolItemClick(object sender, GalleryToolItemEventArgs e)
        {
            ComboBoxTool templateCombo = (ComboBoxTool)mToolbarsManager.Tools["ApplyExistingTemplate"];

            templateCombo.SelectedIndex = -1;
            ((PopupGalleryTool)mToolbarsManager.Tools["ColorbyAttribute"]).Checked = true;
            SetColorByAttribute();
            UpdateColorByAttributeEnableStates();
            this.StruWalkerControl.ChangesMade = true;
        }

        /// <summary>
        /// The track bar value is cast to byte and applied to the selected entities' face
        /// transparency; the false argument selects faces rather than edges.
        /// </summary>
        private void EntityTransparencyTrackbar_ValueChanged(object sender, EventArgs e)
        {
            UltraTrackBar trackBar = sender as UltraTrackBar;
            mStruWalkerControl.SetSelectedTransparency((byte)trackBar.Value, false);
        }

        private void EntityEdgeTransparencyTrackbar_ValueChanged(object sender, System.EventArgs e)
        {
            UltraTrackBar trackBar = sender as UltraTrackBar;
            mStruWalkerControl.SetSelectedTransparency((byte)trackBar.Value, true);
        }

        /// <summary>
        /// Before the popup opens, the track bar is set to the average transparency of the selected
        /// entities. The bar's name decides whether face or edge transparency is averaged.
        /// </summary>
        private void EntityTransparencyContainer_BeforeToolDropdown(object sender, BeforeToolDropdownEventArgs e)
        {
            UltraTrackBar trackBar = ((sender as PopupControlContainerTool).Control as UltraTrackBar);

            int transparency = 0;
            int numberOfSelectedEntities = 0;

            foreach (Entity entity in mStruWalkerControl.GetSelectedEntities())
            {
                transparency += (trackBar.Name == "EntityTransparencyTrackbar") ? entity.Transparency : entity.EdgeTransparency;
                numberOfSelectedEntities++;
            }

            // Integer division truncates; for example, 100 and 201 give 150. With nothing selected
            // the bar shows 255.
            if (numberOfSelectedEntities > 0)
                transparency /= numberOfSelectedEntities;
            else
                transparency = 255;

            // The ValueChanged handler is detached while the value is set, so that opening the
            // popup does not apply the average back to every selected entity.
            if (trackBar.Name == "EntityTransparencyTrackbar")
                trackBar.ValueChanged -= EntityTransparencyTrackbar_ValueChanged;
            else
                trackBar.ValueChanged -= EntityEdgeTransparencyTrackbar_ValueChanged;

            trackBar.Value = transparency;

            if (trackBar.Name == "EntityTransparencyTrackbar")
                trackBar.ValueChanged += EntityTransparencyTrackbar_ValueChanged;
            else
                trackBar.ValueChanged += EntityEdgeTransparencyTrackbar_ValueChanged;
        }

        /// <summary>
        /// Each time this popup opens, the track bar is reset to its maximum, with its ValueChanged
        /// handler detached so the reset is not applied.
        /// </summary>
        private void TransparencyContainer_BeforeToolDropdown(object sender, BeforeToolDropdownEventArgs e)
        {
            UltraTrackBar trackBar = ((sender as PopupControlContainerTool).Control as UltraTrackBar);

            if (trackBar.Name == "EdgeTransparencyTrackbar")
                trackBar.ValueChanged -= EdgeTransparencyTrackbar_ValueChanged;
            else
                trackBar.ValueChanged -= TransparencyTrackbar_ValueChanged;

            trackBar.Value = trackBar.MaxValue;

            if (trackBar.Name == "EdgeTransparencyTrackbar")
                trackBar.ValueChanged += EdgeTransparencyTrackbar_ValueChanged;
            else
                trackBar.ValueChanged += TransparencyTrackbar_ValueChanged;
        }

        /// <summary>
        /// Text that Length.TryParse cannot read leaves the elevation unchanged. A valid value
        /// moves the ground plane and, when terrain is displayed, the terrain too.
        /// </summary>
        private void GroundElevationTextBox_ToolValueChanged(object sender, ToolEventArgs e)
        {
            Length elevation;
            if (Length.TryParse(((TextBoxTool)sender).Text, mStruWalkerControl, out elevation))
            {
                mStruWalkerControl.StruWalkerDocument.GroundPlane.Elevation = (double)elevation;
                if (mStruWalkerControl.StruWalkerDocument.DisplayTerrain)
                {
                    mStruWalkerControl.StruWalkerDocument.SetTerrainElevation((double)elevation);
                }
                mStruWalkerControl.View3DControl.Invalidate();
            }
        }

        /// <summary>
        /// Pushes the control's length, mass, area and imperial precision units into the data grid
        /// and colour legend when they exist, then updates the unit ribbon tools.
        /// </summary>
        private void StruWalkerControl_UnitsChanged(object sender, EventArgs e)
        {
            if (mModelDataControl != null)
            {
                mModelDataControl.GridUnits = mStruWalkerControl.Units;
                mModelDataControl.GridUnitsOfMass = mStruWalkerControl.UnitsOfMass;
                mModelDataControl.GridUnitsOfArea = mStruWalkerControl.UnitsOfArea;
                mModelDataControl.ImperialPrecision = mStruWalkerControl.ImperialPrecision;
            }
            if (mAttributeColorLegend != null)
            {
                mAttributeColorLegend.Units = mStruWalkerControl.Units;
                mAttributeColorLegend.UnitsOfMass = mStruWalkerControl.UnitsOfMass;
                mAttributeColorLegend.ImperialPrecision = mStruWalkerControl.ImperialPrecision;
            }

            UpdateUnitsRibbonStatesFromControl();
        }

        private void DenominatorCombo_ToolValueChanged(object sender, ToolEventArgs e)
        {
            // The combo's value is unboxed as an int and used as the imperial precision.
            int value = (int)((ComboBoxTool)e.Tool).Value;
            mStruWalkerControl.ImperialPrecision = value;
        }

        private void UnitsOfMassCombo_ToolValueChanged(object sender, ToolEventArgs e)
        {
            ComboBoxTool tool = (ComboBoxTool)e.Tool;
            mStruWalkerControl.UnitsOfMass = (UnitsOfMass)tool.Value;
        }

        /// <summary>
        /// Clicking an item makes its background permanent: a textured one replaces only the
        /// background, and any other applies the whole scene settings.
        /// </summary>
        private void BackgroundGallery_GalleryToolItemClick(object sender, GalleryToolItemEventArgs e)
        {
            SceneSettings scene = (SceneSettings)e.Item.Tag;

            if (scene.Background is TexturedBackground)
            {
                mStruWalkerControl.Background = scene.Background;
            }
            else
            {
                mStruWalkerControl.ApplySceneSettings(scene);
            }

            // Dropping the saved scene stops the hover handler from restoring the old background
            // after this choice.
            mPreviousScene = null;
        }

        /// <summary>
        /// Hovering previews textured backgrounds; when the pointer leaves the gallery, the item is
        /// null and the saved background is restored.
        /// </summary>
        private void BackgroundGallery_GalleryToolActiveItemChange(object sender, GalleryToolItemEventArgs e)
        {
            if (e.Item != null)
            {
                Background background = ((SceneSettings)e.Item.Tag).Background;

                if (background is TexturedBackground)
                {
                    // Store current scene for restoration later
                    if (mPreviousScene == null)
                    {
                        mPreviousScene = mStruWalkerControl.StruWalkerDocument.SaveSceneSettings();
                    }

                    mStruWalkerControl.Background = background;
                }
            }
            else if (mPreviousScene != null)
            {
                mStruWalkerControl.Background = mPreviousScene.Background;
            }
        }
    }
}
