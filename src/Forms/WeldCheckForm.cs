/*
 * A dialog for choosing which weld checks run and the largest allowed opening. The choices are
 * kept in static fields so they carry over from one instance of the dialog to the next. The
 * constructor copies the static values into the controls, and OnClosing copies the check box
 * states back. The opening length is written back each time its text box leaves edit mode.
 * CreateChecker reads only the static fields, so it can build a checker without the form being
 * shown, using whatever the last dialog left behind.
 */
#region Namespaces

using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;

using TALLENEX.Applications.StruWalker.Controls;
using TALLENEX.Applications.StruWalker.Controls.Welding;
using TALLENEX.Shared.Controls;
using TALLENEX.Shared.Controls.Forms;
using TALLENEX.Shared.DatabaseAccess;
using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Graphics3D;
using TALLENEX.Shared.StruCad;
using TALLENEX.Shared.Utility;


using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinEditors;

using Length = TALLENEX.Shared.Utility.Length;

#endregion // Namespaces

namespace TALLENEX.Applications.StruWalker.Forms
{
    /// <summary>
    /// Summary description for WeldCheckForm.
    /// </summary>
    public class WeldCheckForm 
        : BaseForm
    {
        #region Public members

        /// <summary>
        /// Static settings shared by every instance and by CreateChecker. Each starts true, so
        /// before any dialog has closed, CreateChecker turns on all seven checks.
        /// </summary>
        public static bool
        _MissingSecondaryCheck = true;

        public static bool
        _IncompleteCheck = true;

        public static bool
        _OverlapCheck = true;
    
        public static bool
        _ClashCheck = true;

        public static bool
        _OpeningCheck = true;

        /// <summary>
        /// Unlike the check flags, this value is not saved in OnClosing. It is saved on leaving the
        /// text box, and only a value that parses is stored.
        /// </summary>
        public static Length
        _MaximumOpening = (Length)1.0;

        public static bool
        _FlangeWebSizeCheck = true;

        public static bool
        _MalformedParametersCheck = true;


        #endregion // Public members


        #region Private members

        /// <summary>
        /// Supplies the context that Length uses to format and parse the opening text.
        /// </summary>
        private StruWalkerControl
        mStruWalkerControl = null;

        #endregion // Private members

        #region Constructor

        public WeldCheckForm(StruWalkerControl struWalkerControl)
        {
            // This must run first, because the controls assigned below are created here.
            InitializeComponent();

            mStruWalkerControl = struWalkerControl;


            // Setting openingCheckBox raises CheckedChanged only when the value actually changes.
            // That event is what enables or disables the opening text box and its label.
            overlapCheckBox.Checked = _OverlapCheck;
            clashCheckBox.Checked = _ClashCheck;
            openingCheckBox.Checked = _OpeningCheck;

            // The same format string is used when a bad entry is reverted, so the box always shows
            // the stored value in one form.
            maxmimumOpeningTextBox.Text = 
                _MaximumOpening.ToString(
                    mStruWalkerControl,
                    "M#.#", 
                    System.Globalization.NumberFormatInfo.CurrentInfo);

            missingCheckBox.Checked = _MissingSecondaryCheck;

            incompleteCheckBox.Checked = _IncompleteCheck;

            mFlangeWebCheckBox.Checked = _FlangeWebSizeCheck;

            mMalformedParametersCheckBox.Checked = _MalformedParametersCheck;

            mInformationLabel.Text = StruCadSystemStrings.WeldCheckFixToolsInformationCaption;
        }

        #endregion // Constructor

        #region Protected members

        protected override void
        OnClosing(CancelEventArgs e)
        {
            // The base call comes first, then the seven check box states are saved to the statics
            // for the next dialog and for CreateChecker.
            base.OnClosing(e);

            _OverlapCheck = overlapCheckBox.Checked;

            _ClashCheck = clashCheckBox.Checked;

            _OpeningCheck = openingCheckBox.Checked;

            _MissingSecondaryCheck = missingCheckBox.Checked;

            _IncompleteCheck = incompleteCheckBox.Checked;

            _FlangeWebSizeCheck = mFlangeWebCheckBox.Checked;

            _MalformedParametersCheck = mMalformedParametersCheckBox.Checked;
        }

        #endregion // Protected members

        #region Public members

        /// <summary>
        /// The seven flags are passed to the constructor in this fixed order. For example, if only
        /// the clash and incomplete boxes were left checked, it gets false, true, false, false,
        /// true, false, false.
        /// </summary>
        public static WeldChecker
        CreateChecker()
        {
            WeldChecker weldChecker =
                new WeldChecker(
                _OverlapCheck,
                _ClashCheck,
                _OpeningCheck,
                _MissingSecondaryCheck,
                _IncompleteCheck,
                _FlangeWebSizeCheck,
                _MalformedParametersCheck);

            // When the opening check is off, the stored length is not passed on, and the checker
            // keeps whatever MaximumOpening it already has.
            if (_OpeningCheck)
            {
                weldChecker.MaximumOpening = _MaximumOpening;
            }

            return weldChecker;
        }

        #endregion

        #region Private members

        /// <summary>
        /// Runs when the user leaves the text box. Text that parses replaces the stored length. Any
        /// other text, such as "abc", is replaced by the last stored value, so the field never
        /// holds an unparsed entry.
        /// </summary>
        private void
        MaxmimumOpeningTextBox_AfterExitEditMode(object sender, System.EventArgs e)
        {
            Length maximumOpening;

            if (Length.TryParse(
                maxmimumOpeningTextBox.Text,
                mStruWalkerControl, out maximumOpening))
            {
                _MaximumOpening = maximumOpening;
            }
            else
            {
                maxmimumOpeningTextBox.Text =
                    _MaximumOpening.ToString(
                    mStruWalkerControl,
                    "M#.#",
                    System.Globalization.NumberFormatInfo.CurrentInfo);
            }
        }

        private void 
        OpeningCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            // The label and the text box follow the opening check, because the length only matters
            // when that check is on.
            maxmimumOpeningTextBox.Enabled = openingCheckBox.Checked;

            maximumGapLabel.Enabled = openingCheckBox.Checked;
        }

        /// <summary>
        /// Pushes the master box's state onto all seven checks. Setting openingCheckBox this way
        /// also fires its handler, so the length box is enabled or disabled with it. Changing a
        /// single check does not update the master box.
        /// </summary>
        private void
        AllCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            overlapCheckBox.Checked = mAllCheckBox.Checked;

            clashCheckBox.Checked = mAllCheckBox.Checked;

            openingCheckBox.Checked = mAllCheckBox.Checked;

            missingCheckBox.Checked = mAllCheckBox.Checked;

            incompleteCheckBox.Checked = mAllCheckBox.Checked;

            mFlangeWebCheckBox.Checked = mAllCheckBox.Checked;

            mMalformedParametersCheckBox.Checked = mAllCheckBox.Checked;
        }

        #endregion

        #region VisualStudio generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer's container is disposed only on an explicit Dispose, not during
            // finalization.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose( );
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WeldCheckForm));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.overlapCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.clashCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.openingCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.maximumGapLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.maxmimumOpeningTextBox = new TALLENEX.Shared.Controls.ACUltraTextBox();
            this.okButton = new TALLENEX.Shared.Controls.ACUltraButton();
            this.cancelButton = new TALLENEX.Shared.Controls.ACUltraButton();
            this.missingCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.incompleteCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mFlangeWebCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mInformationLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mMalformedParametersCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mAllCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.overlapCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clashCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.openingCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxmimumOpeningTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.missingCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.incompleteCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mFlangeWebCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mMalformedParametersCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mAllCheckBox)).BeginInit();
            this.SuspendLayout();
            // 
            // overlapCheckBox
            // 
            resources.ApplyResources(this.overlapCheckBox, "overlapCheckBox");
            this.overlapCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.overlapCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.overlapCheckBox.BindingColumnName = "";
            this.overlapCheckBox.Name = "overlapCheckBox";
            // 
            // clashCheckBox
            // 
            resources.ApplyResources(this.clashCheckBox, "clashCheckBox");
            this.clashCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.clashCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.clashCheckBox.BindingColumnName = "";
            this.clashCheckBox.Name = "clashCheckBox";
            // 
            // openingCheckBox
            // 
            resources.ApplyResources(this.openingCheckBox, "openingCheckBox");
            this.openingCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.openingCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.openingCheckBox.BindingColumnName = "";
            this.openingCheckBox.Name = "openingCheckBox";
            this.openingCheckBox.CheckedChanged += new System.EventHandler(this.OpeningCheckBox_CheckedChanged);
            // 
            // maximumGapLabel
            // 
            appearance1.BackColor = System.Drawing.Color.Transparent;
            this.maximumGapLabel.Appearance = appearance1;
            resources.ApplyResources(this.maximumGapLabel, "maximumGapLabel");
            this.maximumGapLabel.Name = "maximumGapLabel";
            // 
            // maxmimumOpeningTextBox
            // 
            this.maxmimumOpeningTextBox.BindingColumnName = "";
            this.maxmimumOpeningTextBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.maxmimumOpeningTextBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            resources.ApplyResources(this.maxmimumOpeningTextBox, "maxmimumOpeningTextBox");
            this.maxmimumOpeningTextBox.IsEmailAddress = false;
            this.maxmimumOpeningTextBox.Name = "maxmimumOpeningTextBox";
            this.maxmimumOpeningTextBox.Watermark = "";
            this.maxmimumOpeningTextBox.WatermarkColor = System.Drawing.Color.Silver;
            this.maxmimumOpeningTextBox.WatermarkItalic = false;
            this.maxmimumOpeningTextBox.AfterExitEditMode += new System.EventHandler(this.MaxmimumOpeningTextBox_AfterExitEditMode);
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Name = "okButton";
            this.okButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            // 
            // missingCheckBox
            // 
            resources.ApplyResources(this.missingCheckBox, "missingCheckBox");
            this.missingCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.missingCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.missingCheckBox.BindingColumnName = "";
            this.missingCheckBox.Name = "missingCheckBox";
            // 
            // incompleteCheckBox
            // 
            resources.ApplyResources(this.incompleteCheckBox, "incompleteCheckBox");
            this.incompleteCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.incompleteCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.incompleteCheckBox.BindingColumnName = "";
            this.incompleteCheckBox.Name = "incompleteCheckBox";
            // 
            // mFlangeWebCheckBox
            // 
            resources.ApplyResources(this.mFlangeWebCheckBox, "mFlangeWebCheckBox");
            this.mFlangeWebCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mFlangeWebCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mFlangeWebCheckBox.BindingColumnName = "";
            this.mFlangeWebCheckBox.Name = "mFlangeWebCheckBox";
            // 
            // mInformationLabel
            // 
            appearance2.BackColor = System.Drawing.Color.LemonChiffon;
            appearance2.BorderColor = System.Drawing.Color.Black;
            this.mInformationLabel.Appearance = appearance2;
            this.mInformationLabel.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.mInformationLabel.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            resources.ApplyResources(this.mInformationLabel, "mInformationLabel");
            this.mInformationLabel.Name = "mInformationLabel";
            // 
            // mMalformedParametersCheckBox
            // 
            resources.ApplyResources(this.mMalformedParametersCheckBox, "mMalformedParametersCheckBox");
            this.mMalformedParametersCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mMalformedParametersCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mMalformedParametersCheckBox.BindingColumnName = "";
            this.mMalformedParametersCheckBox.Name = "mMalformedParametersCheckBox";
            // 
            // mAllCheckBox
            // 
            resources.ApplyResources(this.mAllCheckBox, "mAllCheckBox");
            this.mAllCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mAllCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mAllCheckBox.BindingColumnName = "";
            this.mAllCheckBox.Checked = true;
            this.mAllCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mAllCheckBox.Name = "mAllCheckBox";
            this.mAllCheckBox.CheckedChanged += new System.EventHandler(this.AllCheckBox_CheckedChanged);
            // 
            // WeldCheckForm
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.mMalformedParametersCheckBox);
            this.Controls.Add(this.mInformationLabel);
            this.Controls.Add(this.incompleteCheckBox);
            this.Controls.Add(this.mAllCheckBox);
            this.Controls.Add(this.missingCheckBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.maxmimumOpeningTextBox);
            this.Controls.Add(this.maximumGapLabel);
            this.Controls.Add(this.openingCheckBox);
            this.Controls.Add(this.mFlangeWebCheckBox);
            this.Controls.Add(this.clashCheckBox);
            this.Controls.Add(this.overlapCheckBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "WeldCheckForm";
            this.ShowIcon = false;
            ((System.ComponentModel.ISupportInitialize)(this.overlapCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clashCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.openingCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxmimumOpeningTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.missingCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.incompleteCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mFlangeWebCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mMalformedParametersCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mAllCheckBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion // VisualStudio generated code

        private TALLENEX.Shared.Controls.ACUltraCheckBox overlapCheckBox;
        private TALLENEX.Shared.Controls.ACUltraCheckBox clashCheckBox;
        private TALLENEX.Shared.Controls.ACUltraCheckBox openingCheckBox;
        private TALLENEX.Shared.Controls.ACUltraLabel maximumGapLabel;
        private TALLENEX.Shared.Controls.ACUltraTextBox maxmimumOpeningTextBox;
        private TALLENEX.Shared.Controls.ACUltraButton okButton;
        private TALLENEX.Shared.Controls.ACUltraButton cancelButton;
        private TALLENEX.Shared.Controls.ACUltraCheckBox missingCheckBox;
        private TALLENEX.Shared.Controls.ACUltraCheckBox incompleteCheckBox;
        private TALLENEX.Shared.Controls.ACUltraCheckBox mFlangeWebCheckBox;
        private TALLENEX.Shared.Controls.ACUltraLabel mInformationLabel;
        private TALLENEX.Shared.Controls.ACUltraCheckBox mMalformedParametersCheckBox;
        /// <summary>
        /// The master box has no static setting. It starts checked on every new dialog, whatever
        /// the saved individual checks are.
        /// </summary>
        private TALLENEX.Shared.Controls.ACUltraCheckBox mAllCheckBox;
    }
}
