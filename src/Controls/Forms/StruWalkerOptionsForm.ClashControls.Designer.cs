namespace TALLENEX.Applications.StruWalker.Controls.Forms
{
    using TALLENEX.Shared.Controls.Forms;
    using Infragistics.Win;
    using Appearance = Infragistics.Win.Appearance;
    using System.Windows.Forms;

    public partial class StruWalkerOptionsForm : BaseFormLite
    {
        #region Control Initialisation

        private void InitializeComponentPart3()
        {
            this.mExcludeBoltsCheckBox.Location = new System.Drawing.Point(471, 32);
            this.mExcludeBoltsCheckBox.Name = "mExcludeBoltsCheckBox";
            this.mExcludeBoltsCheckBox.Size = new System.Drawing.Size(379, 20);
            this.mExcludeBoltsCheckBox.TabIndex = 5;
            Appearance appearance83 = new Appearance();
            appearance83.BackColor = System.Drawing.Color.Transparent;
            this.mExcludeWeldsLabel.Appearance = appearance83;
            this.mExcludeWeldsLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mExcludeWeldsLabel.Location = new System.Drawing.Point(3, 90);
            this.mExcludeWeldsLabel.Name = "mExcludeWeldsLabel";
            this.mExcludeWeldsLabel.Size = new System.Drawing.Size(300, 23);
            this.mExcludeWeldsLabel.TabIndex = 4;
            this.mExcludeWeldsLabel.Text = "ExcludeWelds";
            Appearance appearance86 = new Appearance();
            appearance86.BackColor = System.Drawing.Color.Transparent;
            this.mExcludeHolesLabel.Appearance = appearance86;
            this.mExcludeHolesLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mExcludeHolesLabel.Location = new System.Drawing.Point(3, 61);
            this.mExcludeHolesLabel.Name = "mExcludeHolesLabel";
            this.mExcludeHolesLabel.Size = new System.Drawing.Size(300, 23);
            this.mExcludeHolesLabel.TabIndex = 4;
            this.mExcludeHolesLabel.Text = "ExcludeHoles";
            Appearance appearance87 = new Appearance();
            appearance87.BackColor = System.Drawing.Color.Transparent;
            this.mExcludeBoltsLabel.Appearance = appearance87;
            this.mExcludeBoltsLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mExcludeBoltsLabel.Location = new System.Drawing.Point(3, 32);
            this.mExcludeBoltsLabel.Name = "mExcludeBoltsLabel";
            this.mExcludeBoltsLabel.Size = new System.Drawing.Size(300, 23);
            this.mExcludeBoltsLabel.TabIndex = 4;
            this.mExcludeBoltsLabel.Text = "ExcludeBolts";
            this.mTabElevenDescriptionLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            Appearance appearance76 = new Appearance();
            appearance76.BackColor = System.Drawing.Color.Transparent;
            this.mTabElevenDescriptionLabel.Appearance = appearance76;
            this.mTabElevenDescriptionLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mTabElevenDescriptionLabel.Location = new System.Drawing.Point(3, 3);
            this.mTabElevenDescriptionLabel.Name = "mTabElevenDescriptionLabel";
            this.mTabElevenDescriptionLabel.Size = new System.Drawing.Size(751, 23);
            this.mTabElevenDescriptionLabel.TabIndex = 1;
            this.mTabElevenDescriptionLabel.Text = "ModelOverridesDescription";
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.mClashColourSettingsGroupBox);
            this.ultraTabPageControl3.Controls.Add(this.mClashSettingsGroupBox);
            this.ultraTabPageControl3.Controls.Add(this.mTabThreeDescriptionLabel);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(853, 501);
            //
            // mClashColourSettingsGroupBox
            //
            this.mClashColourSettingsGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            Appearance appearance13 = new Appearance();
            appearance13.BackColor = System.Drawing.Color.Transparent;
            appearance13.BackColor2 = System.Drawing.Color.Transparent;
            this.mClashColourSettingsGroupBox.ContentAreaAppearance = appearance13;
            this.mClashColourSettingsGroupBox.Controls.Add(this.mClashCriticalColourColorPicker);
            this.mClashColourSettingsGroupBox.Controls.Add(this.mClashResolvedColourColorPicker);
            this.mClashColourSettingsGroupBox.Controls.Add(this.mClashLoggedColourColorPicker);
            this.mClashColourSettingsGroupBox.Controls.Add(this.mClashNoActionColourColorPicker);
            this.mClashColourSettingsGroupBox.Controls.Add(this.mClashReviewedColourColorPicker);
            this.mClashColourSettingsGroupBox.Controls.Add(this.mClashNotReviewedColourColorPicker);
            this.mClashColourSettingsGroupBox.Controls.Add(this.mClashCriticalColourLabel);
            this.mClashColourSettingsGroupBox.Controls.Add(this.mClashResolvedColourLabel);
            this.mClashColourSettingsGroupBox.Controls.Add(this.mClashLoggedColourLabel);
            this.mClashColourSettingsGroupBox.Controls.Add(this.mClashNoActionColourLabel);
            this.mClashColourSettingsGroupBox.Controls.Add(this.mClashReviewedColourLabel);
            this.mClashColourSettingsGroupBox.Controls.Add(this.mClashNotReviewedColourLabel);
            this.mClashColourSettingsGroupBox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mClashColourSettingsGroupBox.Location = new System.Drawing.Point(3, 147);
            this.mClashColourSettingsGroupBox.Name = "mClashColourSettingsGroupBox";
            this.mClashColourSettingsGroupBox.Size = new System.Drawing.Size(847, 196);
            this.mClashColourSettingsGroupBox.TabIndex = 4;
            this.mClashColourSettingsGroupBox.Text = "ClashColourSettings";
            this.mClashColourSettingsGroupBox.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            //
            // mClashCriticalColourColorPicker
            //
            this.mClashCriticalColourColorPicker.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.mClashCriticalColourColorPicker.BindingColumnName = "";
            this.mClashCriticalColourColorPicker.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mClashCriticalColourColorPicker.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mClashCriticalColourColorPicker.Location = new System.Drawing.Point(568, 166);
            this.mClashCriticalColourColorPicker.Name = "mClashCriticalColourColorPicker";
            this.mClashCriticalColourColorPicker.Size = new System.Drawing.Size(273, 20);
            this.mClashCriticalColourColorPicker.TabIndex = 1;
            this.mClashCriticalColourColorPicker.Text = "Control";
            //
            // mClashResolvedColourColorPicker
            //
            this.mClashResolvedColourColorPicker.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.mClashResolvedColourColorPicker.BindingColumnName = "";
            this.mClashResolvedColourColorPicker.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mClashResolvedColourColorPicker.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mClashResolvedColourColorPicker.Location = new System.Drawing.Point(568, 137);
            this.mClashResolvedColourColorPicker.Name = "mClashResolvedColourColorPicker";
            this.mClashResolvedColourColorPicker.Size = new System.Drawing.Size(273, 20);
            this.mClashResolvedColourColorPicker.TabIndex = 1;
            this.mClashResolvedColourColorPicker.Text = "Control";
            //
            // mClashLoggedColourColorPicker
            //
            this.mClashLoggedColourColorPicker.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.mClashLoggedColourColorPicker.BindingColumnName = "";
            this.mClashLoggedColourColorPicker.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mClashLoggedColourColorPicker.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mClashLoggedColourColorPicker.Location = new System.Drawing.Point(568, 108);
            this.mClashLoggedColourColorPicker.Name = "mClashLoggedColourColorPicker";
            this.mClashLoggedColourColorPicker.Size = new System.Drawing.Size(273, 20);
            this.mClashLoggedColourColorPicker.TabIndex = 1;
            this.mClashLoggedColourColorPicker.Text = "Control";
            //
            // mClashNoActionColourColorPicker
            //
            this.mClashNoActionColourColorPicker.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.mClashNoActionColourColorPicker.BindingColumnName = "";
            this.mClashNoActionColourColorPicker.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mClashNoActionColourColorPicker.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mClashNoActionColourColorPicker.Location = new System.Drawing.Point(568, 79);
            this.mClashNoActionColourColorPicker.Name = "mClashNoActionColourColorPicker";
            this.mClashNoActionColourColorPicker.Size = new System.Drawing.Size(273, 20);
            this.mClashNoActionColourColorPicker.TabIndex = 1;
            this.mClashNoActionColourColorPicker.Text = "Control";
            //
            // mClashReviewedColourColorPicker
            //
            this.mClashReviewedColourColorPicker.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.mClashReviewedColourColorPicker.BindingColumnName = "";
            this.mClashReviewedColourColorPicker.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mClashReviewedColourColorPicker.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mClashReviewedColourColorPicker.Location = new System.Drawing.Point(568, 50);
            this.mClashReviewedColourColorPicker.Name = "mClashReviewedColourColorPicker";
            this.mClashReviewedColourColorPicker.Size = new System.Drawing.Size(273, 20);
            this.mClashReviewedColourColorPicker.TabIndex = 1;
            this.mClashReviewedColourColorPicker.Text = "Control";
            //
            // mClashNotReviewedColourColorPicker
            //
            this.mClashNotReviewedColourColorPicker.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.mClashNotReviewedColourColorPicker.BindingColumnName = "";
            this.mClashNotReviewedColourColorPicker.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mClashNotReviewedColourColorPicker.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mClashNotReviewedColourColorPicker.Location = new System.Drawing.Point(568, 21);
            this.mClashNotReviewedColourColorPicker.Name = "mClashNotReviewedColourColorPicker";
            this.mClashNotReviewedColourColorPicker.Size = new System.Drawing.Size(273, 20);
            this.mClashNotReviewedColourColorPicker.TabIndex = 1;
            this.mClashNotReviewedColourColorPicker.Text = "Control";
            Appearance appearanceB3 = new Appearance();
            appearanceB3.BackColor = System.Drawing.Color.Transparent;
            this.mClashCriticalColourLabel.Appearance = appearanceB3;
            this.mClashCriticalColourLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mClashCriticalColourLabel.Location = new System.Drawing.Point(6, 167);
            this.mClashCriticalColourLabel.Name = "mClashCriticalColourLabel";
            this.mClashCriticalColourLabel.Size = new System.Drawing.Size(300, 23);
            this.mClashCriticalColourLabel.TabIndex = 0;
            this.mClashCriticalColourLabel.Text = "ClashCriticalColour";
            Appearance appearance66 = new Appearance();
            appearance66.BackColor = System.Drawing.Color.Transparent;
            this.mClashResolvedColourLabel.Appearance = appearance66;
            this.mClashResolvedColourLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mClashResolvedColourLabel.Location = new System.Drawing.Point(6, 138);
            this.mClashResolvedColourLabel.Name = "mClashResolvedColourLabel";
            this.mClashResolvedColourLabel.Size = new System.Drawing.Size(300, 23);
            this.mClashResolvedColourLabel.TabIndex = 0;
            this.mClashResolvedColourLabel.Text = "ClashResolvedColour";
            Appearance appearance67 = new Appearance();
            appearance67.BackColor = System.Drawing.Color.Transparent;
            this.mClashLoggedColourLabel.Appearance = appearance67;
            this.mClashLoggedColourLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mClashLoggedColourLabel.Location = new System.Drawing.Point(6, 109);
            this.mClashLoggedColourLabel.Name = "mClashLoggedColourLabel";
            this.mClashLoggedColourLabel.Size = new System.Drawing.Size(300, 23);
            this.mClashLoggedColourLabel.TabIndex = 0;
            this.mClashLoggedColourLabel.Text = "ClashLoggedColour";
            Appearance appearance68 = new Appearance();
            appearance68.BackColor = System.Drawing.Color.Transparent;
            this.mClashNoActionColourLabel.Appearance = appearance68;
            this.mClashNoActionColourLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mClashNoActionColourLabel.Location = new System.Drawing.Point(6, 80);
            this.mClashNoActionColourLabel.Name = "mClashNoActionColourLabel";
            this.mClashNoActionColourLabel.Size = new System.Drawing.Size(300, 23);
            this.mClashNoActionColourLabel.TabIndex = 0;
            this.mClashNoActionColourLabel.Text = "ClashNoActionColour";
            Appearance appearance69 = new Appearance();
            appearance69.BackColor = System.Drawing.Color.Transparent;
            this.mClashReviewedColourLabel.Appearance = appearance69;
            this.mClashReviewedColourLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mClashReviewedColourLabel.Location = new System.Drawing.Point(6, 51);
            this.mClashReviewedColourLabel.Name = "mClashReviewedColourLabel";
            this.mClashReviewedColourLabel.Size = new System.Drawing.Size(300, 23);
            this.mClashReviewedColourLabel.TabIndex = 0;
            this.mClashReviewedColourLabel.Text = "ClashReviewedColour";
            Appearance appearance93 = new Appearance();
            appearance93.BackColor = System.Drawing.Color.Transparent;
            this.mClashNotReviewedColourLabel.Appearance = appearance93;
            this.mClashNotReviewedColourLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mClashNotReviewedColourLabel.Location = new System.Drawing.Point(6, 22);
            this.mClashNotReviewedColourLabel.Name = "mClashNotReviewedColourLabel";
            this.mClashNotReviewedColourLabel.Size = new System.Drawing.Size(300, 23);
            this.mClashNotReviewedColourLabel.TabIndex = 0;
            this.mClashNotReviewedColourLabel.Text = "ClashNotReviewedColour";
            //
            // mClashSettingsGroupBox
            //
            this.mClashSettingsGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            Appearance appearance98 = new Appearance();
            appearance98.BackColor = System.Drawing.Color.Transparent;
            appearance98.BackColor2 = System.Drawing.Color.Transparent;
            this.mClashSettingsGroupBox.ContentAreaAppearance = appearance98;
            this.mClashSettingsGroupBox.Controls.Add(this.mClashResultsAlwaysOnTopCheckBox);
            this.mClashSettingsGroupBox.Controls.Add(this.mDisplayClashResultLabelsCheckBox);
            this.mClashSettingsGroupBox.Controls.Add(this.mDisplayClashesCheckBox);
            this.mClashSettingsGroupBox.Controls.Add(this.mClashResultsAlwaysOnTopLabel);
            this.mClashSettingsGroupBox.Controls.Add(this.mDisplayClashResultLabelsLabel);
            this.mClashSettingsGroupBox.Controls.Add(this.mDisplayClashesLabel);
            this.mClashSettingsGroupBox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mClashSettingsGroupBox.Location = new System.Drawing.Point(3, 32);
            this.mClashSettingsGroupBox.Name = "mClashSettingsGroupBox";
            this.mClashSettingsGroupBox.Size = new System.Drawing.Size(847, 109);
            this.mClashSettingsGroupBox.TabIndex = 3;
            this.mClashSettingsGroupBox.Text = "ClashSettings";
            this.mClashSettingsGroupBox.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            //
            // mClashResultsAlwaysOnTopCheckBox
            //
            this.mClashResultsAlwaysOnTopCheckBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.mClashResultsAlwaysOnTopCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mClashResultsAlwaysOnTopCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mClashResultsAlwaysOnTopCheckBox.BindingColumnName = "";
            this.mClashResultsAlwaysOnTopCheckBox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mClashResultsAlwaysOnTopCheckBox.Location = new System.Drawing.Point(568, 79);
            this.mClashResultsAlwaysOnTopCheckBox.Name = "mClashResultsAlwaysOnTopCheckBox";
            this.mClashResultsAlwaysOnTopCheckBox.Size = new System.Drawing.Size(273, 20);
            this.mClashResultsAlwaysOnTopCheckBox.TabIndex = 1;
            //
            // mDisplayClashResultLabelsCheckBox
            //
            this.mDisplayClashResultLabelsCheckBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.mDisplayClashResultLabelsCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mDisplayClashResultLabelsCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mDisplayClashResultLabelsCheckBox.BindingColumnName = "";
            this.mDisplayClashResultLabelsCheckBox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mDisplayClashResultLabelsCheckBox.Location = new System.Drawing.Point(568, 50);
            this.mDisplayClashResultLabelsCheckBox.Name = "mDisplayClashResultLabelsCheckBox";
            this.mDisplayClashResultLabelsCheckBox.Size = new System.Drawing.Size(273, 20);
            this.mDisplayClashResultLabelsCheckBox.TabIndex = 1;
            //
            // mDisplayClashesCheckBox
            //
            this.mDisplayClashesCheckBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.mDisplayClashesCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mDisplayClashesCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mDisplayClashesCheckBox.BindingColumnName = "";
            this.mDisplayClashesCheckBox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mDisplayClashesCheckBox.Location = new System.Drawing.Point(568, 21);
            this.mDisplayClashesCheckBox.Name = "mDisplayClashesCheckBox";
            this.mDisplayClashesCheckBox.Size = new System.Drawing.Size(273, 20);
            this.mDisplayClashesCheckBox.TabIndex = 1;
            Appearance appearance70 = new Appearance();
            appearance70.BackColor = System.Drawing.Color.Transparent;
            this.mClashResultsAlwaysOnTopLabel.Appearance = appearance70;
            this.mClashResultsAlwaysOnTopLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mClashResultsAlwaysOnTopLabel.Location = new System.Drawing.Point(6, 80);
            this.mClashResultsAlwaysOnTopLabel.Name = "mClashResultsAlwaysOnTopLabel";
            this.mClashResultsAlwaysOnTopLabel.Size = new System.Drawing.Size(300, 23);
            this.mClashResultsAlwaysOnTopLabel.TabIndex = 0;
            this.mClashResultsAlwaysOnTopLabel.Text = "ClashResultsAlwaysOnTop";
            Appearance appearance71 = new Appearance();
            appearance71.BackColor = System.Drawing.Color.Transparent;
            this.mDisplayClashResultLabelsLabel.Appearance = appearance71;
            this.mDisplayClashResultLabelsLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mDisplayClashResultLabelsLabel.Location = new System.Drawing.Point(6, 51);
            this.mDisplayClashResultLabelsLabel.Name = "mDisplayClashResultLabelsLabel";
            this.mDisplayClashResultLabelsLabel.Size = new System.Drawing.Size(300, 23);
            this.mDisplayClashResultLabelsLabel.TabIndex = 0;
            this.mDisplayClashResultLabelsLabel.Text = "DisplayClashResultLabels";
            Appearance appearance72 = new Appearance();
            appearance72.BackColor = System.Drawing.Color.Transparent;
            this.mDisplayClashesLabel.Appearance = appearance72;
            this.mDisplayClashesLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mDisplayClashesLabel.Location = new System.Drawing.Point(6, 22);
            this.mDisplayClashesLabel.Name = "mDisplayClashesLabel";
            this.mDisplayClashesLabel.Size = new System.Drawing.Size(300, 23);
            this.mDisplayClashesLabel.TabIndex = 0;
            this.mDisplayClashesLabel.Text = "DisplayClashes";
            //
            // mTabThreeDescriptionLabel
            //
            this.mTabThreeDescriptionLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            Appearance appearance73 = new Appearance();
            appearance73.BackColor = System.Drawing.Color.Transparent;
            this.mTabThreeDescriptionLabel.Appearance = appearance73;
            this.mTabThreeDescriptionLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mTabThreeDescriptionLabel.Location = new System.Drawing.Point(3, 3);
            this.mTabThreeDescriptionLabel.Name = "mTabThreeDescriptionLabel";
            this.mTabThreeDescriptionLabel.Size = new System.Drawing.Size(830, 23);
            this.mTabThreeDescriptionLabel.TabIndex = 2;
            this.mTabThreeDescriptionLabel.Text = "ClashDefaultsGroupDescription";
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.AutoScroll = true;
            this.ultraTabPageControl4.Controls.Add(this.mRootOpeningInWeldMarkCheckBox);
            this.ultraTabPageControl4.Controls.Add(this.mNumberOfDecimalPlacesInWeldMarkNumericEditor);
            this.ultraTabPageControl4.Controls.Add(this.mLengthEditor);
            this.ultraTabPageControl4.Controls.Add(this.mLengthEditEditor);
            this.ultraTabPageControl4.Controls.Add(this.mWeldScribeMarkBlockComboEditor);
            this.ultraTabPageControl4.Controls.Add(this.mTabFourDescriptionLabel);
            this.ultraTabPageControl4.Controls.Add(this.mWeldTextMarkBlockComboEditor);
            this.ultraTabPageControl4.Controls.Add(this.mRootOpeningInWeldMarkLabel);
            this.ultraTabPageControl4.Controls.Add(this.mNumberOfDecimalPlacesInWeldMarkLabel);
            this.ultraTabPageControl4.Controls.Add(this.mWeldScribeMarkBlockLabel);
            this.ultraTabPageControl4.Controls.Add(this.mExcludedWeldsGroupBox);
            this.ultraTabPageControl4.Controls.Add(this.mWeldTextMarkBlockLabel);
            this.ultraTabPageControl4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.ultraTabPageControl4.Size = new System.Drawing.Size(853, 501);
            //
            // mRootOpeningInWeldMarkCheckBox
            //
            this.mRootOpeningInWeldMarkCheckBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.mRootOpeningInWeldMarkCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mRootOpeningInWeldMarkCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mRootOpeningInWeldMarkCheckBox.BindingColumnName = "";
            this.mRootOpeningInWeldMarkCheckBox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mRootOpeningInWeldMarkCheckBox.Location = new System.Drawing.Point(484, 88);
            this.mRootOpeningInWeldMarkCheckBox.Name = "mRootOpeningInWeldMarkCheckBox";
            this.mRootOpeningInWeldMarkCheckBox.Size = new System.Drawing.Size(350, 20);
            this.mRootOpeningInWeldMarkCheckBox.TabIndex = 3;
            //
            // mNumberOfDecimalPlacesInWeldMarkNumericEditor
            //
            this.mNumberOfDecimalPlacesInWeldMarkNumericEditor.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.mNumberOfDecimalPlacesInWeldMarkNumericEditor.BindingColumnName = "";
            this.mNumberOfDecimalPlacesInWeldMarkNumericEditor.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mNumberOfDecimalPlacesInWeldMarkNumericEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mNumberOfDecimalPlacesInWeldMarkNumericEditor.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mNumberOfDecimalPlacesInWeldMarkNumericEditor.Location = new System.Drawing.Point(484, 57);
            this.mNumberOfDecimalPlacesInWeldMarkNumericEditor.MaxValue = 9;
            this.mNumberOfDecimalPlacesInWeldMarkNumericEditor.MinValue = 0;
            this.mNumberOfDecimalPlacesInWeldMarkNumericEditor.Name = "mNumberOfDecimalPlacesInWeldMarkNumericEditor";
            this.mNumberOfDecimalPlacesInWeldMarkNumericEditor.Nullable = true;
            this.mNumberOfDecimalPlacesInWeldMarkNumericEditor.Size = new System.Drawing.Size(364, 20);
            this.mNumberOfDecimalPlacesInWeldMarkNumericEditor.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this.mNumberOfDecimalPlacesInWeldMarkNumericEditor.SpinIncrement = 1;
            this.mNumberOfDecimalPlacesInWeldMarkNumericEditor.TabIndex = 5;
            //
            // mLengthEditor
            //
            this.mLengthEditor.BackColor = System.Drawing.Color.Transparent;
            this.mLengthEditor.InchDisplayStyle = TALLENEX.Shared.Utility.InchDisplayStyle.Auto;
            this.mLengthEditor.LengthString = "";
            this.mLengthEditor.Location = new System.Drawing.Point(402, 476);
            this.mLengthEditor.Name = "mLengthEditor";
            this.mLengthEditor.Size = new System.Drawing.Size(110, 22);
            this.mLengthEditor.TabIndex = 3;
            //
            // mLengthEditEditor
            //
            this.mLengthEditEditor.BackColor = System.Drawing.Color.Transparent;
            this.mLengthEditEditor.InchDisplayStyle = TALLENEX.Shared.Utility.InchDisplayStyle.Auto;
            this.mLengthEditEditor.Location = new System.Drawing.Point(338, 476);
            this.mLengthEditEditor.Name = "mLengthEditEditor";
            this.mLengthEditEditor.Size = new System.Drawing.Size(110, 22);
            this.mLengthEditEditor.TabIndex = 4;
            //
            // mWeldScribeMarkBlockComboEditor
            //
            this.mWeldScribeMarkBlockComboEditor.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.mWeldScribeMarkBlockComboEditor.BindingColumnName = null;
            this.mWeldScribeMarkBlockComboEditor.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mWeldScribeMarkBlockComboEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mWeldScribeMarkBlockComboEditor.Location = new System.Drawing.Point(484, 31);
            this.mWeldScribeMarkBlockComboEditor.Name = "mWeldScribeMarkBlockComboEditor";
            this.mWeldScribeMarkBlockComboEditor.Size = new System.Drawing.Size(364, 20);
            this.mWeldScribeMarkBlockComboEditor.TabIndex = 2;
            //
            // mTabFourDescriptionLabel
            //
            this.mTabFourDescriptionLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            Appearance appearance81 = new Appearance();
            appearance81.BackColor = System.Drawing.Color.Transparent;
            this.mTabFourDescriptionLabel.Appearance = appearance81;
            this.mTabFourDescriptionLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mTabFourDescriptionLabel.Location = new System.Drawing.Point(3, 3);
            this.mTabFourDescriptionLabel.Name = "mTabFourDescriptionLabel";
            this.mTabFourDescriptionLabel.Size = new System.Drawing.Size(751, 23);
            this.mTabFourDescriptionLabel.TabIndex = 1;
            this.mTabFourDescriptionLabel.Text = "WeldMarkingOptionsGroupDescription";
            //
            // mWeldTextMarkBlockComboEditor
            //
            this.mWeldTextMarkBlockComboEditor.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.mWeldTextMarkBlockComboEditor.BindingColumnName = null;
            this.mWeldTextMarkBlockComboEditor.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mWeldTextMarkBlockComboEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mWeldTextMarkBlockComboEditor.Location = new System.Drawing.Point(487, 478);
            this.mWeldTextMarkBlockComboEditor.Name = "mWeldTextMarkBlockComboEditor";
            this.mWeldTextMarkBlockComboEditor.Size = new System.Drawing.Size(364, 20);
            this.mWeldTextMarkBlockComboEditor.TabIndex = 2;
            this.mWeldTextMarkBlockComboEditor.Visible = false;
            Appearance appearance88 = new Appearance();
            appearance88.BackColor = System.Drawing.Color.Transparent;
            this.mRootOpeningInWeldMarkLabel.Appearance = appearance88;
            this.mRootOpeningInWeldMarkLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mRootOpeningInWeldMarkLabel.Location = new System.Drawing.Point(2, 90);
            this.mRootOpeningInWeldMarkLabel.Name = "mRootOpeningInWeldMarkLabel";
            this.mRootOpeningInWeldMarkLabel.Size = new System.Drawing.Size(300, 23);
            this.mRootOpeningInWeldMarkLabel.TabIndex = 0;
            this.mRootOpeningInWeldMarkLabel.Text = "RootOpeningInWeldMark";
            Appearance appearance96 = new Appearance();
            appearance96.BackColor = System.Drawing.Color.Transparent;
            this.mNumberOfDecimalPlacesInWeldMarkLabel.Appearance = appearance96;
            this.mNumberOfDecimalPlacesInWeldMarkLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mNumberOfDecimalPlacesInWeldMarkLabel.Location = new System.Drawing.Point(2, 61);
            this.mNumberOfDecimalPlacesInWeldMarkLabel.Name = "mNumberOfDecimalPlacesInWeldMarkLabel";
            this.mNumberOfDecimalPlacesInWeldMarkLabel.Size = new System.Drawing.Size(300, 23);
            this.mNumberOfDecimalPlacesInWeldMarkLabel.TabIndex = 0;
            this.mNumberOfDecimalPlacesInWeldMarkLabel.Text = "NumberOfDecimalPlacesInWeldMark";
            Appearance appearance100 = new Appearance();
            appearance100.BackColor = System.Drawing.Color.Transparent;
            this.mWeldScribeMarkBlockLabel.Appearance = appearance100;
            this.mWeldScribeMarkBlockLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mWeldScribeMarkBlockLabel.Location = new System.Drawing.Point(3, 32);
            this.mWeldScribeMarkBlockLabel.Name = "mWeldScribeMarkBlockLabel";
            this.mWeldScribeMarkBlockLabel.Size = new System.Drawing.Size(300, 23);
            this.mWeldScribeMarkBlockLabel.TabIndex = 0;
            this.mWeldScribeMarkBlockLabel.Text = "WeldScribeMarkBlock";
            //
            // mExcludedWeldsGroupBox
            //
            this.mExcludedWeldsGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.mExcludedWeldsGroupBox.Controls.Add(this.mIncludeAllWeldSizesCheckBox);
            this.mExcludedWeldsGroupBox.Controls.Add(this.mIncludeAllWeldSizesLabel);
            this.mExcludedWeldsGroupBox.Controls.Add(this.mExcludeWeldFilterTypeComboEditor);
            this.mExcludedWeldsGroupBox.Controls.Add(this.mExcludeAllSiteOrShopWeldsComboEditor);
            this.mExcludedWeldsGroupBox.Controls.Add(this.mExcludeWeldFilterTypeLabel);
            this.mExcludedWeldsGroupBox.Controls.Add(this.mExcludedWeldsGrid);
            this.mExcludedWeldsGroupBox.Controls.Add(this.mExcludeAllSiteOrShopWeldsLabel);
            this.mExcludedWeldsGroupBox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mExcludedWeldsGroupBox.Location = new System.Drawing.Point(3, 119);
            this.mExcludedWeldsGroupBox.Name = "mExcludedWeldsGroupBox";
            this.mExcludedWeldsGroupBox.Size = new System.Drawing.Size(848, 326);
            this.mExcludedWeldsGroupBox.TabIndex = 0;
            this.mExcludedWeldsGroupBox.Text = "ExcludeWelds";
            this.mExcludedWeldsGroupBox.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            //
            // mIncludeAllWeldSizesCheckBox
            //
            this.mIncludeAllWeldSizesCheckBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.mIncludeAllWeldSizesCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mIncludeAllWeldSizesCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mIncludeAllWeldSizesCheckBox.BindingColumnName = "";
            this.mIncludeAllWeldSizesCheckBox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mIncludeAllWeldSizesCheckBox.Location = new System.Drawing.Point(481, 25);
            this.mIncludeAllWeldSizesCheckBox.Name = "mIncludeAllWeldSizesCheckBox";
            this.mIncludeAllWeldSizesCheckBox.Size = new System.Drawing.Size(350, 20);
            this.mIncludeAllWeldSizesCheckBox.TabIndex = 3;
            Appearance appearance41 = new Appearance();
            appearance41.BackColor = System.Drawing.Color.Transparent;
            this.mIncludeAllWeldSizesLabel.Appearance = appearance41;
            this.mIncludeAllWeldSizesLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mIncludeAllWeldSizesLabel.Location = new System.Drawing.Point(6, 22);
            this.mIncludeAllWeldSizesLabel.Name = "mIncludeAllWeldSizesLabel";
            this.mIncludeAllWeldSizesLabel.Size = new System.Drawing.Size(300, 23);
            this.mIncludeAllWeldSizesLabel.TabIndex = 2;
            this.mIncludeAllWeldSizesLabel.Text = "IncludeAllWeldSizes";
            //
            // mExcludeWeldFilterTypeComboEditor
            //
            this.mExcludeWeldFilterTypeComboEditor.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.mExcludeWeldFilterTypeComboEditor.BindingColumnName = null;
            this.mExcludeWeldFilterTypeComboEditor.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mExcludeWeldFilterTypeComboEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mExcludeWeldFilterTypeComboEditor.Location = new System.Drawing.Point(481, 75);
            this.mExcludeWeldFilterTypeComboEditor.Name = "mExcludeWeldFilterTypeComboEditor";
            this.mExcludeWeldFilterTypeComboEditor.Size = new System.Drawing.Size(361, 20);
            this.mExcludeWeldFilterTypeComboEditor.TabIndex = 2;
            //
            // mExcludeAllSiteOrShopWeldsComboEditor
            //
            this.mExcludeAllSiteOrShopWeldsComboEditor.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.mExcludeAllSiteOrShopWeldsComboEditor.BindingColumnName = null;
            this.mExcludeAllSiteOrShopWeldsComboEditor.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mExcludeAllSiteOrShopWeldsComboEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mExcludeAllSiteOrShopWeldsComboEditor.Location = new System.Drawing.Point(481, 49);
            this.mExcludeAllSiteOrShopWeldsComboEditor.Name = "mExcludeAllSiteOrShopWeldsComboEditor";
            this.mExcludeAllSiteOrShopWeldsComboEditor.Size = new System.Drawing.Size(361, 20);
            this.mExcludeAllSiteOrShopWeldsComboEditor.TabIndex = 2;
            Appearance appearance43 = new Appearance();
            appearance43.BackColor = System.Drawing.Color.Transparent;
            this.mExcludeWeldFilterTypeLabel.Appearance = appearance43;
            this.mExcludeWeldFilterTypeLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mExcludeWeldFilterTypeLabel.Location = new System.Drawing.Point(6, 77);
            this.mExcludeWeldFilterTypeLabel.Name = "mExcludeWeldFilterTypeLabel";
            this.mExcludeWeldFilterTypeLabel.Size = new System.Drawing.Size(300, 23);
            this.mExcludeWeldFilterTypeLabel.TabIndex = 0;
            this.mExcludeWeldFilterTypeLabel.Text = "ExcludeWeldFilterType";
            //
            // mExcludedWeldsGrid
            //
            this.mExcludedWeldsGrid.AllowRightClickRowSelection = true;
            this.mExcludedWeldsGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mExcludedWeldsGrid.BindingColumnName = null;
            this.mExcludedWeldsGrid.DataSource = this.mExcludeWeldsDataSource;
            Appearance appearance11 = new Appearance();
            appearance11.BackColor = System.Drawing.Color.White;
            this.mExcludedWeldsGrid.DisplayLayout.Appearance = appearance11;
            this.mExcludedWeldsGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            //
            // "ExcludedWeldsGrid_DisplayLayout.Band0"
            //
            Infragistics.Win.UltraWinGrid.UltraGridBand band27 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn column13 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("WeldType", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, false);
            Infragistics.Win.UltraWinGrid.UltraGridColumn column76 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Size");
            Infragistics.Win.UltraWinGrid.UltraGridColumn column77 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Exclude");
            column13.Header.VisiblePosition = 0;
            column13.Width = 361;
            column76.Header.VisiblePosition = 1;
            column76.Width = 277;
            column77.Header.VisiblePosition = 2;
            column77.Width = 199;
            band27.Columns.AddRange(new object[] { column13, column76, column77 });
            this.mExcludedWeldsGrid.DisplayLayout.BandsSerializer.Add(band27);
            this.mExcludedWeldsGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.mExcludedWeldsGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            Appearance appearance16 = new Appearance();
            appearance16.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance16.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance16.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance16.BorderColor = System.Drawing.SystemColors.Window;
            this.mExcludedWeldsGrid.DisplayLayout.GroupByBox.Appearance = appearance16;
            Appearance appearance17 = new Appearance();
            appearance17.ForeColor = System.Drawing.SystemColors.GrayText;
            this.mExcludedWeldsGrid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance17;
            this.mExcludedWeldsGrid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            Appearance appearance18 = new Appearance();
            appearance18.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance18.BackColor2 = System.Drawing.SystemColors.Control;
            appearance18.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance18.ForeColor = System.Drawing.SystemColors.GrayText;
            this.mExcludedWeldsGrid.DisplayLayout.GroupByBox.PromptAppearance = appearance18;
            this.mExcludedWeldsGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.mExcludedWeldsGrid.DisplayLayout.MaxRowScrollRegions = 1;
            Appearance appearance19 = new Appearance();
            appearance19.BackColor = System.Drawing.SystemColors.Window;
            appearance19.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mExcludedWeldsGrid.DisplayLayout.Override.ActiveCellAppearance = appearance19;
        }

        #endregion Control Initialisation
    }
}
