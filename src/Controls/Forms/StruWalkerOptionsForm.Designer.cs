namespace TALLENEX.Applications.StruWalker.Controls.Forms
{
    public partial class StruWalkerOptionsForm : TALLENEX.Shared.Controls.Forms.BaseFormLite
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.mFilterModelCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mAnimatedViewsCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mLiteModeCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mSafeModeCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mMiniToolbarCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mRenderAPIComboEditor = new TALLENEX.Shared.Controls.ACUltraComboEditor();
            this.mLanguageComboEditor = new TALLENEX.Shared.Controls.ACUltraComboEditor();
            this.mColourSchemeComboEditor = new TALLENEX.Shared.Controls.ACUltraComboEditor();
            this.mRestartPromptLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mFilterModelLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mAnimatedViewsLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mLiteModeLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mSafeModeLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mRenderAPILabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mDisplayMiniToolbarLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mLanguageLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mColourSchemeLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mTabOneDescriptionLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.mTabTwoDescriptionLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mDefaultBackgroundGroupBox = new TALLENEX.Shared.Controls.ACUltraGroupBox();
            this.mBackgroundGradientCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mBottomColourColorPicker = new TALLENEX.Shared.Controls.ACUltraColorPicker();
            this.mTopColourColorPicker = new TALLENEX.Shared.Controls.ACUltraColorPicker();
            this.mSolidBackgroundColorPicker = new TALLENEX.Shared.Controls.ACUltraColorPicker();
            this.mBottomColourLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mTopColourLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mBackgroundGradientLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mSolidBackgroundLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mDefaultColoursGroupBox = new TALLENEX.Shared.Controls.ACUltraGroupBox();
            this.mGroundPlaneColourColorPicker = new TALLENEX.Shared.Controls.ACUltraColorPicker();
            this.mAxesColourColorPicker = new TALLENEX.Shared.Controls.ACUltraColorPicker();
            this.mGridColourColorPicker = new TALLENEX.Shared.Controls.ACUltraColorPicker();
            this.mEdgeColourColorPicker = new TALLENEX.Shared.Controls.ACUltraColorPicker();
            this.mHighlightColorColorPicker = new TALLENEX.Shared.Controls.ACUltraColorPicker();
            this.mGroundPlaneColourLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mAxesColourLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mGridColourLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mEdgeColourLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mHighlightColorLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mDisplayGroupBox = new TALLENEX.Shared.Controls.ACUltraGroupBox();
            this.mDisplayTerrainCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mDisplayReflectionsCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mDisplayShadowsCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mDisplayGroundPlaneCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mDisplayPlanesCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mDisplayGridCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mDisplayAxesCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mDisplayTerrainLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mDisplayReflectionsLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mDisplayShadowsLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mDisplayGroundPlaneLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mDisplayPlanesLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mDisplayGridLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mDisplayAxesLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mImperialSettingsGroupBox = new TALLENEX.Shared.Controls.ACUltraGroupBox();
            this.mImperialPrecisionComboEditor = new TALLENEX.Shared.Controls.ACUltraComboEditor();
            this.mUnitsOfMassComboEditor = new TALLENEX.Shared.Controls.ACUltraComboEditor();
            this.mUnitsComboEditor = new TALLENEX.Shared.Controls.ACUltraComboEditor();
            this.mImperialPrecisionLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mUnitsOfMassLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mUnitsLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.ultraTabPageControl11 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.mDisplayOverridesGroupBox = new TALLENEX.Shared.Controls.ACUltraGroupBox();
            this.mDisplayStyleComboEditor = new TALLENEX.Shared.Controls.ACUltraComboEditor();
            this.mRemoveMaterialsCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mResetTransparencyCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mRemoveMaterialsLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mResetTransparencyLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mDisplayStyleLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mExcludeWeldsCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mExcludeHolesCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mExcludeBoltsCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mExcludeWeldsLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mExcludeHolesLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mExcludeBoltsLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mTabElevenDescriptionLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.mClashColourSettingsGroupBox = new TALLENEX.Shared.Controls.ACUltraGroupBox();
            this.mClashCriticalColourColorPicker = new TALLENEX.Shared.Controls.ACUltraColorPicker();
            this.mClashResolvedColourColorPicker = new TALLENEX.Shared.Controls.ACUltraColorPicker();
            this.mClashLoggedColourColorPicker = new TALLENEX.Shared.Controls.ACUltraColorPicker();
            this.mClashNoActionColourColorPicker = new TALLENEX.Shared.Controls.ACUltraColorPicker();
            this.mClashReviewedColourColorPicker = new TALLENEX.Shared.Controls.ACUltraColorPicker();
            this.mClashNotReviewedColourColorPicker = new TALLENEX.Shared.Controls.ACUltraColorPicker();
            this.mClashCriticalColourLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mClashResolvedColourLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mClashLoggedColourLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mClashNoActionColourLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mClashReviewedColourLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mClashNotReviewedColourLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mClashSettingsGroupBox = new TALLENEX.Shared.Controls.ACUltraGroupBox();
            this.mClashResultsAlwaysOnTopCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mDisplayClashResultLabelsCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mDisplayClashesCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mClashResultsAlwaysOnTopLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mDisplayClashResultLabelsLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mDisplayClashesLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mTabThreeDescriptionLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.mRootOpeningInWeldMarkCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mNumberOfDecimalPlacesInWeldMarkNumericEditor = new TALLENEX.Shared.Controls.ACUltraNumericEditor();
            this.mLengthEditor = new TALLENEX.Shared.Controls.ACLengthControl();
            this.mLengthEditEditor = new TALLENEX.Shared.Controls.ACLengthEditControl();
            this.mWeldScribeMarkBlockComboEditor = new TALLENEX.Shared.Controls.ACUltraComboEditor();
            this.mTabFourDescriptionLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mWeldTextMarkBlockComboEditor = new TALLENEX.Shared.Controls.ACUltraComboEditor();
            this.mRootOpeningInWeldMarkLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mNumberOfDecimalPlacesInWeldMarkLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mWeldScribeMarkBlockLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mExcludedWeldsGroupBox = new TALLENEX.Shared.Controls.ACUltraGroupBox();
            this.mIncludeAllWeldSizesCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mIncludeAllWeldSizesLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mExcludeWeldFilterTypeComboEditor = new TALLENEX.Shared.Controls.ACUltraComboEditor();
            this.mExcludeAllSiteOrShopWeldsComboEditor = new TALLENEX.Shared.Controls.ACUltraComboEditor();
            this.mExcludeWeldFilterTypeLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mExcludedWeldsGrid = new TALLENEX.Shared.Controls.ACUltraGrid();
            this.mExcludeWeldsDataSource = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this.mExcludeAllSiteOrShopWeldsLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mWeldTextMarkBlockLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.mExtendedScribingComboEditor = new TALLENEX.Shared.Controls.ACUltraComboEditor();
            this.mPlateCentrelineLengthMaskedEdit = new TALLENEX.Shared.Controls.ACUltraMaskedEdit();
            this.mScribinglineSpacelengthMaskedEdit = new TALLENEX.Shared.Controls.ACUltraMaskedEdit();
            this.mScribinglineLinelengthMaskedEdit = new TALLENEX.Shared.Controls.ACUltraMaskedEdit();
            this.mScribinglineMinLengthMaskedEdit = new TALLENEX.Shared.Controls.ACUltraMaskedEdit();
            this.mCountermarkerLengthMaskedEdit = new TALLENEX.Shared.Controls.ACUltraMaskedEdit();
            this.mOtherCentrelineLengthMaskedEdit = new TALLENEX.Shared.Controls.ACUltraMaskedEdit();
            this.mExtendedScribingCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mMarksBlindMiddleCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mLayoutSIForTextCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mMarkUBacksideCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mLayoutScribeMarkBlockComboEditor = new TALLENEX.Shared.Controls.ACUltraComboEditor();
            this.mLayoutTextMarkBlockComboEditor = new TALLENEX.Shared.Controls.ACUltraComboEditor();
            this.mExtendedScribingLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mMarksBlindMiddleLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mMarksUBacksideLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mScribinglineSpacelengthLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mScribinglineLinelengthLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mScribinglineMinLengthLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mCountermarkerLengthLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mOthersCentrelineLengthLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mPlateCentrelineLengthLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mLayoutScribeMarkBlockLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mLayoutTextMarkBlockLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mLayoutSIForTextLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mTabFiveDescriptionLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.ultraTabPageControl6 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.mToolSafetyMarginMaskedEdit = new TALLENEX.Shared.Controls.ACUltraMaskedEdit();
            this.mToolDiameterMaskedEdit = new TALLENEX.Shared.Controls.ACUltraMaskedEdit();
            this.mPreferredTextHeightMaskedEdit = new TALLENEX.Shared.Controls.ACUltraMaskedEdit();
            this.mMinimumTextHeightMaskedEdit = new TALLENEX.Shared.Controls.ACUltraMaskedEdit();
            this.mMinimumHoleDistanceMaskedEdit = new TALLENEX.Shared.Controls.ACUltraMaskedEdit();
            this.mMinimumEdgeDistanceMaskedEdit = new TALLENEX.Shared.Controls.ACUltraMaskedEdit();
            this.mToolSafetyMarginLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mToolDiamterLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mPreferredTextHeightLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mMinimumTextHeightLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mMinimumHoleDistanceLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mMinimumEdgeDistanceLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mTabSixDescriptionLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.ultraTabPageControl7 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.mIndicateAdditionalSidesCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mAddTailInformationCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mTailInfoTemplateGroupBox = new TALLENEX.Shared.Controls.ACUltraGroupBox();
            this.mTailInformationInstructionLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mTailInformationTree = new TALLENEX.Shared.Controls.ACUltraTree();
            this.mTailInfoTemplateTextBox = new TALLENEX.Shared.Controls.ACUltraTextBox();
            this.mIndicateAdditionalSidesLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mAddTailInformationLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mTabSevenDescriptionLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.ultraTabPageControl8 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.acUltraGroupBox3 = new TALLENEX.Shared.Controls.ACUltraGroupBox();
            this.mDstvLengthOption = new TALLENEX.Shared.Controls.ACUltraComboEditor();
            this.acUltraLabel1 = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.acUltraGroupBox2 = new TALLENEX.Shared.Controls.ACUltraGroupBox();
            this.mSquareHoleandSlotOriginComboEditor = new TALLENEX.Shared.Controls.ACUltraComboEditor();
            this.mSquareHoleAndSlotOriginLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.acUltraGroupBox1 = new TALLENEX.Shared.Controls.ACUltraGroupBox();
            this.mMachineMitreMaxCutAngleEdit = new TALLENEX.Shared.Controls.ACUltraNumericEditor();
            this.mMachineMitreMaxAngleLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mMachineMitreMinCutAngleEdit = new TALLENEX.Shared.Controls.ACUltraNumericEditor();
            this.mMachineMitreMinAngleLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mCutsToScribesGroupBox = new TALLENEX.Shared.Controls.ACUltraGroupBox();
            this.mDefaultNotchRoundingRadiusEdit = new TALLENEX.Shared.Controls.ACUltraMaskedEdit();
            this.mDrillHolesAtNotchRoundingRadiusCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mUseDashedScribeLinesCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mDefaultNotchRoundingRadiusLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mDrillHolesAtNotchRoundingRadiusLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mUseDashedScribeLinesLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.ultraTabPageControl9 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.mStampsGroupBox = new TALLENEX.Shared.Controls.ACUltraGroupBox();
            this.acUltraGrid1 = new TALLENEX.Shared.Controls.ACUltraGrid();
            this.mStampingOptionsDataSource = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this.NamingAndNumbering = new TALLENEX.Shared.Controls.ACUltraGroupBox();
            this.mNumbersOnSecondaryPartsComboEditor = new TALLENEX.Shared.Controls.ACUltraComboEditor();
            this.mNumbersOnSecondaryParts = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mNumbersOnMainPartComboEditor = new TALLENEX.Shared.Controls.ACUltraComboEditor();
            this.mNumbersOnMainPart = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mNumbersComboEditor = new TALLENEX.Shared.Controls.ACUltraComboEditor();
            this.mNumbersLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mMarkingAndMergingPartsComboEditor = new TALLENEX.Shared.Controls.ACUltraComboEditor();
            this.mPartsToMarkLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.ultraTabPageControl10 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.mProfilesWithHolesGroupBox = new TALLENEX.Shared.Controls.ACUltraGroupBox();
            this.mProfileWithHolesDataGrid = new TALLENEX.Shared.Controls.ACUltraGrid();
            this.mProfilesWithHolesDataSource = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this.mProfileTypeSelectionGroupBox = new TALLENEX.Shared.Controls.ACUltraGroupBox();
            this.mProfileAttachmentsDataGrid = new TALLENEX.Shared.Controls.ACUltraGrid();
            this.mProfileAttachmentsDataSource = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this.mProfilesWithoutHolesGroupBox = new TALLENEX.Shared.Controls.ACUltraGroupBox();
            this.mProfilesWithoutHolesDataGrid = new TALLENEX.Shared.Controls.ACUltraGrid();
            this.mProfilesWithoutHolesDataSource = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this.mCancelButton = new TALLENEX.Shared.Controls.ACUltraButton();
            this.mOkButton = new TALLENEX.Shared.Controls.ACUltraButton();
            this.mTabControl = new TALLENEX.Shared.Controls.ACUltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.mImperialControlContainerEditor = new Infragistics.Win.UltraWinEditors.UltraControlContainerEditor(this.components);
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mFilterModelCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mAnimatedViewsCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLiteModeCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSafeModeCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mMiniToolbarCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRenderAPIComboEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLanguageComboEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mColourSchemeComboEditor)).BeginInit();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mDefaultBackgroundGroupBox)).BeginInit();
            this.mDefaultBackgroundGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mBackgroundGradientCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mBottomColourColorPicker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTopColourColorPicker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSolidBackgroundColorPicker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mDefaultColoursGroupBox)).BeginInit();
            this.mDefaultColoursGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mGroundPlaneColourColorPicker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mAxesColourColorPicker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridColourColorPicker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mEdgeColourColorPicker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mHighlightColorColorPicker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mDisplayGroupBox)).BeginInit();
            this.mDisplayGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mDisplayTerrainCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mDisplayReflectionsCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mDisplayShadowsCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mDisplayGroundPlaneCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mDisplayPlanesCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mDisplayGridCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mDisplayAxesCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mImperialSettingsGroupBox)).BeginInit();
            this.mImperialSettingsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mImperialPrecisionComboEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mUnitsOfMassComboEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mUnitsComboEditor)).BeginInit();
            this.ultraTabPageControl11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mDisplayOverridesGroupBox)).BeginInit();
            this.mDisplayOverridesGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mDisplayStyleComboEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRemoveMaterialsCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mResetTransparencyCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mExcludeWeldsCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mExcludeHolesCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mExcludeBoltsCheckBox)).BeginInit();
            this.ultraTabPageControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mClashColourSettingsGroupBox)).BeginInit();
            this.mClashColourSettingsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mClashCriticalColourColorPicker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mClashResolvedColourColorPicker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mClashLoggedColourColorPicker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mClashNoActionColourColorPicker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mClashReviewedColourColorPicker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mClashNotReviewedColourColorPicker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mClashSettingsGroupBox)).BeginInit();
            this.mClashSettingsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mClashResultsAlwaysOnTopCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mDisplayClashResultLabelsCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mDisplayClashesCheckBox)).BeginInit();
            this.ultraTabPageControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mRootOpeningInWeldMarkCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumberOfDecimalPlacesInWeldMarkNumericEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mWeldScribeMarkBlockComboEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mWeldTextMarkBlockComboEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mExcludedWeldsGroupBox)).BeginInit();
            this.mExcludedWeldsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mIncludeAllWeldSizesCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mExcludeWeldFilterTypeComboEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mExcludeAllSiteOrShopWeldsComboEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mExcludedWeldsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mExcludeWeldsDataSource)).BeginInit();
            this.ultraTabPageControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mExtendedScribingComboEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mExtendedScribingCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mMarksBlindMiddleCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLayoutSIForTextCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mMarkUBacksideCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLayoutScribeMarkBlockComboEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLayoutTextMarkBlockComboEditor)).BeginInit();
            this.ultraTabPageControl6.SuspendLayout();
            this.ultraTabPageControl7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mIndicateAdditionalSidesCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mAddTailInformationCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTailInfoTemplateGroupBox)).BeginInit();
            this.mTailInfoTemplateGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mTailInformationTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTailInfoTemplateTextBox)).BeginInit();
            this.ultraTabPageControl8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.acUltraGroupBox3)).BeginInit();
            this.acUltraGroupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mDstvLengthOption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.acUltraGroupBox2)).BeginInit();
            this.acUltraGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSquareHoleandSlotOriginComboEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.acUltraGroupBox1)).BeginInit();
            this.acUltraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mMachineMitreMaxCutAngleEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mMachineMitreMinCutAngleEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mCutsToScribesGroupBox)).BeginInit();
            this.mCutsToScribesGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mDrillHolesAtNotchRoundingRadiusCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mUseDashedScribeLinesCheckBox)).BeginInit();
            this.ultraTabPageControl9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mStampsGroupBox)).BeginInit();
            this.mStampsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.acUltraGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mStampingOptionsDataSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NamingAndNumbering)).BeginInit();
            this.NamingAndNumbering.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNumbersOnSecondaryPartsComboEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumbersOnMainPartComboEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumbersComboEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mMarkingAndMergingPartsComboEditor)).BeginInit();
            this.ultraTabPageControl10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mProfilesWithHolesGroupBox)).BeginInit();
            this.mProfilesWithHolesGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mProfileWithHolesDataGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mProfilesWithHolesDataSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mProfileTypeSelectionGroupBox)).BeginInit();
            this.mProfileTypeSelectionGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mProfileAttachmentsDataGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mProfileAttachmentsDataSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mProfilesWithoutHolesGroupBox)).BeginInit();
            this.mProfilesWithoutHolesGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mProfilesWithoutHolesDataGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mProfilesWithoutHolesDataSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTabControl)).BeginInit();
            this.mTabControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mImperialControlContainerEditor)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.mFilterModelCheckBox);
            this.ultraTabPageControl1.Controls.Add(this.mAnimatedViewsCheckBox);
            this.ultraTabPageControl1.Controls.Add(this.mLiteModeCheckBox);
            this.ultraTabPageControl1.Controls.Add(this.mSafeModeCheckBox);
            this.ultraTabPageControl1.Controls.Add(this.mMiniToolbarCheckBox);
            this.ultraTabPageControl1.Controls.Add(this.mRenderAPIComboEditor);
            this.ultraTabPageControl1.Controls.Add(this.mLanguageComboEditor);
            this.ultraTabPageControl1.Controls.Add(this.mColourSchemeComboEditor);
            this.ultraTabPageControl1.Controls.Add(this.mRestartPromptLabel);
            this.ultraTabPageControl1.Controls.Add(this.mFilterModelLabel);
            this.ultraTabPageControl1.Controls.Add(this.mAnimatedViewsLabel);
            this.ultraTabPageControl1.Controls.Add(this.mLiteModeLabel);
            this.ultraTabPageControl1.Controls.Add(this.mSafeModeLabel);
            this.ultraTabPageControl1.Controls.Add(this.mRenderAPILabel);
            this.ultraTabPageControl1.Controls.Add(this.mDisplayMiniToolbarLabel);
            this.ultraTabPageControl1.Controls.Add(this.mLanguageLabel);
            this.ultraTabPageControl1.Controls.Add(this.mColourSchemeLabel);
            this.ultraTabPageControl1.Controls.Add(this.mTabOneDescriptionLabel);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(853, 501);
            // 
            // mFilterModelCheckBox
            // 
            this.mFilterModelCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mFilterModelCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mFilterModelCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mFilterModelCheckBox.BindingColumnName = "";
            this.mFilterModelCheckBox.ButtonStyle = Infragistics.Win.UIElementButtonStyle.VisualStudio2005ToggleButton;
            this.mFilterModelCheckBox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mFilterModelCheckBox.Location = new System.Drawing.Point(469, 234);
            this.mFilterModelCheckBox.Name = "mFilterModelCheckBox";
            this.mFilterModelCheckBox.Size = new System.Drawing.Size(381, 20);
            this.mFilterModelCheckBox.TabIndex = 3;
            // 
            // mAnimatedViewsCheckBox
            // 
            this.mAnimatedViewsCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mAnimatedViewsCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mAnimatedViewsCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mAnimatedViewsCheckBox.BindingColumnName = "";
            this.mAnimatedViewsCheckBox.ButtonStyle = Infragistics.Win.UIElementButtonStyle.VisualStudio2005ToggleButton;
            this.mAnimatedViewsCheckBox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mAnimatedViewsCheckBox.Location = new System.Drawing.Point(469, 205);
            this.mAnimatedViewsCheckBox.Name = "mAnimatedViewsCheckBox";
            this.mAnimatedViewsCheckBox.Size = new System.Drawing.Size(381, 20);
            this.mAnimatedViewsCheckBox.TabIndex = 3;
            // 
            // mLiteModeCheckBox
            // 
            this.mLiteModeCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mLiteModeCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mLiteModeCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mLiteModeCheckBox.BindingColumnName = "";
            this.mLiteModeCheckBox.ButtonStyle = Infragistics.Win.UIElementButtonStyle.VisualStudio2005ToggleButton;
            this.mLiteModeCheckBox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mLiteModeCheckBox.Location = new System.Drawing.Point(469, 176);
            this.mLiteModeCheckBox.Name = "mLiteModeCheckBox";
            this.mLiteModeCheckBox.Size = new System.Drawing.Size(381, 20);
            this.mLiteModeCheckBox.TabIndex = 3;
            // 
            // mSafeModeCheckBox
            // 
            this.mSafeModeCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mSafeModeCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mSafeModeCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mSafeModeCheckBox.BindingColumnName = "";
            this.mSafeModeCheckBox.ButtonStyle = Infragistics.Win.UIElementButtonStyle.VisualStudio2005ToggleButton;
            this.mSafeModeCheckBox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mSafeModeCheckBox.Location = new System.Drawing.Point(469, 147);
            this.mSafeModeCheckBox.Name = "mSafeModeCheckBox";
            this.mSafeModeCheckBox.Size = new System.Drawing.Size(381, 20);
            this.mSafeModeCheckBox.TabIndex = 3;
            // 
            // mMiniToolbarCheckBox
            // 
            this.mMiniToolbarCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mMiniToolbarCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mMiniToolbarCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mMiniToolbarCheckBox.BindingColumnName = "";
            this.mMiniToolbarCheckBox.ButtonStyle = Infragistics.Win.UIElementButtonStyle.VisualStudio2005ToggleButton;
            this.mMiniToolbarCheckBox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mMiniToolbarCheckBox.Location = new System.Drawing.Point(471, 89);
            this.mMiniToolbarCheckBox.Name = "mMiniToolbarCheckBox";
            this.mMiniToolbarCheckBox.Size = new System.Drawing.Size(379, 20);
            this.mMiniToolbarCheckBox.TabIndex = 3;
            // 
            // mRenderAPIComboEditor
            // 
            this.mRenderAPIComboEditor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mRenderAPIComboEditor.BindingColumnName = null;
            this.mRenderAPIComboEditor.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mRenderAPIComboEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mRenderAPIComboEditor.Location = new System.Drawing.Point(471, 117);
            this.mRenderAPIComboEditor.Name = "mRenderAPIComboEditor";
            this.mRenderAPIComboEditor.Size = new System.Drawing.Size(379, 20);
            this.mRenderAPIComboEditor.TabIndex = 2;
            // 
            // mLanguageComboEditor
            // 
            this.mLanguageComboEditor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mLanguageComboEditor.BindingColumnName = null;
            this.mLanguageComboEditor.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mLanguageComboEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mLanguageComboEditor.Location = new System.Drawing.Point(471, 59);
            this.mLanguageComboEditor.Name = "mLanguageComboEditor";
            this.mLanguageComboEditor.Size = new System.Drawing.Size(379, 20);
            this.mLanguageComboEditor.TabIndex = 2;
            // 
            // mColourSchemeComboEditor
            // 
            this.mColourSchemeComboEditor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mColourSchemeComboEditor.BindingColumnName = null;
            this.mColourSchemeComboEditor.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mColourSchemeComboEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mColourSchemeComboEditor.Location = new System.Drawing.Point(471, 30);
            this.mColourSchemeComboEditor.Name = "mColourSchemeComboEditor";
            this.mColourSchemeComboEditor.Size = new System.Drawing.Size(379, 20);
            this.mColourSchemeComboEditor.TabIndex = 2;
            // 
            // mRestartPromptLabel
            // 
            this.mRestartPromptLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance13.BackColor = System.Drawing.Color.Transparent;
            this.mRestartPromptLabel.Appearance = appearance13;
            this.mRestartPromptLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mRestartPromptLabel.Location = new System.Drawing.Point(3, 264);
            this.mRestartPromptLabel.Name = "mRestartPromptLabel";
            this.mRestartPromptLabel.Size = new System.Drawing.Size(751, 23);
            this.mRestartPromptLabel.TabIndex = 1;
            this.mRestartPromptLabel.Text = "RequireRestart";
            // 
            // mFilterModelLabel
            // 
            appearance14.BackColor = System.Drawing.Color.Transparent;
            this.mFilterModelLabel.Appearance = appearance14;
            this.mFilterModelLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mFilterModelLabel.Location = new System.Drawing.Point(3, 235);
            this.mFilterModelLabel.Name = "mFilterModelLabel";
            this.mFilterModelLabel.Size = new System.Drawing.Size(300, 23);
            this.mFilterModelLabel.TabIndex = 1;
            this.mFilterModelLabel.Text = "FilterModelOnLoad";
            // 
            // mAnimatedViewsLabel
            // 
            appearance15.BackColor = System.Drawing.Color.Transparent;
            this.mAnimatedViewsLabel.Appearance = appearance15;
            this.mAnimatedViewsLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mAnimatedViewsLabel.Location = new System.Drawing.Point(3, 206);
            this.mAnimatedViewsLabel.Name = "mAnimatedViewsLabel";
            this.mAnimatedViewsLabel.Size = new System.Drawing.Size(300, 23);
            this.mAnimatedViewsLabel.TabIndex = 1;
            this.mAnimatedViewsLabel.Text = "CadViewAnimation";
            // 
            // mLiteModeLabel
            // 
            appearance4.BackColor = System.Drawing.Color.Transparent;
            this.mLiteModeLabel.Appearance = appearance4;
            this.mLiteModeLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mLiteModeLabel.Location = new System.Drawing.Point(3, 177);
            this.mLiteModeLabel.Name = "mLiteModeLabel";
            this.mLiteModeLabel.Size = new System.Drawing.Size(300, 23);
            this.mLiteModeLabel.TabIndex = 1;
            this.mLiteModeLabel.Text = "LiteMode";
            // 
            // mSafeModeLabel
            // 
            appearance1.BackColor = System.Drawing.Color.Transparent;
            this.mSafeModeLabel.Appearance = appearance1;
            this.mSafeModeLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mSafeModeLabel.Location = new System.Drawing.Point(3, 148);
            this.mSafeModeLabel.Name = "mSafeModeLabel";
            this.mSafeModeLabel.Size = new System.Drawing.Size(300, 23);
            this.mSafeModeLabel.TabIndex = 1;
            this.mSafeModeLabel.Text = "OpenGLSafeMode";
            // 
            // mRenderAPILabel
            // 
            appearance2.BackColor = System.Drawing.Color.Transparent;
            this.mRenderAPILabel.Appearance = appearance2;
            this.mRenderAPILabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mRenderAPILabel.Location = new System.Drawing.Point(3, 119);
            this.mRenderAPILabel.Name = "mRenderAPILabel";
            this.mRenderAPILabel.Size = new System.Drawing.Size(300, 23);
            this.mRenderAPILabel.TabIndex = 1;
            this.mRenderAPILabel.Text = "RenderAPI";
            // 
            // mDisplayMiniToolbarLabel
            // 
            appearance3.BackColor = System.Drawing.Color.Transparent;
            this.mDisplayMiniToolbarLabel.Appearance = appearance3;
            this.mDisplayMiniToolbarLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mDisplayMiniToolbarLabel.Location = new System.Drawing.Point(3, 90);
            this.mDisplayMiniToolbarLabel.Name = "mDisplayMiniToolbarLabel";
            this.mDisplayMiniToolbarLabel.Size = new System.Drawing.Size(300, 23);
            this.mDisplayMiniToolbarLabel.TabIndex = 1;
            this.mDisplayMiniToolbarLabel.Text = "DisplayMiniToolbar";
            // 
            // mLanguageLabel
            // 
            appearance19.BackColor = System.Drawing.Color.Transparent;
            this.mLanguageLabel.Appearance = appearance19;
            this.mLanguageLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mLanguageLabel.Location = new System.Drawing.Point(3, 61);
            this.mLanguageLabel.Name = "mLanguageLabel";
            this.mLanguageLabel.Size = new System.Drawing.Size(300, 23);
            this.mLanguageLabel.TabIndex = 1;
            this.mLanguageLabel.Text = "Language";
            // 
            // mColourSchemeLabel
            // 
            appearance22.BackColor = System.Drawing.Color.Transparent;
            this.mColourSchemeLabel.Appearance = appearance22;
            this.mColourSchemeLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mColourSchemeLabel.Location = new System.Drawing.Point(3, 32);
            this.mColourSchemeLabel.Name = "mColourSchemeLabel";
            this.mColourSchemeLabel.Size = new System.Drawing.Size(300, 23);
            this.mColourSchemeLabel.TabIndex = 1;
            this.mColourSchemeLabel.Text = "ColorScheme";
            // 
            // mTabOneDescriptionLabel
            // 
            this.mTabOneDescriptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance26.BackColor = System.Drawing.Color.Transparent;
            this.mTabOneDescriptionLabel.Appearance = appearance26;
            this.mTabOneDescriptionLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mTabOneDescriptionLabel.Location = new System.Drawing.Point(3, 3);
            this.mTabOneDescriptionLabel.Name = "mTabOneDescriptionLabel";
            this.mTabOneDescriptionLabel.Size = new System.Drawing.Size(751, 23);
            this.mTabOneDescriptionLabel.TabIndex = 0;
            this.mTabOneDescriptionLabel.Text = "UserInterfaceDescription";
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.AutoScroll = true;
            this.ultraTabPageControl2.Controls.Add(this.mTabTwoDescriptionLabel);
            this.ultraTabPageControl2.Controls.Add(this.mDefaultBackgroundGroupBox);
            this.ultraTabPageControl2.Controls.Add(this.mDefaultColoursGroupBox);
            this.ultraTabPageControl2.Controls.Add(this.mDisplayGroupBox);
            this.ultraTabPageControl2.Controls.Add(this.mImperialSettingsGroupBox);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(853, 501);
            // 
            // mTabTwoDescriptionLabel
            // 
            this.mTabTwoDescriptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance27.BackColor = System.Drawing.Color.Transparent;
            this.mTabTwoDescriptionLabel.Appearance = appearance27;
            this.mTabTwoDescriptionLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mTabTwoDescriptionLabel.Location = new System.Drawing.Point(3, 3);
            this.mTabTwoDescriptionLabel.Name = "mTabTwoDescriptionLabel";
            this.mTabTwoDescriptionLabel.Size = new System.Drawing.Size(751, 23);
            this.mTabTwoDescriptionLabel.TabIndex = 1;
            this.mTabTwoDescriptionLabel.Text = "DefaultModelGroupDescription";
            // 
            // mDefaultBackgroundGroupBox
            // 
            this.mDefaultBackgroundGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance29.BackColor = System.Drawing.Color.Transparent;
            appearance29.BackColor2 = System.Drawing.Color.Transparent;
            this.mDefaultBackgroundGroupBox.ContentAreaAppearance = appearance29;
            this.mDefaultBackgroundGroupBox.Controls.Add(this.mBackgroundGradientCheckBox);
            this.mDefaultBackgroundGroupBox.Controls.Add(this.mBottomColourColorPicker);
            this.mDefaultBackgroundGroupBox.Controls.Add(this.mTopColourColorPicker);
            this.mDefaultBackgroundGroupBox.Controls.Add(this.mSolidBackgroundColorPicker);
            this.mDefaultBackgroundGroupBox.Controls.Add(this.mBottomColourLabel);
            this.mDefaultBackgroundGroupBox.Controls.Add(this.mTopColourLabel);
            this.mDefaultBackgroundGroupBox.Controls.Add(this.mBackgroundGradientLabel);
            this.mDefaultBackgroundGroupBox.Controls.Add(this.mSolidBackgroundLabel);
            this.mDefaultBackgroundGroupBox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mDefaultBackgroundGroupBox.Location = new System.Drawing.Point(3, 551);
            this.mDefaultBackgroundGroupBox.Name = "mDefaultBackgroundGroupBox";
            this.mDefaultBackgroundGroupBox.Size = new System.Drawing.Size(830, 138);
            this.mDefaultBackgroundGroupBox.TabIndex = 0;
            this.mDefaultBackgroundGroupBox.Text = "DefaultBackground";
            this.mDefaultBackgroundGroupBox.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            // 
            // mBackgroundGradientCheckBox
            // 
            this.mBackgroundGradientCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mBackgroundGradientCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mBackgroundGradientCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mBackgroundGradientCheckBox.BindingColumnName = "";
            this.mBackgroundGradientCheckBox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mBackgroundGradientCheckBox.Location = new System.Drawing.Point(549, 50);
            this.mBackgroundGradientCheckBox.Name = "mBackgroundGradientCheckBox";
            this.mBackgroundGradientCheckBox.Size = new System.Drawing.Size(274, 20);
            this.mBackgroundGradientCheckBox.TabIndex = 1;
            // 
            // mBottomColourColorPicker
            // 
            this.mBottomColourColorPicker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mBottomColourColorPicker.BindingColumnName = "";
            this.mBottomColourColorPicker.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.mBottomColourColorPicker.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
            this.InitializeComponentPart6();
            this.InitializeComponentPart7();
        }
    }
}
