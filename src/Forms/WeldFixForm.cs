/*
 * Lets the user choose which weld checks and fixes to run, keeping the choices in static fields so
 * each new dialog opens with the previous settings. The constructor copies the statics into the
 * check boxes, and OnClosing copies the boxes back. OnClickedOk and CreateFixer read only the
 * statics, so they see the choices once the dialog has closed. When inserting missing welds is
 * chosen, OnClickedOk also loads the thickness table and prompts the user to fill it if it is
 * empty.
 */
namespace TALLENEX.Applications.StruWalker.Forms
{
    using TALLENEX.Shared.Controls;
    using TALLENEX.Shared.StruCad;
    using System;
    using System.Data;
    using System.Windows.Forms;

    public partial class WeldFixForm : TALLENEX.Shared.Controls.Forms.BaseForm
    {
        /// <summary>
        /// Defaults for the first dialog shown in the process; only merging multiple welds starts
        /// switched off.
        /// </summary>
        public static bool _ClearWarnings = true;
        public static bool _InsertMissing = true;
        public static bool _Overlapping = true;
        public static bool _MergeMultiple = false;
        public static bool _FilletEdge = true;
        public static bool _TrimClash = true;
        public static bool _NoPartContact = true;
        public static bool _IncompleteWelds = true;
        public static bool _FlangeWebSize = true;
        public static bool _MalformedWeldParameters = true;
        /// <summary>
        /// Stays null until OnClickedOk runs with _InsertMissing set, and is then passed on to
        /// every later fixer.
        /// </summary>
        public static DataTable _ThicknessData = null;
        public WeldFixForm(TALLENEX.Applications.StruWalker.Controls.StruWalkerControl struWalkerControl)
        {
            this.InitializeComponent();
            this.warningsCheckBox.Checked = _ClearWarnings;
            this.insertMissingCheckBox.Checked = _InsertMissing;
            this.overlapCheckBox.Checked = _Overlapping;
            this.mergeCheckBox.Checked = _MergeMultiple;
            this.filletEdgeCheckBox.Checked = _FilletEdge;
            this.trimClashCheckBox.Checked = _TrimClash;
            this.noPartContactCheckBox.Checked = _NoPartContact;
            this.mIncompleteWeldsCheckBox.Checked = _IncompleteWelds;
            this.mFlangeWebSizeCheckBox.Checked = _FlangeWebSize;
            this.mMalformedParametersCheckBox.Checked = _MalformedWeldParameters;
            this.mStruWalkerControl = struWalkerControl;
            this.mInformationLabel.Text = StruCadSystemStrings.WeldCheckFixToolsInformationCaption;
        }

        /// <summary>
        /// Saves every option no matter how the dialog closed, so settings changed before Cancel
        /// still carry over to the next dialog and to CreateFixer.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
            _ClearWarnings = this.warningsCheckBox.Checked;
            _InsertMissing = this.insertMissingCheckBox.Checked;
            _Overlapping = this.overlapCheckBox.Checked;
            _MergeMultiple = this.mergeCheckBox.Checked;
            _FilletEdge = this.filletEdgeCheckBox.Checked;
            _TrimClash = this.trimClashCheckBox.Checked;
            _NoPartContact = this.noPartContactCheckBox.Checked;
            _IncompleteWelds = this.mIncompleteWeldsCheckBox.Checked;
            _FlangeWebSize = this.mFlangeWebSizeCheckBox.Checked;
            _MalformedWeldParameters = this.mMalformedParametersCheckBox.Checked;
        }

        /// <summary>
        /// Tests the static _InsertMissing, not the check box, so the current choice counts only
        /// once OnClosing has stored it.
        /// </summary>
        public void OnClickedOk()
        {
            if (_InsertMissing)
            {
                using (WeldSizeForm WSForm = new WeldSizeForm(this.mStruWalkerControl))
                {
                    WSForm.ShowBySizeTable = false; // Only the thickness table, not by weld sizes
                    // An empty table makes the method warn the user and open the size dialog so
                    // thicknesses can be entered.
                    if (WSForm.DataSource.Rows.Count == 0)
                    {
                        MessageBox.Show(StruCadSystemStrings.FixMissingWeldThicknessCaption, StruCadSystemStrings.InformationCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        WSForm.ShowDialog();
                    }
                    // Stored whether or not the user added rows, so an empty table can still reach
                    // the fixer.
                    _ThicknessData = WSForm.DataSource;
                }
            }
        }

        /// <summary>
        /// Built only from the statics; call it after OnClickedOk so the thickness table is set
        /// when missing welds are to be inserted.
        /// </summary>
        public static TALLENEX.Applications.StruWalker.Controls.Welding.WeldFixer CreateFixer()
        {
            return new TALLENEX.Applications.StruWalker.Controls.Welding.WeldFixer(_ClearWarnings, _InsertMissing, _Overlapping, _MergeMultiple, _FilletEdge, _TrimClash, _NoPartContact, _IncompleteWelds, _FlangeWebSize, _ThicknessData, _MalformedWeldParameters);
        }

        private TALLENEX.Applications.StruWalker.Controls.StruWalkerControl mStruWalkerControl;

        private void mInformationLabel_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Sets all option boxes except warningsCheckBox, which keeps its own state when this box
        /// is toggled.
        /// </summary>
        private void AllCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            insertMissingCheckBox.Checked = mAllCheckBox.Checked;
            overlapCheckBox.Checked = mAllCheckBox.Checked;
            mergeCheckBox.Checked = mAllCheckBox.Checked;
            filletEdgeCheckBox.Checked = mAllCheckBox.Checked;
            trimClashCheckBox.Checked = mAllCheckBox.Checked;
            noPartContactCheckBox.Checked = mAllCheckBox.Checked;
            mIncompleteWeldsCheckBox.Checked = mAllCheckBox.Checked;
            mFlangeWebSizeCheckBox.Checked = mAllCheckBox.Checked;
            mMalformedParametersCheckBox.Checked = mAllCheckBox.Checked;
        }
    }
}
