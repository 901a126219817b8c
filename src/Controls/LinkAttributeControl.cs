/*
 * Shows the links of a LinkListAttribute in a list view. The user can add links through a dialog,
 * delete the selected ones with the Delete key, and open them with the Open button, Return or a
 * double-click. Each item keeps its LinkAttribute in Tag, so the selection helpers read links back
 * from the view. Adding and deleting change mLinkListAttribute.Links in place, rebuild the view
 * and raise LinksChanged. OnLoad builds a context menu of view styles, and a change of style
 * refreshes every item's icon.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.UltraWinToolbars;
using TALLENEX.Shared.Controls;
using TALLENEX.Shared.Controls.BaseControls;
using TALLENEX.Shared.StruCad;
using TALLENEX.Shared.Utility;


namespace TALLENEX.Applications.StruWalker.Controls
{
    public class LinkAttributeControl : BaseControl
    {
        private IContainer components;
        private ACUltraButton mAddLinkButton;
        private ACUltraButton mOpenLinkButton;
        private ACUltraListView mLinkListView;
        private UltraToolbarsManager mToolbarsManager;
        private UltraToolbarsDockArea _BaseControl_Toolbars_Dock_Area_Left;
        private UltraToolbarsDockArea _BaseControl_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _BaseControl_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _BaseControl_Toolbars_Dock_Area_Bottom;

        public LinkAttributeControl()
            : base()
        {
            //This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Hidden from the designer and its serialization. The setter stores the given object and
        /// rebuilds the list view from it at once.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LinkListAttribute LinkListAttribute
        {
            get { return mLinkListAttribute; }
            set 
            { 
                mLinkListAttribute = value; 
                PopulateListView(value);               
            }
        }

        /// <summary>
        /// Starts as an empty list, so adding, deleting and opening work before any caller assigns
        /// the property.
        /// </summary>
        private LinkListAttribute mLinkListAttribute = new LinkListAttribute();

        #region Events
        public event EventHandler LinksChanged;

        #endregion Events

        /// <summary>
        /// Clears and refills the view. Each link becomes an item keyed by its zero-based position
        /// ("0", "1", ...), with its LinkText as value and the LinkAttribute in Tag. Keys are
        /// regenerated on every rebuild, so they only match list order until the next change.
        /// </summary>
        private void PopulateListView(LinkListAttribute links)
        {
            mLinkListView.Items.Clear();

            int itemCount = 0;

            foreach (LinkAttribute link in links.Links)
            {
                mLinkListView.Items.Add((itemCount++).ToString(), link.LinkText).Tag = link;
            }
            
            UpdateListViewIcons();

        }

        /// <summary>
        /// Chooses the draw filter and icon size for the current view style inside
        /// BeginUpdate/EndUpdate. Thumbnails and Tiles get a thumbnail draw filter and extra-large
        /// shell icons, Icons gets large icons, and List and Details get small ones.
        /// </summary>
        private void UpdateListViewIcons()
        {
            mLinkListView.BeginUpdate();

            switch (mLinkListView.View)
            {
                case UltraListViewStyle.List:
                case UltraListViewStyle.Icons:
                case UltraListViewStyle.Details:
                    mLinkListView.DrawFilter = null;
                    break;
                case UltraListViewStyle.Thumbnails:
                case UltraListViewStyle.Tiles:
                    mLinkListView.DrawFilter = new UltraListViewThumbnailDrawFilter();
                    break;
            }

            foreach (UltraListViewItem item in mLinkListView.Items)
            {
                // Value holds the LinkText set by PopulateListView, not the Link path, so the
                // shell icon is looked up from the displayed text.
                string link = (string)item.Value;

                switch (mLinkListView.View)
                {
                    case UltraListViewStyle.List:
                    case UltraListViewStyle.Details:
                        item.Appearance.Image = ShellIcon.GetSmallIcon(link).ToBitmap();
                        break;
                    case UltraListViewStyle.Icons:
                        item.Appearance.Image = ShellIcon.GetLargeIcon(link).ToBitmap();
                        break;
                    case UltraListViewStyle.Thumbnails:
                    case UltraListViewStyle.Tiles:
                        item.Appearance.Image = ShellIcon.GetExtraLargeIcon(link).ToBitmap();
                        break;
                }
            }

            mLinkListView.EndUpdate();
        }

        /// <summary>
        /// Runs after the base load. It creates one option set named ViewStyle, so checking one
        /// style button unchecks the others in that set. It then adds one StateButtonTool per
        /// UltraListViewStyle member, keyed by the enum name and captioned with its localised name.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            PopupMenuTool popupMenu = new PopupMenuTool("PopupMenuTool");

            mToolbarsManager.SetContextMenuUltra(mLinkListView, popupMenu.Key);

            mToolbarsManager.OptionSets.Add(false, "ViewStyle");

            Array arrayStyles = Enum.GetValues(typeof(UltraListViewStyle));

            for (int iLoop = 0; iLoop < arrayStyles.Length; iLoop++)
            {                
                StateButtonTool tool = new StateButtonTool(arrayStyles.GetValue(iLoop).ToString(), "ViewStyle");

                tool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayToolImage;
                tool.SharedProps.Caption = SystemStringHandler.GetLocalisedEnumValue(arrayStyles.GetValue(iLoop));

                // Only the tool whose enum name matches the current view starts checked.
                tool.Checked = mLinkListView.View.ToString() == arrayStyles.GetValue(iLoop).ToString();

                mToolbarsManager.Tools.Add(tool);

            }
                        
            // The popup is registered with the manager here and then given one entry per style,
            // using the same keys as the tools added above.
            mToolbarsManager.Tools.Add(popupMenu);
            
            for (int iLoop = 0; iLoop < arrayStyles.Length; iLoop++)
            {
                StateButtonTool tool = new StateButtonTool(arrayStyles.GetValue(iLoop).ToString(), "ViewStyle");
                
                popupMenu.Tools.Add(tool);
            }            

            // The click handler is attached only after all tools exist.
            mToolbarsManager.ToolClick += new ToolClickEventHandler(ToolbarsManager_ToolClick);
        }

        /// <summary>
        /// Collects the Tag of each selected item in selection order. Returns an empty list when
        /// nothing is selected.
        /// </summary>
        protected List<LinkAttribute> GetSelectedLinks()
        {
            List<LinkAttribute> links = new List<LinkAttribute>();

            foreach (UltraListViewItem item in mLinkListView.SelectedItems)
            {
                LinkAttribute link = (LinkAttribute)item.Tag;

                links.Add(link);
            }

            return links;
        }

        /// <summary>
        /// Starts the link through the shell. If that throws, the code below either reports a
        /// missing file or falls back to the Open With dialog.
        /// </summary>
        private void OpenLink(LinkAttribute link)
        {
            try
            {
                System.Diagnostics.Process.Start(link.Link);
            }
            catch (Exception excep)
            {
                // Only this HRESULT leads to the file-existence check. Any other failure, or this
                // one on an existing file, goes on to the Open With fallback.
                if (Marshal.GetHRForException(excep) == -2147467259)
                {
                    if (!System.IO.File.Exists(link.Link))
                    {
                        string majorVersion =StruCadErrorStrings.FileNotFoundError;
                        
                        if (ProductData.Initialised)
                        {
                            // Once product data is initialised, a fixed token in the message
                            // template is replaced with the product name, ignoring case. Otherwise
                            // the template is shown unchanged.
                            majorVersion = StruCadErrorStrings.FileNotFoundError.Replace("bim-review", ProductData.ProductName, StringComparison.InvariantCultureIgnoreCase);
                        }

                        ErrorHandler.Instance.ReportErrorMessageBoxNoLog(majorVersion, excep, ErrorHandler.ErrorLevel.Error);                        
                        return;
                    }
                }

                // Fallback: rundll32 runs shell32's OpenAs_RunDLL with the path appended, which
                // shows the Windows Open With dialog for that path.
                System.Diagnostics.Process process = new System.Diagnostics.Process();

                System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo(link.Link);
                // This overwrites the file name given to the ProcessStartInfo constructor above.
                startInfo.FileName = "rundll32.exe";
                startInfo.Arguments = "shell32.dll,OpenAs_RunDLL " + link.Link;

                process.StartInfo = startInfo;

                process.Start();
            }
        }

        /// <summary>
        /// Removes each selected link from the held list through Links.Remove, then rebuilds the
        /// view and raises LinksChanged. With no selection, nothing changes and no event fires.
        /// </summary>
        private void DeleteSelectedLinks()
        {
            List<LinkAttribute> links = GetSelectedLinks();

            if (links.Count > 0)
            {
                foreach (LinkAttribute link in links)
                {
                    mLinkListAttribute.Links.Remove(link);
                }

                PopulateListView(mLinkListAttribute);
                OnLinksChanged(new EventArgs());
            }
        }

        private void OpenSelectedLinks()
        {
            foreach(LinkAttribute link in GetSelectedLinks())
            {
                OpenLink(link);
            }            
        }

        /// <summary>
        /// Raises LinksChanged with this control as sender. Does nothing when there are no
        /// subscribers.
        /// </summary>
        protected void OnLinksChanged(EventArgs eventArgs)
        {
            if(LinksChanged != null)
            {
                LinksChanged(this, eventArgs);
            }
        }

        /// <summary>
        /// Shows the link dialog modally. Only an OK result with a non-null Link appends the link,
        /// rebuilds the view and raises LinksChanged. The using block disposes the form after Link
        /// has been read.
        /// </summary>
        private void AddLinkButton_Click(object sender, EventArgs e)
        {
            using (Forms.LinkAttributeForm form = new Forms.LinkAttributeForm())
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    if(form.Link != null)
                    {
                        mLinkListAttribute.Links.Add(form.Link);
                        PopulateListView(mLinkListAttribute);
                        OnLinksChanged(EventArgs.Empty);
                    }
                }
            }
        }

        private void OpenLinkButton_Click(object sender, EventArgs e)
        {
            OpenSelectedLinks();
        }

        #region Toolbars
        /// <summary>
        /// A checked ViewStyle button sets the list view style by parsing its key as an
        /// UltraListViewStyle name, ignoring case. Tools that are not state buttons are ignored,
        /// and so are clicks that leave the button unchecked. LinkListView_ViewChanged then
        /// refreshes the icons.
        /// </summary>
        private void ToolbarsManager_ToolClick(object sender, ToolClickEventArgs e)
        {
            StateButtonTool stateButton = null;

            stateButton = e.Tool as StateButtonTool;

            if (stateButton == null)
                return;
            else
            {
                if (stateButton.Checked)
                {
                    mLinkListView.View = (UltraListViewStyle)Enum.Parse(typeof(UltraListViewStyle), stateButton.Key, true);
                }
            }
        }
       
        /// <summary>
        /// Opens every selected item in selection order, not only the item that was double-clicked.
        /// </summary>
        private void LinkListView_ItemDoubleClick(object sender, ItemDoubleClickEventArgs e)
        {
            foreach (UltraListViewItem item in mLinkListView.SelectedItems)
            {
                if (item.IsSelected)
                {
                    LinkAttribute link = (LinkAttribute)item.Tag;

                    OpenLink(link);
                }
            }
        }

        private void LinkListView_ViewChanged(object sender, EventArgs e)
        {
            UpdateListViewIcons();
        }

        /// <summary>
        /// Delete removes the selected links and Return opens them. Other keys are ignored.
        /// </summary>
        private void LinkListView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DeleteSelectedLinks();
            }
            else if(e.KeyCode == Keys.Return)
            {
                OpenSelectedLinks();
            }
        }
        
        #endregion Toolbars

        /// <summary>
        /// The toolbars manager was created with the components container, so disposing that
        /// container here also releases the manager.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Designer-generated layout. It wires the buttons and the list view's double-click,
        /// view-change and key events to the handlers above. It also adds an int-typed FileSize
        /// sub-item column and docks the four toolbar areas to the toolbars manager.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LinkAttributeControl));
            UltraListViewSubItemColumn ultraListViewSubItemColumn1 = new UltraListViewSubItemColumn("FileSize");
            this.mAddLinkButton = new ACUltraButton();
            this.mOpenLinkButton = new ACUltraButton();
            this.mLinkListView = new ACUltraListView();
            this._BaseControl_Toolbars_Dock_Area_Left = new UltraToolbarsDockArea();
            this.mToolbarsManager = new UltraToolbarsManager(this.components);
            this._BaseControl_Toolbars_Dock_Area_Right = new UltraToolbarsDockArea();
            this._BaseControl_Toolbars_Dock_Area_Top = new UltraToolbarsDockArea();
            this._BaseControl_Toolbars_Dock_Area_Bottom = new UltraToolbarsDockArea();
            ((ISupportInitialize)(this.mLinkListView)).BeginInit();
            ((ISupportInitialize)(this.mToolbarsManager)).BeginInit();
            this.SuspendLayout();
            // 
            // mAddLinkButton
            // 
            resources.ApplyResources(this.mAddLinkButton, "mAddLinkButton");
            this.mAddLinkButton.Name = "mAddLinkButton";
            this.mAddLinkButton.UseHotTracking = DefaultableBoolean.True;
            this.mAddLinkButton.Click += new EventHandler(this.AddLinkButton_Click);
            // 
            // mOpenLinkButton
            // 
            resources.ApplyResources(this.mOpenLinkButton, "mOpenLinkButton");
            this.mOpenLinkButton.Name = "mOpenLinkButton";
            this.mOpenLinkButton.UseHotTracking = DefaultableBoolean.True;
            this.mOpenLinkButton.Click += new EventHandler(this.OpenLinkButton_Click);
            // 
            // mLinkListView
            // 
            resources.ApplyResources(this.mLinkListView, "mLinkListView");
            this.mLinkListView.MainColumn.Text = resources.GetString("mLinkListView.MainColumn.Text");
            this.mLinkListView.Name = "mLinkListView";
            this.mLinkListView.ScrollBarLook.ViewStyle = ScrollBarViewStyle.Office2007;
            ultraListViewSubItemColumn1.DataType = typeof(int);
            resources.ApplyResources(ultraListViewSubItemColumn1, "ultraListViewSubItemColumn1");
            ultraListViewSubItemColumn1.Key = "FileSize";
            this.mLinkListView.SubItemColumns.AddRange(new UltraListViewSubItemColumn[] {
            ultraListViewSubItemColumn1});
            this.mLinkListView.ItemDoubleClick += new ItemDoubleClickEventHandler(this.LinkListView_ItemDoubleClick);
            this.mLinkListView.ViewChanged += new EventHandler(this.LinkListView_ViewChanged);
            this.mLinkListView.KeyDown += new KeyEventHandler(this.LinkListView_KeyDown);
            // 
            // _BaseControl_Toolbars_Dock_Area_Left
            // 
            this._BaseControl_Toolbars_Dock_Area_Left.AccessibleRole = AccessibleRole.Grouping;
            this._BaseControl_Toolbars_Dock_Area_Left.BackColor = Color.FromArgb(191, 219, 255);
            this._BaseControl_Toolbars_Dock_Area_Left.DockedPosition = DockedPosition.Left;
            this._BaseControl_Toolbars_Dock_Area_Left.ForeColor = SystemColors.ControlText;
            resources.ApplyResources(this._BaseControl_Toolbars_Dock_Area_Left, "_BaseControl_Toolbars_Dock_Area_Left");
            this._BaseControl_Toolbars_Dock_Area_Left.Name = "_BaseControl_Toolbars_Dock_Area_Left";
            this._BaseControl_Toolbars_Dock_Area_Left.ToolbarsManager = this.mToolbarsManager;
            // 
            // mToolbarsManager
            // 
            this.mToolbarsManager.DesignerFlags = 1;
            this.mToolbarsManager.DockWithinContainer = this;
            // 
            // _BaseControl_Toolbars_Dock_Area_Right
            // 
            this._BaseControl_Toolbars_Dock_Area_Right.AccessibleRole = AccessibleRole.Grouping;
            this._BaseControl_Toolbars_Dock_Area_Right.BackColor = Color.FromArgb(191, 219, 255);
            this._BaseControl_Toolbars_Dock_Area_Right.DockedPosition = DockedPosition.Right;
            this._BaseControl_Toolbars_Dock_Area_Right.ForeColor = SystemColors.ControlText;
            resources.ApplyResources(this._BaseControl_Toolbars_Dock_Area_Right, "_BaseControl_Toolbars_Dock_Area_Right");
            this._BaseControl_Toolbars_Dock_Area_Right.Name = "_BaseControl_Toolbars_Dock_Area_Right";
            this._BaseControl_Toolbars_Dock_Area_Right.ToolbarsManager = this.mToolbarsManager;
            // 
            // _BaseControl_Toolbars_Dock_Area_Top
            // 
            this._BaseControl_Toolbars_Dock_Area_Top.AccessibleRole = AccessibleRole.Grouping;
            this._BaseControl_Toolbars_Dock_Area_Top.BackColor = Color.FromArgb(191, 219, 255);
            this._BaseControl_Toolbars_Dock_Area_Top.DockedPosition = DockedPosition.Top;
            this._BaseControl_Toolbars_Dock_Area_Top.ForeColor = SystemColors.ControlText;
            resources.ApplyResources(this._BaseControl_Toolbars_Dock_Area_Top, "_BaseControl_Toolbars_Dock_Area_Top");
            this._BaseControl_Toolbars_Dock_Area_Top.Name = "_BaseControl_Toolbars_Dock_Area_Top";
            this._BaseControl_Toolbars_Dock_Area_Top.ToolbarsManager = this.mToolbarsManager;
            // 
            // _BaseControl_Toolbars_Dock_Area_Bottom
            // 
            this._BaseControl_Toolbars_Dock_Area_Bottom.AccessibleRole = AccessibleRole.Grouping;
            this._BaseControl_Toolbars_Dock_Area_Bottom.BackColor = Color.FromArgb(191, 219, 255);
            this._BaseControl_Toolbars_Dock_Area_Bottom.DockedPosition = DockedPosition.Bottom;
            this._BaseControl_Toolbars_Dock_Area_Bottom.ForeColor = SystemColors.ControlText;
            resources.ApplyResources(this._BaseControl_Toolbars_Dock_Area_Bottom, "_BaseControl_Toolbars_Dock_Area_Bottom");
            this._BaseControl_Toolbars_Dock_Area_Bottom.Name = "_BaseControl_Toolbars_Dock_Area_Bottom";
            this._BaseControl_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.mToolbarsManager;
            // 
            // LinkAttributeControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.mLinkListView);
            this.Controls.Add(this.mOpenLinkButton);
            this.Controls.Add(this.mAddLinkButton);
            this.Controls.Add(this._BaseControl_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._BaseControl_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._BaseControl_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this._BaseControl_Toolbars_Dock_Area_Top);
            this.Name = "LinkAttributeControl";
            ((ISupportInitialize)(this.mLinkListView)).EndInit();
            ((ISupportInitialize)(this.mToolbarsManager)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
        		
    }
}
