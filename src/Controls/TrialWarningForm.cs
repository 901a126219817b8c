/*
 * Shows a fixed dialog with the number of trial days left, one OK button and a clickable panel
 * that opens the purchase page named in settings. The caller must set NumberOfDays before showing
 * the form, because OnLoad reads it once to build the label text.
 */
using TALLENEX.Applications.StruWalker.Core.Properties;
using TALLENEX.Applications.StruWalker.Core.StruWalkerWeb;
using TALLENEX.Shared.Controls.Forms;
using TALLENEX.Shared.StruCad;
using TALLENEX.Shared.Utility;
using Infragistics.Win;
using Infragistics.Win.Misc;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using XmlDocument = System.Xml.XmlDocument;


namespace TALLENEX.Applications.StruWalker.Controls
{
	public class TrialWarningForm : BaseForm
	{
		private IContainer components;
        
        private Shared.Controls.ACUltraButton mOKButton;
        private Shared.Controls.ACUltraLabel mInstructionLabel;
        private Panel mBuyNowPanel;

		public TrialWarningForm()
		{
			this.InitializeComponent();
		}

        /// <summary>
        /// Read only in OnLoad, so a change after the form has loaded does not update the label.
        /// </summary>
        public double NumberOfDays
        {
            get;
            set;
        }

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
            // Rounds half to even before formatting, so 2.5 shows as 2, 3.5 as 4 and 2.4 as 2.
            this.mInstructionLabel.Text = string.Format(StruCadSystemStrings.TrialRemainingCaption, (int)Math.Round(this.NumberOfDays, MidpointRounding.ToEven));                
        }

        private void BuyNowButton_Click(object sender, EventArgs e)
        {
            Process.Start(StruWalkerSettings.Default.BuyStruWalkerURL);
        }

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TrialWarningForm));
            Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
            this.mOKButton = new Shared.Controls.ACUltraButton();
            this.mInstructionLabel = new Shared.Controls.ACUltraLabel();
            this.mBuyNowPanel = new Panel();
            this.SuspendLayout();
            // 
            // mOKButton
            // 
            resources.ApplyResources(this.mOKButton, "mOKButton");
            this.mOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mOKButton.Name = "mOKButton";
            this.mOKButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            // 
            // mInstructionLabel
            // 
            resources.ApplyResources(this.mInstructionLabel, "mInstructionLabel");
            appearance.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance.FontData, "appearance1.FontData");
            resources.ApplyResources(appearance, "appearance1");
            appearance.ForceApplyResources = "FontData|";
            this.mInstructionLabel.Appearance = appearance;
            this.mInstructionLabel.Name = "mInstructionLabel";
            // 
            // mBuyNowPanel
            // 
            this.mBuyNowPanel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mBuyNowPanel, "mBuyNowPanel");
            this.mBuyNowPanel.Name = "mBuyNowPanel";
            this.mBuyNowPanel.Click += new EventHandler(BuyNowButton_Click);
            // 
            // TrialWarningForm
            // 
            this.AcceptButton = this.mOKButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mOKButton;
            this.Controls.Add(this.mBuyNowPanel);
            this.Controls.Add(this.mInstructionLabel);
            this.Controls.Add(this.mOKButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = false;
            this.Name = "TrialWarningForm";
            this.ShowInTaskbar = true;
            this.ResumeLayout(false);
		}
	}
}
