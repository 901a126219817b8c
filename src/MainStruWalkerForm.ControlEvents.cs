/*
 * Event handlers for the main walker form connect ribbon tools, dock panes, a timer and the 3D
 * viewer back to the shared walker control held in mStruWalkerControl. Most handlers take a UI
 * event, push a value into that control or a helper panel, and then invalidate the 3D view so it
 * repaints. Several panels, such as the model data grid, clash tool, markup, view points, user
 * attributes and welding, are fields that can be null, so handlers check them before use. A timer
 * handler moves itself onto the UI thread and swaps a ribbon icon while the shared project reports
 * pending changes. The interface members expose the form, a counter and key forwarding to other
 * code.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using TALLENEX.Applications.Cam;
using TALLENEX.Applications.DrawingViewer.Controls;
using TALLENEX.Applications.StruWalker.Controls;
using TALLENEX.Applications.StruWalker.Controls.Clash;
using static TALLENEX.Applications.StruWalker.Controls.LicenseChecker;
using TALLENEX.Applications.StruWalker.Controls.Welding;
using TALLENEX.Shared.Controls;
using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.StruCad;
using TALLENEX.Shared.Utility;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinGanttView;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using ToolBase = Infragistics.Win.UltraWinToolbars.ToolBase;

namespace TALLENEX.Applications.StruWalker
{
    public partial class MainStruWalkerForm : TALLENEX.Shared.Controls.Forms.BaseRibbonForm, IStruWalkerFormInterface
    {
        #region Event Handlers

        private void ErectionSpeedTrackBar_ValueChanged(object sender, EventArgs e)
        {
            // Maps the linear track bar position to an exponential speed factor, so equal slider
            // steps change the speed by equal ratios. For example, value 50 gives exp(0) = 1,
            // value 75 gives exp(1) ≈ 2.72 and value 25 gives exp(-1) ≈ 0.37. The cast to double
            // makes the division fractional rather than integer.
            var trackBar = sender as UltraTrackBar;
            // Calculate non linear result. The multipliers (50 and 25) we go negative to positive
            var result = Math.Exp((trackBar.Value - 50) / (double)25);
            // Send seed
            mStruWalkerControl.SetErectionSequenceSpeed(result);
        }

        private void SelectedModelCombo_ToolValueChanged(object sender, ToolEventArgs e)
        {

            // Save grid size, otherwise errors (particulary when clicking on attributes)
            if (mModelDataControl != null)
            {
                mModelDataControl.SaveGridLayout();
            }

            // The model switch itself happens here, after the grid layout has been saved.
            OnSelectedModelChanged();
        }

        private void FindByAttribute_BeforeToolDropdown(object sender, BeforeToolDropdownEventArgs e)
        {
            // Initialize the Control Wrapper
            mFindByAttributeControl.StruWalkerControl = mStruWalkerControl;
            // Attributes are re-read from every loaded model each time the dropdown opens, so
            // attributes added since it last opened are listed.
            mFindByAttributeControl.PopulateAttributes(mStruWalkerControl.StruWalkerDocument.Models);
        }

        private void View3DOpenGLControl_MouseMove(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Copies each list item's check box onto its attribute's VisibleInToolTip flag, so only
        /// checked attributes show in tooltips. Items whose Tag is not an AttributeDefinition are
        /// ignored.
        /// </summary>
        private void EnquireAttributesListView_ItemCheckStateChanged(object sender, ItemCheckStateChangedEventArgs e)
        {
            UltraListViewItem item = e.Item as UltraListViewItem;
            TALLENEX.Applications.StruWalker.Controls.AttributeDefinition attribute = item.Tag as TALLENEX.Applications.StruWalker.Controls.AttributeDefinition;
            if (attribute != null)
            {
                if (item.CheckState == CheckState.Checked)
                {
                    attribute.VisibleInToolTip = true;
                }
                else
                {
                    attribute.VisibleInToolTip = false;
                }
            }
        }

        private void UserAttributeControl_AttributeChangedEvent(object sender, EventArgs e)
        {
            // Update the grid (if it is visible)
            if (mModelDataControl != null)
            {
                mModelDataControl.RefreshGrid();
            }

            // Update galleries
            PopulateAttributeGalleries();
            // The find-by-attribute list is rebuilt from all models as well, so it stays in step
            // with the galleries.
            mFindByAttributeControl.PopulateAttributes(mStruWalkerControl.StruWalkerDocument.Models);

            // Flag that work has been done
            mStruWalkerControl.ChangesMade = true;
        }

        /// <summary>
        /// Passes the legend key to AttributeLabelGhost on every model, then frames the current
        /// selection and repaints.
        /// </summary>
        private void AttributeLabelLegend_KeySelected(object o, string id)
        {
            foreach (StruWalkerModel m in this.StruWalkerControl.StruWalkerDocument.Models)
            {
                m.AttributeLabelGhost(id);
            }

            // The camera moves only when the selection box is defined; otherwise the view stays
            // where it was.
            Box bounding = mStruWalkerControl.GetSelectedBoundingBox();

            // Fit to selection
            if (bounding.IsDefined)
            {
               mStruWalkerControl.View3DControl.Camera.FitBox(bounding, StruWalkerControl.AnimateViews);
            }

			// Focus goes back to the walker control so that input after the legend click reaches
			// the 3D view.
			mStruWalkerControl.Focus();

            // Both the 3D view and its host control are invalidated so the label changes are
            // redrawn.
            this.StruWalkerControl.View3DControl.Invalidate();
            this.StruWalkerControl.Invalidate();

        }

        private void DockManager_BeforeSplitterDrag(object sender, CancelablePanesEventArgs e)
        {
            // We get a poor experience when dragging panels without this as the buffer is being refreshed
            mStruWalkerControl.View3DControl.TransferFrameBufferToGdi();
        }

        private void View3DOpenGLControl_UserToolChanged(object sender, EventArgs e)
        {
            // Keeps the ribbon's highlighted tool in step when the user changes tool inside the 3D
            // view.
            UpdateSelectedToolOnRibbon();
        }

        private void DockManager_AfterPaneButtonClick(object sender, PaneButtonEventArgs e)
        {
            // Catch the CLose Button on the Right ToolBox Panes
            if (e.Button == PaneButton.Close)
            {
                // Each pane key maps to one ribbon tool key, and unchecking that tool keeps the
                // ribbon consistent with the pane the user just closed. A pane key not listed
                // leaves every tool unchanged. Each cast names the tool's real type, because an
                // `as` cast to the wrong type gives null.
                if (e.Pane.Key == "MeasureTool")
                {
                    (mToolbarsManager.Tools["Measure"] as PopupGalleryTool).Checked = false;
                }
                else if (e.Pane.Key == "MoveTool")
                {
                    (mToolbarsManager.Tools["MoveModel"] as StateButtonTool).Checked = false;
                }
                else if (e.Pane.Key == "ClipPlaneTool")
                {
                    (mToolbarsManager.Tools["Clip"] as PopupMenuTool).Checked = false;
                }
                else if (e.Pane.Key == "LightsTool")
                {
                    (mToolbarsManager.Tools["Lights"] as StateButtonTool).Checked = false;
                }
                else if (e.Pane.Key == "CameraPathTool")
                {
                    (mToolbarsManager.Tools["CameraPath"] as StateButtonTool).Checked = false;
                }
                else if (e.Pane.Key == "MaterialsTool")
                {
                    (mToolbarsManager.Tools["Materials"] as StateButtonTool).Checked = false;
                }
                else if (e.Pane.Key == "ModelData")
                {
                    (mToolbarsManager.Tools["ShowGridPanel"] as StateButtonTool).Checked = false;
                }
                else if (e.Pane.Key == "AttributeColorLegend")
                {
                    (mToolbarsManager.Tools["ColorLegend"] as StateButtonTool).Checked = false;
                }
                else if (e.Pane.Key == "GanttChart")
                {
                    (mToolbarsManager.Tools["ShowGanttChartPanel"] as StateButtonTool).Checked = false;
                }
                else if (e.Pane.Key == "Clash")
                {
                    (mToolbarsManager.Tools["Clash"] as PopupMenuTool).Checked = false;
                }
                else if (e.Pane.Key == "ViewPoints")
                {
                    (mToolbarsManager.Tools["ViewPoints"] as StateButtonTool).Checked = false;
                }
            }
        }

        /// <summary>
        /// With enquire on, a modal enquiry dialog opens. It lists entities in entity selection
        /// mode when at least one is selected, and otherwise lists selected assemblies if there are
        /// any. With enquire off, the selection goes to assembly welding when that session exists,
        /// or else to the weld grid.
        /// </summary>
        private void StruWalkerControl_SelectionChangedEvent(object sender, EventArgs e)
        {
            // Enquire
            if (mStruWalkerControl.EnquireEnabled)
            {
                if (mStruWalkerControl.CurrentSelectionMode == StruWalkerControl.SelectionMode.Entity
                    && mStruWalkerControl.GetSelectedEntities().Count() > 0)
                {
                    // The dialog is shown modally and is disposed by the using block once it
                    // closes.
                    using (var form = new EntityEnquireForm(mStruWalkerControl.GetSelectedEntities().ToList(),
                        mStruWalkerControl))
                    {
                        form.ShowDialog(this);
                    }
                }
                else if (mStruWalkerControl.GetSelectedAssemblies().Count() > 0)
                {
                    using (var form = new EntityEnquireForm(mStruWalkerControl.GetSelectedAssemblies().ToList(),
                        mStruWalkerControl))
                    {
                        form.ShowDialog(this);
                    }
                }
            }
            else
            {
                if (mAssemblyWelding != null)
                {
                    SetSelectedWelds();
                }
                else if (mAssemblyWeldGridControl != null && mAssemblyWeldGridControl.Visible)
                {
                    // The weld grid only receives the selection while it is visible.
                    mAssemblyWeldGridControl.SelectEntities(mStruWalkerControl.GetSelectedEntities());
                }
            }
        }

        private void StruWalkerSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the RenderAPI setting is handled. It is copied into the CAM settings and saved,
            // so both parts read the same renderer choice.
            if (e.PropertyName == "RenderAPI")
            {
                Cam.Properties.Settings.Default.RenderAPI = Core.Properties.StruWalkerSettings.Default.RenderAPI;
                Cam.Properties.Settings.Default.Save();

                // The prompt appears only when a model is loaded and the live 3D view uses a
                // different API from the new setting. With no model loaded, no prompt is shown.
                bool restartPrompt = false;

                // If we already have a model loaded, only restart if it is required
                if (!HasNoModelLoaded())
                {
                    if (StruWalkerControl.View3DControl.RenderAPI != Core.Properties.StruWalkerSettings.Default.RenderAPI)
                    {
                        restartPrompt = true;
                    }
                }

                if (restartPrompt && MessageBox.Show(StruCadSystemStrings.RestartPromptCaption, StruCadSystemStrings.RestartTitleCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    // Close this form
                    Close();
                    // Close is called before Application.Restart so the form goes through its
                    // normal closing before the relaunch.
                    Application.Restart();
                }

            }
        }

        private void ColorPicker_BeforeToolDropdown(object sender, BeforeToolDropdownEventArgs e)
        {
            PopupColorPickerTool tool = e.Tool as PopupColorPickerTool;
            // The value-changed handler is detached while the selected colour is reset, so the
            // reset does not run ColorPicker_ToolValueChanged as though the user had picked a
            // colour. It is attached again afterwards.
            tool.ToolValueChanged -= ColorPicker_ToolValueChanged;
            tool.ResetSelectedColor();
            tool.ToolValueChanged += ColorPicker_ToolValueChanged;
        }

        private void StruWalkerControl_ClashResultEdited(object sender, ClashResultEventArgs e)
        {
            if (mClashTool != null)
            {
                // Only the grid row of the edited clash result is refreshed, and only when the
                // clash tool exists.
                mClashTool.RefreshSelectGridRows(new ClashResult[] { e.ClashResult });
            }

        }

        private void StruWalkerControl_DrawComplete(object sender, EventArgs e)
        {
            // After each draw, hidden entities across all models are counted and shown in the
            // status bar child panel. With no models loaded, the panel is left as it was.
            if (mStruWalkerControl.StruWalkerDocument.Models.Count > 0)
            {
                // Get number of hidden items
                int hidderItems = mStruWalkerControl.StruWalkerDocument.Models
                       .SelectMany(model => model.Entities)
                       .Where(entity => entity.Hidden).Count();

                if (hidderItems > 0)
                {
                    // The caption is singular for exactly one entity and plural otherwise. For
                    // example, 3 hidden entities give the hidden caption, then ": 3 ", then the
                    // plural caption.
                    string hiddenString = string.Format("{0}: {1} {2}", StruCadSystemStrings.HiddenCaption, hidderItems, hidderItems == 1 ? StruCadSystemStrings.EntityCaption : StruCadSystemStrings.EntitiesCaption);
                    mStatusBar.Panels[Constants.StatusBar.ChildTextPanel].Visible = true;
                    mStatusBar.Panels[Constants.StatusBar.ChildTextPanel].Text = hiddenString;
                }
                else
                {
                    // Hide all additional to be safe
                    mStatusBar.Panels[Constants.StatusBar.ChildTextPanel].Visible = true;
                    // With nothing hidden, the text is cleared.
                    mStatusBar.Panels[Constants.StatusBar.ChildTextPanel].Text = string.Empty;
                }
            }
        }

        private void ModelComboBox_BeforeToolDropdown(object sender, BeforeToolDropdownEventArgs e)
        {
            // Get a reference to the drop down and resize it - 30 is the size of eachother item
            int preferredHeight = 7;
            // Sizes the dropdown to fit every item: a base of 7 plus 30 per item, so 4 models give
            // 7 + 4 × 30 = 127. The existing width is kept.
            ComboBoxTool combo = mToolbarsManager.Ribbon.QuickAccessToolbar.Tools["SelectedModel"] as ComboBoxTool;
            for (int i = 0; i < combo.ValueList.ValueListItems.Count; i++)
            {
                preferredHeight += 30;
            }

            combo.ValueList.PreferredDropDownSize = new Size(combo.ValueList.PreferredDropDownSize.Width, preferredHeight);
        }

        private void SelectedModelCombo_AfterToolCloseup(object sender, ToolDropdownEventArgs e)
        {
            // Set the models visible state
            ComboBoxTool tool = e.Tool as ComboBoxTool;

            // Get all of the items
            for (int i = 0; i < tool.ValueList.ValueListItems.Count; i++)
            {
                ValueListItem item = tool.ValueList.ValueListItems[i];
                // Item i sets the visibility of Models[i], so the combo items must match the
                // models list in both order and count.
                mStruWalkerControl.StruWalkerDocument.Models[i].Visible = item.CheckState == CheckState.Checked;
            }

            // A single invalidate after the loop repaints all the visibility changes at once.
            mStruWalkerControl.View3DControl.Invalidate();
        }

        // BIM-Share
        private void BIM_Share_BeforeImport(object o)
        {
            if (mMarkUpToolControl != null)
            {
                // Any active markup is cleared before an import, but only when the markup panel
                // exists.
                mMarkUpToolControl.ClearActiveMarkup();
            }
        }

        private void BIM_Share_Reloaded(object o)
        {
            if (mMarkUpToolControl != null)
            {
                // After a shared project reload, each panel that exists repopulates from the
                // reloaded document.
                mMarkUpToolControl.PopulateMarkUps();
            }

            if (mViewPointTool != null)
            {
                mViewPointTool.PopulateViewPoints();
            }

            if (mClashTool != null)
            {
                mClashTool.RefreshClashControl();
            }

            if (mUserAttributeControl != null)
            {
                mUserAttributeControl.PopulateUserAttributes();
            }

            PopulateSelectedModelCombo();

            // The model combo is rebuilt first. Model-changed listeners are then notified, and the
            // control and its children are invalidated.
            StruWalkerControl.InvokeModelChanged();
            StruWalkerControl.Invalidate(true);
        }

        private static void Form_Shown(object sender, EventArgs e)
        {
            // Try to avoid alt tab issues, because this foram is topmost
            Form form = sender as Form;
            if (form != null)
            {
                // Setting TopMost and then clearing it brings the form to the front without
                // leaving it above other windows.
                form.TopMost = true;
                form.Focus();
                form.BringToFront();
                form.TopMost = false;
            }
        }

		#endregion

		#region Attribute Color Legend

		protected void AttributeColorLegend_CheckChanged(object sender, EventArgs e)
        {
            // The flag starts false and turns true only once the legend states have been applied
            // through IsolateEntities.
            mAttributeColourCheckHandled = false;

            // We need the attribute of the legend
            TALLENEX.Applications.StruWalker.Controls.AttributeDefinition attribute = null;
            ComboBoxTool driverBox = mToolbarsManager.Tools["ApplyExistingTemplate"] as ComboBoxTool;
            PopupGalleryTool driverGallery = mToolbarsManager.Tools["ColorByAttribute"] as PopupGalleryTool;
            // Without a selected gallery item there is no attribute, so only the view refresh
            // below runs.
            if (driverGallery.SelectedItem != null)
            {
                attribute = driverGallery.SelectedItem.Tag as TALLENEX.Applications.StruWalker.Controls.AttributeDefinition;
            }

            if (attribute != null)
            {
                // With this attribute, we can find the entities that need to be shown
                List<Entity> shownEntities = new List<Entity>();
                // The states map attribute values to their legend check state. A value missing
                // from the map counts as unchecked.
                var states = mAttributeColorLegend.GetCheckedStates();
                foreach (Entity entity in this.mStruWalkerControl.GetAllEntities())
                {
                    // Get the value of the attribute for this entity
                    object attValue = null;
                    // Entities without the attribute are skipped. Those whose value is checked are
                    // reset to their default display and collected for isolation.
                    if (entity.GetAttribute(attribute, out attValue))
                    {
                        // Is the attribute value on the colour legend checked?
                        if (states.ContainsKey(attValue) && states[attValue] == true)
                        {
                            entity.ResetDisplayToDefault(false);
                            shownEntities.Add(entity);
                        }
                    }
                }

                if (shownEntities.Count >= 0)
                {
                    // The collected entities are isolated, and the handled flag is set for other
                    // code to read.
                    mStruWalkerControl.IsolateEntities(shownEntities, true);
                    mAttributeColourCheckHandled = true;
                }
            }

            // Refresh
            this.mStruWalkerControl.View3DControl.Invalidate();
        }

        #endregion

        #region Timers

        private void BlinkTimer_Tick(object o, ElapsedEventArgs e)
        {
            if (blinktool != null)
            {
                // Timer events can arrive off the UI thread. The handler re-invokes itself on the
                // UI thread before touching ribbon images and returns from the off-thread call.
                if (this.InvokeRequired)
                {
                    // Pop out the UI thread
                    this.Invoke(new ElapsedEventHandler(BlinkTimer_Tick), new object[] { o, e });
                    return;
                }

                // While the shared project reports a refresh is required, each tick swaps between
                // the new-info and normal icons, so blinkimageindex alternates 1, 0, 1, 0.
                if (mStruWalkerControl.StruWalkerDocument.BIMShareProject.RefreshRequired())
                {
                    if (blinkimageindex == 1)
                    {
                        blinkimageindex = 0;
                        blinktool.SharedProps.AppearancesLarge.Appearance.Image = StruCadImages.BIMCenterNewInfo24;
                        blinktool.SharedProps.AppearancesSmall.Appearance.Image = StruCadImages.BIMCenterNewInfo16;
                    }
                    else
                    {
                        blinkimageindex = 1;
                        blinktool.SharedProps.AppearancesLarge.Appearance.Image = StruCadImages.BIMCenter24;
                        blinktool.SharedProps.AppearancesSmall.Appearance.Image = StruCadImages.BIMCenter16;
                    }
                }
                // No refresh, so reset the cycle
                else
                {
                    // Pinning the index to 1 with the normal icons means the next blink starts
                    // with the new-info image.
                    blinkimageindex = 1;
                    blinktool.SharedProps.AppearancesLarge.Appearance.Image = StruCadImages.BIMCenter24;
                    blinktool.SharedProps.AppearancesSmall.Appearance.Image = StruCadImages.BIMCenter16;
                }
            }
        }

        #endregion

        #region Print/Drawing Viewer

        public void ShowDrawing(string path)
        {
            // Hands the drawing to the hosting shell. When the shell form does not implement
            // IShellInterface, nothing happens.
            IShellInterface shell = this.ShellForm as IShellInterface;
            if (shell != null)
            {
                shell.LoadDrawing(path);
            }
        }

        /// <summary>
        /// A temporary viewer control loads the drawing only to print it. It uses Print when dialog
        /// is true and QuickPrint otherwise, and it is disposed straight after.
        /// </summary>
        public void PrintDrawing(string path, bool dialog)
        {
            // We need an instance of the drawing viewer to deal with printing
            DrawingViewerControlOld dwg = new DrawingViewerControlOld();
            dwg.LoadDrawing(path);

            if (dialog)
            {
                dwg.Print();
            }
            else
            {
                dwg.QuickPrint();
            }

            dwg.Dispose();
            dwg = null;
        }

        public void ShowCamFile(string path)
        {
            // Hands the CAM file to the hosting shell in the same way as ShowDrawing, doing
            // nothing without one.
            IShellInterface shell = this.ShellForm as IShellInterface;
            if (shell != null)
            {
                shell.LoadCamFile(path);
            }
        }

        #endregion

        #region IStruWalkerFormInterface Members

        public Form Form
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Passes straight through to the comparisonToolCounter field with no range check.
        /// </summary>
        public int ComparisonToolCounter
        {
            get
            {
                return comparisonToolCounter;
            }
            set
            {
                comparisonToolCounter = value;
            }
        }

		/// <summary>
		/// F5 is handled here only when the licence state is Expired, in which case it opens the
		/// support page through the shell. F5 in any other licence state does nothing. Every other
		/// key is raised as a normal KeyDown on the form.
		/// </summary>
		public void KeyDown(Keys key)
		{
			if (key == Keys.F5)
			{
				if (mLicenseState == LicenseState.Expired)
				{
					// Are we currently in a Tool? - Yes for now, as along as we have any
					if (this.mToolbarsManager.ActiveTool != null)
					{
						System.Diagnostics.Process.Start(@"http://www.product-site.example/en/support");
					}
					else
					{
						System.Diagnostics.Process.Start(@"http://www.product-site.example/en/support");
					}
				}
			}
			else
			{
				OnKeyDown(new KeyEventArgs(key));
			}
        }

        #endregion

        /// <summary>
        /// Disposes the designer components container before the base form. When disposing is
        /// false, only the base disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
