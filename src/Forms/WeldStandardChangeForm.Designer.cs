namespace TALLENEX.Applications.StruWalker.Forms
{
    using System.Windows.Forms;
    using TALLENEX.Applications.StruWalker.Controls.Welding;
    using static TALLENEX.Applications.StruWalker.Controls.Welding.Weld;
    using TALLENEX.Shared.Controls.Forms;

    public class WeldStandardChangeForm : BaseForm
    {
        #region Private Members

        private WeldStandard mWeldStandard;

        private System.ComponentModel.IContainer components;

        #endregion // Private Members

        #region Public Members

        public WeldStandardChangeForm(WeldStandard weldStandard)
        {
            InitializeComponent();

            mWeldStandard = weldStandard;
            if (weldStandard == WeldStandard.ThroatDefinition)
            {
                radioButton1.Text = "Do not change welds.";
                radioButton2.Text = "Change Fillet weld Size definitions from Throat to Leg, keeping Size the same.";
                radioButton3.Text = "Change Fillet weld Size definitions and Size values from Throat to Leg.";
            }
            else if (weldStandard == WeldStandard.LegDefinition)
            {
                radioButton1.Text = "Do not change welds.";
                radioButton2.Text = "Change Fillet weld Size definitions from Leg to Throat, keeping Size the same.";
                radioButton3.Text = "Change Fillet weld Size definitions and Size values from Leg to Throat.";
            }
        }

        public WeldBatchEditor.StandardChangeOptionEnum Option
        {
            get
            {
                if (radioButton1.Checked) return WeldBatchEditor.StandardChangeOptionEnum.None;
                if (radioButton2.Checked) return WeldBatchEditor.StandardChangeOptionEnum.ChangeDefinitions;
                return WeldBatchEditor.StandardChangeOptionEnum.ChangeDefinitionsAndValues;
            }
        }
        #endregion // Public Members

        #region Private Methods

        protected override void Dispose(bool disposing)
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion // Private Methods

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mOkButton = new TALLENEX.Shared.Controls.ACUltraButton();
            this.mCancelButton = new TALLENEX.Shared.Controls.ACUltraButton();
            this.radioButton1 = new TALLENEX.Shared.Controls.ACRadioButton();
            this.radioButton2 = new TALLENEX.Shared.Controls.ACRadioButton();
            this.radioButton3 = new TALLENEX.Shared.Controls.ACRadioButton();
            this.SuspendLayout();
            // 
            // mOkButton
            // 
            this.mOkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mOkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mOkButton.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.mOkButton.Location = new System.Drawing.Point(324, 95);
            this.mOkButton.Name = "mOkButton";
            this.mOkButton.Size = new System.Drawing.Size(75, 23);
            this.mOkButton.TabIndex = 0;
            this.mOkButton.Text = "OK";
            this.mOkButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            // 
            // mCancelButton
            // 
            this.mCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mCancelButton.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.mCancelButton.Location = new System.Drawing.Point(405, 95);
            this.mCancelButton.Name = "mCancelButton";
            this.mCancelButton.Size = new System.Drawing.Size(75, 23);
            this.mCancelButton.TabIndex = 1;
            this.mCancelButton.Text = "Cancel";
            this.mCancelButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.BindingColumnName = "";
            this.radioButton1.Checked = true;
            this.radioButton1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.radioButton1.Location = new System.Drawing.Point(4, 4);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(68, 17);
            this.radioButton1.TabIndex = 2;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "Option1";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.BindingColumnName = "";
            this.radioButton2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.radioButton2.Location = new System.Drawing.Point(4, 27);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(68, 17);
            this.radioButton2.TabIndex = 3;
            this.radioButton2.Text = "Option2";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.BindingColumnName = "";
            this.radioButton3.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.radioButton3.Location = new System.Drawing.Point(4, 50);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(68, 17);
            this.radioButton3.TabIndex = 4;
            this.radioButton3.Text = "Option3";
            this.radioButton3.UseVisualStyleBackColor = true;
            // 
            // WeldStandardChangeForm
            // 
            this.AcceptButton = this.mOkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 122);
            this.Controls.Add(this.radioButton3);
            this.Controls.Add(this.radioButton2);
            this.Controls.Add(this.radioButton1);
            this.Controls.Add(this.mCancelButton);
            this.Controls.Add(this.mOkButton);
            this.Name = "WeldStandardChangeForm";
            this.ShowIcon = false;
            this.Text = "";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private Shared.Controls.ACUltraButton mOkButton;
        private Shared.Controls.ACUltraButton mCancelButton;
        private Shared.Controls.ACRadioButton radioButton1;
        private Shared.Controls.ACRadioButton radioButton2;
        private Shared.Controls.ACRadioButton radioButton3;
    }
}
