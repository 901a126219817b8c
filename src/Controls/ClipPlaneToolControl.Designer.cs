namespace TALLENEX.Applications.StruWalker.Controls
{
  partial class ClipPlaneToolControl
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClipPlaneToolControl));
      Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
      Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
      Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
      Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
      Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
      Infragistics.Win.ValueListItem valueListItem6 = new Infragistics.Win.ValueListItem();
      Infragistics.Win.ValueListItem valueListItem7 = new Infragistics.Win.ValueListItem();
      this.mCurrentPlaneLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
      this.mCurrentPlaneCombo = new TALLENEX.Shared.Controls.ACUltraComboEditor();
      this.mClipPlanePropertyGrid = new TALLENEX.Shared.Controls.ACPropertyGrid(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.mCurrentPlaneCombo)).BeginInit();
      this.SuspendLayout();
      // 
      // mCurrentPlaneLabel
      // 
      appearance4.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(appearance4, "appearance4");
      resources.ApplyResources(appearance4.FontData, "appearance4.FontData");
      appearance4.ForceApplyResources = "|FontData";
      this.mCurrentPlaneLabel.Appearance = appearance4;
      resources.ApplyResources(this.mCurrentPlaneLabel, "mCurrentPlaneLabel");
      this.mCurrentPlaneLabel.Name = "mCurrentPlaneLabel";
      // 
      // mCurrentPlaneCombo
      // 
      resources.ApplyResources(this.mCurrentPlaneCombo, "mCurrentPlaneCombo");
      this.mCurrentPlaneCombo.BindingColumnName = null;
      this.mCurrentPlaneCombo.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
      this.mCurrentPlaneCombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
      this.mCurrentPlaneCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
      valueListItem2.DataValue = "ValueListItem0";
      resources.ApplyResources(valueListItem2, "valueListItem2");
      valueListItem2.ForceApplyResources = "";
      valueListItem3.DataValue = "ValueListItem1";
      resources.ApplyResources(valueListItem3, "valueListItem3");
      valueListItem3.ForceApplyResources = "";
      valueListItem4.DataValue = "ValueListItem2";
      resources.ApplyResources(valueListItem4, "valueListItem4");
      valueListItem4.ForceApplyResources = "";
      valueListItem5.DataValue = "ValueListItem3";
      resources.ApplyResources(valueListItem5, "valueListItem5");
      valueListItem5.ForceApplyResources = "";
      valueListItem6.DataValue = "ValueListItem4";
      resources.ApplyResources(valueListItem6, "valueListItem6");
      valueListItem6.ForceApplyResources = "";
      valueListItem7.DataValue = "ValueListItem5";
      resources.ApplyResources(valueListItem7, "valueListItem7");
      valueListItem7.ForceApplyResources = "";
      this.mCurrentPlaneCombo.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem2,
            valueListItem3,
            valueListItem4,
            valueListItem5,
            valueListItem6,
            valueListItem7});
      this.mCurrentPlaneCombo.LimitToList = true;
      this.mCurrentPlaneCombo.Name = "mCurrentPlaneCombo";
      // 
      // mClipPlanePropertyGrid
      // 
      resources.ApplyResources(this.mClipPlanePropertyGrid, "mClipPlanePropertyGrid");
      this.mClipPlanePropertyGrid.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
      this.mClipPlanePropertyGrid.HelpBackColor = System.Drawing.SystemColors.Window;
      this.mClipPlanePropertyGrid.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
      this.mClipPlanePropertyGrid.Name = "mClipPlanePropertyGrid";
      this.mClipPlanePropertyGrid.ToolbarVisible = false;
      this.mClipPlanePropertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.ClipPlanePropertyGrid_PropertyValueChanged);
      // 
      // ClipPlaneToolControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.mClipPlanePropertyGrid);
      this.Controls.Add(this.mCurrentPlaneCombo);
      this.Controls.Add(this.mCurrentPlaneLabel);
      this.Name = "ClipPlaneToolControl";
      ((System.ComponentModel.ISupportInitialize)(this.mCurrentPlaneCombo)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private TALLENEX.Shared.Controls.ACUltraLabel mCurrentPlaneLabel;
    private TALLENEX.Shared.Controls.ACUltraComboEditor mCurrentPlaneCombo;
    private TALLENEX.Shared.Controls.ACPropertyGrid mClipPlanePropertyGrid;
  }
}
