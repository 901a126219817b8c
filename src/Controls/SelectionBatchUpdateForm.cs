/*
 * Dialog that batch-sets the boolean drawing and CAM flags on the member, plate-cleat and assembly
 * rows of a grid bound to a model drawing data source. The user either sets three-state check
 * boxes per flag, or picks an attribute column from the member group table and checks some of its
 * values, and using either set of inputs disables the other. Choosing an attribute fills
 * mValueMarkMap with the marks holding each value, and the OK handler later matches that map
 * against each row's Mark. On OK, UpdateDataSource applies the check boxes through grid cells,
 * then, if the attribute editors are still enabled, rewrites the flags directly on the data source
 * rows.
 */
using TALLENEX.Shared.Controls;
using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace TALLENEX.Applications.StruWalker.Controls
{
    public class SelectionBatchUpdateForm : TALLENEX.Shared.Controls.Forms.BaseForm
    {
        private UltraDataSource mModelDrawingDataSource;
        private DataTable mMemberGroupTable;
        private ACUltraGrid mSelectionGrid;
        private IContainer components;
        private ACGraphicBanner mGraphicBanner;
        private ACUltraCheckBox mFabCheckBox;
        private ACUltraCheckBox mShaftCheckBox;
        private ACUltraCheckBox mMemberCamCheckBox;
        private ACUltraCheckBox mFittingCheckBox;
        private ACUltraCheckBox mFittingCamCheckBox;
        private ACUltraLabel mAttributeLabel;
        private ACUltraLabel mAttributeValueLabel;
        private ACUltraComboEditor mAttributeComboEditor;
        private ACUltraComboEditor mValueComboEditor;
        private ACUltraCheckBox mSelectedOnlyCheckBox;
        private ACUltraButton mCancelButton;
        private ACUltraButton mOKButton;
        /// <summary>
        /// Maps each distinct raw value of the selected attribute column to the Mark strings of the
        /// member group rows holding it. It is rebuilt on every attribute selection and read by
        /// UpdateGridRowsCheckState, whose lookups depend on the value list items being created
        /// from these same keys.
        /// </summary>
        private Dictionary<Object, List<string>> mValueMarkMap = new Dictionary<object, List<string>>();
        private ACUltraGroupBox mAttributeUpdateGroupBox;
        private ACUltraGroupBox mSelectionUpdateUltraGroup;
        private ACUltraGroupBox mMembersSelectionGroupBox;
        private ACUltraGroupBox mFittingsSelectionGroupBox;
        private ACUltraGroupBox mAssemblySelectionGroupBox;
        private ACUltraCheckBox mAssemblyCheckBox;

        /// <summary>
        /// Parameterless constructor used by the designer; the public constructor chains to it so
        /// the controls exist before any field is read.
        /// </summary>
        private SelectionBatchUpdateForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        public SelectionBatchUpdateForm(UltraDataSource modelDrawingDataSource, DataTable memberGroupTable, ACUltraGrid selectedGrid)
            : this()
        {
            mModelDrawingDataSource = modelDrawingDataSource;
            mMemberGroupTable = memberGroupTable;
            mSelectionGrid = selectedGrid;
            // Must follow the field assignments because it reads mMemberGroupTable. The handler
            // hooked next toggles the check boxes whenever a value is checked or unchecked.
            PopulateAttributeEditor();

            mValueComboEditor.Items.ValueList.CheckStateChanged += new Infragistics.Win.EditorCheckedListSettings.CheckStateChangedHandler(SelectionBatchUpdateForm_CheckStateChanged);
        }

        /// <summary>
        /// Works in two passes. The check-box pass edits grid cells and commits them with
        /// UpdateData, so disabled cells are skipped. The attribute pass writes data source rows
        /// directly and sets every member, fitting and assembly row, not only the selected ones.
        /// </summary>
        private void UpdateDataSource()
        {
            // Skips the grid pass when every three-state box is still indeterminate, meaning no
            // flag was chosen.
            if (mFabCheckBox.CheckState != CheckState.Indeterminate || 
                mShaftCheckBox.CheckState != CheckState.Indeterminate ||
                mMemberCamCheckBox.CheckState != CheckState.Indeterminate ||
                mFittingCheckBox.CheckState != CheckState.Indeterminate ||
                mFittingCamCheckBox.CheckState != CheckState.Indeterminate ||
                mAssemblyCheckBox.CheckState != CheckState.Indeterminate)
            {
                // With Selected only, just the grid's selected rows are visited. A selected row
                // outside the three child bands, such as a top-level row, matches no band key in
                // UpdateGridRow and is left alone.
                if (mSelectedOnlyCheckBox.Checked)
                {
                    RowEnumerator enumerator = mSelectionGrid.Selected.Rows.GetEnumerator();
                    UpdateChildBand(enumerator);
                }
                else
                {
                    // Otherwise every child band row under each top-level row is visited, and
                    // UpdateData runs once per child band.
                    foreach (UltraGridRow row in mSelectionGrid.Rows)
                    {
                        foreach (UltraGridChildBand band in row.ChildBands)
                        {
                            UpdateChildBand(band.Rows.GetEnumerator());
                        }
                    }
                }
            }
            // This pass runs only while the attribute editors are unlocked, that is when every
            // check box is indeterminate, so it never replaces what the check boxes wrote.
            if(mAttributeComboEditor.SelectedItem != null && mAttributeComboEditor.Enabled)
            {
                // Collects the items whose check state is Checked, by index into the value list.
                // An empty list still goes through and clears all flags.
                List<ValueListItem> checkedItems = new List<ValueListItem>();
                ICheckedItemList checkItemList = mValueComboEditor.Items.ValueList;
                for (int i = 0; i < mValueComboEditor.Items.Count; i++)
                {
                    ValueListItem item = mValueComboEditor.Items[i];
                    if (checkItemList.GetCheckState(i) == CheckState.Checked)
                        checkedItems.Add(item);
                }
                UpdateGridRowsCheckState(checkedItems);
            }
        }
        /// <summary>
        /// Offers each member group column whose name begins with "EUA", except
        /// "EUAFileAttachments", as an attribute. The column name becomes the item's data value,
        /// which AttributeComboEditor_SelectionChanged looks up again. The displayed text drops the
        /// three-letter prefix, so a column "EUAGrade" shows as "Grade".
        /// </summary>
        private void PopulateAttributeEditor()
        {
            foreach (DataColumn column in mMemberGroupTable.Columns)
            {
                if (column.ColumnName.Substring(0, 3) == "EUA" && column.ColumnName != "EUAFileAttachments")
                {
                    string valuelisttext = column.ColumnName.Remove(0, 3);
                    mAttributeComboEditor.ValueList.ValueListItems.Add(column.ColumnName, valuelisttext);
                }
            }
        }
        /// <summary>
        /// Clears each row's flags first, then sets them true if its Mark appears in the mark list
        /// of any checked value. For example, with map A → [M1, M2] and B → [M3] and both A and B
        /// checked, a member marked M3 gets all three flags true and one marked M4 gets all false.
        /// With nothing checked, every flag ends false.
        /// </summary>
        private void UpdateGridRowsCheckState(List<ValueListItem> checkedItems)
        {
            // Only the first root row is read; the member, plate-cleat and assembly rows are its
            // child rows, fetched by band key.
            UltraDataRow rootDataRow = mModelDrawingDataSource.Rows[0];
            UltraDataRowsCollection membersRowCollection = rootDataRow.GetChildRows("MemberBand");
            UltraDataRowsCollection fittingDataRowCollection = rootDataRow.GetChildRows("PlateCleatBand");
            UltraDataRowsCollection assemblyDataRowCollection = rootDataRow.GetChildRows("AssemblyBand");

            //Update Members
            foreach (UltraDataRow row in membersRowCollection)
            {
                // Member rows carry three flags, and the attribute match sets all three together.
                row["FabricationDrawing"] = false;
                row["ShaftDrawing"] = false;
                row["CamFile"] = false;
                foreach (ValueListItem item in checkedItems)
                {
                    // Keys come from the same map that built the value list, so each checked
                    // item's DataValue is present in the map.
                    if (mValueMarkMap[item.DataValue].Contains(row["Mark"].ToString()))
                    {
                        row["FabricationDrawing"] = true;
                        row["ShaftDrawing"] = true;
                        row["CamFile"] = true;
                    }
                }
            }
            //Update Fittings
            foreach(UltraDataRow row in fittingDataRowCollection)
            {
                row["FittingDrawing"] = false;
                row["CamFile"] = false;
                foreach(ValueListItem item in checkedItems)
                {
                    if (mValueMarkMap[item.DataValue].Contains(row["Mark"].ToString()))
                    {
                        row["FittingDrawing"] = true;
                        row["CamFile"] = true;
                    }
                }
            }
            //Update Assemblies
            foreach(UltraDataRow row in assemblyDataRowCollection)
            {
                row["AssemblyDrawing"] = false;
                foreach(ValueListItem item in checkedItems)
                {
                    if(mValueMarkMap[item.DataValue].Contains(row["Mark"].ToString()))
                    {
                        row["AssemblyDrawing"] = true;
                    }
                }
            }
        }
        /// <summary>
        /// Walks the enumerator to its end, writing each row, then calls UpdateData once so the
        /// pending cell edits are committed to the bound data.
        /// </summary>
        private void UpdateChildBand(RowEnumerator enumerator)
        {
            while (enumerator.MoveNext())
            {
                UpdateGridRow(enumerator.Current);
            }
            mSelectionGrid.UpdateData();
        }
        /// <summary>
        /// Chooses which flags to write from the row's band key. For each flag whose box is not
        /// indeterminate, it writes true for Checked and false for Unchecked, leaving any cell
        /// whose Activation is Disabled unchanged. Rows of any other band are skipped.
        /// </summary>
        private void UpdateGridRow(UltraGridRow row)
        {
            bool checkedValue = false;
            if (row.Band.Key == "MemberBand")
            {
                if (mFabCheckBox.CheckState != CheckState.Indeterminate)
                {
                    if (row.Cells["FabricationDrawing"].Activation != Activation.Disabled)
                    {
                        checkedValue = (mFabCheckBox.CheckState == CheckState.Checked) ? true : false;
                        row.Cells["FabricationDrawing"].Value = checkedValue;
                    }
                }
                if (mShaftCheckBox.CheckState != CheckState.Indeterminate)
                {
                    if (row.Cells["ShaftDrawing"].Activation != Activation.Disabled)
                    {
                        checkedValue = (mShaftCheckBox.CheckState == CheckState.Checked) ? true : false;
                        row.Cells["ShaftDrawing"].Value = checkedValue;
                    }
                }
                if (mMemberCamCheckBox.CheckState != CheckState.Indeterminate)
                {
                    if (row.Cells["CamFile"].Activation != Activation.Disabled)
                    {
                        checkedValue = (mMemberCamCheckBox.CheckState == CheckState.Checked) ? true : false;
                        row.Cells["CamFile"].Value = checkedValue;
                    }
                }
            }
            else if (row.Band.Key == "PlateCleatBand")
            {
                if (mFittingCheckBox.CheckState != CheckState.Indeterminate)
                {
                    if (row.Cells["FittingDrawing"].Activation != Activation.Disabled)
                    {
                        checkedValue = (mFittingCheckBox.CheckState == CheckState.Checked) ? true : false;
                        row.Cells["FittingDrawing"].Value = checkedValue;
                    }
                }
                if (mFittingCamCheckBox.CheckState != CheckState.Indeterminate)
                {
                    if (row.Cells["CamFile"].Activation != Activation.Disabled)
                    {
                        checkedValue = (mFittingCamCheckBox.CheckState == CheckState.Checked) ? true : false;
                        row.Cells["CamFile"].Value = checkedValue;
                    }
                }
            }
            else if (row.Band.Key == "AssemblyBand")
            {
                if (mAssemblyCheckBox.CheckState != CheckState.Indeterminate)
                {
                    if (row.Cells["AssemblyDrawing"].Activation != Activation.Disabled)
                    {
                        checkedValue = (mAssemblyCheckBox.CheckState == CheckState.Checked) ? true : false;
                        row.Cells["AssemblyDrawing"].Value = checkedValue;
                    }
                }
            }
        }
        /// <summary>
        /// Also locks Selected only, which affects only the check-box pass.
        /// </summary>
        private void EnableCheckBoxes(bool enable)
        {
            mFabCheckBox.Enabled = enable;
            mShaftCheckBox.Enabled = enable;
            mMemberCamCheckBox.Enabled = enable;
            mFittingCheckBox.Enabled = enable;
            mFittingCamCheckBox.Enabled = enable;
            mAssemblyCheckBox.Enabled = enable;
            mSelectedOnlyCheckBox.Enabled = enable;
        }
        private void EnableAttributeComboEditors(bool enable)
        {
            mAttributeComboEditor.Enabled = enable;
            mValueComboEditor.Enabled = enable;
        }

        #region Event Handlers
        /// <summary>
        /// The button's DialogResult is OK, so a modal dialog closes after this handler returns.
        /// The finally block restores the cursor even if the update throws.
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
               UpdateDataSource();
               this.Cursor = Cursors.Default;
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Rebuilds mValueMarkMap from every member group row for the chosen column, grouping Marks
        /// by raw cell value. It then clears the value editor and lists only the values with
        /// non-empty text. Values whose text is empty, such as DBNull, stay in the map but cannot
        /// be picked, and any earlier value checks are lost with the cleared items.
        /// </summary>
        private void AttributeComboEditor_SelectionChanged(object sender, EventArgs e)
        {
            String attributeName = mAttributeComboEditor.SelectedItem.DataValue.ToString();
            mValueMarkMap.Clear();
            if (mMemberGroupTable.Columns.Contains(attributeName))
            {
                foreach (System.Data.DataRow row in mMemberGroupTable.Rows)
                {
                    if (mValueMarkMap.ContainsKey(row[attributeName]))
                    {
                        mValueMarkMap[row[attributeName]].Add(row["Mark"].ToString());
                    }
                    else
                    {
                        List<string> marks = new List<string>();
                        marks.Add(row["Mark"].ToString());
                        mValueMarkMap.Add(row[attributeName], marks);
                    }
                }
                mValueComboEditor.ValueList.ValueListItems.Clear();

                foreach (object value in mValueMarkMap.Keys)
                {
                    if (!string.IsNullOrEmpty(value.ToString()))
                        mValueComboEditor.ValueList.ValueListItems.Add(value, value.ToString());
                }
            }
        }
        /// <summary>
        /// Moving any box off indeterminate locks the attribute editors, so the two modes cannot be
        /// mixed. The editors unlock again only when every box has returned to indeterminate.
        /// </summary>
        private void CheckBox_CheckStateChanged(object sender, EventArgs e)
        {
            if (mFabCheckBox.CheckState != CheckState.Indeterminate ||
            mShaftCheckBox.CheckState != CheckState.Indeterminate ||
            mMemberCamCheckBox.CheckState != CheckState.Indeterminate ||
            mFittingCheckBox.CheckState != CheckState.Indeterminate ||
            mFittingCamCheckBox.CheckState != CheckState.Indeterminate ||
            mAssemblyCheckBox.CheckState != CheckState.Indeterminate)
            {
                EnableAttributeComboEditors(false);
            }
            else
            {
                EnableAttributeComboEditors(true);
            }
        }
        /// <summary>
        /// Runs on every value check change. Once any value is checked, the flag check boxes and
        /// Selected only are locked, and unchecking the last value unlocks them. Nothing changes
        /// until an attribute has been chosen.
        /// </summary>
        private void SelectionBatchUpdateForm_CheckStateChanged(object sender, Infragistics.Win.EditorCheckedListSettings.CheckStateChangedEventArgs e)
        {
            if (mAttributeComboEditor.SelectedItem != null)
            {
                //if any checked items
                bool hasCheckedItem = false;
                ICheckedItemList checkItemList = mValueComboEditor.Items.ValueList;
                for (int i = 0; i < mValueComboEditor.Items.Count; i++)
                {
                    if (checkItemList.GetCheckState(i) == CheckState.Checked)
                    {
                        hasCheckedItem = true;
                        break;
                    }
                }
                if (hasCheckedItem)
                {
                    EnableCheckBoxes(false);
                }
                else
                {
                    EnableCheckBoxes(true);
                }
            }
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose call, not from a finalizer.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectionBatchUpdateForm));
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            this.mGraphicBanner = new TALLENEX.Shared.Controls.ACGraphicBanner();
            this.mFabCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mShaftCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mMemberCamCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mFittingCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mFittingCamCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mAttributeLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mAttributeValueLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mAttributeComboEditor = new TALLENEX.Shared.Controls.ACUltraComboEditor();
            this.mValueComboEditor = new TALLENEX.Shared.Controls.ACUltraComboEditor();
            this.mSelectedOnlyCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mCancelButton = new TALLENEX.Shared.Controls.ACUltraButton();
            this.mOKButton = new TALLENEX.Shared.Controls.ACUltraButton();
            this.mAttributeUpdateGroupBox = new TALLENEX.Shared.Controls.ACUltraGroupBox();
            this.mSelectionUpdateUltraGroup = new TALLENEX.Shared.Controls.ACUltraGroupBox();
            this.mAssemblySelectionGroupBox = new TALLENEX.Shared.Controls.ACUltraGroupBox();
            this.mAssemblyCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mMembersSelectionGroupBox = new TALLENEX.Shared.Controls.ACUltraGroupBox();
            this.mFittingsSelectionGroupBox = new TALLENEX.Shared.Controls.ACUltraGroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.mFabCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mShaftCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mMemberCamCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mFittingCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mFittingCamCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mAttributeComboEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mValueComboEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSelectedOnlyCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mAttributeUpdateGroupBox)).BeginInit();
            this.mAttributeUpdateGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSelectionUpdateUltraGroup)).BeginInit();
            this.mSelectionUpdateUltraGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mAssemblySelectionGroupBox)).BeginInit();
            this.mAssemblySelectionGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mAssemblyCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mMembersSelectionGroupBox)).BeginInit();
            this.mMembersSelectionGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mFittingsSelectionGroupBox)).BeginInit();
            this.mFittingsSelectionGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // mGraphicBanner
            // 
            this.mGraphicBanner.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mGraphicBanner, "mGraphicBanner");
            this.mGraphicBanner.FontSize = 12;
            this.mGraphicBanner.IconImage = ((System.Drawing.Image)(resources.GetObject("mGraphicBanner.IconImage")));
            this.mGraphicBanner.Name = "mGraphicBanner";
            this.mGraphicBanner.TextColor = System.Drawing.Color.Empty;
            // 
            // mFabCheckBox
            // 
            this.mFabCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mFabCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mFabCheckBox.BindingColumnName = "";
            this.mFabCheckBox.Checked = true;
            this.mFabCheckBox.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            resources.ApplyResources(this.mFabCheckBox, "mFabCheckBox");
            this.mFabCheckBox.Name = "mFabCheckBox";
            this.mFabCheckBox.ThreeState = true;
            this.mFabCheckBox.CheckStateChanged += new System.EventHandler(this.CheckBox_CheckStateChanged);
            // 
            // mShaftCheckBox
            // 
            this.mShaftCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mShaftCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mShaftCheckBox.BindingColumnName = "";
            this.mShaftCheckBox.Checked = true;
            this.mShaftCheckBox.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            resources.ApplyResources(this.mShaftCheckBox, "mShaftCheckBox");
            this.mShaftCheckBox.Name = "mShaftCheckBox";
            this.mShaftCheckBox.ThreeState = true;
            this.mShaftCheckBox.CheckStateChanged += new System.EventHandler(this.CheckBox_CheckStateChanged);
            // 
            // mMemberCamCheckBox
            // 
            this.mMemberCamCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mMemberCamCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mMemberCamCheckBox.BindingColumnName = "";
            this.mMemberCamCheckBox.Checked = true;
            this.mMemberCamCheckBox.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            resources.ApplyResources(this.mMemberCamCheckBox, "mMemberCamCheckBox");
            this.mMemberCamCheckBox.Name = "mMemberCamCheckBox";
            this.mMemberCamCheckBox.ThreeState = true;
            this.mMemberCamCheckBox.CheckStateChanged += new System.EventHandler(this.CheckBox_CheckStateChanged);
            // 
            // mFittingCheckBox
            // 
            this.mFittingCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mFittingCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mFittingCheckBox.BindingColumnName = "";
            this.mFittingCheckBox.Checked = true;
            this.mFittingCheckBox.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            resources.ApplyResources(this.mFittingCheckBox, "mFittingCheckBox");
            this.mFittingCheckBox.Name = "mFittingCheckBox";
            this.mFittingCheckBox.ThreeState = true;
            this.mFittingCheckBox.CheckStateChanged += new System.EventHandler(this.CheckBox_CheckStateChanged);
            // 
            // mFittingCamCheckBox
            // 
            this.mFittingCamCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mFittingCamCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mFittingCamCheckBox.BindingColumnName = "";
            this.mFittingCamCheckBox.Checked = true;
            this.mFittingCamCheckBox.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            resources.ApplyResources(this.mFittingCamCheckBox, "mFittingCamCheckBox");
            this.mFittingCamCheckBox.Name = "mFittingCamCheckBox";
            this.mFittingCamCheckBox.ThreeState = true;
            this.mFittingCamCheckBox.CheckStateChanged += new System.EventHandler(this.CheckBox_CheckStateChanged);
            // 
            // mAttributeLabel
            // 
            resources.ApplyResources(this.mAttributeLabel, "mAttributeLabel");
            appearance5.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance5, "appearance5");
            resources.ApplyResources(appearance5.FontData, "appearance5.FontData");
            appearance5.ForceApplyResources = "|FontData";
            this.mAttributeLabel.Appearance = appearance5;
            this.mAttributeLabel.Name = "mAttributeLabel";
            // 
            // mAttributeValueLabel
            // 
            resources.ApplyResources(this.mAttributeValueLabel, "mAttributeValueLabel");
            appearance4.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance4, "appearance4");
            resources.ApplyResources(appearance4.FontData, "appearance4.FontData");
            appearance4.ForceApplyResources = "|FontData";
            this.mAttributeValueLabel.Appearance = appearance4;
            this.mAttributeValueLabel.Name = "mAttributeValueLabel";
            // 
            // mAttributeComboEditor
            // 
            resources.ApplyResources(this.mAttributeComboEditor, "mAttributeComboEditor");
            this.mAttributeComboEditor.BindingColumnName = null;
            this.mAttributeComboEditor.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mAttributeComboEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2013;
            this.mAttributeComboEditor.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.mAttributeComboEditor.Name = "mAttributeComboEditor";
            this.mAttributeComboEditor.SelectionChanged += new System.EventHandler(this.AttributeComboEditor_SelectionChanged);
            // 
            // mValueComboEditor
            // 
            resources.ApplyResources(this.mValueComboEditor, "mValueComboEditor");
            this.mValueComboEditor.BindingColumnName = null;
            this.mValueComboEditor.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mValueComboEditor.CheckedListSettings.CheckBoxStyle = Infragistics.Win.CheckStyle.CheckBox;
            this.mValueComboEditor.CheckedListSettings.EditorValueSource = Infragistics.Win.EditorWithComboValueSource.CheckedItems;
            this.mValueComboEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2013;
            this.mValueComboEditor.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.mValueComboEditor.Name = "mValueComboEditor";
            // 
            // mSelectedOnlyCheckBox
            // 
            resources.ApplyResources(this.mSelectedOnlyCheckBox, "mSelectedOnlyCheckBox");
            this.mSelectedOnlyCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mSelectedOnlyCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mSelectedOnlyCheckBox.BindingColumnName = "";
            this.mSelectedOnlyCheckBox.Checked = true;
            this.mSelectedOnlyCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mSelectedOnlyCheckBox.Name = "mSelectedOnlyCheckBox";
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
            this.mOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mOKButton.Name = "mOKButton";
            this.mOKButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.mOKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // mAttributeUpdateGroupBox
            // 
            resources.ApplyResources(this.mAttributeUpdateGroupBox, "mAttributeUpdateGroupBox");
            this.mAttributeUpdateGroupBox.Controls.Add(this.mValueComboEditor);
            this.mAttributeUpdateGroupBox.Controls.Add(this.mAttributeComboEditor);
            this.mAttributeUpdateGroupBox.Controls.Add(this.mAttributeLabel);
            this.mAttributeUpdateGroupBox.Controls.Add(this.mAttributeValueLabel);
            this.mAttributeUpdateGroupBox.Name = "mAttributeUpdateGroupBox";
            this.mAttributeUpdateGroupBox.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2013;
            // 
            // mSelectionUpdateUltraGroup
            // 
            this.mSelectionUpdateUltraGroup.Controls.Add(this.mAssemblySelectionGroupBox);
            this.mSelectionUpdateUltraGroup.Controls.Add(this.mMembersSelectionGroupBox);
            this.mSelectionUpdateUltraGroup.Controls.Add(this.mFittingsSelectionGroupBox);
            this.mSelectionUpdateUltraGroup.Controls.Add(this.mSelectedOnlyCheckBox);
            resources.ApplyResources(this.mSelectionUpdateUltraGroup, "mSelectionUpdateUltraGroup");
            this.mSelectionUpdateUltraGroup.Name = "mSelectionUpdateUltraGroup";
            this.mSelectionUpdateUltraGroup.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2013;
            // 
            // mAssemblySelectionGroupBox
            // 
            this.mAssemblySelectionGroupBox.Controls.Add(this.mAssemblyCheckBox);
            resources.ApplyResources(this.mAssemblySelectionGroupBox, "mAssemblySelectionGroupBox");
            this.mAssemblySelectionGroupBox.Name = "mAssemblySelectionGroupBox";
            this.mAssemblySelectionGroupBox.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2013;
            // 
            // mAssemblyCheckBox
            // 
            this.mAssemblyCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mAssemblyCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mAssemblyCheckBox.BindingColumnName = "";
            this.mAssemblyCheckBox.Checked = true;
            this.mAssemblyCheckBox.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            resources.ApplyResources(this.mAssemblyCheckBox, "mAssemblyCheckBox");
            this.mAssemblyCheckBox.Name = "mAssemblyCheckBox";
            this.mAssemblyCheckBox.ThreeState = true;
            this.mAssemblyCheckBox.CheckStateChanged += new System.EventHandler(this.CheckBox_CheckStateChanged);
            // 
            // mMembersSelectionGroupBox
            // 
            this.mMembersSelectionGroupBox.Controls.Add(this.mFabCheckBox);
            this.mMembersSelectionGroupBox.Controls.Add(this.mShaftCheckBox);
            this.mMembersSelectionGroupBox.Controls.Add(this.mMemberCamCheckBox);
            resources.ApplyResources(this.mMembersSelectionGroupBox, "mMembersSelectionGroupBox");
            this.mMembersSelectionGroupBox.Name = "mMembersSelectionGroupBox";
            this.mMembersSelectionGroupBox.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2013;
            // 
            // mFittingsSelectionGroupBox
            // 
            this.mFittingsSelectionGroupBox.Controls.Add(this.mFittingCheckBox);
            this.mFittingsSelectionGroupBox.Controls.Add(this.mFittingCamCheckBox);
            resources.ApplyResources(this.mFittingsSelectionGroupBox, "mFittingsSelectionGroupBox");
            this.mFittingsSelectionGroupBox.Name = "mFittingsSelectionGroupBox";
            this.mFittingsSelectionGroupBox.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2013;
            // 
            // SelectionBatchUpdateForm
            // 
            this.AcceptButton = this.mOKButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mCancelButton;
            this.Controls.Add(this.mSelectionUpdateUltraGroup);
            this.Controls.Add(this.mAttributeUpdateGroupBox);
            this.Controls.Add(this.mOKButton);
            this.Controls.Add(this.mCancelButton);
            this.Controls.Add(this.mGraphicBanner);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "SelectionBatchUpdateForm";
            this.ShowInTaskbar = true;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            ((System.ComponentModel.ISupportInitialize)(this.mFabCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mShaftCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mMemberCamCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mFittingCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mFittingCamCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mAttributeComboEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mValueComboEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSelectedOnlyCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mAttributeUpdateGroupBox)).EndInit();
            this.mAttributeUpdateGroupBox.ResumeLayout(false);
            this.mAttributeUpdateGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSelectionUpdateUltraGroup)).EndInit();
            this.mSelectionUpdateUltraGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mAssemblySelectionGroupBox)).EndInit();
            this.mAssemblySelectionGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mAssemblyCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mMembersSelectionGroupBox)).EndInit();
            this.mMembersSelectionGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mFittingsSelectionGroupBox)).EndInit();
            this.mFittingsSelectionGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
