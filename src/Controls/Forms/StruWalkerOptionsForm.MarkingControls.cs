/*
 * Continues the form's designer-style setup, laying out the marking tolerance labels, the
 * tail-information tab with its drag-and-drop tree, the mitre angle editors (limited to 0–90, with
 * the minimum starting at 80) and a stamps grid bound to its data source.
 */
using System;
using System.Collections.Generic;
using TALLENEX.Shared.Graphics3D;
using TALLENEX.Applications.Cam;
using TALLENEX.Applications.StruWalker.Controls;
using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Utility;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.UltraWinToolTip;
using System.Drawing;
using TALLENEX.Shared.Controls.Forms;
using Point3d = TALLENEX.Shared.Geometry.Point3d;
using System.Windows.Forms;
using TALLENEX.Shared.Controls;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTree;

namespace TALLENEX.Applications.StruWalker.Controls.Forms
{
    /// <summary>
    /// This form is shown as an options form for configuring the options of StruWalkerOptions. 
    /// </summary>
    public partial class StruWalkerOptionsForm : BaseFormLite
    {
        /// <summary>
        /// Only sets properties and attaches handlers, so every control field it touches must
        /// already be created before it runs.
        /// </summary>
        private void InitializeComponentPart5()
        {
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTree.Override override1 = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook1 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Profile Name", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, false);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Side");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Position Along");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Position in Depth");
            Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance53 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance54 = new Infragistics.Win.Appearance();

            this.mMinimumEdgeDistanceMaskedEdit.NonAutoSizeHeight = 22;
            this.mMinimumEdgeDistanceMaskedEdit.Size = new System.Drawing.Size(364, 22);
            this.mMinimumEdgeDistanceMaskedEdit.TabIndex = 11;
            this.mMinimumEdgeDistanceMaskedEdit.Text = " \" \" \" \" \" \"";

            appearance25.BackColor = System.Drawing.Color.Transparent;
            this.mToolSafetyMarginLabel.Appearance = appearance25;
            this.mToolSafetyMarginLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mToolSafetyMarginLabel.Location = new System.Drawing.Point(3, 177);
            this.mToolSafetyMarginLabel.Name = "mToolSafetyMarginLabel";
            this.mToolSafetyMarginLabel.Size = new System.Drawing.Size(300, 23);
            this.mToolSafetyMarginLabel.TabIndex = 5;
            this.mToolSafetyMarginLabel.Text = "ToolSafetyMargin";

            appearance26.BackColor = System.Drawing.Color.Transparent;
            this.mToolDiamterLabel.Appearance = appearance26;
            this.mToolDiamterLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mToolDiamterLabel.Location = new System.Drawing.Point(3, 148);
            this.mToolDiamterLabel.Name = "mToolDiamterLabel";
            this.mToolDiamterLabel.Size = new System.Drawing.Size(300, 23);
            this.mToolDiamterLabel.TabIndex = 5;
            this.mToolDiamterLabel.Text = "ToolDiameter";

            appearance27.BackColor = System.Drawing.Color.Transparent;
            this.mPreferredTextHeightLabel.Appearance = appearance27;
            this.mPreferredTextHeightLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mPreferredTextHeightLabel.Location = new System.Drawing.Point(3, 119);
            this.mPreferredTextHeightLabel.Name = "mPreferredTextHeightLabel";
            this.mPreferredTextHeightLabel.Size = new System.Drawing.Size(300, 23);
            this.mPreferredTextHeightLabel.TabIndex = 5;
            this.mPreferredTextHeightLabel.Text = "PreferredTextHeight";

            appearance28.BackColor = System.Drawing.Color.Transparent;
            this.mMinimumTextHeightLabel.Appearance = appearance28;
            this.mMinimumTextHeightLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mMinimumTextHeightLabel.Location = new System.Drawing.Point(3, 90);
            this.mMinimumTextHeightLabel.Name = "mMinimumTextHeightLabel";
            this.mMinimumTextHeightLabel.Size = new System.Drawing.Size(300, 23);
            this.mMinimumTextHeightLabel.TabIndex = 5;
            this.mMinimumTextHeightLabel.Text = "MinimumTextHeight";

            appearance29.BackColor = System.Drawing.Color.Transparent;
            this.mMinimumHoleDistanceLabel.Appearance = appearance29;
            this.mMinimumHoleDistanceLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.mMinimumHoleDistanceLabel.Location = new System.Drawing.Point(3, 61);
            this.mMinimumHoleDistanceLabel.Name = "mMinimumHoleDistanceLabel";
            this.mMinimumHoleDistanceLabel.Size = new System.Drawing.Size(300, 23);
            this.mMinimumHoleDistanceLabel.TabIndex = 5;
            this.mMinimumHoleDistanceLabel.Text = "MinimumHoleDistance";

            appearance30.BackColor = System.Drawing.Color.Transparent;
            this.mMinimumEdgeDistanceLabel.Appearance = appearance30;
            this.mMinimumEdgeDistanceLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mMinimumEdgeDistanceLabel.Location = new System.Drawing.Point(3, 32);
            this.mMinimumEdgeDistanceLabel.Name = "mMinimumEdgeDistanceLabel";
            this.mMinimumEdgeDistanceLabel.Size = new System.Drawing.Size(300, 23);
            this.mMinimumEdgeDistanceLabel.TabIndex = 5;
            this.mMinimumEdgeDistanceLabel.Text = "MinimumEdgeDistance";

            this.mTabSixDescriptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance31.BackColor = System.Drawing.Color.Transparent;
            this.mTabSixDescriptionLabel.Appearance = appearance31;
            this.mTabSixDescriptionLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mTabSixDescriptionLabel.Location = new System.Drawing.Point(3, 3);
            this.mTabSixDescriptionLabel.Name = "mTabSixDescriptionLabel";
            this.mTabSixDescriptionLabel.Size = new System.Drawing.Size(830, 23);
            this.mTabSixDescriptionLabel.TabIndex = 3;
            this.mTabSixDescriptionLabel.Text = "MarkingTolerancesGroupDescription";

            this.ultraTabPageControl7.Controls.Add(this.mIndicateAdditionalSidesCheckBox);
            this.ultraTabPageControl7.Controls.Add(this.mAddTailInformationCheckBox);
            this.ultraTabPageControl7.Controls.Add(this.mTailInfoTemplateGroupBox);
            this.ultraTabPageControl7.Controls.Add(this.mIndicateAdditionalSidesLabel);
            this.ultraTabPageControl7.Controls.Add(this.mAddTailInformationLabel);
            this.ultraTabPageControl7.Controls.Add(this.mTabSevenDescriptionLabel);
            this.ultraTabPageControl7.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl7.Name = "ultraTabPageControl7";
            this.ultraTabPageControl7.Size = new System.Drawing.Size(853, 501);

            this.mIndicateAdditionalSidesCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mIndicateAdditionalSidesCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mIndicateAdditionalSidesCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mIndicateAdditionalSidesCheckBox.BindingColumnName = "";
            this.mIndicateAdditionalSidesCheckBox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mIndicateAdditionalSidesCheckBox.Location = new System.Drawing.Point(485, 60);
            this.mIndicateAdditionalSidesCheckBox.Name = "mIndicateAdditionalSidesCheckBox";
            this.mIndicateAdditionalSidesCheckBox.Size = new System.Drawing.Size(365, 20);
            this.mIndicateAdditionalSidesCheckBox.TabIndex = 8;

            this.mAddTailInformationCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mAddTailInformationCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mAddTailInformationCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mAddTailInformationCheckBox.BindingColumnName = "";
            this.mAddTailInformationCheckBox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mAddTailInformationCheckBox.Location = new System.Drawing.Point(485, 31);
            this.mAddTailInformationCheckBox.Name = "mAddTailInformationCheckBox";
            this.mAddTailInformationCheckBox.Size = new System.Drawing.Size(364, 20);
            this.mAddTailInformationCheckBox.TabIndex = 8;

            this.mTailInfoTemplateGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mTailInfoTemplateGroupBox.Controls.Add(this.mTailInformationInstructionLabel);
            this.mTailInfoTemplateGroupBox.Controls.Add(this.mTailInformationTree);
            this.mTailInfoTemplateGroupBox.Controls.Add(this.mTailInfoTemplateTextBox);
            this.mTailInfoTemplateGroupBox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mTailInfoTemplateGroupBox.Location = new System.Drawing.Point(3, 90);
            this.mTailInfoTemplateGroupBox.Name = "mTailInfoTemplateGroupBox";
            this.mTailInfoTemplateGroupBox.Size = new System.Drawing.Size(847, 197);
            this.mTailInfoTemplateGroupBox.TabIndex = 7;
            this.mTailInfoTemplateGroupBox.Text = "TailInfoTemplate";
            this.mTailInfoTemplateGroupBox.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;

            appearance32.BackColor = System.Drawing.Color.Transparent;
            this.mTailInformationInstructionLabel.Appearance = appearance32;
            this.mTailInformationInstructionLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mTailInformationInstructionLabel.Location = new System.Drawing.Point(6, 50);
            this.mTailInformationInstructionLabel.Name = "mTailInformationInstructionLabel";
            this.mTailInformationInstructionLabel.Size = new System.Drawing.Size(756, 23);
            this.mTailInformationInstructionLabel.TabIndex = 2;
            this.mTailInformationInstructionLabel.Text = "TailInformationInstruction";

            this.mTailInformationTree.AllowDrop = true;
            this.mTailInformationTree.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mTailInformationTree.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mTailInformationTree.HideSelection = false;
            this.mTailInformationTree.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.mTailInformationTree.Location = new System.Drawing.Point(6, 79);
            this.mTailInformationTree.Name = "mTailInformationTree";
            this.mTailInformationTree.NodeConnectorColor = System.Drawing.SystemColors.ControlDark;
            override1.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.Standard;
            appearance33.BackColor = System.Drawing.SystemColors.Highlight;
            override1.SelectedNodeAppearance = appearance33;
            this.mTailInformationTree.Override = override1;
            scrollBarLook1.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2007;
            this.mTailInformationTree.ScrollBarLook = scrollBarLook1;
            this.mTailInformationTree.Size = new System.Drawing.Size(835, 112);
            this.mTailInformationTree.TabIndex = 1;
            this.mTailInformationTree.AfterCheck += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.TailInformationTree_AfterCheck);
            this.mTailInformationTree.SelectionDragStart += new System.EventHandler(this.TailInformationTree_SelectionDragStart);
            this.mTailInformationTree.DragDrop += new System.Windows.Forms.DragEventHandler(this.TailInformationTree_DragDrop);
            this.mTailInformationTree.DragOver += new System.Windows.Forms.DragEventHandler(this.TailInformationTree_DragOver);
            this.mTailInformationTree.DragLeave += new System.EventHandler(this.TailInformationTree_DragLeave);
            this.mTailInformationTree.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.TailInformationTree_QueryContinueDrag);

            this.mTailInfoTemplateTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mTailInfoTemplateTextBox.BindingColumnName = "";
            this.mTailInfoTemplateTextBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mTailInfoTemplateTextBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mTailInfoTemplateTextBox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mTailInfoTemplateTextBox.IsEmailAddress = false;
            this.mTailInfoTemplateTextBox.Location = new System.Drawing.Point(6, 22);
            this.mTailInfoTemplateTextBox.Multiline = true;
            this.mTailInfoTemplateTextBox.Name = "mTailInfoTemplateTextBox";
            this.mTailInfoTemplateTextBox.Size = new System.Drawing.Size(835, 22);
            this.mTailInfoTemplateTextBox.TabIndex = 0;
            this.mTailInfoTemplateTextBox.Watermark = "";
            this.mTailInfoTemplateTextBox.WatermarkColor = System.Drawing.Color.Silver;
            this.mTailInfoTemplateTextBox.WatermarkItalic = false;

            appearance34.BackColor = System.Drawing.Color.Transparent;
            this.mIndicateAdditionalSidesLabel.Appearance = appearance34;
            this.mIndicateAdditionalSidesLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.mIndicateAdditionalSidesLabel.Location = new System.Drawing.Point(3, 61);
            this.mIndicateAdditionalSidesLabel.Name = "mIndicateAdditionalSidesLabel";
            this.mIndicateAdditionalSidesLabel.Size = new System.Drawing.Size(300, 23);
            this.mIndicateAdditionalSidesLabel.TabIndex = 6;
            this.mIndicateAdditionalSidesLabel.Text = "IndicateAdditionalSides";

            appearance35.BackColor = System.Drawing.Color.Transparent;
            this.mAddTailInformationLabel.Appearance = appearance35;
            this.mAddTailInformationLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mAddTailInformationLabel.Location = new System.Drawing.Point(3, 32);
            this.mAddTailInformationLabel.Name = "mAddTailInformationLabel";
            this.mAddTailInformationLabel.Size = new System.Drawing.Size(300, 23);
            this.mAddTailInformationLabel.TabIndex = 6;
            this.mAddTailInformationLabel.Text = "AddTailInformation";

            this.mTabSevenDescriptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance36.BackColor = System.Drawing.Color.Transparent;
            this.mTabSevenDescriptionLabel.Appearance = appearance36;
            this.mTabSevenDescriptionLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mTabSevenDescriptionLabel.Location = new System.Drawing.Point(3, 3);
            this.mTabSevenDescriptionLabel.Name = "mTabSevenDescriptionLabel";
            this.mTabSevenDescriptionLabel.Size = new System.Drawing.Size(830, 23);
            this.mTabSevenDescriptionLabel.TabIndex = 3;
            this.mTabSevenDescriptionLabel.Text = "MarkingTailInformationGroupDescription";

            this.ultraTabPageControl8.Controls.Add(this.acUltraGroupBox3);
            this.ultraTabPageControl8.Controls.Add(this.acUltraGroupBox2);
            this.ultraTabPageControl8.Controls.Add(this.acUltraGroupBox1);
            this.ultraTabPageControl8.Controls.Add(this.mCutsToScribesGroupBox);
            this.ultraTabPageControl8.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl8.Name = "ultraTabPageControl8";
            this.ultraTabPageControl8.Size = new System.Drawing.Size(853, 501);
            appearance37.BackColor = System.Drawing.Color.Transparent;
            appearance37.BackColor2 = System.Drawing.Color.Transparent;
            this.acUltraGroupBox3.ContentAreaAppearance = appearance37;
            this.acUltraGroupBox3.Controls.Add(this.mDstvLengthOption);
            this.acUltraGroupBox3.Controls.Add(this.acUltraLabel1);
            this.acUltraGroupBox3.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.acUltraGroupBox3.Location = new System.Drawing.Point(8, 264);
            this.acUltraGroupBox3.Name = "acUltraGroupBox3";
            this.acUltraGroupBox3.Size = new System.Drawing.Size(843, 92);
            this.acUltraGroupBox3.TabIndex = 3;
            this.acUltraGroupBox3.Text = "DstvLengthOption";
            this.acUltraGroupBox3.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;

            this.mDstvLengthOption.BindingColumnName = null;
            this.mDstvLengthOption.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mDstvLengthOption.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mDstvLengthOption.Location = new System.Drawing.Point(471, 28);
            this.mDstvLengthOption.Name = "mDstvLengthOption";
            this.mDstvLengthOption.Size = new System.Drawing.Size(262, 20);
            this.mDstvLengthOption.TabIndex = 1;
           
            this.mDstvLengthOption.ValueChanged += new System.EventHandler(this.DstvLengthOption_ValueChanged);
            appearance38.BackColor = System.Drawing.Color.Transparent;
            this.acUltraLabel1.Appearance = appearance38;
            this.acUltraLabel1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.acUltraLabel1.Location = new System.Drawing.Point(7, 23);
            this.acUltraLabel1.Name = "acUltraLabel1";
            this.acUltraLabel1.Size = new System.Drawing.Size(300, 23);
            this.acUltraLabel1.TabIndex = 0;
            this.acUltraLabel1.Text = "DstvLengthOption";

            this.acUltraGroupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance39.BackColor = System.Drawing.Color.Transparent;
            appearance39.BackColor2 = System.Drawing.Color.Transparent;
            this.acUltraGroupBox2.ContentAreaAppearance = appearance39;
            this.acUltraGroupBox2.Controls.Add(this.mSquareHoleandSlotOriginComboEditor);
            this.acUltraGroupBox2.Controls.Add(this.mSquareHoleAndSlotOriginLabel);
            this.acUltraGroupBox2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.acUltraGroupBox2.Location = new System.Drawing.Point(2, 3);
            this.acUltraGroupBox2.Name = "acUltraGroupBox2";
            this.acUltraGroupBox2.Size = new System.Drawing.Size(847, 53);
            this.acUltraGroupBox2.TabIndex = 2;
            this.acUltraGroupBox2.Text = "HolesAndSlots";
            this.acUltraGroupBox2.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;

            this.mSquareHoleandSlotOriginComboEditor.BindingColumnName = null;
            this.mSquareHoleandSlotOriginComboEditor.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mSquareHoleandSlotOriginComboEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mSquareHoleandSlotOriginComboEditor.Location = new System.Drawing.Point(477, 23);
            this.mSquareHoleandSlotOriginComboEditor.Name = "mSquareHoleandSlotOriginComboEditor";
            this.mSquareHoleandSlotOriginComboEditor.Size = new System.Drawing.Size(144, 20);
            this.mSquareHoleandSlotOriginComboEditor.TabIndex = 1;
            this.mSquareHoleandSlotOriginComboEditor.ValueChanged += new System.EventHandler(this.SquareHoleandSlotOriginEditor_ValueChanged);
            appearance40.BackColor = System.Drawing.Color.Transparent;
            this.mSquareHoleAndSlotOriginLabel.Appearance = appearance40;
            this.mSquareHoleAndSlotOriginLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mSquareHoleAndSlotOriginLabel.Location = new System.Drawing.Point(6, 22);
            this.mSquareHoleAndSlotOriginLabel.Name = "mSquareHoleAndSlotOriginLabel";
            this.mSquareHoleAndSlotOriginLabel.Size = new System.Drawing.Size(348, 23);
            this.mSquareHoleAndSlotOriginLabel.TabIndex = 0;
            this.mSquareHoleAndSlotOriginLabel.Text = "SquareHoleandSlotOrigin";

            this.acUltraGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance41.BackColor = System.Drawing.Color.Transparent;
            appearance41.BackColor2 = System.Drawing.Color.Transparent;
            this.acUltraGroupBox1.ContentAreaAppearance = appearance41;
            this.acUltraGroupBox1.Controls.Add(this.mMachineMitreMaxCutAngleEdit);
            this.acUltraGroupBox1.Controls.Add(this.mMachineMitreMaxAngleLabel);
            this.acUltraGroupBox1.Controls.Add(this.mMachineMitreMinCutAngleEdit);
            this.acUltraGroupBox1.Controls.Add(this.mMachineMitreMinAngleLabel);
            this.acUltraGroupBox1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.acUltraGroupBox1.Location = new System.Drawing.Point(2, 178);
            this.acUltraGroupBox1.Name = "acUltraGroupBox1";
            this.acUltraGroupBox1.Size = new System.Drawing.Size(848, 79);
            this.acUltraGroupBox1.TabIndex = 1;
            this.acUltraGroupBox1.Text = "VShapeEndToMitreCutAndMitreScribe";
            this.acUltraGroupBox1.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;

            this.mMachineMitreMaxCutAngleEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance42.TextHAlignAsString = "Left";
            this.mMachineMitreMaxCutAngleEdit.Appearance = appearance42;
            this.mMachineMitreMaxCutAngleEdit.BindingColumnName = "";
            this.mMachineMitreMaxCutAngleEdit.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mMachineMitreMaxCutAngleEdit.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mMachineMitreMaxCutAngleEdit.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mMachineMitreMaxCutAngleEdit.Location = new System.Drawing.Point(477, 50);
            this.mMachineMitreMaxCutAngleEdit.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            this.mMachineMitreMaxCutAngleEdit.MaxValue = 90;
            this.mMachineMitreMaxCutAngleEdit.MinValue = 0;
            this.mMachineMitreMaxCutAngleEdit.Name = "mMachineMitreMaxCutAngleEdit";
            this.mMachineMitreMaxCutAngleEdit.Nullable = true;
            this.mMachineMitreMaxCutAngleEdit.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.mMachineMitreMaxCutAngleEdit.Size = new System.Drawing.Size(364, 20);
            this.mMachineMitreMaxCutAngleEdit.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.mMachineMitreMaxCutAngleEdit.SpinIncrement = 1D;
            this.mMachineMitreMaxCutAngleEdit.TabIndex = 3;
            this.mMachineMitreMaxCutAngleEdit.ValueChanged += new System.EventHandler(this.mMachineMitreCutMaxAngleEdit_ValueChanged);
            this.mMachineMitreMaxCutAngleEdit.AfterExitEditMode += new System.EventHandler(this.mMachineMitreCutMaxAngleEdit_AfterExitEditMode);
            this.mMachineMitreMaxCutAngleEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mMachineMitreCutMaxAngleEdit_KeyDown);

            appearance43.BackColor = System.Drawing.Color.Transparent;
            this.mMachineMitreMaxAngleLabel.Appearance = appearance43;
            this.mMachineMitreMaxAngleLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mMachineMitreMaxAngleLabel.Location = new System.Drawing.Point(6, 47);
            this.mMachineMitreMaxAngleLabel.Name = "mMachineMitreMaxAngleLabel";
            this.mMachineMitreMaxAngleLabel.Size = new System.Drawing.Size(349, 23);
            this.mMachineMitreMaxAngleLabel.TabIndex = 2;
            this.mMachineMitreMaxAngleLabel.Text = "MachineMitreCutMaxAngle";

            this.mMachineMitreMinCutAngleEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance44.TextHAlignAsString = "Left";
            this.mMachineMitreMinCutAngleEdit.Appearance = appearance44;
            this.mMachineMitreMinCutAngleEdit.BindingColumnName = "";
            this.mMachineMitreMinCutAngleEdit.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mMachineMitreMinCutAngleEdit.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mMachineMitreMinCutAngleEdit.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mMachineMitreMinCutAngleEdit.Location = new System.Drawing.Point(477, 24);
            this.mMachineMitreMinCutAngleEdit.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            this.mMachineMitreMinCutAngleEdit.MaxValue = 90;
            this.mMachineMitreMinCutAngleEdit.MinValue = 0;
            this.mMachineMitreMinCutAngleEdit.Name = "mMachineMitreMinCutAngleEdit";
            this.mMachineMitreMinCutAngleEdit.Nullable = true;
            this.mMachineMitreMinCutAngleEdit.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.mMachineMitreMinCutAngleEdit.Size = new System.Drawing.Size(364, 20);
            this.mMachineMitreMinCutAngleEdit.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.mMachineMitreMinCutAngleEdit.SpinIncrement = 1D;
            this.mMachineMitreMinCutAngleEdit.TabIndex = 1;
            this.mMachineMitreMinCutAngleEdit.Value = 80D;
            this.mMachineMitreMinCutAngleEdit.ValueChanged += new System.EventHandler(this.mMachineMitreCutMinAngleEdit_ValueChanged);
            this.mMachineMitreMinCutAngleEdit.AfterExitEditMode += new System.EventHandler(this.mMachineMitreCutMinAngleEdit_AfterExitEditMode);
            this.mMachineMitreMinCutAngleEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mMachineMitreCutMinAngleEdit_KeyDown);

            appearance45.BackColor = System.Drawing.Color.Transparent;
            this.mMachineMitreMinAngleLabel.Appearance = appearance45;
            this.mMachineMitreMinAngleLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mMachineMitreMinAngleLabel.Location = new System.Drawing.Point(6, 21);
            this.mMachineMitreMinAngleLabel.Name = "mMachineMitreMinAngleLabel";
            this.mMachineMitreMinAngleLabel.Size = new System.Drawing.Size(349, 23);
            this.mMachineMitreMinAngleLabel.TabIndex = 0;
            this.mMachineMitreMinAngleLabel.Text = "MachineMitreCutMinAngle";

            this.mCutsToScribesGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance46.BackColor = System.Drawing.Color.Transparent;
            appearance46.BackColor2 = System.Drawing.Color.Transparent;
            this.mCutsToScribesGroupBox.ContentAreaAppearance = appearance46;
            this.mCutsToScribesGroupBox.Controls.Add(this.mDefaultNotchRoundingRadiusEdit);
            this.mCutsToScribesGroupBox.Controls.Add(this.mDrillHolesAtNotchRoundingRadiusCheckBox);
            this.mCutsToScribesGroupBox.Controls.Add(this.mUseDashedScribeLinesCheckBox);
            this.mCutsToScribesGroupBox.Controls.Add(this.mDefaultNotchRoundingRadiusLabel);
            this.mCutsToScribesGroupBox.Controls.Add(this.mDrillHolesAtNotchRoundingRadiusLabel);
            this.mCutsToScribesGroupBox.Controls.Add(this.mUseDashedScribeLinesLabel);
            this.mCutsToScribesGroupBox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mCutsToScribesGroupBox.Location = new System.Drawing.Point(2, 62);
            this.mCutsToScribesGroupBox.Name = "mCutsToScribesGroupBox";
            this.mCutsToScribesGroupBox.Size = new System.Drawing.Size(847, 110);
            this.mCutsToScribesGroupBox.TabIndex = 0;
            this.mCutsToScribesGroupBox.Text = "CutsToScribes";
            this.mCutsToScribesGroupBox.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;

            this.mDefaultNotchRoundingRadiusEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mDefaultNotchRoundingRadiusEdit.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mDefaultNotchRoundingRadiusEdit.DisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            this.mDefaultNotchRoundingRadiusEdit.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mDefaultNotchRoundingRadiusEdit.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.String;
            this.mDefaultNotchRoundingRadiusEdit.InputMask = "&&&&&&&&&& \"";
            this.mDefaultNotchRoundingRadiusEdit.Location = new System.Drawing.Point(477, 80);
            this.mDefaultNotchRoundingRadiusEdit.Name = "mDefaultNotchRoundingRadiusEdit";
            this.mDefaultNotchRoundingRadiusEdit.NonAutoSizeHeight = 22;
            this.mDefaultNotchRoundingRadiusEdit.Size = new System.Drawing.Size(364, 22);
            this.mDefaultNotchRoundingRadiusEdit.TabIndex = 5;
            this.mDefaultNotchRoundingRadiusEdit.Text = " \" \" \" \" \" \"";

            this.mDrillHolesAtNotchRoundingRadiusCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mDrillHolesAtNotchRoundingRadiusCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mDrillHolesAtNotchRoundingRadiusCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mDrillHolesAtNotchRoundingRadiusCheckBox.BindingColumnName = "";
            this.mDrillHolesAtNotchRoundingRadiusCheckBox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mDrillHolesAtNotchRoundingRadiusCheckBox.Location = new System.Drawing.Point(477, 48);
            this.mDrillHolesAtNotchRoundingRadiusCheckBox.Name = "mDrillHolesAtNotchRoundingRadiusCheckBox";
            this.mDrillHolesAtNotchRoundingRadiusCheckBox.Size = new System.Drawing.Size(364, 20);
            this.mDrillHolesAtNotchRoundingRadiusCheckBox.TabIndex = 4;

            this.mUseDashedScribeLinesCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mUseDashedScribeLinesCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mUseDashedScribeLinesCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mUseDashedScribeLinesCheckBox.BindingColumnName = "";
            this.mUseDashedScribeLinesCheckBox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mUseDashedScribeLinesCheckBox.Location = new System.Drawing.Point(477, 22);
            this.mUseDashedScribeLinesCheckBox.Name = "mUseDashedScribeLinesCheckBox";
            this.mUseDashedScribeLinesCheckBox.Size = new System.Drawing.Size(364, 20);
            this.mUseDashedScribeLinesCheckBox.TabIndex = 3;

            appearance47.BackColor = System.Drawing.Color.Transparent;
            this.mDefaultNotchRoundingRadiusLabel.Appearance = appearance47;
            this.mDefaultNotchRoundingRadiusLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mDefaultNotchRoundingRadiusLabel.Location = new System.Drawing.Point(6, 80);
            this.mDefaultNotchRoundingRadiusLabel.Name = "mDefaultNotchRoundingRadiusLabel";
            this.mDefaultNotchRoundingRadiusLabel.Size = new System.Drawing.Size(349, 23);
            this.mDefaultNotchRoundingRadiusLabel.TabIndex = 2;
            this.mDefaultNotchRoundingRadiusLabel.Text = "DefaultNotchRoundingRadius";

            appearance48.BackColor = System.Drawing.Color.Transparent;
            this.mDrillHolesAtNotchRoundingRadiusLabel.Appearance = appearance48;
            this.mDrillHolesAtNotchRoundingRadiusLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mDrillHolesAtNotchRoundingRadiusLabel.Location = new System.Drawing.Point(6, 51);
            this.mDrillHolesAtNotchRoundingRadiusLabel.Name = "mDrillHolesAtNotchRoundingRadiusLabel";
            this.mDrillHolesAtNotchRoundingRadiusLabel.Size = new System.Drawing.Size(349, 23);
            this.mDrillHolesAtNotchRoundingRadiusLabel.TabIndex = 1;
            this.mDrillHolesAtNotchRoundingRadiusLabel.Text = "DrillHolesAtNotchRoundingRadius";
            this.mDrillHolesAtNotchRoundingRadiusLabel.Click += new System.EventHandler(this.mDrillHolesAtNotchRoundingRadiusLabel_Click);

            appearance49.BackColor = System.Drawing.Color.Transparent;
            this.mUseDashedScribeLinesLabel.Appearance = appearance49;
            this.mUseDashedScribeLinesLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mUseDashedScribeLinesLabel.Location = new System.Drawing.Point(6, 22);
            this.mUseDashedScribeLinesLabel.Name = "mUseDashedScribeLinesLabel";
            this.mUseDashedScribeLinesLabel.Size = new System.Drawing.Size(349, 23);
            this.mUseDashedScribeLinesLabel.TabIndex = 0;
            this.mUseDashedScribeLinesLabel.Text = "UseDashedScribeLines";

            this.ultraTabPageControl9.Controls.Add(this.mStampsGroupBox);
            this.ultraTabPageControl9.Controls.Add(this.NamingAndNumbering);
            this.ultraTabPageControl9.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl9.Name = "ultraTabPageControl9";
            this.ultraTabPageControl9.Size = new System.Drawing.Size(853, 501);

            this.mStampsGroupBox.Controls.Add(this.acUltraGrid1);
            this.mStampsGroupBox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mStampsGroupBox.Location = new System.Drawing.Point(11, 172);
            this.mStampsGroupBox.Name = "mStampsGroupBox";
            this.mStampsGroupBox.Size = new System.Drawing.Size(802, 254);
            this.mStampsGroupBox.TabIndex = 1;
            this.mStampsGroupBox.Text = "Stamps";
            this.mStampsGroupBox.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;

            this.acUltraGrid1.AllowRightClickRowSelection = true;
            this.acUltraGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.acUltraGrid1.BindingColumnName = null;
            this.acUltraGrid1.DataSource = this.mStampingOptionsDataSource;
            appearance50.BackColor = System.Drawing.Color.White;
            this.acUltraGrid1.DisplayLayout.Appearance = appearance50;
            this.acUltraGrid1.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Width = 194;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.Width = 194;
            ultraGridColumn3.Header.VisiblePosition = 2;
            ultraGridColumn3.Width = 194;
            ultraGridColumn4.Header.VisiblePosition = 3;
            ultraGridColumn4.Width = 205;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4});
            this.acUltraGrid1.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.acUltraGrid1.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.acUltraGrid1.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance51.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance51.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance51.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance51.BorderColor = System.Drawing.SystemColors.Window;
            this.acUltraGrid1.DisplayLayout.GroupByBox.Appearance = appearance51;
            appearance52.ForeColor = System.Drawing.SystemColors.GrayText;
            this.acUltraGrid1.DisplayLayout.GroupByBox.BandLabelAppearance = appearance52;
            this.acUltraGrid1.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance53.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance53.BackColor2 = System.Drawing.SystemColors.Control;
            appearance53.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance53.ForeColor = System.Drawing.SystemColors.GrayText;
            this.acUltraGrid1.DisplayLayout.GroupByBox.PromptAppearance = appearance53;
            this.acUltraGrid1.DisplayLayout.MaxColScrollRegions = 1;
            this.acUltraGrid1.DisplayLayout.MaxRowScrollRegions = 1;
            appearance54.BackColor = System.Drawing.SystemColors.Window;
            appearance54.ForeColor = System.Drawing.SystemColors.ControlText;
            this.acUltraGrid1.DisplayLayout.Override.ActiveCellAppearance = appearance54;
        }
    }
}
