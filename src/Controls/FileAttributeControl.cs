/*
 * Shows the files held in a FileListAttribute in an Infragistics list view, and lets the user add,
 * delete, extract and open them. The list view is always rebuilt from the attribute. Each item's
 * Value is its FileAttribute, so every action reads the selected items back into that list. Adding
 * or deleting a file changes the attribute's Files collection in place, redraws the view and
 * raises FilesChanged. Extracting and opening a file do neither. A right-click menu, built in
 * OnLoad, switches the view style. Each switch re-runs the icon pass and swaps in the thumbnail
 * draw filter.
 */
using Infragistics.Win;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinToolbars;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using TALLENEX.Shared.StruCad;
using TALLENEX.Shared.Utility;

namespace TALLENEX.Applications.StruWalker.Controls
{
    /// <summary>
    /// A user control to add, remove and edit a file list attribute.
    /// </summary>
    public class FileAttributeControl : Shared.Controls.BaseControls.BaseControl
    {
        /// <summary>
        /// The attribute being edited. Add and delete change this instance in place, so the object
        /// that the caller assigned through the property sees those changes.
        /// </summary>
        private FileListAttribute mFileListAttribute = new FileListAttribute();

        /// <summary>
        /// Constructs a new object.
        /// </summary>
        public FileAttributeControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The file list for this control.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FileListAttribute FileListAttribute
        {
            get
            {
                return mFileListAttribute;
            }
            set
            {
                mFileListAttribute = value;
                // Assigning the attribute rebuilds the list view at once. The control keeps no
                // separate copy of the file list.
                PopulateListView(value);
            }
        }

        /// <summary>
        /// Fires when files have been added to or removed from the list.
        /// </summary>
        public event System.EventHandler FilesChanged;

        /// <summary>
        /// Call this method to redraw the associated list view.
        /// </summary>
        /// <param name="files"></param>
        private void PopulateListView(FileListAttribute files)
        {
            // Clearing the list first and restarting the index at 0 keeps the item keys "0", "1",
            // "2"… unique on every rebuild.
            mFilesListView.Items.Clear();

            int index = 0;
            // The FileSize subitem is the size in whole kilobytes by integer division. For
            // example, 1500 bytes shows as 1 and 500 bytes shows as 0. Its key must match the
            // "FileSize" column created in InitializeComponent.
            foreach (FileAttribute file in files.Files)
            {
                // Add the list view item for this file attribute.
                mFilesListView.Items.Add((index++).ToString(), file).SubItems["FileSize"].Value = file.Data.Length / 1024;
            }

            // Icons are set in a second pass. The same method also runs on its own when the view
            // style changes.
            UpdateListViewIcons();
        }

        /// <summary>
        /// Call this method to detect image file types and draw their thumbnails in place of their icon.
        /// </summary>
        private void UpdateListViewIcons()
        {
            // BeginUpdate and EndUpdate bracket the whole pass, so the list repaints once rather
            // than once per item.
            mFilesListView.BeginUpdate();

            // Clear the draw filter if need be...
            switch (mFilesListView.View)
            {
                // For the three flat views, the thumbnail filter is removed so that plain shell
                // icons are drawn. A view style named in neither switch keeps whatever filter it
                // already had.
                case UltraListViewStyle.Details:
                case UltraListViewStyle.Icons:
                case UltraListViewStyle.List:
                    mFilesListView.DrawFilter = null;
                    break;
            }

            // If the view is thumbnails or tiles, then draw thumbnails of files that are images...
            switch (mFilesListView.View)
            {
                case UltraListViewStyle.Thumbnails:
                case UltraListViewStyle.Tiles:
                    // A new filter is created for each pass. Thumbnails are cached on item.Tag,
                    // not on the filter.
                    mFilesListView.DrawFilter = new UltraListViewThumbnailDrawFilter();
                    break;
            }

            // Go through each file in the list, get its icon, and assign it.
            foreach (UltraListViewItem item in mFilesListView.Items)
            {
                string fileName = ((FileAttribute)item.Value).FileName;
                // Clearing Tag throws away any thumbnail cached for the old view, so the draw
                // filter rebuilds it at the current element size.
                item.Tag = null;

                // Update the icon...
                switch (mFilesListView.View)
                {
                    case UltraListViewStyle.Details:
                    case UltraListViewStyle.List:
                        // The shell icon size follows the view: small for Details and List, large
                        // for Icons, extra large for Thumbnails and Tiles.
                        item.Appearance.Image = ShellIcon.GetSmallIcon(fileName).ToBitmap();
                        break;
                    case UltraListViewStyle.Icons:
                        item.Appearance.Image = ShellIcon.GetLargeIcon(fileName).ToBitmap();
                        break;
                    case UltraListViewStyle.Thumbnails:
                    case UltraListViewStyle.Tiles:
                        item.Appearance.Image = ShellIcon.GetExtraLargeIcon(fileName).ToBitmap();
                        break;
                }
            }

            mFilesListView.EndUpdate();
        }

        /// <summary>
        /// Builds the view style context menu of the list view when the control loads.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Insert the view style items from the context menu...
            PopupMenuTool popupMenu = new PopupMenuTool("PopupMenuTool");

            // The context menu is attached by the key "PopupMenuTool". That popup tool is only
            // added to the Tools collection further down, after the state buttons.
            mToolbarsManager.SetContextMenuUltra(mFilesListView, "PopupMenuTool");
            // The "ViewStyle" option set is added with false as its first argument, so its buttons
            // act as a group. Checking one view style unchecks the others.
            mToolbarsManager.OptionSets.Add(false, "ViewStyle");

            Array viewStyles = Enum.GetValues(typeof(UltraListViewStyle));
            for (int i = 0; i < viewStyles.Length; i++)
            {
                // There is one root state button per UltraListViewStyle value, keyed by the enum
                // name. ToolbarsManager_ToolClick parses that key back into the enum, so the key
                // must stay the exact enum name.
                StateButtonTool viewStyleMenuItem = new StateButtonTool(viewStyles.GetValue(i).ToString(), "ViewStyle");
                viewStyleMenuItem.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayToolImage;
                viewStyleMenuItem.SharedProps.Caption = SystemStringHandler.GetLocalisedEnumValue(viewStyles.GetValue(i));
                // Only the style that matches the list view's current View starts checked.
                viewStyleMenuItem.Checked = (mFilesListView.View.ToString() == viewStyles.GetValue(i).ToString());
                mToolbarsManager.Tools.Add(viewStyleMenuItem);
            }
            mToolbarsManager.Tools.Add(popupMenu);

            for (int i = 0; i < viewStyles.Length; i++)
            {
                // These are instances added to the popup under the same keys as the root tools
                // created above, which supply their caption and checked state.
                StateButtonTool viewStyleToolButton = new StateButtonTool(viewStyles.GetValue(i).ToString(), "ViewStyle");
                popupMenu.Tools.Add(viewStyleToolButton);
            }

            mToolbarsManager.ToolClick += ToolbarsManager_ToolClick;
        }

        /// <summary>
        /// Get the selected file attributes.
        /// </summary>
        /// <returns></returns>
        protected List<FileAttribute> GetSelectedFiles()
        {
            // The files are returned in the order of SelectedItems. When nothing is selected, the
            // list is empty and every caller does nothing.
            List<FileAttribute> selectedFiles = new List<FileAttribute>();

            foreach (UltraListViewItem selectedItem in mFilesListView.SelectedItems)
            {
                selectedFiles.Add((FileAttribute)selectedItem.Value);
            }

            return selectedFiles;
        }

        /// <summary>
        /// Opens a given file by writing its contents to the temporary directory then the program associated with its file
        /// type is executed.
        /// </summary>
        /// <param name="file"></param>
        private void OpenFile(FileAttribute file)
        {
            // Find a file in the temporary directory that does not exist...
            int i = 0;
            // Tries a numeric prefix from 0 upward until the temp path is free. For example, if
            // "0report.pdf" already exists, the file is written as "1report.pdf".
            while (File.Exists(System.IO.Path.Combine(ApplicationFolders.GetTemporaryFolder(), i.ToString() + file.FileName))) { i++; }
            
            // Any failure, whether writing the bytes or starting the associated program, is
            // reported with the same message box. No exception reaches the caller.
            try
            {                
                string tempFileName = System.IO.Path.Combine(ApplicationFolders.GetTemporaryFolder(), i.ToString() + file.FileName);
                // ...write it and then open it...
                File.WriteAllBytes(tempFileName, file.Data);
                // UseShellExecute makes Windows open the file with the program registered for its
                // extension.
                Process.Start(new ProcessStartInfo() { FileName = tempFileName, UseShellExecute = true });
            }
            catch (Exception)
            {
                MessageBox.Show("The file you are attempting to open is already open.", "File Already Open", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Deletes the selected file attributes. The controlling code must save changes of their parent attribute to 
        /// preserve the changes made.
        /// </summary>
        private void DeleteSelectedFiles()
        {
            List<FileAttribute> selectedFiles = GetSelectedFiles();

            // With no selection, the list is not rebuilt and no FilesChanged event is raised.
            if (selectedFiles.Count > 0)
            {
                foreach (FileAttribute file in selectedFiles)
                {
                    mFileListAttribute.Files.Remove(file);
                }

                // The view is rebuilt only once, after every selected file has been removed.
                PopulateListView(mFileListAttribute);

                OnFilesChanged(new System.EventArgs());
            }
        }

        /// <summary>
        /// Opens the selected files by writing them temporarily to disk and executing them with the associated file type
        /// viewer
        /// </summary>
        private void OpenSelectedFiles()
        {
            // Each selected file is written to its own temp copy and launched in turn.
            foreach (FileAttribute file in GetSelectedFiles())
            {
                OpenFile(file);
            }
        }

        /// <summary>
        /// Fires the FilesChanged event.
        /// </summary>
        /// <param name="eventArgs"></param>
        protected void OnFilesChanged(System.EventArgs eventArgs)
        {
            // Because of the null check, raising the event with no subscribers does nothing.
            if (FilesChanged != null)
            {
                FilesChanged(this, eventArgs);
            }
        }

        /// <summary>
        /// Clicking the add file button opens a file open dialog box. Upon OK the file is added to the list
        /// and the list view is rebuilt.
        /// </summary>
        private void AddFileButton_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog addFileDialog = new OpenFileDialog();

            // Cancelling the dialog leaves the list and the event untouched.
            if (addFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                mFileListAttribute.Files.Add(new FileAttribute(addFileDialog.FileName));

                PopulateListView(mFileListAttribute);

                OnFilesChanged(new System.EventArgs());
            }
        }

        /// <summary>
        /// Extracts selected files to a user selected location.
        /// </summary>
        private void ExtractFileButton_Click(object sender, System.EventArgs e)
        {
            // One save dialog is shown per selected file. Cancelling a dialog skips only that
            // file, and the loop moves on to the next one.
            foreach (FileAttribute file in GetSelectedFiles())
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.FileName = file.FileName;

                if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The stored bytes are written unchanged, replacing any file at the chosen
                    // path.
                    File.WriteAllBytes(saveFileDialog.FileName, file.Data);
                }
            }
        }

        private void OpenFileButton_Click(object sender, System.EventArgs e)
        {
            OpenSelectedFiles();
        }

        private void ToolbarsManager_ToolClick(object sender, ToolClickEventArgs e)
        {
            StateButtonTool tool = null;
            tool = e.Tool as StateButtonTool;

            if (tool != null)
            {
                if (tool.Checked)
                {
                    // Only a button that ends up checked changes the view. The key is parsed back
                    // to the enum ignoring case. Setting View raises ViewChanged, which refreshes
                    // the icons.
                    mFilesListView.View = (UltraListViewStyle)Enum.Parse(typeof(UltraListViewStyle), tool.Key, true);
                }
            }
        }

        private void FilesListView_ItemDoubleClick(object sender, ItemDoubleClickEventArgs e)
        {
            // Double-clicking opens just the clicked item, whatever else is selected.
            OpenFile((FileAttribute)e.Item.Value);
        }

        private void FilesListView_ViewChanged(object sender, System.EventArgs e)
        {
            UpdateListViewIcons();
        }

        private void FilesListView_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete removes the selected files from the attribute. Enter opens them.
            if (e.KeyCode == Keys.Delete)
            {
                DeleteSelectedFiles();
            }
            else if (e.KeyCode == Keys.Enter)
            {
                OpenSelectedFiles();
            }
        }

        #region Override Methods...

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer Generated Code

        private System.ComponentModel.IContainer components;
        private TALLENEX.Shared.Controls.ACUltraButton mAddFileButton;
        private TALLENEX.Shared.Controls.ACUltraButton mExtractFileButton;
        private TALLENEX.Shared.Controls.ACUltraButton mOpenFileButton;
        /// <summary>
        /// Each item's Value holds its FileAttribute. Its Tag holds a cached thumbnail, or null.
        /// </summary>
        private TALLENEX.Shared.Controls.ACUltraListView mFilesListView;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager mToolbarsManager;
        private UltraToolbarsDockArea _BaseControl_Toolbars_Dock_Area_Left;
        private UltraToolbarsDockArea _BaseControl_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _BaseControl_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _BaseControl_Toolbars_Dock_Area_Bottom;
        
        /// <summary>
        /// Wires the three buttons and the list view's ViewChanged, KeyDown and ItemDoubleClick
        /// events. It also defines the int-typed "FileSize" subitem column that PopulateListView
        /// fills. Layout and text come from the resource file.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileAttributeControl));
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn ultraListViewSubItemColumn1 = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("FileSize");
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            this.mAddFileButton = new TALLENEX.Shared.Controls.ACUltraButton();
            this.mExtractFileButton = new TALLENEX.Shared.Controls.ACUltraButton();
            this.mOpenFileButton = new TALLENEX.Shared.Controls.ACUltraButton();
            this.mFilesListView = new TALLENEX.Shared.Controls.ACUltraListView();
            this._BaseControl_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.mToolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._BaseControl_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._BaseControl_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._BaseControl_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            ((System.ComponentModel.ISupportInitialize)(this.mFilesListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mToolbarsManager)).BeginInit();
            this.SuspendLayout();
            // 
            // mAddFileButton
            // 
            resources.ApplyResources(this.mAddFileButton, "mAddFileButton");
            this.mAddFileButton.Name = "mAddFileButton";
            this.mAddFileButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.mAddFileButton.Click += new System.EventHandler(this.AddFileButton_Click);
            // 
            // mExtractFileButton
            // 
            resources.ApplyResources(this.mExtractFileButton, "mExtractFileButton");
            this.mExtractFileButton.Name = "mExtractFileButton";
            this.mExtractFileButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.mExtractFileButton.Click += new System.EventHandler(this.ExtractFileButton_Click);
            // 
            // mOpenFileButton
            // 
            resources.ApplyResources(this.mOpenFileButton, "mOpenFileButton");
            this.mOpenFileButton.Name = "mOpenFileButton";
            this.mOpenFileButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.mOpenFileButton.Click += new System.EventHandler(this.OpenFileButton_Click);
            // 
            // mFilesListView
            // 
            resources.ApplyResources(this.mFilesListView, "mFilesListView");
            this.mFilesListView.MainColumn.Text = resources.GetString("mFilesListView.MainColumn.Text");
            this.mFilesListView.Name = "mFilesListView";
            ultraListViewSubItemColumn1.DataType = typeof(int);
            resources.ApplyResources(ultraListViewSubItemColumn1, "ultraListViewSubItemColumn1");
            ultraListViewSubItemColumn1.Key = "FileSize";
            resources.ApplyResources(appearance11, "appearance11");
            resources.ApplyResources(appearance11.FontData, "appearance11.FontData");
            appearance11.ForceApplyResources = "FontData|";
            ultraListViewSubItemColumn1.SubItemAppearance = appearance11;
            this.mFilesListView.SubItemColumns.AddRange(new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn[] {
            ultraListViewSubItemColumn1});
            this.mFilesListView.ViewChanged += new System.EventHandler(this.FilesListView_ViewChanged);
            this.mFilesListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FilesListView_KeyDown);
            this.mFilesListView.ItemDoubleClick += new Infragistics.Win.UltraWinListView.ItemDoubleClickEventHandler(this.FilesListView_ItemDoubleClick);
            // 
            // _BaseControl_Toolbars_Dock_Area_Left
            // 
            this._BaseControl_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._BaseControl_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._BaseControl_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._BaseControl_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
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
            this._BaseControl_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._BaseControl_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._BaseControl_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._BaseControl_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._BaseControl_Toolbars_Dock_Area_Right, "_BaseControl_Toolbars_Dock_Area_Right");
            this._BaseControl_Toolbars_Dock_Area_Right.Name = "_BaseControl_Toolbars_Dock_Area_Right";
            this._BaseControl_Toolbars_Dock_Area_Right.ToolbarsManager = this.mToolbarsManager;
            // 
            // _BaseControl_Toolbars_Dock_Area_Top
            // 
            this._BaseControl_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._BaseControl_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._BaseControl_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._BaseControl_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._BaseControl_Toolbars_Dock_Area_Top, "_BaseControl_Toolbars_Dock_Area_Top");
            this._BaseControl_Toolbars_Dock_Area_Top.Name = "_BaseControl_Toolbars_Dock_Area_Top";
            this._BaseControl_Toolbars_Dock_Area_Top.ToolbarsManager = this.mToolbarsManager;
            // 
            // _BaseControl_Toolbars_Dock_Area_Bottom
            // 
            this._BaseControl_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._BaseControl_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._BaseControl_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._BaseControl_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._BaseControl_Toolbars_Dock_Area_Bottom, "_BaseControl_Toolbars_Dock_Area_Bottom");
            this._BaseControl_Toolbars_Dock_Area_Bottom.Name = "_BaseControl_Toolbars_Dock_Area_Bottom";
            this._BaseControl_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.mToolbarsManager;
            // 
            // FileAttributeControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mFilesListView);
            this.Controls.Add(this.mOpenFileButton);
            this.Controls.Add(this.mExtractFileButton);
            this.Controls.Add(this.mAddFileButton);
            this.Controls.Add(this._BaseControl_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._BaseControl_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._BaseControl_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._BaseControl_Toolbars_Dock_Area_Bottom);
            this.Name = "FileAttributeControl";
            ((System.ComponentModel.ISupportInitialize)(this.mFilesListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mToolbarsManager)).EndInit();
            this.ResumeLayout(false);

        }


        #endregion
    }
}
