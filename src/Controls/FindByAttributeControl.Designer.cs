namespace TALLENEX.Applications.StruWalker.Controls
{
    partial class FindByAttributeControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindByAttributeControl));
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            this.mAttributeComboEditor = new TALLENEX.Shared.Controls.ACUltraComboEditor();
            this.mValueComboEditor = new TALLENEX.Shared.Controls.ACUltraComboEditor();
            this.mAttributeLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mValueLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mPreviousButton = new TALLENEX.Shared.Controls.ACUltraButton();
            this.mNextButton = new TALLENEX.Shared.Controls.ACUltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.mAttributeComboEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mValueComboEditor)).BeginInit();
            this.SuspendLayout();
            // 
            // mAttributeComboEditor
            // 
            resources.ApplyResources(this.mAttributeComboEditor, "mAttributeComboEditor");
            this.mAttributeComboEditor.BindingColumnName = null;
            this.mAttributeComboEditor.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mAttributeComboEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mAttributeComboEditor.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.mAttributeComboEditor.Name = "mAttributeComboEditor";
            this.mAttributeComboEditor.ValueChanged += new System.EventHandler(this.AttributeComboEditor_ValueChanged);
            // 
            // mValueComboEditor
            // 
            resources.ApplyResources(this.mValueComboEditor, "mValueComboEditor");
            this.mValueComboEditor.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;
            this.mValueComboEditor.BindingColumnName = null;
            this.mValueComboEditor.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mValueComboEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mValueComboEditor.Name = "mValueComboEditor";
            this.mValueComboEditor.ValueChanged += new System.EventHandler(this.ValueComboEditor_ValueChanged);
            // 
            // mAttributeLabel
            // 
            appearance13.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance13.FontData, "appearance13.FontData");
            appearance13.ForceApplyResources = "FontData|";
            resources.ApplyResources(appearance13, "appearance13");
            this.mAttributeLabel.Appearance = appearance13;
            resources.ApplyResources(this.mAttributeLabel, "mAttributeLabel");
            this.mAttributeLabel.Name = "mAttributeLabel";
            // 
            // mValueLabel
            // 
            appearance14.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance14.FontData, "appearance14.FontData");
            appearance14.ForceApplyResources = "FontData|";
            resources.ApplyResources(appearance14, "appearance14");
            this.mValueLabel.Appearance = appearance14;
            resources.ApplyResources(this.mValueLabel, "mValueLabel");
            this.mValueLabel.Name = "mValueLabel";
            // 
            // mPreviousButton
            // 
            resources.ApplyResources(this.mPreviousButton, "mPreviousButton");
            this.mPreviousButton.Name = "mPreviousButton";
            this.mPreviousButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            // 
            // mNextButton
            // 
            resources.ApplyResources(this.mNextButton, "mNextButton");
            this.mNextButton.Name = "mNextButton";
            this.mNextButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mNextButton);
            this.Controls.Add(this.mPreviousButton);
            this.Controls.Add(this.mValueLabel);
            this.Controls.Add(this.mAttributeLabel);
            this.Controls.Add(this.mValueComboEditor);
            this.Controls.Add(this.mAttributeComboEditor);
            this.Name = "FindByAttributeControl";
            ((System.ComponentModel.ISupportInitialize)(this.mAttributeComboEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mValueComboEditor)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TALLENEX.Shared.Controls.ACUltraComboEditor mAttributeComboEditor;
        private TALLENEX.Shared.Controls.ACUltraComboEditor mValueComboEditor;
        private TALLENEX.Shared.Controls.ACUltraLabel mAttributeLabel;
        private TALLENEX.Shared.Controls.ACUltraLabel mValueLabel;
        private TALLENEX.Shared.Controls.ACUltraButton mPreviousButton;
        private TALLENEX.Shared.Controls.ACUltraButton mNextButton;
    }
}
