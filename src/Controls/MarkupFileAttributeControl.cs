/*
 * Shows a list of file attachments in an Infragistics list view and lets the user add, open,
 * extract and delete them. The FileListAttribute setter stores the list and fills the view, and
 * every change made in the control edits files.Attachments, rebuilds the view and then raises
 * FilesChanged. OnLoad builds a context menu of view-style buttons. Picking one changes the view,
 * whose ViewChanged event reloads the icons at the size that style needs. Opening writes the
 * attachment into the temporary folder and hands it to the shell.
 */
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinToolbars;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using TALLENEX.Shared.Utility;
using System.IO;
using TALLENEX.Applications.StruWalker.Controls.MarkUps;
using System.Diagnostics;
using TALLENEX.Shared.Controls;
using TALLENEX.Shared.Controls.BaseControls;
using TALLENEX.Shared.StruCad;
using Infragistics.Win;

namespace TALLENEX.Applications.StruWalker.Controls
{
	/// <summary>
	/// A user control that edits the Attachments list of the MarkupFileList it is given.
	/// </summary>
	public class MarkupFileAttributeControl : BaseControl, IFormattable
    {
        /// <summary>
        /// Is null until FileListAttribute is set, and the add, delete and ToString paths all
        /// dereference it.
        /// </summary>
        MarkupFileList files;

        public MarkupFileAttributeControl()
		{
			InitializeComponent();
		}

        

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MarkupFileList FileListAttribute
        {
            get
            {
                return this.files;
            }
            set
            {
                this.files = value;
                // The view is rebuilt from the new list at once, so assigning null here throws
                // rather than clearing the view.
                PopulateListView(value.Attachments);
            }
        }

        public event EventHandler FilesChanged;

		/// <summary>
		/// The format and provider are ignored; this gives the same text as ToString().
		/// </summary>
		public string ToString(string format, IFormatProvider fp)
		{
			return files.ToString();
		}

		public override string ToString()
		{
			return files.ToString();
		}

        /// <summary>
        /// Rebuilds the view from nothing, so item keys are always the positions "0", "1", "2" and
        /// so on in the current list.
        /// </summary>
        private void PopulateListView(List<Markup_FileAttachment> files)
        {
            this.mFilesListView.Items.Clear();

            int i = 0;
            foreach (Markup_FileAttachment file in files)
            {
                // Each item carries the attachment itself as its Value, which later handlers cast
                // back, and the FileSize column shows the size divided by 1024.
                this.mFilesListView.Items.Add((i++).ToString(), file).SubItems["FileSize"].Value = file.FileSize/1024;
            }

            // Item images depend on the current view style, so they are set only after all items
            // exist.
            UpdateListViewIcons();
        }

        /// <summary>
        /// BeginUpdate and EndUpdate bracket the work so the list repaints once instead of once per
        /// item.
        /// </summary>
        private void UpdateListViewIcons()
        {
            this.mFilesListView.BeginUpdate();

            
            // The thumbnail draw filter is set only for the Thumbnails and Tiles styles and is
            // removed for the others.
            switch (this.mFilesListView.View)
            {
                case UltraListViewStyle.List:
                case UltraListViewStyle.Details:
                case UltraListViewStyle.Icons:
                    this.mFilesListView.DrawFilter = null;
                    break;
                case UltraListViewStyle.Thumbnails:
                case UltraListViewStyle.Tiles:
                    this.mFilesListView.DrawFilter = new UltraListViewThumbnailDrawFilter();
                    break;
            }

            UltraListViewStyle viewStyle = this.mFilesListView.View;
          

            foreach (UltraListViewItem item in this.mFilesListView.Items)
            {
                string fileName = ((Markup_FileAttachment)item.Value).Name;
                // Clears any Tag left over from an earlier pass before the image is replaced.
                item.Tag = null;

                viewStyle = this.mFilesListView.View;
               
                switch (viewStyle)
                {
                    case UltraListViewStyle.List:
                    case UltraListViewStyle.Details:
                        // Small and large icons come from the file name through ShellIcon.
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

            this.mFilesListView.EndUpdate();
        }

        /// <summary>
        /// Builds the view-style menu here, once the control loads, rather than in
        /// InitializeComponent.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            PopupMenuTool viewChildPopup = new PopupMenuTool("PopupMenuTool");

            this.mToolbarsManager.SetContextMenuUltra(this.mFilesListView, "PopupMenuTool");
            // Puts all the view buttons in one option set, so checking one of them unchecks the
            // rest.
            this.mToolbarsManager.OptionSets.Add(false, "ViewStyle");
            Array uilSet = Enum.GetValues(typeof(UltraListViewStyle));
            for (int i = 0; i < uilSet.Length; ++i)
            {
                // Each button's key is the enum name, and ToolbarsManager_ToolClick parses that
                // key back into the style.
                StateButtonTool uilButton = new StateButtonTool(uilSet.GetValue(i).ToString(), "ViewStyle");
                uilButton.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayToolImage;
                uilButton.SharedProps.Caption = SystemStringHandler.GetLocalisedEnumValue(uilSet.GetValue(i));
                // Marks the button matching the style the list view starts in.
                uilButton.Checked = this.mFilesListView.View.ToString() == uilSet.GetValue(i).ToString();
                this.mToolbarsManager.Tools.Add(uilButton);
            }
            this.mToolbarsManager.Tools.Add(viewChildPopup);
            // These second buttons reuse the keys of the ones already added, so the popup shows
            // the same tools and keeps their checked state.
            for (int i = 0; i < uilSet.Length; ++i)
            {
                StateButtonTool uilButton = new StateButtonTool(uilSet.GetValue(i).ToString(), "ViewStyle");
                viewChildPopup.Tools.Add(uilButton);
            }
            this.mToolbarsManager.ToolClick += new ToolClickEventHandler(ToolbarsManager_ToolClick);
        }

        /// <summary>
        /// Returns a new list of the selected attachments, empty when nothing is selected.
        /// </summary>
        protected List<Markup_FileAttachment> GetSelectedFiles()
        {
            List<Markup_FileAttachment> selectedFiles = new List<Markup_FileAttachment>();

            foreach (UltraListViewItem item in this.mFilesListView.SelectedItems)
            {
                selectedFiles.Add((Markup_FileAttachment)item.Value);
            }

            return selectedFiles;
        }

        /// <summary>
        /// Picks a file name that is not yet in the temporary folder by adding a number to the
        /// front.
        /// </summary>
        private void OpenFile(Markup_FileAttachment file)
        {
            int fileLock = 0;
            // For example, if "0plan.pdf" exists but "1plan.pdf" does not, fileLock ends at 1.
            while(File.Exists(Path.Combine(ApplicationFolders.GetTemporaryFolder(), fileLock.ToString() + file.Name)))
            { 
                fileLock++;
            }

            // Any failure in writing or in starting the program lands in the catch below, which
            // shows the "already open" message whatever the cause.
            try
            {
                string tempPath = Path.Combine(TALLENEX.Shared.StruCad.ApplicationFolders.GetTemporaryFolder(), fileLock.ToString() + file.Name);
                file.WriteFileToPath(tempPath, true);

                // Start the Windows default app
                Process.Start(new ProcessStartInfo()
                {
                    FileName = tempPath,
                    UseShellExecute = true
                });
            }
            catch (Exception)
            {
                MessageBox.Show("The file you are attempting to open is already open.", "File Already Open", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Takes the selection first, because PopulateListView clears the items it comes from.
        /// </summary>
        private void DeleteSelectedFiles()
        {
            List<Markup_FileAttachment> selectedFiles = GetSelectedFiles();

            // With nothing selected, nothing is rebuilt and FilesChanged is not raised.
            if (selectedFiles.Count > 0)
            { 
                foreach(Markup_FileAttachment file in selectedFiles)
                {
                    this.files.Attachments.Remove(file);
                }
                PopulateListView(this.files.Attachments);
                OnFilesChanged(new EventArgs());
            }
        }

        private void OpenSelectedFiles()
        {
            foreach (Markup_FileAttachment file in GetSelectedFiles())
            {
                OpenFile(file);
            }
        }

        /// <summary>
        /// Raises FilesChanged only when something has subscribed.
        /// </summary>
        protected void OnFilesChanged(EventArgs eventArgs)
        {
            if (this.FilesChanged != null)
            {
                this.FilesChanged(this, eventArgs);
            }
        }



        /// <summary>
        /// Adds one file per dialog, then rebuilds the view and reports the change just as deleting
        /// does.
        /// </summary>
        private void AddFileButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();

            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                this.files.Attachments.Add(new Markup_FileAttachment(dialog.FileName));
                PopulateListView(this.files.Attachments);
                OnFilesChanged(new EventArgs());
            }
        }

        /// <summary>
        /// Shows one save dialog for each selected attachment, starting with the attachment's own
        /// name.
        /// </summary>
        private void ExtractFileButton_Click(object sender, EventArgs e)
        {
            foreach (Markup_FileAttachment file in GetSelectedFiles())
            {
                SaveFileDialog dialog = new SaveFileDialog();
                dialog.FileName = file.Name;

                // Cancelling a dialog skips only that file; the loop goes on to the next one.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    file.WriteFileToPath(dialog.FileName, true);
                }
            }
        }

        private void OpenFileButton_Click(object sender, EventArgs e)
        {
            this.OpenSelectedFiles();
        }

        /// <summary>
        /// Only state buttons change the view; any other tool click returns early.
        /// </summary>
        private void ToolbarsManager_ToolClick(object sender, ToolClickEventArgs e)
        {
            StateButtonTool stateButton = null;

            if ((stateButton = e.Tool as StateButtonTool) == null)
                return;
            // When the option set unchecks a button, the click is ignored and only the button that
            // is now checked sets the style.
            if (stateButton.Checked)
            {
                // Parses the key without regard to case into a view style; the list view's
                // ViewChanged event then reloads the icons.
                this.mFilesListView.View = (UltraListViewStyle)Enum.Parse(typeof(UltraListViewStyle), stateButton.Key, true);
            }
        }

        /// <summary>
        /// Opens the attachment stored in the item's Value.
        /// </summary>
        private void FilesListView_ItemDoubleClick(object sender, ItemDoubleClickEventArgs e)
        {
            this.OpenFile((Markup_FileAttachment)e.Item.Value);
        }

        private void FilesListView_ViewChanged(object sender, EventArgs e)
        {
            this.UpdateListViewIcons();
        }

        /// <summary>
        /// The Delete key removes the selected files and the Return key opens them; other keys do
        /// nothing here.
        /// </summary>
        private void FilesListView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DeleteSelectedFiles();
            }
            else if(e.KeyCode == Keys.Return)
            {
                OpenSelectedFiles();
            }
        }

        /// <summary>
        /// Disposes the container that owns the toolbars manager, then lets the base class finish.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			 this.components = new System.ComponentModel.Container();
			 ComponentResourceManager resources = new ComponentResourceManager(typeof(FileAttributeControl));
			 UltraListViewSubItemColumn ultraListViewSubItemColumn = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("FileSize");
			 Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			 this.mAddFileButton = new ACUltraButton();
			 this.mExtractFileButton = new ACUltraButton();
			 this.mOpenFileButton = new ACUltraButton();
			 this.mFilesListView = new Shared.Controls.ACUltraListView();
			 this.mToolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			 this._BaseControl_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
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
			 ultraListViewSubItemColumn.DataType = typeof(int);
			 resources.ApplyResources(ultraListViewSubItemColumn, "ultraListViewSubItemColumn1");
			 ultraListViewSubItemColumn.Key = "FileSize";
			 resources.ApplyResources(appearance1, "appearance11");
			 resources.ApplyResources(appearance1.FontData, "appearance11.FontData");
			 appearance1.ForceApplyResources = "FontData|";
			 ultraListViewSubItemColumn.SubItemAppearance = appearance1;
			 this.mFilesListView.SubItemColumns.AddRange(new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn[] {
			ultraListViewSubItemColumn});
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
			 // $this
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


        /// <summary>
        /// Holds the components that Dispose frees, including mToolbarsManager.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ACUltraButton mAddFileButton;
        private ACUltraButton mExtractFileButton;
        private ACUltraButton mOpenFileButton;
        /// <summary>
        /// Each item's Value is a Markup_FileAttachment, and the code here casts it back without
        /// checking.
        /// </summary>
        private ACUltraListView mFilesListView;

        private UltraToolbarsManager mToolbarsManager;
        private UltraToolbarsDockArea _BaseControl_Toolbars_Dock_Area_Left;
        private UltraToolbarsDockArea _BaseControl_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _BaseControl_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _BaseControl_Toolbars_Dock_Area_Bottom;
	}
}
