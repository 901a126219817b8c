namespace TALLENEX.Applications.StruWalker.Controls
{
	partial class MaterialsToolControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MaterialsToolControl));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("mMaterialToolsToolbar");
            Infragistics.Win.UltraWinToolbars.ButtonTool AddButton = new Infragistics.Win.UltraWinToolbars.ButtonTool("AddMaterial");
            Infragistics.Win.UltraWinToolbars.ButtonTool RemoveButton = new Infragistics.Win.UltraWinToolbars.ButtonTool("DeleteMaterial");
            Infragistics.Win.UltraWinToolbars.ButtonTool ApplyButton = new Infragistics.Win.UltraWinToolbars.ButtonTool("ApplyMaterial");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RemoveMaterial");
            Infragistics.Win.UltraWinToolbars.PopupGalleryTool popupGalleryTool1 = new Infragistics.Win.UltraWinToolbars.PopupGalleryTool("PresetMaterials");
            Infragistics.Win.UltraWinToolbars.ButtonTool addMaterialButton = new Infragistics.Win.UltraWinToolbars.ButtonTool("AddMaterial");
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool removeMaterialButton = new Infragistics.Win.UltraWinToolbars.ButtonTool("DeleteMaterial");
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ApplyMaterial");
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupGalleryTool popupGalleryTool2 = new Infragistics.Win.UltraWinToolbars.PopupGalleryTool("PresetMaterials");
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RemoveMaterial");
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            this.BaseControlFillPanel = new System.Windows.Forms.Panel();
            this.mMaterialPreview = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
            this.mCurrentMaterialLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mCurrentMaterialCombo = new TALLENEX.Shared.Controls.ACUltraComboEditor();
            this.mMaterialsPropertyGrid = new TALLENEX.Shared.Controls.ACPropertyGrid(this.components);
            this._BaseControl_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.mUltraToolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._BaseControl_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._BaseControl_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._BaseControl_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.BaseControlFillPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mCurrentMaterialCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mUltraToolbarsManager)).BeginInit();
            this.SuspendLayout();
            // 
            // BaseControlFillPanel
            // 
            this.BaseControlFillPanel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.BaseControlFillPanel, "BaseControlFillPanel");
            this.BaseControlFillPanel.Controls.Add(this.mMaterialPreview);
            this.BaseControlFillPanel.Controls.Add(this.mCurrentMaterialLabel);
            this.BaseControlFillPanel.Controls.Add(this.mCurrentMaterialCombo);
            this.BaseControlFillPanel.Controls.Add(this.mMaterialsPropertyGrid);
            this.BaseControlFillPanel.Cursor = System.Windows.Forms.Cursors.Default;
            this.BaseControlFillPanel.Name = "BaseControlFillPanel";
            // 
            // mMaterialPreview
            // 
            resources.ApplyResources(this.mMaterialPreview, "mMaterialPreview");
            this.mMaterialPreview.BackColor = System.Drawing.Color.Transparent;
            this.mMaterialPreview.BorderShadowColor = System.Drawing.Color.Empty;
            this.mMaterialPreview.Name = "mMaterialPreview";
            this.mMaterialPreview.UseOsThemes = Infragistics.Win.DefaultableBoolean.True;
            // 
            // mCurrentMaterialLabel
            // 
            appearance1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "FontData|";
            this.mCurrentMaterialLabel.Appearance = appearance1;
            resources.ApplyResources(this.mCurrentMaterialLabel, "mCurrentMaterialLabel");
            this.mCurrentMaterialLabel.Name = "mCurrentMaterialLabel";
            // 
            // mCurrentMaterialCombo
            // 
            resources.ApplyResources(this.mCurrentMaterialCombo, "mCurrentMaterialCombo");
            this.mCurrentMaterialCombo.BindingColumnName = null;
            this.mCurrentMaterialCombo.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mCurrentMaterialCombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mCurrentMaterialCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.mCurrentMaterialCombo.Name = "mCurrentMaterialCombo";
            // 
            // mMaterialsPropertyGrid
            // 
            resources.ApplyResources(this.mMaterialsPropertyGrid, "mMaterialsPropertyGrid");
            this.mMaterialsPropertyGrid.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.mMaterialsPropertyGrid.HelpBackColor = System.Drawing.SystemColors.Window;
            this.mMaterialsPropertyGrid.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.mMaterialsPropertyGrid.Name = "mMaterialsPropertyGrid";
            this.mMaterialsPropertyGrid.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            this.mMaterialsPropertyGrid.ToolbarVisible = false;
            // 
            // _BaseControl_Toolbars_Dock_Area_Left
            // 
            this._BaseControl_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._BaseControl_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._BaseControl_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._BaseControl_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._BaseControl_Toolbars_Dock_Area_Left, "_BaseControl_Toolbars_Dock_Area_Left");
            this._BaseControl_Toolbars_Dock_Area_Left.Name = "_BaseControl_Toolbars_Dock_Area_Left";
            this._BaseControl_Toolbars_Dock_Area_Left.ToolbarsManager = this.mUltraToolbarsManager;
            // 
            // mUltraToolbarsManager
            // 
            this.mUltraToolbarsManager.AlwaysShowMenusExpanded = Infragistics.Win.DefaultableBoolean.True;
            this.mUltraToolbarsManager.DesignerFlags = 1;
            this.mUltraToolbarsManager.DockWithinContainer = this;
            this.mUltraToolbarsManager.ImageSizeLarge = new System.Drawing.Size(24, 24);
            this.mUltraToolbarsManager.LockToolbars = true;
            this.mUltraToolbarsManager.ShowFullMenusDelay = 500;
            this.mUltraToolbarsManager.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2007;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            resources.ApplyResources(AddButton.SharedProps, "AddButton.SharedProps");
            AddButton.ForceApplyResources = "SharedProps";
            resources.ApplyResources(RemoveButton.SharedProps, "RemoveButton.SharedProps");
            RemoveButton.ForceApplyResources = "SharedProps";
            resources.ApplyResources(ApplyButton.SharedProps, "ApplyButton.SharedProps");
            ApplyButton.ForceApplyResources = "SharedProps";
            resources.ApplyResources(buttonTool1.SharedProps, "buttonTool1.SharedProps");
            buttonTool1.ForceApplyResources = "SharedProps";
            resources.ApplyResources(popupGalleryTool1.SharedProps, "popupGalleryTool1.SharedProps");
            popupGalleryTool1.ForceApplyResources = "SharedProps";
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            AddButton,
            RemoveButton,
            ApplyButton,
            buttonTool1,
            popupGalleryTool1});
            ultraToolbar1.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.True;
            ultraToolbar1.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowDockTop = Infragistics.Win.DefaultableBoolean.True;
            ultraToolbar1.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            ultraToolbar1.Settings.GrabHandleStyle = Infragistics.Win.UltraWinToolbars.GrabHandleStyle.Hidden;
            ultraToolbar1.Settings.ShowToolTips = Infragistics.Win.DefaultableBoolean.True;
            resources.ApplyResources(ultraToolbar1, "ultraToolbar1");
            this.mUltraToolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            appearance13.Image = ((object)(resources.GetObject("appearance13.Image")));
            resources.ApplyResources(appearance13.FontData, "appearance13.FontData");
            resources.ApplyResources(appearance13, "appearance13");
            appearance13.ForceApplyResources = "FontData|";
            addMaterialButton.SharedPropsInternal.AppearancesLarge.Appearance = appearance13;
            appearance12.Image = ((object)(resources.GetObject("appearance12.Image")));
            resources.ApplyResources(appearance12.FontData, "appearance12.FontData");
            resources.ApplyResources(appearance12, "appearance12");
            appearance12.ForceApplyResources = "FontData|";
            addMaterialButton.SharedPropsInternal.AppearancesSmall.Appearance = appearance12;
            resources.ApplyResources(addMaterialButton.SharedPropsInternal, "AddMaterialButton.SharedPropsInternal");
            resources.ApplyResources(addMaterialButton.SharedProps, "AddMaterialButton.SharedProps");
            addMaterialButton.ForceApplyResources = "SharedProps|SharedPropsInternal";
            appearance14.Image = ((object)(resources.GetObject("appearance14.Image")));
            resources.ApplyResources(appearance14.FontData, "appearance14.FontData");
            resources.ApplyResources(appearance14, "appearance14");
            appearance14.ForceApplyResources = "FontData|";
            removeMaterialButton.SharedPropsInternal.AppearancesLarge.Appearance = appearance14;
            appearance15.Image = ((object)(resources.GetObject("appearance15.Image")));
            resources.ApplyResources(appearance15.FontData, "appearance15.FontData");
            resources.ApplyResources(appearance15, "appearance15");
            appearance15.ForceApplyResources = "FontData|";
            removeMaterialButton.SharedPropsInternal.AppearancesSmall.Appearance = appearance15;
            resources.ApplyResources(removeMaterialButton.SharedPropsInternal, "RemoveMaterialButton.SharedPropsInternal");
            resources.ApplyResources(removeMaterialButton.SharedProps, "RemoveMaterialButton.SharedProps");
            removeMaterialButton.ForceApplyResources = "SharedProps|SharedPropsInternal";
            appearance17.Image = ((object)(resources.GetObject("appearance17.Image")));
            resources.ApplyResources(appearance17.FontData, "appearance17.FontData");
            resources.ApplyResources(appearance17, "appearance17");
            appearance17.ForceApplyResources = "FontData|";
            buttonTool2.SharedPropsInternal.AppearancesLarge.Appearance = appearance17;
            appearance16.Image = ((object)(resources.GetObject("appearance16.Image")));
            resources.ApplyResources(appearance16.FontData, "appearance16.FontData");
            resources.ApplyResources(appearance16, "appearance16");
            appearance16.ForceApplyResources = "FontData|";
            buttonTool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance16;
            resources.ApplyResources(buttonTool2.SharedPropsInternal, "ApplyMaterialButton.SharedPropsInternal");
            resources.ApplyResources(buttonTool2.SharedProps, "ApplyMaterialButton.SharedProps");
            buttonTool2.ForceApplyResources = "SharedProps|SharedPropsInternal";
            popupGalleryTool2.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.None;
            popupGalleryTool2.GroupSettings.ShowHeader = Infragistics.Win.DefaultableBoolean.True;
            popupGalleryTool2.Settings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            appearance18.Image = ((object)(resources.GetObject("appearance18.Image")));
            resources.ApplyResources(appearance18.FontData, "appearance18.FontData");
            resources.ApplyResources(appearance18, "appearance18");
            appearance18.ForceApplyResources = "FontData|";
            popupGalleryTool2.SharedPropsInternal.AppearancesLarge.Appearance = appearance18;
            appearance19.Image = ((object)(resources.GetObject("appearance19.Image")));
            resources.ApplyResources(appearance19.FontData, "appearance19.FontData");
            resources.ApplyResources(appearance19, "appearance19");
            appearance19.ForceApplyResources = "FontData|";
            popupGalleryTool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance19;
            resources.ApplyResources(popupGalleryTool2.SharedPropsInternal, "popupGalleryTool2.SharedPropsInternal");
            popupGalleryTool2.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            resources.ApplyResources(popupGalleryTool2.SharedProps, "popupGalleryTool2.SharedProps");
            popupGalleryTool2.ForceApplyResources = "SharedProps|SharedPropsInternal";
            appearance21.Image = ((object)(resources.GetObject("appearance21.Image")));
            resources.ApplyResources(appearance21.FontData, "appearance21.FontData");
            resources.ApplyResources(appearance21, "appearance21");
            appearance21.ForceApplyResources = "FontData|";
            buttonTool3.SharedPropsInternal.AppearancesLarge.Appearance = appearance21;
            appearance20.Image = ((object)(resources.GetObject("appearance20.Image")));
            resources.ApplyResources(appearance20.FontData, "appearance20.FontData");
            resources.ApplyResources(appearance20, "appearance20");
            appearance20.ForceApplyResources = "FontData|";
            buttonTool3.SharedPropsInternal.AppearancesSmall.Appearance = appearance20;
            resources.ApplyResources(buttonTool3.SharedPropsInternal, "buttonTool2.SharedPropsInternal");
            resources.ApplyResources(buttonTool3.SharedProps, "buttonTool2.SharedProps");
            buttonTool3.ForceApplyResources = "SharedProps|SharedPropsInternal";
            this.mUltraToolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            addMaterialButton,
            removeMaterialButton,
            buttonTool2,
            popupGalleryTool2,
            buttonTool3});
            this.mUltraToolbarsManager.UseOsThemes = Infragistics.Win.DefaultableBoolean.True;
            this.mUltraToolbarsManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.UltraToolbarsManager_ToolClick);
            // 
            // _BaseControl_Toolbars_Dock_Area_Right
            // 
            this._BaseControl_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._BaseControl_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._BaseControl_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._BaseControl_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._BaseControl_Toolbars_Dock_Area_Right, "_BaseControl_Toolbars_Dock_Area_Right");
            this._BaseControl_Toolbars_Dock_Area_Right.Name = "_BaseControl_Toolbars_Dock_Area_Right";
            this._BaseControl_Toolbars_Dock_Area_Right.ToolbarsManager = this.mUltraToolbarsManager;
            // 
            // _BaseControl_Toolbars_Dock_Area_Top
            // 
            this._BaseControl_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._BaseControl_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._BaseControl_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._BaseControl_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._BaseControl_Toolbars_Dock_Area_Top, "_BaseControl_Toolbars_Dock_Area_Top");
            this._BaseControl_Toolbars_Dock_Area_Top.Name = "_BaseControl_Toolbars_Dock_Area_Top";
            this._BaseControl_Toolbars_Dock_Area_Top.ToolbarsManager = this.mUltraToolbarsManager;
            // 
            // _BaseControl_Toolbars_Dock_Area_Bottom
            // 
            this._BaseControl_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._BaseControl_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._BaseControl_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._BaseControl_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._BaseControl_Toolbars_Dock_Area_Bottom, "_BaseControl_Toolbars_Dock_Area_Bottom");
            this._BaseControl_Toolbars_Dock_Area_Bottom.Name = "_BaseControl_Toolbars_Dock_Area_Bottom";
            this._BaseControl_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.mUltraToolbarsManager;
            // 
            // MaterialsToolControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.BaseControlFillPanel);
            this.Controls.Add(this._BaseControl_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._BaseControl_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._BaseControl_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._BaseControl_Toolbars_Dock_Area_Bottom);
            this.Name = "MaterialsToolControl";
            this.BaseControlFillPanel.ResumeLayout(false);
            this.BaseControlFillPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mCurrentMaterialCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mUltraToolbarsManager)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

		private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager mUltraToolbarsManager;
		private System.Windows.Forms.Panel BaseControlFillPanel;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _BaseControl_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _BaseControl_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _BaseControl_Toolbars_Dock_Area_Top;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _BaseControl_Toolbars_Dock_Area_Bottom;
		internal TALLENEX.Shared.Controls.ACPropertyGrid mMaterialsPropertyGrid;
		private TALLENEX.Shared.Controls.ACUltraLabel mCurrentMaterialLabel;
		private TALLENEX.Shared.Controls.ACUltraComboEditor mCurrentMaterialCombo;
		private Infragistics.Win.UltraWinEditors.UltraPictureBox mMaterialPreview;
	}
}
