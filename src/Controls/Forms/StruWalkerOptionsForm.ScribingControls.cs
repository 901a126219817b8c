/*
 * Sets up part of the options form's designer layout: it styles the excluded-welds grid and
 * defines its three data-source columns, then places labels, combo editors, masked edits and check
 * boxes on two tab pages.
 */
namespace TALLENEX.Applications.StruWalker.Controls.Forms
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Drawing;

    using TALLENEX.Shared.Controls;
    using TALLENEX.Shared.Controls.Forms;


    using TALLENEX.Shared.ModelObjects;

    using TALLENEX.Shared.DatabaseAccess;


    using TALLENEX.Shared.Utility;

    using Infragistics.Win;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinGrid;
    using Infragistics.Win.UltraWinDataSource;

    #region Public Class

    /// <summary>
    /// Summary description for StruWalkerOptionsForm.
    /// </summary>
    public partial class StruWalkerOptionsForm : BaseFormLite
    {
        #region InitializeComponent Extended
        /// <summary>
        /// Every control field used here must already be non-null. appearance9 and appearance10 are
        /// each assigned to two grid roles, so changing either one restyles both.
        /// </summary>
        private void InitializeComponentPart4()
        {
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook1 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn3 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("WeldType");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn4 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Size");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn5 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Exclude");
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            appearance9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(205)))), ((int)(((byte)(78)))));
            appearance9.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(246)))), ((int)(((byte)(117)))));
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance9.FontData.Name = "Segoe UI";
            appearance9.FontData.SizeInPoints = 8.25F;
            appearance9.ForeColor = System.Drawing.Color.Black;
            mExcludedWeldsGrid.DisplayLayout.Override.ActiveCellColumnHeaderAppearance = appearance9;
            appearance10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(205)))), ((int)(((byte)(78)))));
            appearance10.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(246)))), ((int)(((byte)(117)))));
            appearance10.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            mExcludedWeldsGrid.DisplayLayout.Override.ActiveCellRowSelectorAppearance = appearance10;
            mExcludedWeldsGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            mExcludedWeldsGrid.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
            mExcludedWeldsGrid.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            mExcludedWeldsGrid.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            mExcludedWeldsGrid.DisplayLayout.Override.AllowRowSummaries = Infragistics.Win.UltraWinGrid.AllowRowSummaries.False;
            mExcludedWeldsGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            mExcludedWeldsGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Solid;
            mExcludedWeldsGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            mExcludedWeldsGrid.DisplayLayout.Override.CardAreaAppearance = appearance11;
            appearance12.BorderColor = System.Drawing.Color.Silver;
            appearance12.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            mExcludedWeldsGrid.DisplayLayout.Override.CellAppearance = appearance12;
            mExcludedWeldsGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            mExcludedWeldsGrid.DisplayLayout.Override.CellPadding = 0;
            appearance13.BackColor = System.Drawing.SystemColors.Control;
            appearance13.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance13.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance13.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance13.BorderColor = System.Drawing.SystemColors.Window;
            mExcludedWeldsGrid.DisplayLayout.Override.GroupByRowAppearance = appearance13;
            appearance14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            appearance14.FontData.Name = "Segoe UI";
            appearance14.FontData.SizeInPoints = 8.25F;
            appearance14.ForeColor = System.Drawing.Color.Black;
            mExcludedWeldsGrid.DisplayLayout.Override.HeaderAppearance = appearance14;
            mExcludedWeldsGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            mExcludedWeldsGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.Standard;
            mExcludedWeldsGrid.DisplayLayout.Override.HotTrackHeaderAppearance = appearance9;
            mExcludedWeldsGrid.DisplayLayout.Override.HotTrackRowSelectorAppearance = appearance10;
            appearance15.BackColor = System.Drawing.SystemColors.Window;
            appearance15.BorderColor = System.Drawing.Color.Silver;
            mExcludedWeldsGrid.DisplayLayout.Override.RowAppearance = appearance15;
            appearance16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            mExcludedWeldsGrid.DisplayLayout.Override.RowSelectorAppearance = appearance16;
            mExcludedWeldsGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            mExcludedWeldsGrid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            mExcludedWeldsGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            appearance17.BackColor = System.Drawing.SystemColors.ControlLight;
            mExcludedWeldsGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance17;
            appearance18.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            appearance18.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(165)))), ((int)(((byte)(211)))));
            scrollBarLook1.Appearance = appearance18;
            appearance19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            appearance19.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            appearance19.BackColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(215)))), ((int)(((byte)(255)))));
            scrollBarLook1.ButtonAppearance = appearance19;
            appearance20.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            appearance20.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            appearance20.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(165)))), ((int)(((byte)(211)))));
            scrollBarLook1.ThumbAppearance = appearance20;
            appearance21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(205)))), ((int)(((byte)(255)))));
            appearance21.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(205)))), ((int)(((byte)(255)))));
            scrollBarLook1.TrackAppearance = appearance21;
            scrollBarLook1.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2007;
            mExcludedWeldsGrid.DisplayLayout.ScrollBarLook = scrollBarLook1;
            mExcludedWeldsGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            mExcludedWeldsGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            mExcludedWeldsGrid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControlOnLastCell;
            mExcludedWeldsGrid.EnableEventHandlers = true;
            mExcludedWeldsGrid.ExcludeColumns = null;
            mExcludedWeldsGrid.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            mExcludedWeldsGrid.GridAutoResize = false;
            mExcludedWeldsGrid.GridTranslate = true;
            mExcludedWeldsGrid.InchesDisplayStyle = TALLENEX.Shared.Utility.InchDisplayStyle.AsFormattedText;
            mExcludedWeldsGrid.Location = new System.Drawing.Point(3, 104);
            mExcludedWeldsGrid.Name = "mExcludedWeldsGrid";
            mExcludedWeldsGrid.Size = new System.Drawing.Size(839, 216);
            mExcludedWeldsGrid.TabIndex = 0;
            mExcludedWeldsGrid.Text = "acUltraGrid1";


            ultraDataColumn3.AllowDBNull = Infragistics.Win.DefaultableBoolean.False;
            ultraDataColumn4.AllowDBNull = Infragistics.Win.DefaultableBoolean.False;
            ultraDataColumn4.DataType = typeof(double);
            ultraDataColumn4.DefaultValue = 0.0;
            ultraDataColumn5.AllowDBNull = Infragistics.Win.DefaultableBoolean.False;
            ultraDataColumn5.DataType = typeof(bool);
            ultraDataColumn5.DefaultValue = false;
            mExcludeWeldsDataSource.Band.Columns.AddRange(new object[] {
            ultraDataColumn3,
            ultraDataColumn4,
            ultraDataColumn5});



            //
            // mExcludeAllSiteOrShopWeldsLabel
            //
            appearance22.BackColor = System.Drawing.Color.Transparent;
            mExcludeAllSiteOrShopWeldsLabel.Appearance = appearance22;
            mExcludeAllSiteOrShopWeldsLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            mExcludeAllSiteOrShopWeldsLabel.Location = new System.Drawing.Point(6, 51);
            mExcludeAllSiteOrShopWeldsLabel.Name = "mExcludeAllSiteOrShopWeldsLabel";
            mExcludeAllSiteOrShopWeldsLabel.Size = new System.Drawing.Size(300, 23);
            mExcludeAllSiteOrShopWeldsLabel.TabIndex = 0;
            mExcludeAllSiteOrShopWeldsLabel.Text = "ExcludeAllSiteOrShopWelds";
            //
            // mWeldTextMarkBlockLabel
            //
            appearance23.BackColor = System.Drawing.Color.Transparent;
            mWeldTextMarkBlockLabel.Appearance = appearance23;
            mWeldTextMarkBlockLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            mWeldTextMarkBlockLabel.Location = new System.Drawing.Point(2, 475);
            mWeldTextMarkBlockLabel.Name = "mWeldTextMarkBlockLabel";
            mWeldTextMarkBlockLabel.Size = new System.Drawing.Size(300, 23);
            mWeldTextMarkBlockLabel.TabIndex = 0;
            mWeldTextMarkBlockLabel.Text = "WeldTextMarkBlock";
            mWeldTextMarkBlockLabel.Visible = false;
            //
            // ultraTabPageControl5
            //
            ultraTabPageControl5.AutoScroll = true;
            ultraTabPageControl5.Controls.Add(mExtendedScribingComboEditor);
            ultraTabPageControl5.Controls.Add(mPlateCentrelineLengthMaskedEdit);
            ultraTabPageControl5.Controls.Add(mScribinglineSpacelengthMaskedEdit);
            ultraTabPageControl5.Controls.Add(mScribinglineLinelengthMaskedEdit);
            ultraTabPageControl5.Controls.Add(mScribinglineMinLengthMaskedEdit);
            ultraTabPageControl5.Controls.Add(mCountermarkerLengthMaskedEdit);
            ultraTabPageControl5.Controls.Add(mOtherCentrelineLengthMaskedEdit);
            ultraTabPageControl5.Controls.Add(mExtendedScribingCheckBox);
            ultraTabPageControl5.Controls.Add(mMarksBlindMiddleCheckBox);
            ultraTabPageControl5.Controls.Add(mLayoutSIForTextCheckBox);
            ultraTabPageControl5.Controls.Add(mMarkUBacksideCheckBox);
            ultraTabPageControl5.Controls.Add(mLayoutScribeMarkBlockComboEditor);
            ultraTabPageControl5.Controls.Add(mLayoutTextMarkBlockComboEditor);
            ultraTabPageControl5.Controls.Add(mExtendedScribingLabel);
            ultraTabPageControl5.Controls.Add(mMarksBlindMiddleLabel);
            ultraTabPageControl5.Controls.Add(mMarksUBacksideLabel);
            ultraTabPageControl5.Controls.Add(mScribinglineSpacelengthLabel);
            ultraTabPageControl5.Controls.Add(mScribinglineLinelengthLabel);
            ultraTabPageControl5.Controls.Add(mScribinglineMinLengthLabel);
            ultraTabPageControl5.Controls.Add(mCountermarkerLengthLabel);
            ultraTabPageControl5.Controls.Add(mOthersCentrelineLengthLabel);
            ultraTabPageControl5.Controls.Add(mPlateCentrelineLengthLabel);
            ultraTabPageControl5.Controls.Add(mLayoutScribeMarkBlockLabel);
            ultraTabPageControl5.Controls.Add(mLayoutTextMarkBlockLabel);
            ultraTabPageControl5.Controls.Add(mLayoutSIForTextLabel);
            ultraTabPageControl5.Controls.Add(mTabFiveDescriptionLabel);
            ultraTabPageControl5.Location = new System.Drawing.Point(-10000, -10000);
            ultraTabPageControl5.Name = "ultraTabPageControl5";
            ultraTabPageControl5.Size = new System.Drawing.Size(853, 501);
            // 
            // mExtendedScribingComboEditor
            // 
            this.mExtendedScribingComboEditor.BindingColumnName = null;
            this.mExtendedScribingComboEditor.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mExtendedScribingComboEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mExtendedScribingComboEditor.Location = new System.Drawing.Point(486, 320);
            this.mExtendedScribingComboEditor.Name = "mExtendedScribingComboEditor";
            this.mExtendedScribingComboEditor.Size = new System.Drawing.Size(365, 20);
            this.mExtendedScribingComboEditor.TabIndex = 11;
            // 
            // mPlateCentrelineLengthMaskedEdit
            // 
            this.mPlateCentrelineLengthMaskedEdit.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mPlateCentrelineLengthMaskedEdit.DataMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this.mPlateCentrelineLengthMaskedEdit.DisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            this.mPlateCentrelineLengthMaskedEdit.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mPlateCentrelineLengthMaskedEdit.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.Integer;
            this.mPlateCentrelineLengthMaskedEdit.InputMask = "nnnnnnn mm";
            this.mPlateCentrelineLengthMaskedEdit.Location = new System.Drawing.Point(486, 86);
            this.mPlateCentrelineLengthMaskedEdit.Name = "mPlateCentrelineLengthMaskedEdit";
            this.mPlateCentrelineLengthMaskedEdit.NonAutoSizeHeight = 22;
            this.mPlateCentrelineLengthMaskedEdit.Size = new System.Drawing.Size(363, 22);
            this.mPlateCentrelineLengthMaskedEdit.TabIndex = ImperialCharacterLength;
            // 
            // mScribinglineSpacelengthMaskedEdit
            // 
            this.mScribinglineSpacelengthMaskedEdit.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mScribinglineSpacelengthMaskedEdit.DisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            this.mScribinglineSpacelengthMaskedEdit.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mScribinglineSpacelengthMaskedEdit.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.Integer;
            this.mScribinglineSpacelengthMaskedEdit.InputMask = "&&&&&&&&&& \"";
            this.mScribinglineSpacelengthMaskedEdit.Location = new System.Drawing.Point(486, 231);
            this.mScribinglineSpacelengthMaskedEdit.Name = "mScribinglineSpacelengthMaskedEdit";
            this.mScribinglineSpacelengthMaskedEdit.NonAutoSizeHeight = 22;
            this.mScribinglineSpacelengthMaskedEdit.Size = new System.Drawing.Size(363, 22);
            this.mScribinglineSpacelengthMaskedEdit.TabIndex = ImperialCharacterLength;
            this.mScribinglineSpacelengthMaskedEdit.Text = " \" \" \" \" \" \"";
            // 
            // mScribinglineLinelengthMaskedEdit
            // 
            this.mScribinglineLinelengthMaskedEdit.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mScribinglineLinelengthMaskedEdit.DisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            this.mScribinglineLinelengthMaskedEdit.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mScribinglineLinelengthMaskedEdit.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.Integer;
            this.mScribinglineLinelengthMaskedEdit.InputMask = "&&&&&&&&&& \"";
            this.mScribinglineLinelengthMaskedEdit.Location = new System.Drawing.Point(486, 202);
            this.mScribinglineLinelengthMaskedEdit.Name = "mScribinglineLinelengthMaskedEdit";
            this.mScribinglineLinelengthMaskedEdit.NonAutoSizeHeight = 22;
            this.mScribinglineLinelengthMaskedEdit.Size = new System.Drawing.Size(363, 22);
            this.mScribinglineLinelengthMaskedEdit.TabIndex = ImperialCharacterLength;
            this.mScribinglineLinelengthMaskedEdit.Text = " \" \" \" \" \" \"";
            // 
            // mScribinglineMinLengthMaskedEdit
            // 
            this.mScribinglineMinLengthMaskedEdit.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mScribinglineMinLengthMaskedEdit.DisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            this.mScribinglineMinLengthMaskedEdit.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mScribinglineMinLengthMaskedEdit.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.Integer;
            this.mScribinglineMinLengthMaskedEdit.InputMask = "&&&&&&&&&& \"";
            this.mScribinglineMinLengthMaskedEdit.Location = new System.Drawing.Point(486, 173);
            this.mScribinglineMinLengthMaskedEdit.Name = "mScribinglineMinLengthMaskedEdit";
            this.mScribinglineMinLengthMaskedEdit.NonAutoSizeHeight = 22;
            this.mScribinglineMinLengthMaskedEdit.Size = new System.Drawing.Size(363, 22);
            this.mScribinglineMinLengthMaskedEdit.TabIndex = ImperialCharacterLength;
            this.mScribinglineMinLengthMaskedEdit.Text = " \" \" \" \" \" \"";
            // 
            // mCountermarkerLengthMaskedEdit
            // 
            this.mCountermarkerLengthMaskedEdit.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mCountermarkerLengthMaskedEdit.DisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            this.mCountermarkerLengthMaskedEdit.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mCountermarkerLengthMaskedEdit.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.Integer;
            this.mCountermarkerLengthMaskedEdit.InputMask = "&&&&&&&&&& \"";
            this.mCountermarkerLengthMaskedEdit.Location = new System.Drawing.Point(486, 144);
            this.mCountermarkerLengthMaskedEdit.Name = "mCountermarkerLengthMaskedEdit";
            this.mCountermarkerLengthMaskedEdit.NonAutoSizeHeight = 22;
            this.mCountermarkerLengthMaskedEdit.Size = new System.Drawing.Size(363, 22);
            this.mCountermarkerLengthMaskedEdit.TabIndex = ImperialCharacterLength;
            this.mCountermarkerLengthMaskedEdit.Text = " \" \" \" \" \" \"";
            // 
            // mOtherCentrelineLengthMaskedEdit
            // 
            this.mOtherCentrelineLengthMaskedEdit.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mOtherCentrelineLengthMaskedEdit.DisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            this.mOtherCentrelineLengthMaskedEdit.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mOtherCentrelineLengthMaskedEdit.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.Integer;
            this.mOtherCentrelineLengthMaskedEdit.InputMask = "&&&&&&&&&& \"";
            this.mOtherCentrelineLengthMaskedEdit.Location = new System.Drawing.Point(486, 115);
            this.mOtherCentrelineLengthMaskedEdit.Name = "mOtherCentrelineLengthMaskedEdit";
            this.mOtherCentrelineLengthMaskedEdit.NonAutoSizeHeight = 22;
            this.mOtherCentrelineLengthMaskedEdit.Size = new System.Drawing.Size(363, 22);
            this.mOtherCentrelineLengthMaskedEdit.TabIndex = ImperialCharacterLength;
            this.mOtherCentrelineLengthMaskedEdit.Text = " \" \" \" \" \" \"";
            // 
            // mExtendedScribingCheckBox
            // 
            this.mExtendedScribingCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mExtendedScribingCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mExtendedScribingCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mExtendedScribingCheckBox.BindingColumnName = "";
            this.mExtendedScribingCheckBox.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.mExtendedScribingCheckBox.Location = new System.Drawing.Point(388, 469);
            this.mExtendedScribingCheckBox.Name = "mExtendedScribingCheckBox";
            this.mExtendedScribingCheckBox.Size = new System.Drawing.Size(364, 20);
            this.mExtendedScribingCheckBox.TabIndex = 7;
            this.mExtendedScribingCheckBox.Visible = false;
            // 
            // mMarksBlindMiddleCheckBox
            // 
            this.mMarksBlindMiddleCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mMarksBlindMiddleCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mMarksBlindMiddleCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mMarksBlindMiddleCheckBox.BindingColumnName = "";
            this.mMarksBlindMiddleCheckBox.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.mMarksBlindMiddleCheckBox.Location = new System.Drawing.Point(486, 292);
            this.mMarksBlindMiddleCheckBox.Name = "mMarksBlindMiddleCheckBox";
            this.mMarksBlindMiddleCheckBox.Size = new System.Drawing.Size(364, 20);
            this.mMarksBlindMiddleCheckBox.TabIndex = 7;
            // 
            // mLayoutSIForTextCheckBox
            // 
            this.mLayoutSIForTextCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mLayoutSIForTextCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mLayoutSIForTextCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mLayoutSIForTextCheckBox.BindingColumnName = "";
            this.mLayoutSIForTextCheckBox.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.mLayoutSIForTextCheckBox.Location = new System.Drawing.Point(486, 32);
            this.mLayoutSIForTextCheckBox.Name = "mLayoutSIForTextCheckBox";
            this.mLayoutSIForTextCheckBox.Size = new System.Drawing.Size(365, 20);
            this.mLayoutSIForTextCheckBox.TabIndex = 7;
            // 
            // mMarkUBacksideCheckBox
            // 
            this.mMarkUBacksideCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mMarkUBacksideCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mMarkUBacksideCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mMarkUBacksideCheckBox.BindingColumnName = "";
            this.mMarkUBacksideCheckBox.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.mMarkUBacksideCheckBox.Location = new System.Drawing.Point(486, 264);
            this.mMarkUBacksideCheckBox.Name = "mMarkUBacksideCheckBox";
            this.mMarkUBacksideCheckBox.Size = new System.Drawing.Size(363, 20);
            this.mMarkUBacksideCheckBox.TabIndex = 7;
            // 
            // mLayoutScribeMarkBlockComboEditor
            // 
            this.mLayoutScribeMarkBlockComboEditor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mLayoutScribeMarkBlockComboEditor.BindingColumnName = null;
            this.mLayoutScribeMarkBlockComboEditor.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mLayoutScribeMarkBlockComboEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mLayoutScribeMarkBlockComboEditor.Location = new System.Drawing.Point(486, 61);
            this.mLayoutScribeMarkBlockComboEditor.Name = "mLayoutScribeMarkBlockComboEditor";
            this.mLayoutScribeMarkBlockComboEditor.Size = new System.Drawing.Size(363, 20);
            this.mLayoutScribeMarkBlockComboEditor.TabIndex = 5;
            // 
            // mLayoutTextMarkBlockComboEditor
            // 
            this.mLayoutTextMarkBlockComboEditor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mLayoutTextMarkBlockComboEditor.BindingColumnName = null;
            this.mLayoutTextMarkBlockComboEditor.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mLayoutTextMarkBlockComboEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mLayoutTextMarkBlockComboEditor.Location = new System.Drawing.Point(389, 443);
            this.mLayoutTextMarkBlockComboEditor.Name = "mLayoutTextMarkBlockComboEditor";
            this.mLayoutTextMarkBlockComboEditor.Size = new System.Drawing.Size(363, 20);
            this.mLayoutTextMarkBlockComboEditor.TabIndex = 6;
            this.mLayoutTextMarkBlockComboEditor.Visible = false;
            // 
            // mExtendedScribingLabel
            // 
            appearance24.BackColor = System.Drawing.Color.Transparent;
            this.mExtendedScribingLabel.Appearance = appearance24;
            this.mExtendedScribingLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.mExtendedScribingLabel.Location = new System.Drawing.Point(3, 322);
            this.mExtendedScribingLabel.Name = "mExtendedScribingLabel";
            this.mExtendedScribingLabel.Size = new System.Drawing.Size(300, 23);
            this.mExtendedScribingLabel.TabIndex = 3;
            this.mExtendedScribingLabel.Text = "ExtendedScribing";
            // 
            // mMarksBlindMiddleLabel
            // 
            appearance25.BackColor = System.Drawing.Color.Transparent;
            this.mMarksBlindMiddleLabel.Appearance = appearance25;
            this.mMarksBlindMiddleLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.mMarksBlindMiddleLabel.Location = new System.Drawing.Point(4, 293);
            this.mMarksBlindMiddleLabel.Name = "mMarksBlindMiddleLabel";
            this.mMarksBlindMiddleLabel.Size = new System.Drawing.Size(299, 23);
            this.mMarksBlindMiddleLabel.TabIndex = 3;
            this.mMarksBlindMiddleLabel.Text = "MarksBlindMiddle";
            // 
            // mMarksUBacksideLabel
            // 
            appearance26.BackColor = System.Drawing.Color.Transparent;
            this.mMarksUBacksideLabel.Appearance = appearance26;
            this.mMarksUBacksideLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.mMarksUBacksideLabel.Location = new System.Drawing.Point(3, 264);
            this.mMarksUBacksideLabel.Name = "mMarksUBacksideLabel";
            this.mMarksUBacksideLabel.Size = new System.Drawing.Size(300, 23);
            this.mMarksUBacksideLabel.TabIndex = 3;
            this.mMarksUBacksideLabel.Text = "MarksUBackside";
            // 
            // mScribinglineSpacelengthLabel
            // 
            appearance27.BackColor = System.Drawing.Color.Transparent;
            this.mScribinglineSpacelengthLabel.Appearance = appearance27;
            this.mScribinglineSpacelengthLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.mScribinglineSpacelengthLabel.Location = new System.Drawing.Point(3, 235);
            this.mScribinglineSpacelengthLabel.Name = "mScribinglineSpacelengthLabel";
            this.mScribinglineSpacelengthLabel.Size = new System.Drawing.Size(300, 23);
            this.mScribinglineSpacelengthLabel.TabIndex = 3;
            this.mScribinglineSpacelengthLabel.Text = "ScribinglineSpacelength";
            // 
            // mScribinglineLinelengthLabel
            // 
            appearance28.BackColor = System.Drawing.Color.Transparent;
            this.mScribinglineLinelengthLabel.Appearance = appearance28;
            this.mScribinglineLinelengthLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.mScribinglineLinelengthLabel.Location = new System.Drawing.Point(3, 206);
            this.mScribinglineLinelengthLabel.Name = "mScribinglineLinelengthLabel";
            this.mScribinglineLinelengthLabel.Size = new System.Drawing.Size(300, 23);
            this.mScribinglineLinelengthLabel.TabIndex = 3;
            this.mScribinglineLinelengthLabel.Text = "ScribinglineLinelength";
            // 
            // mScribinglineMinLengthLabel
            // 
            appearance29.BackColor = System.Drawing.Color.Transparent;
            this.mScribinglineMinLengthLabel.Appearance = appearance29;
            this.mScribinglineMinLengthLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.mScribinglineMinLengthLabel.Location = new System.Drawing.Point(3, 177);
            this.mScribinglineMinLengthLabel.Name = "mScribinglineMinLengthLabel";
            this.mScribinglineMinLengthLabel.Size = new System.Drawing.Size(300, 23);
            this.mScribinglineMinLengthLabel.TabIndex = 3;
            this.mScribinglineMinLengthLabel.Text = "ScribinglineMinLength";
            // 
            // mCountermarkerLengthLabel
            // 
            appearance30.BackColor = System.Drawing.Color.Transparent;
            this.mCountermarkerLengthLabel.Appearance = appearance30;
            this.mCountermarkerLengthLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.mCountermarkerLengthLabel.Location = new System.Drawing.Point(3, 148);
            this.mCountermarkerLengthLabel.Name = "mCountermarkerLengthLabel";
            this.mCountermarkerLengthLabel.Size = new System.Drawing.Size(300, 23);
            this.mCountermarkerLengthLabel.TabIndex = 3;
            this.mCountermarkerLengthLabel.Text = "CountermarkerLength";
            // 
            // mOthersCentrelineLengthLabel
            // 
            appearance31.BackColor = System.Drawing.Color.Transparent;
            this.mOthersCentrelineLengthLabel.Appearance = appearance31;
            this.mOthersCentrelineLengthLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.mOthersCentrelineLengthLabel.Location = new System.Drawing.Point(3, 119);
            this.mOthersCentrelineLengthLabel.Name = "mOthersCentrelineLengthLabel";
            this.mOthersCentrelineLengthLabel.Size = new System.Drawing.Size(300, 23);
            this.mOthersCentrelineLengthLabel.TabIndex = 3;
            this.mOthersCentrelineLengthLabel.Text = "OthersCentrelineLength";
            // 
            // mPlateCentrelineLengthLabel
            // 
            appearance32.BackColor = System.Drawing.Color.Transparent;
            this.mPlateCentrelineLengthLabel.Appearance = appearance32;
            this.mPlateCentrelineLengthLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.mPlateCentrelineLengthLabel.Location = new System.Drawing.Point(3, 90);
            this.mPlateCentrelineLengthLabel.Name = "mPlateCentrelineLengthLabel";
            this.mPlateCentrelineLengthLabel.Size = new System.Drawing.Size(300, 23);
            this.mPlateCentrelineLengthLabel.TabIndex = 3;
            this.mPlateCentrelineLengthLabel.Text = "PlateCentrelineLength";
            // 
            // mLayoutScribeMarkBlockLabel
            // 
            appearance33.BackColor = System.Drawing.Color.Transparent;
            this.mLayoutScribeMarkBlockLabel.Appearance = appearance33;
            this.mLayoutScribeMarkBlockLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.mLayoutScribeMarkBlockLabel.Location = new System.Drawing.Point(3, 61);
            this.mLayoutScribeMarkBlockLabel.Name = "mLayoutScribeMarkBlockLabel";
            this.mLayoutScribeMarkBlockLabel.Size = new System.Drawing.Size(300, 23);
            this.mLayoutScribeMarkBlockLabel.TabIndex = 3;
            this.mLayoutScribeMarkBlockLabel.Text = "LayoutScribeMarkBlock";
            // 
            // mLayoutTextMarkBlockLabel
            // 
            appearance34.BackColor = System.Drawing.Color.Transparent;
            this.mLayoutTextMarkBlockLabel.Appearance = appearance34;
            this.mLayoutTextMarkBlockLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.mLayoutTextMarkBlockLabel.Location = new System.Drawing.Point(4, 404);
            this.mLayoutTextMarkBlockLabel.Name = "mLayoutTextMarkBlockLabel";
            this.mLayoutTextMarkBlockLabel.Size = new System.Drawing.Size(300, 23);
            this.mLayoutTextMarkBlockLabel.TabIndex = 4;
            this.mLayoutTextMarkBlockLabel.Text = "LayoutTextMarkBlock";
            this.mLayoutTextMarkBlockLabel.Visible = false;
            // 
            // mLayoutSIForTextLabel
            // 
            appearance35.BackColor = System.Drawing.Color.Transparent;
            this.mLayoutSIForTextLabel.Appearance = appearance35;
            this.mLayoutSIForTextLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.mLayoutSIForTextLabel.Location = new System.Drawing.Point(3, 32);
            this.mLayoutSIForTextLabel.Name = "mLayoutSIForTextLabel";
            this.mLayoutSIForTextLabel.Size = new System.Drawing.Size(300, 23);
            this.mLayoutSIForTextLabel.TabIndex = 4;
            this.mLayoutSIForTextLabel.Text = "LayoutSIForText";
            // 
            // mTabFiveDescriptionLabel
            // 
            this.mTabFiveDescriptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            appearance36.BackColor = System.Drawing.Color.Transparent;
            this.mTabFiveDescriptionLabel.Appearance = appearance36;
            this.mTabFiveDescriptionLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.mTabFiveDescriptionLabel.Location = new System.Drawing.Point(3, 3);
            this.mTabFiveDescriptionLabel.Name = "mTabFiveDescriptionLabel";
            this.mTabFiveDescriptionLabel.Size = new System.Drawing.Size(847, 23);
            this.mTabFiveDescriptionLabel.TabIndex = 2;
            this.mTabFiveDescriptionLabel.Text = "LayoutMarkingOptionsGroupDescription";


            // 
            // ultraTabPageControl6
            // 
            ultraTabPageControl6.Controls.Add(mToolSafetyMarginMaskedEdit);
            ultraTabPageControl6.Controls.Add(mToolDiameterMaskedEdit);
            ultraTabPageControl6.Controls.Add(mPreferredTextHeightMaskedEdit);
            ultraTabPageControl6.Controls.Add(mMinimumTextHeightMaskedEdit);
            ultraTabPageControl6.Controls.Add(mMinimumHoleDistanceMaskedEdit);
            ultraTabPageControl6.Controls.Add(mMinimumEdgeDistanceMaskedEdit);
            ultraTabPageControl6.Controls.Add(mToolSafetyMarginLabel);
            ultraTabPageControl6.Controls.Add(mToolDiamterLabel);
            ultraTabPageControl6.Controls.Add(mPreferredTextHeightLabel);
            ultraTabPageControl6.Controls.Add(mMinimumTextHeightLabel);
            ultraTabPageControl6.Controls.Add(mMinimumHoleDistanceLabel);
            ultraTabPageControl6.Controls.Add(mMinimumEdgeDistanceLabel);
            ultraTabPageControl6.Controls.Add(mTabSixDescriptionLabel);
            ultraTabPageControl6.Location = new System.Drawing.Point(-10000, -10000);
            ultraTabPageControl6.Name = "ultraTabPageControl6";
            ultraTabPageControl6.Size = new System.Drawing.Size(853, 501);
            // 
            // mToolSafetyMarginMaskedEdit
            // 
            this.mToolSafetyMarginMaskedEdit.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mToolSafetyMarginMaskedEdit.DisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            this.mToolSafetyMarginMaskedEdit.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mToolSafetyMarginMaskedEdit.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.Integer;
            this.mToolSafetyMarginMaskedEdit.InputMask = "&&&&&&&&&& \"";
            this.mToolSafetyMarginMaskedEdit.Location = new System.Drawing.Point(486, 173);
            this.mToolSafetyMarginMaskedEdit.Name = "mToolSafetyMarginMaskedEdit";
            this.mToolSafetyMarginMaskedEdit.NonAutoSizeHeight = 22;
            this.mToolSafetyMarginMaskedEdit.Size = new System.Drawing.Size(364, 22);
            this.mToolSafetyMarginMaskedEdit.TabIndex = 11;
            this.mToolSafetyMarginMaskedEdit.Text = " \" \" \" \" \" \"";
            // 
            // mToolDiameterMaskedEdit
            // 
            this.mToolDiameterMaskedEdit.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mToolDiameterMaskedEdit.DisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            this.mToolDiameterMaskedEdit.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mToolDiameterMaskedEdit.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.Integer;
            this.mToolDiameterMaskedEdit.InputMask = "&&&&&&&&&& \"";
            this.mToolDiameterMaskedEdit.Location = new System.Drawing.Point(486, 144);
            this.mToolDiameterMaskedEdit.Name = "mToolDiameterMaskedEdit";
            this.mToolDiameterMaskedEdit.NonAutoSizeHeight = 22;
            this.mToolDiameterMaskedEdit.Size = new System.Drawing.Size(364, 22);
            this.mToolDiameterMaskedEdit.TabIndex = 11;
            this.mToolDiameterMaskedEdit.Text = " \" \" \" \" \" \"";
            // 
            // mPreferredTextHeightMaskedEdit
            // 
            this.mPreferredTextHeightMaskedEdit.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mPreferredTextHeightMaskedEdit.DisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            this.mPreferredTextHeightMaskedEdit.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mPreferredTextHeightMaskedEdit.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.Integer;
            this.mPreferredTextHeightMaskedEdit.InputMask = "&&&&&&&&&& \"";
            this.mPreferredTextHeightMaskedEdit.Location = new System.Drawing.Point(486, 114);
            this.mPreferredTextHeightMaskedEdit.Name = "mPreferredTextHeightMaskedEdit";
            this.mPreferredTextHeightMaskedEdit.NonAutoSizeHeight = 22;
            this.mPreferredTextHeightMaskedEdit.Size = new System.Drawing.Size(364, 22);
            this.mPreferredTextHeightMaskedEdit.TabIndex = 11;
            this.mPreferredTextHeightMaskedEdit.Text = " \" \" \" \" \" \"";
            // 
            // mMinimumTextHeightMaskedEdit
            // 
            this.mMinimumTextHeightMaskedEdit.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mMinimumTextHeightMaskedEdit.DisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            this.mMinimumTextHeightMaskedEdit.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mMinimumTextHeightMaskedEdit.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.Integer;
            this.mMinimumTextHeightMaskedEdit.InputMask = "&&&&&&&&&& \"";
            this.mMinimumTextHeightMaskedEdit.Location = new System.Drawing.Point(486, 86);
            this.mMinimumTextHeightMaskedEdit.Name = "mMinimumTextHeightMaskedEdit";
            this.mMinimumTextHeightMaskedEdit.NonAutoSizeHeight = 22;
            this.mMinimumTextHeightMaskedEdit.Size = new System.Drawing.Size(364, 22);
            this.mMinimumTextHeightMaskedEdit.TabIndex = 11;
            this.mMinimumTextHeightMaskedEdit.Text = " \" \" \" \" \" \"";
            // 
            // mMinimumHoleDistanceMaskedEdit
            // 
            this.mMinimumHoleDistanceMaskedEdit.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mMinimumHoleDistanceMaskedEdit.DisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            this.mMinimumHoleDistanceMaskedEdit.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mMinimumHoleDistanceMaskedEdit.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.Integer;
            this.mMinimumHoleDistanceMaskedEdit.InputMask = "&&&&&&&&&& \"";
            this.mMinimumHoleDistanceMaskedEdit.Location = new System.Drawing.Point(486, 57);
            this.mMinimumHoleDistanceMaskedEdit.Name = "mMinimumHoleDistanceMaskedEdit";
            this.mMinimumHoleDistanceMaskedEdit.NonAutoSizeHeight = 22;
            this.mMinimumHoleDistanceMaskedEdit.Size = new System.Drawing.Size(364, 22);
            this.mMinimumHoleDistanceMaskedEdit.TabIndex = 11;
            this.mMinimumHoleDistanceMaskedEdit.Text = " \" \" \" \" \" \"";
            // 
            // mMinimumEdgeDistanceMaskedEdit
            // 
            this.mMinimumEdgeDistanceMaskedEdit.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mMinimumEdgeDistanceMaskedEdit.DisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            this.mMinimumEdgeDistanceMaskedEdit.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mMinimumEdgeDistanceMaskedEdit.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.Integer;
            this.mMinimumEdgeDistanceMaskedEdit.InputMask = "&&&&&&&&&& \"";
            this.mMinimumEdgeDistanceMaskedEdit.Location = new System.Drawing.Point(486, 28);
            this.mMinimumEdgeDistanceMaskedEdit.Name = "mMinimumEdgeDistanceMaskedEdit";
        }

        #endregion

    }
    #endregion
}
