/*
 * Collects nine contact details for a trial registration, lets OK close the dialog only when every
 * box holds text, and sends those entries as XML to the registration web service. OKButton_Click
 * sets DialogResult to OK only when FormCompletelyFilled passes. After that, the caller can use
 * RegisterUserWithWebService, which builds the XML from the same boxes and reports whether the
 * service returned Success. EmailAddress returns the typed address.
 */
using TALLENEX.Applications.StruWalker.Core.Properties;
using TALLENEX.Applications.StruWalker.Core.StruWalkerWeb;
using TALLENEX.Shared.Controls.Forms;
using TALLENEX.Shared.StruCad;
using TALLENEX.Shared.Utility;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using System;
using System.ComponentModel;
using System.Net;
using System.Windows.Forms;
using System.Xml;

namespace TALLENEX.Applications.StruWalker.Controls
{
	public class UserDetailsForm : BaseForm
	{
		private IContainer components;
        
        private Shared.Controls.ACUltraLabel mInstructionLabel;
        private Shared.Controls.ACUltraLabel mTitleLabel;
        private Shared.Controls.ACUltraLabel mFirstNameLabel;
        private Shared.Controls.ACUltraLabel mLastNameLabel;
        private Shared.Controls.ACUltraLabel mRoleLabel;
        private Shared.Controls.ACUltraLabel mCompanyLabel;
        private Shared.Controls.ACUltraLabel mEmailLabel;
        private Shared.Controls.ACUltraLabel mTelephoneLabel;
        private Shared.Controls.ACUltraTextBox mTitleTextBox;
        private Shared.Controls.ACUltraTextBox mFirstNameTextBox;
        private Shared.Controls.ACUltraTextBox mLastNameTextBox;
        private Shared.Controls.ACUltraTextBox mRoleTextBox;
        private Shared.Controls.ACUltraTextBox mCompanyTextBox;
        private Shared.Controls.ACUltraTextBox mEmailTextBox;
        private Shared.Controls.ACUltraButton mCancelButton;
        private Shared.Controls.ACUltraButton mOKButton;
        private Shared.Controls.ACUltraTextBox mPhoneNumberTextBox;
        private Shared.Controls.ACUltraTextBox mCountryCodeTextBox;
        private Shared.Controls.ACUltraTextBox mAreaCodeTextBox;
        private Shared.Controls.ACUltraLabel mRequiredDetailLabel;

		public UserDetailsForm()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Returns the box text as typed, with no trimming or format check.
        /// </summary>
        public string EmailAddress
        {
            get
            {
                return mEmailTextBox.Text;
            }
        }        
        
        /// <summary>
        /// Checks length only, so a box holding just spaces counts as filled; all nine boxes must
        /// be non-empty.
        /// </summary>
        private bool FormCompletelyFilled()
        {
            return (mTitleTextBox.Text.Length > 0) &&
                (mFirstNameTextBox.Text.Length > 0) &&
                (mLastNameTextBox.Text.Length > 0) &&
                (mRoleTextBox.Text.Length > 0) &&
                (mCompanyTextBox.Text.Length > 0) &&
                (mEmailTextBox.Text.Length > 0) &&
                (mCountryCodeTextBox.Text.Length > 0) &&
                (mAreaCodeTextBox.Text.Length > 0) &&
                (mPhoneNumberTextBox.Text.Length > 0);
        }

		/// <summary>
		/// Produces a User element nested inside the root User element, with one child per box. The
		/// title box fills Salutation and the role box fills Title.
		/// </summary>
		private string GenerateWebServiceXml()
        {
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.LoadXml("<User></User>");
            // Created unattached; it joins the document only at the InsertAfter step at the end.
            var userNode = xmlDocument.CreateNode(XmlNodeType.Element, "User", string.Empty);                       

			XmlElement xmlElement = xmlDocument.CreateElement("Salutation");
			// Text nodes are escaped when the document is serialized, so input containing & or <
			// still gives valid XML.
			xmlElement.AppendChild(xmlDocument.CreateTextNode(mTitleTextBox.Text));
            userNode.AppendChild(xmlElement);

			xmlElement = xmlDocument.CreateElement("FirstName");
			xmlElement.AppendChild(xmlDocument.CreateTextNode(mFirstNameTextBox.Text));
            userNode.AppendChild(xmlElement);

			xmlElement = xmlDocument.CreateElement("LastName");
			xmlElement.AppendChild(xmlDocument.CreateTextNode(mLastNameTextBox.Text));
            userNode.AppendChild(xmlElement);

			xmlElement = xmlDocument.CreateElement("Title");
			xmlElement.AppendChild(xmlDocument.CreateTextNode(mRoleTextBox.Text));
            userNode.AppendChild(xmlElement);

			xmlElement = xmlDocument.CreateElement("CompanyName");
			xmlElement.AppendChild(xmlDocument.CreateTextNode(mCompanyTextBox.Text));
            userNode.AppendChild(xmlElement);

            xmlElement = xmlDocument.CreateElement("Email");
            xmlElement.AppendChild(xmlDocument.CreateTextNode(mEmailTextBox.Text));
            userNode.AppendChild(xmlElement);

            xmlElement = xmlDocument.CreateElement("PhoneCountryCode");
            xmlElement.AppendChild(xmlDocument.CreateTextNode(mCountryCodeTextBox.Text));
            userNode.AppendChild(xmlElement);

            xmlElement = xmlDocument.CreateElement("PhoneAreaCode");
            xmlElement.AppendChild(xmlDocument.CreateTextNode(mAreaCodeTextBox.Text));
            userNode.AppendChild(xmlElement);

            xmlElement = xmlDocument.CreateElement("PhoneNumber");
            xmlElement.AppendChild(xmlDocument.CreateTextNode(mPhoneNumberTextBox.Text));
            userNode.AppendChild(xmlElement);

			// The root is still empty here, so FirstChild is null and InsertAfter places the node
			// as the root's first child.
			xmlDocument.DocumentElement.InsertAfter(userNode, xmlDocument.DocumentElement.FirstChild);
			return xmlDocument.InnerXml;
		}

        /// <summary>
        /// Returns false for any result other than Success; exceptions from the service call are
        /// not caught here.
        /// </summary>
        public bool RegisterUserWithWebService()
        {
            string xml = this.GenerateWebServiceXml();
            StruWalkerWebServiceResult ret = StruWalkerWebServiceResult.UnknownError;
            StruWalkerWebService webService = new StruWalkerWebService();
            // This is a process-wide setting: later HTTP requests no longer send the Expect
            // 100-continue header or wait for the server's interim reply before sending the body.
            ServicePointManager.Expect100Continue = false;
            webService.RegisterTrialUser(xml, out ret);
            return ret == StruWalkerWebServiceResult.Success;
        }

		private void OKButton_Click(object sender, EventArgs e)
		{
            // mOKButton has no DialogResult of its own, so the dialog closes with OK only through
            // this assignment.
            if (this.FormCompletelyFilled())
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            else
            {
                string caption = StruCadSystemStrings.StruWalkerApplicationCaption;
                if(ProductData.Initialised)
                {
                    // When product data is loaded, replaces the text bim-review in the caption
                    // with the product name, ignoring case.
                    caption = caption.Replace("bim-review", ProductData.ProductName, StringComparison.InvariantCultureIgnoreCase);
                }
                MessageBox.Show("All fields are required, please fill in any empty fields.", caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// MaxLength limits each box: title 10, first and last name 50, role 30, company 60, email
		/// 255, country code 5, area code and phone number 20.
		/// </summary>
		private void InitializeComponent()
		{
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UserDetailsForm));
            Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            this.mInstructionLabel = new Shared.Controls.ACUltraLabel();
            this.mTitleLabel = new Shared.Controls.ACUltraLabel();
            this.mFirstNameLabel = new Shared.Controls.ACUltraLabel();
            this.mLastNameLabel = new Shared.Controls.ACUltraLabel();
            this.mRoleLabel = new Shared.Controls.ACUltraLabel();
            this.mCompanyLabel = new Shared.Controls.ACUltraLabel();
            this.mEmailLabel = new Shared.Controls.ACUltraLabel();
            this.mTelephoneLabel = new Shared.Controls.ACUltraLabel();
            this.mTitleTextBox = new Shared.Controls.ACUltraTextBox();
            this.mFirstNameTextBox = new Shared.Controls.ACUltraTextBox();
            this.mLastNameTextBox = new Shared.Controls.ACUltraTextBox();
            this.mRoleTextBox = new Shared.Controls.ACUltraTextBox();
            this.mCompanyTextBox = new Shared.Controls.ACUltraTextBox();
            this.mEmailTextBox = new Shared.Controls.ACUltraTextBox();
            this.mCancelButton = new Shared.Controls.ACUltraButton();
            this.mOKButton = new Shared.Controls.ACUltraButton();
            this.mPhoneNumberTextBox = new Shared.Controls.ACUltraTextBox();
            this.mCountryCodeTextBox = new Shared.Controls.ACUltraTextBox();
            this.mAreaCodeTextBox = new Shared.Controls.ACUltraTextBox();
            this.mRequiredDetailLabel = new Shared.Controls.ACUltraLabel();
            ((ISupportInitialize)(this.mTitleTextBox)).BeginInit();
            ((ISupportInitialize)(this.mFirstNameTextBox)).BeginInit();
            ((ISupportInitialize)(this.mLastNameTextBox)).BeginInit();
            ((ISupportInitialize)(this.mRoleTextBox)).BeginInit();
            ((ISupportInitialize)(this.mCompanyTextBox)).BeginInit();
            ((ISupportInitialize)(this.mEmailTextBox)).BeginInit();
            ((ISupportInitialize)(this.mPhoneNumberTextBox)).BeginInit();
            ((ISupportInitialize)(this.mCountryCodeTextBox)).BeginInit();
            ((ISupportInitialize)(this.mAreaCodeTextBox)).BeginInit();
            this.SuspendLayout();
            // 
            // mInstructionLabel
            // 
            resources.ApplyResources(this.mInstructionLabel, "mInstructionLabel");
            appearance.BackColor = System.Drawing.Color.Transparent;
            this.mInstructionLabel.Appearance = appearance;
            this.mInstructionLabel.Name = "mInstructionLabel";
            // 
            // mTitleLabel
            // 
            appearance2.BackColor = System.Drawing.Color.Transparent;
            this.mTitleLabel.Appearance = appearance2;
            resources.ApplyResources(this.mTitleLabel, "mTitleLabel");
            this.mTitleLabel.Name = "mTitleLabel";
            // 
            // mFirstNameLabel
            // 
            appearance3.BackColor = System.Drawing.Color.Transparent;
            this.mFirstNameLabel.Appearance = appearance3;
            resources.ApplyResources(this.mFirstNameLabel, "mFirstNameLabel");
            this.mFirstNameLabel.Name = "mFirstNameLabel";
            // 
            // mLastNameLabel
            // 
            appearance4.BackColor = System.Drawing.Color.Transparent;
            this.mLastNameLabel.Appearance = appearance4;
            resources.ApplyResources(this.mLastNameLabel, "mLastNameLabel");
            this.mLastNameLabel.Name = "mLastNameLabel";
            // 
            // mRoleLabel
            // 
            appearance5.BackColor = System.Drawing.Color.Transparent;
            this.mRoleLabel.Appearance = appearance5;
            resources.ApplyResources(this.mRoleLabel, "mRoleLabel");
            this.mRoleLabel.Name = "mRoleLabel";
            // 
            // mCompanyLabel
            // 
            appearance6.BackColor = System.Drawing.Color.Transparent;
            this.mCompanyLabel.Appearance = appearance6;
            resources.ApplyResources(this.mCompanyLabel, "mCompanyLabel");
            this.mCompanyLabel.Name = "mCompanyLabel";
            // 
            // mEmailLabel
            // 
            appearance7.BackColor = System.Drawing.Color.Transparent;
            this.mEmailLabel.Appearance = appearance7;
            resources.ApplyResources(this.mEmailLabel, "mEmailLabel");
            this.mEmailLabel.Name = "mEmailLabel";
            // 
            // mTelephoneLabel
            // 
            appearance8.BackColor = System.Drawing.Color.Transparent;
            this.mTelephoneLabel.Appearance = appearance8;
            resources.ApplyResources(this.mTelephoneLabel, "mTelephoneLabel");
            this.mTelephoneLabel.Name = "mTelephoneLabel";
            // 
            // mTitleTextBox
            // 
            resources.ApplyResources(this.mTitleTextBox, "mTitleTextBox");
            this.mTitleTextBox.BindingColumnName = "";
            this.mTitleTextBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.FixedSingle;
            this.mTitleTextBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mTitleTextBox.IsEmailAddress = false;
            this.mTitleTextBox.MaxLength = 10;
            this.mTitleTextBox.Name = "mTitleTextBox";
            this.mTitleTextBox.Watermark = "";
            this.mTitleTextBox.WatermarkColor = System.Drawing.Color.Silver;
            this.mTitleTextBox.WatermarkItalic = false;
            // 
            // mFirstNameTextBox
            // 
            resources.ApplyResources(this.mFirstNameTextBox, "mFirstNameTextBox");
            this.mFirstNameTextBox.BindingColumnName = "";
            this.mFirstNameTextBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.FixedSingle;
            this.mFirstNameTextBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mFirstNameTextBox.IsEmailAddress = false;
            this.mFirstNameTextBox.MaxLength = 50;
            this.mFirstNameTextBox.Name = "mFirstNameTextBox";
            this.mFirstNameTextBox.Watermark = "";
            this.mFirstNameTextBox.WatermarkColor = System.Drawing.Color.Silver;
            this.mFirstNameTextBox.WatermarkItalic = false;
            // 
            // mLastNameTextBox
            // 
            resources.ApplyResources(this.mLastNameTextBox, "mLastNameTextBox");
            this.mLastNameTextBox.BindingColumnName = "";
            this.mLastNameTextBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.FixedSingle;
            this.mLastNameTextBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mLastNameTextBox.IsEmailAddress = false;
            this.mLastNameTextBox.MaxLength = 50;
            this.mLastNameTextBox.Name = "mLastNameTextBox";
            this.mLastNameTextBox.Watermark = "";
            this.mLastNameTextBox.WatermarkColor = System.Drawing.Color.Silver;
            this.mLastNameTextBox.WatermarkItalic = false;
            // 
            // mRoleTextBox
            // 
            resources.ApplyResources(this.mRoleTextBox, "mRoleTextBox");
            this.mRoleTextBox.BindingColumnName = "";
            this.mRoleTextBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.FixedSingle;
            this.mRoleTextBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mRoleTextBox.IsEmailAddress = false;
            this.mRoleTextBox.MaxLength = 30;
            this.mRoleTextBox.Name = "mRoleTextBox";
            this.mRoleTextBox.Watermark = "";
            this.mRoleTextBox.WatermarkColor = System.Drawing.Color.Silver;
            this.mRoleTextBox.WatermarkItalic = false;
            // 
            // mCompanyTextBox
            // 
            resources.ApplyResources(this.mCompanyTextBox, "mCompanyTextBox");
            this.mCompanyTextBox.BindingColumnName = "";
            this.mCompanyTextBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.FixedSingle;
            this.mCompanyTextBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mCompanyTextBox.IsEmailAddress = false;
            this.mCompanyTextBox.MaxLength = 60;
            this.mCompanyTextBox.Name = "mCompanyTextBox";
            this.mCompanyTextBox.Watermark = "";
            this.mCompanyTextBox.WatermarkColor = System.Drawing.Color.Silver;
            this.mCompanyTextBox.WatermarkItalic = false;
            // 
            // mEmailTextBox
            // 
            resources.ApplyResources(this.mEmailTextBox, "mEmailTextBox");
            this.mEmailTextBox.BindingColumnName = "";
            this.mEmailTextBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.FixedSingle;
            this.mEmailTextBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mEmailTextBox.IsEmailAddress = false;
            this.mEmailTextBox.MaxLength = 255;
            this.mEmailTextBox.Name = "mEmailTextBox";
            this.mEmailTextBox.Watermark = "";
            this.mEmailTextBox.WatermarkColor = System.Drawing.Color.Silver;
            this.mEmailTextBox.WatermarkItalic = false;
            // 
            // mCancelButton
            // 
            resources.ApplyResources(this.mCancelButton, "mCancelButton");
            this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mCancelButton.Name = "mCancelButton";
            this.mCancelButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            // 
            // mOKButton
            // 
            resources.ApplyResources(this.mOKButton, "mOKButton");
            this.mOKButton.Name = "mOKButton";
            this.mOKButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.mOKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // mPhoneNumberTextBox
            // 
            resources.ApplyResources(this.mPhoneNumberTextBox, "mPhoneNumberTextBox");
            this.mPhoneNumberTextBox.BindingColumnName = "";
            this.mPhoneNumberTextBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.FixedSingle;
            this.mPhoneNumberTextBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mPhoneNumberTextBox.IsEmailAddress = false;
            this.mPhoneNumberTextBox.MaxLength = 20;
            this.mPhoneNumberTextBox.Name = "mPhoneNumberTextBox";
            this.mPhoneNumberTextBox.Watermark = "";
            this.mPhoneNumberTextBox.WatermarkColor = System.Drawing.Color.Silver;
            this.mPhoneNumberTextBox.WatermarkItalic = false;
            // 
            // mCountryCodeTextBox
            // 
            resources.ApplyResources(this.mCountryCodeTextBox, "mCountryCodeTextBox");
            this.mCountryCodeTextBox.BindingColumnName = "";
            this.mCountryCodeTextBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.FixedSingle;
            this.mCountryCodeTextBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mCountryCodeTextBox.IsEmailAddress = false;
            this.mCountryCodeTextBox.MaxLength = 5;
            this.mCountryCodeTextBox.Name = "mCountryCodeTextBox";
            this.mCountryCodeTextBox.Watermark = "";
            this.mCountryCodeTextBox.WatermarkColor = System.Drawing.Color.Silver;
            this.mCountryCodeTextBox.WatermarkItalic = false;
            // 
            // mAreaCodeTextBox
            // 
            resources.ApplyResources(this.mAreaCodeTextBox, "mAreaCodeTextBox");
            this.mAreaCodeTextBox.BindingColumnName = "";
            this.mAreaCodeTextBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.FixedSingle;
            this.mAreaCodeTextBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mAreaCodeTextBox.IsEmailAddress = false;
            this.mAreaCodeTextBox.MaxLength = 20;
            this.mAreaCodeTextBox.Name = "mAreaCodeTextBox";
            this.mAreaCodeTextBox.Watermark = "";
            this.mAreaCodeTextBox.WatermarkColor = System.Drawing.Color.Silver;
            this.mAreaCodeTextBox.WatermarkItalic = false;
            // 
            // mRequiredDetailLabel
            // 
            appearance9.BackColor = System.Drawing.Color.Transparent;
            this.mRequiredDetailLabel.Appearance = appearance9;
            resources.ApplyResources(this.mRequiredDetailLabel, "mRequiredDetailLabel");
            this.mRequiredDetailLabel.Name = "mRequiredDetailLabel";
            // 
            // UserDetailsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mRequiredDetailLabel);
            this.Controls.Add(this.mOKButton);
            this.Controls.Add(this.mCancelButton);
            this.Controls.Add(this.mAreaCodeTextBox);
            this.Controls.Add(this.mCountryCodeTextBox);
            this.Controls.Add(this.mPhoneNumberTextBox);
            this.Controls.Add(this.mEmailTextBox);
            this.Controls.Add(this.mCompanyTextBox);
            this.Controls.Add(this.mRoleTextBox);
            this.Controls.Add(this.mLastNameTextBox);
            this.Controls.Add(this.mFirstNameTextBox);
            this.Controls.Add(this.mTitleTextBox);
            this.Controls.Add(this.mTelephoneLabel);
            this.Controls.Add(this.mEmailLabel);
            this.Controls.Add(this.mCompanyLabel);
            this.Controls.Add(this.mRoleLabel);
            this.Controls.Add(this.mLastNameLabel);
            this.Controls.Add(this.mFirstNameLabel);
            this.Controls.Add(this.mTitleLabel);
            this.Controls.Add(this.mInstructionLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "UserDetailsForm";
            this.ShowInTaskbar = true;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;            
            ((ISupportInitialize)(this.mTitleTextBox)).EndInit();
            ((ISupportInitialize)(this.mFirstNameTextBox)).EndInit();
            ((ISupportInitialize)(this.mLastNameTextBox)).EndInit();
            ((ISupportInitialize)(this.mRoleTextBox)).EndInit();
            ((ISupportInitialize)(this.mCompanyTextBox)).EndInit();
            ((ISupportInitialize)(this.mEmailTextBox)).EndInit();
            ((ISupportInitialize)(this.mPhoneNumberTextBox)).EndInit();
            ((ISupportInitialize)(this.mCountryCodeTextBox)).EndInit();
            ((ISupportInitialize)(this.mAreaCodeTextBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
	}
}
