/*
 * A registration prompt dialog with an instruction label and two buttons. The register button
 * tries to open the registration website and, if that fails, shows its address in a message box.
 * The continue button shows a restart notice and closes the dialog with OK. The label text and the
 * restart notice both replace the placeholder "bim-review" with the product name once product data
 * is initialised.
 */
using System;
using Infragistics.Win;
using TALLENEX.Shared.Utility;
using TALLENEX.Shared.StruCad;
using System.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel;

namespace TALLENEX.Applications.StruWalker.Controls
{
    public class RegistrationPromptForm : TALLENEX.Shared.Controls.Forms.BaseForm
	{
		#region Constructors

		public RegistrationPromptForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            if (ProductData.Initialised)
            {
                // Matching ignores case, so every occurrence of "bim-review" in any casing is
                // replaced. Without initialised product data, the designer text is kept as it is.
                this.mInstructionLabel.Text = this.mInstructionLabel.Text
                    .Replace("bim-review", ProductData.ProductName, StringComparison.InvariantCultureIgnoreCase);
            }
		}

		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RegistrationPromptForm));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.mInstructionLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mContinueButton = new TALLENEX.Shared.Controls.ACUltraButton();
            this.mRegisterButton = new TALLENEX.Shared.Controls.ACUltraButton();
            this.SuspendLayout();
            // 
            // appearance1
            // 
            appearance1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "FontData|";
            // 
            // mInstructionLabel
            // 
            this.mInstructionLabel.Appearance = appearance1;
            resources.ApplyResources(this.mInstructionLabel, "mInstructionLabel");
            this.mInstructionLabel.Name = "mInstructionLabel";
            // 
            // mContinueButton
            // 
            this.mContinueButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.mContinueButton, "mContinueButton");
            this.mContinueButton.Name = "mContinueButton";
            this.mContinueButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.mContinueButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // mRegisterButton
            // 
            resources.ApplyResources(this.mRegisterButton, "mRegisterButton");
            this.mRegisterButton.Name = "mRegisterButton";
            this.mRegisterButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.mRegisterButton.Click += new System.EventHandler(this.RegisterButton_Click);
            // 
            // RegistrationPromptForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mRegisterButton);
            this.Controls.Add(this.mContinueButton);
            this.Controls.Add(this.mInstructionLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "RegistrationPromptForm";
            this.ShowInTaskbar = true;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.ResumeLayout(false);

		}

		#endregion

        #region Event Handling

        private void RegisterButton_Click(object sender, System.EventArgs e)
        {
            // Passing a URL opens it in the user's default browser. Without one, the page's address
            // is shown instead.
            try
            {
                Process.Start(StruWalkerLicensing.StruWalkerRegistrationWebsite);
            }
            catch (Win32Exception)
            {
                System.Windows.Forms.MessageBox.Show(this, StruWalkerLicensing.StruWalkerRegistrationWebsite, Text);
            }
        }

        /// <summary>
        /// mContinueButton has DialogResult.OK, so a modal showing of this form closes with OK once
        /// this handler and its message box return.
        /// </summary>
        private void OkButton_Click(object sender, System.EventArgs e)
        {
            string restartMessage = StruCadSystemStrings.RegisterRequiresRestartCaption;
            // This uses the same substitution as the constructor, so the notice names the same
            // product as the label.
            if (ProductData.Initialised)
            {
                restartMessage = restartMessage
                    .Replace("bim-review", ProductData.ProductName, StringComparison.InvariantCultureIgnoreCase);
            }

            System.Windows.Forms.MessageBox.Show(
                restartMessage,
                StruCadSystemStrings.RegisterRequiresRestartTitleCaption,
                System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.Information);
        }

        #endregion

        #region Disposal

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never creates components, so the null check keeps disposal from
            // failing.
            if (disposing && (components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

		#endregion	

        private IContainer components;
        private TALLENEX.Shared.Controls.ACUltraLabel mInstructionLabel;
        private TALLENEX.Shared.Controls.ACUltraButton mContinueButton;
        private TALLENEX.Shared.Controls.ACUltraButton mRegisterButton;
	}
}
