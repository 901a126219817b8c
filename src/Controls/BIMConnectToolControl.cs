/*
 * Shows the BIM connections of the selected StruWalker model in a list, shows the selected one in
 * a property grid, and runs add, delete, apply, remove, modify and results actions through a
 * BIMConnectManager. OnLoad wires the events, fills the add gallery from the manager's static
 * connection catalogue, then loads the model. Every change to the model, the entity selection or
 * the list selection ends in UpdateCurrentState, which enables the toolbar tools and shows or
 * hides the status panel. An add either goes straight to the manager when the model is not valid,
 * or opens a definition wizard that holds the control in Add mode until its end event returns it
 * to View. Toolbar tools are looked up by string key, so the keys in InitializeComponent and in
 * the handlers must match.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinListView;
using System.Data;
using TALLENEX.Shared.StruCad;
using TALLENEX.Shared.Controls;
using TALLENEX.Applications.StruWalker.Controls.UserTools;
using BIMConnect;
using TALLENEX.Shared.Utility;

namespace TALLENEX.Applications.StruWalker.Controls
{
	public class BIMConnectToolControl : BaseToolControl
	{
		Infragistics.Win.Misc.UltraPanel BaseToolControl_Fill_Panel;
		Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _BaseToolControl_Toolbars_Dock_Area_Left;
		Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _BaseToolControl_Toolbars_Dock_Area_Right;
		Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _BaseToolControl_Toolbars_Dock_Area_Top;
		Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _BaseToolControl_Toolbars_Dock_Area_Bottom;
		/// <summary>
		/// Owns the toolbar; the code finds its tools through Tools["AddConnection"] and the other
		/// keys, which are set in InitializeComponent.
		/// </summary>
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager mUltraToolbarsManager;
		private System.ComponentModel.IContainer components;
		#region Private Members
		/// <summary>
		/// Starts with no model; LoadModel or SelectedModelChanged assigns one before the list is
		/// filled, and PopulateConnectionsList returns early while it is still null.
		/// </summary>
		private BIMConnectManager mBIMConnectManager = new BIMConnectManager((StruWalkerModel)null);
		private ImageList imageListToolBarLarge;
		private ImageList imageListToolbarSmall;
		TALLENEX.Applications.StruWalker.Controls.UserTools.BIMConnectionTool mBIMConnectionTool = null;
		private Panel panelStatus;
		private Infragistics.Win.Misc.UltraSplitter ultraSplitterStatus;
		private ImageList imageListStatus;
		private Panel panelConnectionsList;
		private Infragistics.Win.Misc.UltraSplitter ultraSplitterConnectionInfo;
		private Panel panelConnectionInfo;
		private ACUltraLabel mConnectionPropertiesLabel;
		private ACUltraLabel acUltraLabelModeInfo;
		private ACUltraLabel mConnectionsListLabel;
        /// <summary>
        /// Created on first use by the DefinitionWizard property, not in the constructor.
        /// </summary>
        private BIMConnectDefinitionToolControl mDefinitionWizard = null;
        private enum BIMConnecToolMode { View, Add }
        /// <summary>
        /// Add while the definition wizard is open; UpdateCurrentState then disables the toolbar,
        /// list and grid.
        /// </summary>
        private BIMConnecToolMode mMode = BIMConnecToolMode.View;
        internal ACPropertyGrid mConnectionsPropertyGrid;
        private UltraListView ulvConnectionsList;
        #endregion // Private Members

        #region Constructors
        public BIMConnectToolControl(TALLENEX.Applications.StruWalker.Controls.UserTools.BIMConnectionTool usertool)
		{
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // Every tool starts disabled; the first UpdateCurrentState, reached from OnLoad
            // through LoadModel, decides which ones to enable.
            mUltraToolbarsManager.Tools["AddConnection"].SharedProps.Enabled = false;
            mUltraToolbarsManager.Tools["DeleteConnection"].SharedProps.Enabled = false;
            mUltraToolbarsManager.Tools["ApplyConnection"].SharedProps.Enabled = false;
            mUltraToolbarsManager.Tools["RemoveConnection"].SharedProps.Enabled = false;
            mUltraToolbarsManager.Tools["ModifyConnection"].SharedProps.Enabled = false;
            mUltraToolbarsManager.Tools["Results"].SharedProps.Enabled = false;

            this.UserTool = usertool;
        }
        #endregion // Constructors

        #region Public and Protected Properties
		public TALLENEX.Applications.StruWalker.Controls.UserTools.BIMConnectionTool UserTool
		{
			get
			{
				return mBIMConnectionTool;
			}
			set
			{
				mBIMConnectionTool = value;
			}
		}

        /// <summary>
        /// Builds the wizard lazily, docks it to fill this control, and subscribes to its end event
        /// once, since creation happens only once. EndDefinitionEventHandler reads this property
        /// again, and by then the wizard already exists.
        /// </summary>
        private BIMConnectDefinitionToolControl DefinitionWizard
        {
            get
            {
                if(mDefinitionWizard == null)
                {
                    mDefinitionWizard = new BIMConnectDefinitionToolControl(mBIMConnectManager);
                    mDefinitionWizard.Parent = this;
                    mDefinitionWizard.Dock = DockStyle.Fill;
                    mDefinitionWizard.EndDefinitionEvent += new BIMConnectDefinitionToolControl.BIMConnectEndDefinitionEventHandler(EndDefinitionEventHandler);
                }
                return mDefinitionWizard;
            }
        }
        #endregion // Public and Protected Properties

        #region BaseTool Core Overrides
        #region OnLoad
        protected override void OnLoad(EventArgs e)
		{
            base.OnLoad(e);

            // In the designer no handlers are attached and no model is loaded.
            if (!DesignMode)
            {
                StruWalkerControl.ModelChanged += new EventHandler(StruWalkerControl_ModelChanged);
                StruWalkerControl.SelectionChangedEvent += new EventHandler(StruWalkerControl_SelectionChanged);

                ulvConnectionsList.ItemSelectionChanged += new ItemSelectionChangedEventHandler(BIMConnections_SelectionChanged);
                ulvConnectionsList.MouseDown += new MouseEventHandler(ulvConnectionsList_MouseDown);
                ulvConnectionsList.View = UltraListViewStyle.List;
                ulvConnectionsList.ViewSettingsList.ImageList = imageListStatus;
                ulvConnectionsList.ViewSettingsList.MultiColumn = false;

                mUltraToolbarsManager.ToolClick += new ToolClickEventHandler(UltraToolbarsManager_ToolClick);
                ((PopupGalleryTool)mUltraToolbarsManager.Tools["AddConnection"]).GalleryToolItemClick += new GalleryToolItemEventHandler(BIMConnectionsGallery_GalleryToolItemClick);

                mConnectionsPropertyGrid.PropertyValueChanged += new PropertyValueChangedEventHandler(BIMConnectionsPropertyGrid_PropertyValueChanged);

                // The gallery is filled before LoadModel. It sets AddConnection's Enabled from
                // whether the catalogue exists, but the later UpdateCurrentState sets it to true
                // whenever the install path resolves and the mode is View.
                PopulateConnectionsGallery();
                LoadModel();
            }
        }
        #endregion // OnLoad 
        #endregion // BaseTool Core Overrides

        #region BIMConnect Suport Functions

        #region Standard Tools Support

        /// <summary>
        /// Does what LoadModel does, but takes the model from the caller instead of
        /// GetSelectedModel.
        /// </summary>
        public void SelectedModelChanged(StruWalkerModel model)
        {
            mBIMConnectManager.Model = model;
            PopulateConnectionsList();
            UpdatePropertyGrid();
            UpdateCurrentState();
        }

        private void LoadModel()
        {
            mBIMConnectManager.Model = GetSelectedModel();
            PopulateConnectionsList();
            UpdatePropertyGrid();
            UpdateCurrentState();
        }
        /// <summary>
        /// Runs after each change that edits connections, so the host control picks up the changed
        /// model.
        /// </summary>
        private void UpdateModel()
        {
            mStruWalkerControl.UpdateModel();
        }
        /// <summary>
        /// Checks are made in order of precedence: Add mode disables everything; an unresolved
        /// install path shows an error; an invalid model disables Apply and Remove and lists the
        /// validation report; otherwise the model is valid and the status panel is hidden. For
        /// example, with one OK connection selected and entities selected in a valid model, Apply,
        /// Modify and Delete are enabled.
        /// </summary>
        private void UpdateCurrentState()
        {
            if (mMode == BIMConnecToolMode.Add)
            {
                mUltraToolbarsManager.Enabled = ulvConnectionsList.Enabled = mConnectionsPropertyGrid.Enabled = false;
                return;
            }
            bool resolved = BIMConnectDirectoriesManager.Instance.BIMConenctExePathResolved;
            mUltraToolbarsManager.Enabled = ulvConnectionsList.Enabled = resolved;
            // The grid is editable only with exactly one connection selected, the same rule as in
            // UpdatePropertyGrid.
            mConnectionsPropertyGrid.Enabled = resolved && ulvConnectionsList.SelectedItems.Count == 1;
            if (!resolved)
            {
                string strText = "Error!\r\nBIMConnect installation is not found.";
                acUltraLabelModeInfo.Text = strText;
                ultraSplitterStatus.Visible = panelStatus.Visible = true;
                this.Refresh();
                return;
            }

            mUltraToolbarsManager.Tools["AddConnection"].SharedProps.Enabled = true;
            mUltraToolbarsManager.Tools["DeleteConnection"].SharedProps.Enabled = ulvConnectionsList.SelectedItems.Count > 0;
            BIMConnection connection = SelectedConnection;
            // Modify needs a single selected connection whose status is defined. Results needs one
            // whose ResultData is set.
            mUltraToolbarsManager.Tools["ModifyConnection"].SharedProps.Enabled = (connection != null && connection.Status != (int)BIMConnection.STATUS_TYPE.STATUS_UNDEFINED);
            mUltraToolbarsManager.Tools["Results"].SharedProps.Enabled = (connection != null && (connection.ResultData != null));

            if (!mBIMConnectManager.IsValid)
            {
                mUltraToolbarsManager.Tools["RemoveConnection"].SharedProps.Enabled = mUltraToolbarsManager.Tools["ApplyConnection"].SharedProps.Enabled = false;
                // Each report row becomes one "Title : Error" line. For example, two rows give two
                // lines. An empty report falls back to the generic message below.
                DataTable dt = mBIMConnectManager.ModelValidationReport();
                string strText = string.Empty;
                foreach (DataRow dr in dt.Rows)
                    strText += dr["Title"]?.ToString() + " : " + dr["Error"]?.ToString() + "\r\n";
                if (string.IsNullOrEmpty(strText))
                    strText = "Not linked mode!!! : Model is not valid";
                acUltraLabelModeInfo.Text = strText;
                ultraSplitterStatus.Visible = panelStatus.Visible = true;
                this.Refresh();
                return;
            }

            // Remove depends only on whether the manager finds an applied connection on the
            // selected entities, not on which connection is selected in the list.
            mUltraToolbarsManager.Tools["RemoveConnection"].SharedProps.Enabled = mBIMConnectManager.HasAppliedConnectionOnSelected();
            // Apply needs at least one selected entity and one selected connection whose status is
            // neither undefined nor importing.
            mUltraToolbarsManager.Tools["ApplyConnection"].SharedProps.Enabled = (mBIMConnectManager.Model.GetSelectedEntities().Count() > 0 && connection != null 
                && connection.Status != (int)BIMConnection.STATUS_TYPE.STATUS_UNDEFINED
                && connection.Status != (int)BIMConnection.STATUS_TYPE.STATUS_IMPORTING);
            // Unlike the error branches, this path hides the status panel and makes no Refresh
            // call.
            acUltraLabelModeInfo.Text = "Valid model!";
            ultraSplitterStatus.Visible = panelStatus.Visible = false;
        }


        /// <summary>
        /// Fills the AddConnection gallery from the static catalogue. Each design code gets a
        /// group, keyed by the code and captioned from the string table when a
        /// "ConnectionCategory&lt;code&gt;Caption" entry exists. "All Connections" holds every
        /// group, and each caption also gets a filter of its own. The tool is shown only if at
        /// least one item was added.
        /// </summary>
        private void PopulateConnectionsGallery()
		{
            PopupGalleryTool tool = (PopupGalleryTool)mUltraToolbarsManager.Tools["AddConnection"];

            GalleryToolItemGroupFilter filterAll = tool.GroupFilters.Add("All Connections");
            List<BIMConnection> bimConnections = BIMConnectManager.ConnectionsList;
            tool.SharedProps.Enabled = (bimConnections != null);
            if (bimConnections == null)
                return;
            int nIndex = 0;
            foreach (BIMConnection bimConnection in bimConnections)
            {
                // Keys come from nIndex, which advances only after a successful add. If item 1
                // fails its image load, the next item reuses key "1", so the keys stay contiguous.
                GalleryToolItem item = new GalleryToolItem(nIndex.ToString(), string.Empty);
                string variantGroup = bimConnection.DesignCodeString;
                string designCodeCaption = bimConnection.DesignCodeString;
                string designCodeCaptionStringKey = "ConnectionCategory" + variantGroup + "Caption";
                if (SystemStringHandler.StringExists(designCodeCaptionStringKey))
                    designCodeCaption = SystemStringHandler.GetString(designCodeCaptionStringKey);
                // A group and its filters are created before the image loads, so they stay even
                // when that item is skipped.
                GalleryToolItemGroup group;
                if (tool.Groups.Exists(variantGroup))
                {
                    group = tool.Groups[variantGroup];
                }
                else
                {
                    group = new GalleryToolItemGroup(variantGroup, designCodeCaption);
                    tool.Groups.Add(group);
                    filterAll.Groups.Add(group.Key);
                }
                if (!tool.GroupFilters.Exists(designCodeCaption))
                {
                    GalleryToolItemGroupFilter filterVariant = tool.GroupFilters.Add(designCodeCaption);
                    filterVariant.Groups.Add(variantGroup);
                }
                string toolString = bimConnection.Name;
                // Any exception here, such as a missing image file, skips the item without a
                // message.
                try
                {
                    Bitmap bitImage = new Bitmap(BIMConnectDirectoriesManager.Instance.GetConnectionImagePath(bimConnection.ConnectionType));
                    // The abort callback and IntPtr.Zero are what GetThumbnailImage requires. The
                    // 64x64 thumbnail is a separate image, so the source bitmap is disposed once
                    // it is made.
                    Image small = bitImage.GetThumbnailImage(64, 64, () => { return false; }, IntPtr.Zero);
                    item.Settings.Appearance.Image = small;
                    item.ToolTipText = toolString;
                    item.Tag = bimConnection;
                    bitImage.Dispose();
                    tool.Items.Add(item);
                    group.Items.Add(item.Key);
                    ++nIndex;
                }
                catch(Exception)
                {
                }
            }
            tool.MinDropDownColumns = 4;
            tool.SharedProps.Visible = (tool.Items.Count > 0);
        }

        /// <summary>
        /// Rebuilds the list, using each connection's name as both key and text; the rename handler
        /// finds items by that key. Callers pass true after adding a connection so the last item
        /// ends up selected; otherwise the first one is selected.
        /// </summary>
        public void PopulateConnectionsList(bool bSelectLast = false)
        {
            ulvConnectionsList.Items.Clear();
            if (mBIMConnectManager.Model == null)
                return;
            foreach (BIMConnection item in mBIMConnectManager.Model.BIMConnections)
            {
                // Tag holds the BIMConnection itself; SelectedConnection, UpdatePropertyGrid and
                // the tool handlers all read the connection back from here.
                ulvConnectionsList.Items.Add(item.Name, item.Name);
                ulvConnectionsList.Items[ulvConnectionsList.Items.Count -1].Tag = item;
                SetConnectionsListItemImage(ulvConnectionsList.Items[ulvConnectionsList.Items.Count - 1]);
            }
            if(ulvConnectionsList.Items.Count > 0)
            {
                ulvConnectionsList.Focus();
                if (bSelectLast)
                    ulvConnectionsList.PerformAction(UltraListViewAction.LastItem);
                else
                    ulvConnectionsList.PerformAction(UltraListViewAction.FirstItem);
            }
        }

        /// <summary>
        /// Re-applies the status icon to every item, for when statuses change without a rebuild.
        /// </summary>
        private void PopulateConnectionsListImages()
        {
            foreach(UltraListViewItem item in ulvConnectionsList.Items)
                SetConnectionsListItemImage(item);
        }

        /// <summary>
        /// Maps a connection's status to a key in imageListStatus and stores the image index. A
        /// status with no case here, such as importing, leaves the current image as it is.
        /// </summary>
        private void SetConnectionsListItemImage(UltraListViewItem item)
        {
            if (!(item.Tag is BIMConnection))
            {
                item.Appearance.Image = imageListStatus.Images.IndexOfKey("Undefined");
                return;
            }
            BIMConnection.STATUS_TYPE status = (BIMConnection.STATUS_TYPE)(item.Tag as BIMConnection).Status;
            switch(status)
            {
                case BIMConnection.STATUS_TYPE.STATUS_UNDEFINED:
                    item.Appearance.Image = imageListStatus.Images.IndexOfKey("Undefined");
                    break;
                case BIMConnection.STATUS_TYPE.STATUS_WARNING:
                    item.Appearance.Image = imageListStatus.Images.IndexOfKey("Warning");
                    break;
                case BIMConnection.STATUS_TYPE.STATUS_ERROR:
                    item.Appearance.Image = imageListStatus.Images.IndexOfKey("Error");
                    break;
                case BIMConnection.STATUS_TYPE.STATUS_OK:
                    item.Appearance.Image = imageListStatus.Images.IndexOfKey("OK");
                    break;
            }
        }

        /// <summary>
        /// Clears the grid before assigning the new selection, then allows editing only when
        /// exactly one item is selected. Multi-selection shows the shared properties read-only.
        /// </summary>
        public void UpdatePropertyGrid()
        {
            mConnectionsPropertyGrid.SelectedObjects = null;
            List<object> selectedObjects = new List<object>();
            foreach (UltraListViewItem item in ulvConnectionsList.SelectedItems)
                selectedObjects.Add(item.Tag as BIMConnection);
            mConnectionsPropertyGrid.SelectedObjects = selectedObjects.ToArray();
            mConnectionsPropertyGrid.Enabled = (selectedObjects.Count == 1);
            mConnectionsPropertyGrid.ExpandAllGridItems();
        }

        /// <summary>
        /// Null unless exactly one item is selected, so the handlers below get null when there is
        /// no selection or more than one.
        /// </summary>
        private BIMConnection SelectedConnection
        {
            get
            {
                return (ulvConnectionsList.SelectedItems.Count == 1) ? ulvConnectionsList.SelectedItems[0].Tag as BIMConnection : null;
            }
        }

        private void StruWalkerControl_ModelChanged(object sender, EventArgs e)
        {
            LoadModel();
        }

        private void StruWalkerControl_SelectionChanged(object sender, EventArgs e)
        {
            UpdateCurrentState();
        }
        #endregion // Standard Tools Support

        #region Event Handlers

        #region Connection Tools
        /// <summary>
        /// Grid first, then state, because UpdateCurrentState reads the same list selection to
        /// enable the tools.
        /// </summary>
        private void BIMConnections_SelectionChanged(object sender, ItemSelectionChangedEventArgs e)
        {
            UpdatePropertyGrid();
            UpdateCurrentState();
        }

        private void UltraToolbarsManager_ToolClick(object sender, ToolClickEventArgs e)
        {
            switch (e.Tool.Key)
            {
                // Each selected connection is deleted, then the list is rebuilt, which selects the
                // first remaining item, and the host model is refreshed.
                case "DeleteConnection":
                    if (MessageBox.Show(BIMConnectionStrings.BIMConnectPromptDelete, BIMConnectionStrings.BIMConnectCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        foreach (UltraListViewItem item in ulvConnectionsList.SelectedItems)
                        {
                            BIMConnection connection = item.Tag as BIMConnection;
                            mBIMConnectManager.DeleteConnection(connection);
                        }
                        PopulateConnectionsList();
                        UpdateModel();
                    }
                    break;
                // The state and model are refreshed only when the manager reports success.
                case "ApplyConnection":
                    if (mBIMConnectManager.ApplyConnection(SelectedConnection))
                    {
                        UpdateCurrentState();
                        UpdateModel();
                    }
                    break;
                case "RemoveConnection":
                    {
                        // Copies the selected entities into a list before the call; the two counts
                        // that come back are not used here.
                        List<Entity> clearEntitiesConnections = new List<Entity>();
                        IEnumerable<Entity> entities = mBIMConnectManager.Model.GetSelectedEntities();
                        foreach (Entity entity in entities)
                            clearEntitiesConnections.Add(entity);
                        int nModifiedEntitiesCount, nClearedEntitiesCount;
                        if (mBIMConnectManager.RemoveConnection(clearEntitiesConnections, null, out nModifiedEntitiesCount, out nClearedEntitiesCount))
                        {
                            UpdateCurrentState();
                            UpdateModel();
                        }
                    }
                    break;
                case "ModifyConnection":
                    // A modify can change the status, so the selected item's icon is redrawn
                    // before the state is recomputed.
                    if(mBIMConnectManager.ModifyConnection(SelectedConnection))
                    {
                        SetConnectionsListItemImage(ulvConnectionsList.SelectedItems[0]);
                        ulvConnectionsList.Refresh();
                        mConnectionsPropertyGrid.Refresh();
                        UpdateCurrentState();
                        UpdateModel();
                    }
                    break;
                case "Results":
                    BIMConnectManager.OpenResults(SelectedConnection);
                    break;
            }
        }

        /// <summary>
        /// Handles a pick from the add gallery. Only connection types 1 to 7 and 11 to 19 are
        /// accepted; for example, type 9 is refused with a warning. On an invalid model the
        /// template is added directly with both flags true; on a valid model the wizard starts on a
        /// new connection built from the model and the template.
        /// </summary>
        private void BIMConnectionsGallery_GalleryToolItemClick(object sender, GalleryToolItemEventArgs e)
        {

            if (!(e.Item.Tag is BIMConnection))
            {
                MessageBox.Show(BIMConnectionStrings.BIMConnectInvalidDataError, BIMConnectionStrings.BIMConnectCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            BIMConnection connection = e.Item.Tag as BIMConnection;
            int nConnType = (int)connection.ConnectionType;
            bool bSupported = (nConnType >= 1 && nConnType <= 7) || (nConnType >= 11 && nConnType <= 19);
            if (!bSupported)
            {
                MessageBox.Show(BIMConnectionStrings.BIMConnectConnectionNotSupported, BIMConnectionStrings.BIMConnectCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (!mBIMConnectManager.IsValid)
            {
                mBIMConnectManager.AddConnection(connection, true, true);
                PopulateConnectionsList(true);
                UpdateModel();
                return;
            }
            if (DefinitionWizard.StartDefinition(new BIMConnection(mBIMConnectManager.Model, connection)))
            {
                // Entering Add mode disables the rest of the control until
                // EndDefinitionEventHandler switches back to View.
                mMode = BIMConnecToolMode.Add;
                UpdateCurrentState();
                return;
            }
        }

        /// <summary>
        /// Only renames get special handling. The grid has already written the new name to the
        /// connection, so the old name is restored first and the manager's RenameConnection applies
        /// the new one. If the name is longer than MaxConnectionNameLength, the user is asked: No
        /// keeps the old name, Yes truncates it. For example, with a limit of 10, "ABCDEFGHIJKL"
        /// becomes "ABCDEFGHIJ". A failed rename shows the name-exists warning and keeps the old
        /// name.
        /// </summary>
        private void BIMConnectionsPropertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            if (e.ChangedItem.PropertyDescriptor.Name == "Name")
            {
                bool bSkip = false;
                string strNameNew = (string)e.ChangedItem.Value;
                string strNameOld = (string)e.OldValue;
                if(ulvConnectionsList.Items.Exists(strNameOld))
                {
                    if(strNameNew.Length > BIMConnectManager.MaxConnectionNameLength)
                    {
                        if (MessageBox.Show(BIMConnectionStrings.BIMConnectNameMaxLengthErrorQuestion, BIMConnectionStrings.BIMConnectCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                            bSkip = true;
                        strNameNew = strNameNew.Remove(BIMConnectManager.MaxConnectionNameLength);
                    }
                    UltraListViewItem item = ulvConnectionsList.Items[strNameOld];
                    BIMConnection connection = item.Tag as BIMConnection;
                    connection.Name = strNameOld;
                    if(!bSkip)
                    {
                        if (mBIMConnectManager.RenameConnection(connection, strNameNew))
                        {
                            // Key and text follow the new name so later lookups by name still find
                            // this item.
                            item.Key = strNameNew;
                            item.Value = strNameNew;
                            UpdateModel();
                        }
                        else
                        {
                            MessageBox.Show(BIMConnectionStrings.BIMConnectNameExists, BIMConnectionStrings.BIMConnectCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
            }
            // Both refreshes run in every case so the list and the grid show whichever name
            // stayed.
            ulvConnectionsList.Refresh();
            mConnectionsPropertyGrid.Refresh();
        }
        #endregion // Connection Tools

        /// <summary>
        /// Returns to View before anything else so the final UpdateCurrentState re-enables the
        /// control. A null result from the wizard adds nothing; a result is added with the second
        /// flag false, unlike the direct add in the gallery handler.
        /// </summary>
        private void EndDefinitionEventHandler(object sender)
        {
            mMode = BIMConnecToolMode.View;
            BIMConnection connection = DefinitionWizard.EndDefinition();
            if (connection != null)
            {
                mBIMConnectManager.AddConnection(connection, true, false);
                PopulateConnectionsList(true);
                UpdateModel();
            }
            UpdateCurrentState();
        }
        #endregion //Event Handlers
        #endregion // BIMConnect Suport Functions

        #region Diposal
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
            // components holds the toolbars manager, the image lists and the property grid created
            // with it in InitializeComponent.
            if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        #endregion // Diposal

        #region Component Designer generated code
        /// <summary>
        /// Designer layout. The toolbar holds instances of the root tools with the same keys;
        /// ExportFile and ConnectionPopupMenuTool are registered with the manager but not placed on
        /// the toolbar. The image list keys are the names the tool appearances and
        /// SetConnectionsListItemImage use.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("mBIMConnectionToolsToolbar");
            Infragistics.Win.UltraWinToolbars.PopupGalleryTool popupGalleryTool2 = new Infragistics.Win.UltraWinToolbars.PopupGalleryTool("AddConnection");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DeleteConnection");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ApplyConnection");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RemoveConnection");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ModifyConnection");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Results");
            Infragistics.Win.UltraWinToolbars.PopupGalleryTool popupGalleryTool1 = new Infragistics.Win.UltraWinToolbars.PopupGalleryTool("AddConnection");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DeleteConnection");
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ApplyConnection");
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RemoveConnection");
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ModifyConnection");
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Results");
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ConnectionPopupMenuTool");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportFile");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportFile");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BIMConnectToolControl));
            this.mUltraToolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.imageListToolBarLarge = new System.Windows.Forms.ImageList(this.components);
            this.imageListToolbarSmall = new System.Windows.Forms.ImageList(this.components);
            this.BaseToolControl_Fill_Panel = new Infragistics.Win.Misc.UltraPanel();
            this.panelConnectionsList = new System.Windows.Forms.Panel();
            this.ulvConnectionsList = new Infragistics.Win.UltraWinListView.UltraListView();
            this.mConnectionsListLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.ultraSplitterConnectionInfo = new Infragistics.Win.Misc.UltraSplitter();
            this.panelConnectionInfo = new System.Windows.Forms.Panel();
            this.mConnectionsPropertyGrid = new TALLENEX.Shared.Controls.ACPropertyGrid(this.components);
            this.mConnectionPropertiesLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.ultraSplitterStatus = new Infragistics.Win.Misc.UltraSplitter();
            this.panelStatus = new System.Windows.Forms.Panel();
            this.acUltraLabelModeInfo = new TALLENEX.Shared.Controls.ACUltraLabel();
            this._BaseToolControl_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._BaseToolControl_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._BaseToolControl_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._BaseToolControl_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.imageListStatus = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.mUltraToolbarsManager)).BeginInit();
            this.BaseToolControl_Fill_Panel.ClientArea.SuspendLayout();
            this.BaseToolControl_Fill_Panel.SuspendLayout();
            this.panelConnectionsList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ulvConnectionsList)).BeginInit();
            this.panelConnectionInfo.SuspendLayout();
            this.panelStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // mUltraToolbarsManager
            // 
            this.mUltraToolbarsManager.AlwaysShowMenusExpanded = Infragistics.Win.DefaultableBoolean.True;
            this.mUltraToolbarsManager.DesignerFlags = 1;
            this.mUltraToolbarsManager.DockWithinContainer = this;
            this.mUltraToolbarsManager.ImageListLarge = this.imageListToolBarLarge;
            this.mUltraToolbarsManager.ImageListSmall = this.imageListToolbarSmall;
            this.mUltraToolbarsManager.ImageSizeLarge = new System.Drawing.Size(24, 24);
            this.mUltraToolbarsManager.LockToolbars = true;
            this.mUltraToolbarsManager.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.mUltraToolbarsManager.ShowFullMenusDelay = 500;
            this.mUltraToolbarsManager.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2007;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
                popupGalleryTool2,
                buttonTool6,
                buttonTool7,
                buttonTool8,
                buttonTool9,
                buttonTool10});
            ultraToolbar1.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowDockTop = Infragistics.Win.DefaultableBoolean.True;
            ultraToolbar1.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            ultraToolbar1.ShowInToolbarList = false;
            resources.ApplyResources(ultraToolbar1, "ultraToolbar1");
            this.mUltraToolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
                ultraToolbar1});
            appearance5.Image = "BIMConnectAdd";
            popupGalleryTool1.SharedPropsInternal.AppearancesLarge.Appearance = appearance5;
            appearance6.Image = "BIMConnectAdd";
            popupGalleryTool1.SharedPropsInternal.AppearancesSmall.Appearance = appearance6;
            resources.ApplyResources(popupGalleryTool1.SharedPropsInternal, "popupGalleryTool1.SharedPropsInternal");
            popupGalleryTool1.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.DefaultForToolType;
            popupGalleryTool1.ForceApplyResources = "SharedPropsInternal";
            appearance7.Image = "BIMConnectDelete";
            buttonTool1.SharedPropsInternal.AppearancesLarge.Appearance = appearance7;
            appearance8.Image = "BIMConnectDelete";
            buttonTool1.SharedPropsInternal.AppearancesSmall.Appearance = appearance8;
            resources.ApplyResources(buttonTool1.SharedPropsInternal, "buttonTool1.SharedPropsInternal");
            buttonTool1.ForceApplyResources = "SharedPropsInternal";
            appearance9.Image = "BIMConnectApply";
            buttonTool2.SharedPropsInternal.AppearancesLarge.Appearance = appearance9;
            appearance10.Image = "BIMConnectApply";
            buttonTool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance10;
            resources.ApplyResources(buttonTool2.SharedPropsInternal, "buttonTool2.SharedPropsInternal");
            buttonTool2.ForceApplyResources = "SharedPropsInternal";
            appearance11.Image = "BIMConnectRemove";
            buttonTool3.SharedPropsInternal.AppearancesLarge.Appearance = appearance11;
            appearance12.Image = "BIMConnectRemove";
            buttonTool3.SharedPropsInternal.AppearancesSmall.Appearance = appearance12;
            resources.ApplyResources(buttonTool3.SharedPropsInternal, "buttonTool3.SharedPropsInternal");
            buttonTool3.ForceApplyResources = "SharedPropsInternal";
            appearance13.Image = "BIMConnectRun";
            buttonTool4.SharedPropsInternal.AppearancesLarge.Appearance = appearance13;
            appearance14.Image = "BIMConnectRun";
            buttonTool4.SharedPropsInternal.AppearancesSmall.Appearance = appearance14;
            resources.ApplyResources(buttonTool4.SharedPropsInternal, "buttonTool4.SharedPropsInternal");
            buttonTool4.ForceApplyResources = "SharedPropsInternal";
            appearance15.Image = "BIMConnectReport";
            buttonTool5.SharedPropsInternal.AppearancesLarge.Appearance = appearance15;
            appearance16.Image = "BIMConnectReport";
            buttonTool5.SharedPropsInternal.AppearancesSmall.Appearance = appearance16;
            resources.ApplyResources(buttonTool5.SharedPropsInternal, "buttonTool5.SharedPropsInternal");
            buttonTool5.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(popupMenuTool1.SharedPropsInternal, "popupMenuTool1.SharedPropsInternal");
            popupMenuTool1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
                buttonTool12});
            popupMenuTool1.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool11.SharedPropsInternal, "buttonTool11.SharedPropsInternal");
            buttonTool11.ForceApplyResources = "SharedPropsInternal";
            this.mUltraToolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
                popupGalleryTool1,
                buttonTool1,
                buttonTool2,
                buttonTool3,
                buttonTool4,
                buttonTool5,
                popupMenuTool1,
                buttonTool11});
            this.mUltraToolbarsManager.UseOsThemes = Infragistics.Win.DefaultableBoolean.True;
            // 
            // imageListToolBarLarge
            // 
            this.imageListToolBarLarge.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolBarLarge.ImageStream")));
            this.imageListToolBarLarge.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListToolBarLarge.Images.SetKeyName(0, "BIMConnectAdd");
            this.imageListToolBarLarge.Images.SetKeyName(1, "BIMConnectDelete");
            this.imageListToolBarLarge.Images.SetKeyName(2, "BIMConnectApply");
            this.imageListToolBarLarge.Images.SetKeyName(3, "BIMConnectRemove");
            this.imageListToolBarLarge.Images.SetKeyName(4, "BIMConnectRun");
            this.imageListToolBarLarge.Images.SetKeyName(5, "BIMConnectReport");
            // 
            // imageListToolbarSmall
            // 
            this.imageListToolbarSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolbarSmall.ImageStream")));
            this.imageListToolbarSmall.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListToolbarSmall.Images.SetKeyName(0, "BIMConnectAdd");
            this.imageListToolbarSmall.Images.SetKeyName(1, "BIMConnectDelete");
            this.imageListToolbarSmall.Images.SetKeyName(2, "BIMConnectApply");
            this.imageListToolbarSmall.Images.SetKeyName(3, "BIMConnectRemove");
            this.imageListToolbarSmall.Images.SetKeyName(4, "BIMConnectRun");
            this.imageListToolbarSmall.Images.SetKeyName(5, "BIMConnectReport");
            // 
            // BaseToolControl_Fill_Panel
            // 
            this.BaseToolControl_Fill_Panel.ClientArea.Controls.Add(this.panelConnectionsList);
            this.BaseToolControl_Fill_Panel.ClientArea.Controls.Add(this.ultraSplitterConnectionInfo);
            this.BaseToolControl_Fill_Panel.ClientArea.Controls.Add(this.panelConnectionInfo);
            this.BaseToolControl_Fill_Panel.ClientArea.Controls.Add(this.ultraSplitterStatus);
            this.BaseToolControl_Fill_Panel.ClientArea.Controls.Add(this.panelStatus);
            this.BaseToolControl_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.BaseToolControl_Fill_Panel, "BaseToolControl_Fill_Panel");
            this.BaseToolControl_Fill_Panel.Name = "BaseToolControl_Fill_Panel";
            // 
            // panelConnectionsList
            // 
            this.panelConnectionsList.Controls.Add(this.ulvConnectionsList);
            this.panelConnectionsList.Controls.Add(this.mConnectionsListLabel);
            resources.ApplyResources(this.panelConnectionsList, "panelConnectionsList");
            this.panelConnectionsList.Name = "panelConnectionsList";
            // 
            // ulvConnectionsList
            // 
            resources.ApplyResources(this.ulvConnectionsList, "ulvConnectionsList");
            this.ulvConnectionsList.GroupHeadersVisible = Infragistics.Win.DefaultableBoolean.False;
            this.ulvConnectionsList.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            this.ulvConnectionsList.ItemSettings.HideSelection = false;
            this.ulvConnectionsList.Name = "ulvConnectionsList";
            this.ulvConnectionsList.ShowGroups = false;
            this.ulvConnectionsList.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.List;
            // 
            // mConnectionsListLabel
            // 
            appearance1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance1, "appearance1");
            this.mConnectionsListLabel.Appearance = appearance1;
            resources.ApplyResources(this.mConnectionsListLabel, "mConnectionsListLabel");
            this.mConnectionsListLabel.Name = "mConnectionsListLabel";
            // 
            // ultraSplitterConnectionInfo
            // 
            this.ultraSplitterConnectionInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.ultraSplitterConnectionInfo.CollapseUIType = Infragistics.Win.Misc.CollapseUIType.Default;
            this.ultraSplitterConnectionInfo.Cursor = System.Windows.Forms.Cursors.HSplit;
            resources.ApplyResources(this.ultraSplitterConnectionInfo, "ultraSplitterConnectionInfo");
            appearance2.BackColor = System.Drawing.Color.White;
            this.ultraSplitterConnectionInfo.HotTrackingAppearance = appearance2;
            this.ultraSplitterConnectionInfo.Name = "ultraSplitterConnectionInfo";
            this.ultraSplitterConnectionInfo.RestoreExtent = 306;
            // 
            // panelConnectionInfo
            // 
            this.panelConnectionInfo.Controls.Add(this.mConnectionsPropertyGrid);
            this.panelConnectionInfo.Controls.Add(this.mConnectionPropertiesLabel);
            resources.ApplyResources(this.panelConnectionInfo, "panelConnectionInfo");
            this.panelConnectionInfo.Name = "panelConnectionInfo";
            // 
            // mConnectionsPropertyGrid
            // 
            this.mConnectionsPropertyGrid.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            resources.ApplyResources(this.mConnectionsPropertyGrid, "mConnectionsPropertyGrid");
            this.mConnectionsPropertyGrid.HelpBackColor = System.Drawing.SystemColors.Window;
            this.mConnectionsPropertyGrid.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.mConnectionsPropertyGrid.Name = "mConnectionsPropertyGrid";
            this.mConnectionsPropertyGrid.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            this.mConnectionsPropertyGrid.ToolbarVisible = false;
            // 
            // mConnectionPropertiesLabel
            // 
            appearance3.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance3, "appearance3");
            this.mConnectionPropertiesLabel.Appearance = appearance3;
            resources.ApplyResources(this.mConnectionPropertiesLabel, "mConnectionPropertiesLabel");
            this.mConnectionPropertiesLabel.Name = "mConnectionPropertiesLabel";
            // 
            // ultraSplitterStatus
            // 
            this.ultraSplitterStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.ultraSplitterStatus.BorderStyle = Infragistics.Win.UIElementBorderStyle.Default;
            this.ultraSplitterStatus.CollapseUIType = Infragistics.Win.Misc.CollapseUIType.Default;
            this.ultraSplitterStatus.Cursor = System.Windows.Forms.Cursors.HSplit;
            resources.ApplyResources(this.ultraSplitterStatus, "ultraSplitterStatus");
            this.ultraSplitterStatus.Name = "ultraSplitterStatus";
            this.ultraSplitterStatus.RestoreExtent = 66;
            // 
            // panelStatus
            // 
            resources.ApplyResources(this.panelStatus, "panelStatus");
            this.panelStatus.Controls.Add(this.acUltraLabelModeInfo);
            this.panelStatus.Name = "panelStatus";
            // 
            // acUltraLabelModeInfo
            // 
            appearance4.BackColor = System.Drawing.Color.Transparent;
            appearance4.BorderColor = System.Drawing.Color.Black;
            appearance4.BorderColor2 = System.Drawing.Color.Red;
            appearance4.Image = "warning.ico";
            appearance4.ImageHAlign = Infragistics.Win.HAlign.Left;
            appearance4.ImageVAlign = Infragistics.Win.VAlign.Top;
            resources.ApplyResources(appearance4, "appearance4");
            this.acUltraLabelModeInfo.Appearance = appearance4;
            resources.ApplyResources(this.acUltraLabelModeInfo, "acUltraLabelModeInfo");
            this.acUltraLabelModeInfo.Cursor = System.Windows.Forms.Cursors.Default;
            this.acUltraLabelModeInfo.Name = "acUltraLabelModeInfo";
            // 
            // _BaseToolControl_Toolbars_Dock_Area_Left
            // 
            this._BaseToolControl_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._BaseToolControl_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._BaseToolControl_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._BaseToolControl_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._BaseToolControl_Toolbars_Dock_Area_Left, "_BaseToolControl_Toolbars_Dock_Area_Left");
            this._BaseToolControl_Toolbars_Dock_Area_Left.Name = "_BaseToolControl_Toolbars_Dock_Area_Left";
            this._BaseToolControl_Toolbars_Dock_Area_Left.ToolbarsManager = this.mUltraToolbarsManager;
            // 
            // _BaseToolControl_Toolbars_Dock_Area_Right
            // 
            this._BaseToolControl_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._BaseToolControl_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._BaseToolControl_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._BaseToolControl_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._BaseToolControl_Toolbars_Dock_Area_Right, "_BaseToolControl_Toolbars_Dock_Area_Right");
            this._BaseToolControl_Toolbars_Dock_Area_Right.Name = "_BaseToolControl_Toolbars_Dock_Area_Right";
            this._BaseToolControl_Toolbars_Dock_Area_Right.ToolbarsManager = this.mUltraToolbarsManager;
            // 
            // _BaseToolControl_Toolbars_Dock_Area_Top
            // 
            this._BaseToolControl_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._BaseToolControl_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._BaseToolControl_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._BaseToolControl_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._BaseToolControl_Toolbars_Dock_Area_Top, "_BaseToolControl_Toolbars_Dock_Area_Top");
            this._BaseToolControl_Toolbars_Dock_Area_Top.Name = "_BaseToolControl_Toolbars_Dock_Area_Top";
            this._BaseToolControl_Toolbars_Dock_Area_Top.ToolbarsManager = this.mUltraToolbarsManager;
            // 
            // _BaseToolControl_Toolbars_Dock_Area_Bottom
            // 
            this._BaseToolControl_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._BaseToolControl_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._BaseToolControl_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._BaseToolControl_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._BaseToolControl_Toolbars_Dock_Area_Bottom, "_BaseToolControl_Toolbars_Dock_Area_Bottom");
            this._BaseToolControl_Toolbars_Dock_Area_Bottom.Name = "_BaseToolControl_Toolbars_Dock_Area_Bottom";
            this._BaseToolControl_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.mUltraToolbarsManager;
            // 
            // imageListStatus
            // 
            this.imageListStatus.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListStatus.ImageStream")));
            this.imageListStatus.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListStatus.Images.SetKeyName(0, "Error");
            this.imageListStatus.Images.SetKeyName(1, "OK2");
            this.imageListStatus.Images.SetKeyName(2, "Undefined");
            this.imageListStatus.Images.SetKeyName(3, "Warning");
            this.imageListStatus.Images.SetKeyName(4, "OK");
            // 
            // BIMConnectToolControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.BaseToolControl_Fill_Panel);
            this.Controls.Add(this._BaseToolControl_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._BaseToolControl_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._BaseToolControl_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this._BaseToolControl_Toolbars_Dock_Area_Top);
            this.Name = "BIMConnectToolControl";
            ((System.ComponentModel.ISupportInitialize)(this.mUltraToolbarsManager)).EndInit();
            this.BaseToolControl_Fill_Panel.ClientArea.ResumeLayout(false);
            this.BaseToolControl_Fill_Panel.ResumeLayout(false);
            this.panelConnectionsList.ResumeLayout(false);
            this.panelConnectionsList.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ulvConnectionsList)).EndInit();
            this.panelConnectionInfo.ResumeLayout(false);
            this.panelConnectionInfo.PerformLayout();
            this.panelStatus.ResumeLayout(false);
            this.panelStatus.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion // Component Designer generated code

        #region Miscellaneous
        private void ulvConnectionsList_MouseDown(object sender, MouseEventArgs e)
        {
        }
        #endregion //Miscellaneous

    }// class 

} // namespace
