/*
 * Builds the tabbed options dialog. The constructor lays out the designer controls, translates
 * their captions, fills the combo boxes and grids, and then loads option values. Those values come
 * from an XML settings file under the common application data folder or, when that file is absent,
 * from the application's default settings. The unit system is applied before any values are
 * loaded, because switching units empties every masked edit box and swaps the length editor of the
 * excluded welds grid. Change handlers for lite mode, render API and language are attached last,
 * and a caller can open the dialog on a chosen tab by index or by key.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using TALLENEX.Shared.ModelObjects;
using TALLENEX.Shared.Controls;
using TALLENEX.Shared.Controls.Forms;
using TALLENEX.Shared.DatabaseAccess;
using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Graphics3D;
using TALLENEX.Shared.Imports;
using TALLENEX.Shared.Utility;
using TALLENEX.Shared.StruCad;
using TALLENEX.Applications.Cam;
using TALLENEX.Applications.DrawingViewer;
using TALLENEX.Applications.StruWalker.Core.Properties;

namespace TALLENEX.Applications.StruWalker.Controls.Forms
{
    public partial class StruWalkerOptionsForm : BaseFormLite
    {
        #region Constants

        /// <summary>
        /// Tab keys accepted by the string constructor. LocaliseForm builds a tab's caption lookup
        /// from the tab's key plus "Caption", so a tab keyed UserInterfaceGroup is looked up as
        /// UserInterfaceGroupCaption.
        /// </summary>
        public const string UserInterfaceTabKey = "UserInterfaceGroup";

        public const string DefaultModelTabKey = "DefaultModelGroup";

        public const string ModelOverridesTabKey = "ModelOverridesGroup";

        public const string ClashDefaultsTabKey = "ClashDefaultsGroup";

        public const string WeldMarkingTabKey = "WeldMarkingOptionsGroup";

        public const string LayoutMarkingTabKey = "LayoutMarkingOptionsGroup";

        public const string MarkingTolerancesTabKey = "MarkingTolerancesGroup";

        public const string TailInformationTabKey = "MarkingTailInformationGroup";

        public const string CamDefaultsTabKey = "CamDefaultsGroup";

        public const string AdditionalLayoutMarkingTabKey = "AdditionalLayoutMarkingGroup";

        #endregion

        #region Fields

        private bool mFormLoading;

        /// <summary>
        /// Settings store bound to the XML options path. The constructor creates it whether or not
        /// the file exists, but calls Read only when the file is present, so on first use nothing
        /// has been loaded into it from disk.
        /// </summary>
        private SettingsFile mSettings;

        /// <summary>
        /// Equals the number of '&amp;' positions in the imperial input mask that UpdateFormUnits
        /// applies, ten free characters before the inch mark.
        /// </summary>
        const int ImperialCharacterLength = 10;

        #endregion

        #region Design Controls

        private System.ComponentModel.IContainer components;

        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;

        private ACUltraTabControl mTabControl;

        private ACUltraButton mOkButton;

        private ACUltraButton mCancelButton;

        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;

        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;

        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;

        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;

        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;

        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl6;

        private ACUltraCheckBox mFilterModelCheckBox;

        private ACUltraCheckBox mAnimatedViewsCheckBox;

        private ACUltraCheckBox mLiteModeCheckBox;

        private ACUltraCheckBox mSafeModeCheckBox;

        private ACUltraCheckBox mMiniToolbarCheckBox;

        private ACUltraComboEditor mRenderAPIComboEditor;

        private ACUltraComboEditor mLanguageComboEditor;

        private ACUltraComboEditor mColourSchemeComboEditor;

        private ACUltraLabel mRestartPromptLabel;

        private ACUltraLabel mFilterModelLabel;

        private ACUltraLabel mAnimatedViewsLabel;

        private ACUltraLabel mLiteModeLabel;

        private ACUltraLabel mSafeModeLabel;

        private ACUltraLabel mRenderAPILabel;

        private ACUltraLabel mDisplayMiniToolbarLabel;

        private ACUltraLabel mLanguageLabel;

        private ACUltraLabel mColourSchemeLabel;

        private ACUltraLabel mTabOneDescriptionLabel;

        private ACUltraGroupBox mImperialSettingsGroupBox;

        private ACUltraGroupBox mDefaultBackgroundGroupBox;

        private ACUltraGroupBox mDefaultColoursGroupBox;

        private ACUltraGroupBox mDisplayGroupBox;

        private ACUltraLabel mTabTwoDescriptionLabel;

        private ACUltraLabel mBottomColourLabel;

        private ACUltraLabel mTopColourLabel;

        private ACUltraLabel mBackgroundGradientLabel;

        private ACUltraLabel mSolidBackgroundLabel;

        private ACUltraLabel mDisplayGroundPlaneLabel;

        private ACUltraLabel mDisplayPlanesLabel;

        private ACUltraLabel mDisplayGridLabel;

        private ACUltraLabel mDisplayAxesLabel;

        private ACUltraComboEditor mImperialPrecisionComboEditor;

        private ACUltraComboEditor mUnitsOfMassComboEditor;

        private ACUltraComboEditor mUnitsComboEditor;

        private ACUltraLabel mImperialPrecisionLabel;

        private ACUltraLabel mUnitsOfMassLabel;

        private ACUltraLabel mUnitsLabel;

        private ACUltraCheckBox mBackgroundGradientCheckBox;

        private ACUltraColorPicker mBottomColourColorPicker;

        private ACUltraColorPicker mTopColourColorPicker;

        private ACUltraColorPicker mSolidBackgroundColorPicker;

        private ACUltraColorPicker mGroundPlaneColourColorPicker;

        private ACUltraColorPicker mAxesColourColorPicker;

        private ACUltraColorPicker mGridColourColorPicker;

        private ACUltraColorPicker mEdgeColourColorPicker;

        private ACUltraColorPicker mHighlightColorColorPicker;

        private ACUltraLabel mGroundPlaneColourLabel;

        private ACUltraLabel mAxesColourLabel;

        private ACUltraLabel mGridColourLabel;

        private ACUltraLabel mEdgeColourLabel;

        private ACUltraLabel mHighlightColorLabel;

        private ACUltraCheckBox mDisplayTerrainCheckBox;

        private ACUltraCheckBox mDisplayReflectionsCheckBox;

        private ACUltraCheckBox mDisplayShadowsCheckBox;

        private ACUltraCheckBox mDisplayGroundPlaneCheckBox;

        private ACUltraCheckBox mDisplayPlanesCheckBox;

        private ACUltraCheckBox mDisplayGridCheckBox;

        private ACUltraCheckBox mDisplayAxesCheckBox;

        private ACUltraLabel mDisplayTerrainLabel;

        private ACUltraLabel mDisplayReflectionsLabel;

        private ACUltraLabel mDisplayShadowsLabel;

        private ACUltraGroupBox mClashColourSettingsGroupBox;

        private ACUltraLabel mClashCriticalColourLabel;

        private ACUltraLabel mClashResolvedColourLabel;

        private ACUltraLabel mClashLoggedColourLabel;

        private ACUltraLabel mClashNoActionColourLabel;

        private ACUltraLabel mClashReviewedColourLabel;

        private ACUltraLabel mClashNotReviewedColourLabel;

        private ACUltraGroupBox mClashSettingsGroupBox;

        private ACUltraLabel mClashResultsAlwaysOnTopLabel;

        private ACUltraLabel mDisplayClashResultLabelsLabel;

        private ACUltraLabel mDisplayClashesLabel;

        private ACUltraLabel mTabThreeDescriptionLabel;

        private ACUltraColorPicker mClashCriticalColourColorPicker;

        private ACUltraColorPicker mClashResolvedColourColorPicker;

        private ACUltraColorPicker mClashLoggedColourColorPicker;

        private ACUltraColorPicker mClashNoActionColourColorPicker;

        private ACUltraColorPicker mClashReviewedColourColorPicker;

        private ACUltraColorPicker mClashNotReviewedColourColorPicker;

        private ACUltraCheckBox mClashResultsAlwaysOnTopCheckBox;

        private ACUltraCheckBox mDisplayClashResultLabelsCheckBox;

        private ACUltraCheckBox mDisplayClashesCheckBox;

        private ACUltraLabel mTabFourDescriptionLabel;

        private ACUltraComboEditor mWeldScribeMarkBlockComboEditor;

        private ACUltraComboEditor mWeldTextMarkBlockComboEditor;

        private ACUltraLabel mWeldScribeMarkBlockLabel;

        private ACUltraLabel mWeldTextMarkBlockLabel;

        private ACUltraGroupBox mExcludedWeldsGroupBox;

        /// <summary>
        /// Its second column, index 1, is the one whose cell editor UpdateFormUnits swaps between
        /// imperial and metric length entry.
        /// </summary>
        private ACUltraGrid mExcludedWeldsGrid;

        private Infragistics.Win.UltraWinDataSource.UltraDataSource mExcludeWeldsDataSource;

        private ACUltraLabel mTabFiveDescriptionLabel;

        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl7;

        private ACUltraLabel mTabSevenDescriptionLabel;

        private ACUltraLabel mTabSixDescriptionLabel;

        private ACUltraLabel mLayoutSIForTextLabel;

        private ACUltraLabel mLayoutScribeMarkBlockLabel;

        private ACUltraComboEditor mLayoutScribeMarkBlockComboEditor;

        private ACUltraCheckBox mExtendedScribingCheckBox;

        private ACUltraCheckBox mMarksBlindMiddleCheckBox;

        private ACUltraCheckBox mMarkUBacksideCheckBox;

        private ACUltraLabel mExtendedScribingLabel;

        private ACUltraLabel mMarksBlindMiddleLabel;

        private ACUltraLabel mMarksUBacksideLabel;

        private ACUltraLabel mScribinglineLinelengthLabel;

        private ACUltraLabel mScribinglineMinLengthLabel;

        private ACUltraLabel mCountermarkerLengthLabel;

        private ACUltraLabel mOthersCentrelineLengthLabel;

        private ACUltraLabel mPlateCentrelineLengthLabel;

        private ACUltraLabel mToolSafetyMarginLabel;

        private ACUltraLabel mToolDiamterLabel;

        private ACUltraLabel mPreferredTextHeightLabel;

        private ACUltraLabel mMinimumTextHeightLabel;

        private ACUltraLabel mMinimumHoleDistanceLabel;

        private ACUltraLabel mMinimumEdgeDistanceLabel;

        private ACUltraLabel mIndicateAdditionalSidesLabel;

        private ACUltraLabel mAddTailInformationLabel;

        private ACUltraCheckBox mIndicateAdditionalSidesCheckBox;

        private ACUltraCheckBox mAddTailInformationCheckBox;

        private ACUltraGroupBox mTailInfoTemplateGroupBox;

        private ACUltraMaskedEdit mOtherCentrelineLengthMaskedEdit;

        private ACUltraMaskedEdit mPlateCentrelineLengthMaskedEdit;

        private ACUltraMaskedEdit mScribinglineSpacelengthMaskedEdit;

        private ACUltraMaskedEdit mScribinglineLinelengthMaskedEdit;

        private ACUltraMaskedEdit mScribinglineMinLengthMaskedEdit;

        private ACUltraMaskedEdit mCountermarkerLengthMaskedEdit;

        private ACUltraMaskedEdit mToolSafetyMarginMaskedEdit;

        private ACUltraMaskedEdit mToolDiameterMaskedEdit;

        private ACUltraMaskedEdit mPreferredTextHeightMaskedEdit;

        private ACUltraMaskedEdit mMinimumHoleDistanceMaskedEdit;

        private ACUltraMaskedEdit mMinimumEdgeDistanceMaskedEdit;

        private ACUltraLabel mScribinglineSpacelengthLabel;

        private ACUltraMaskedEdit mMinimumTextHeightMaskedEdit;

        private ACLengthControl mLengthEditor;

        private ACLengthEditControl mLengthEditEditor;

        /// <summary>
        /// Set as the editor of the excluded welds grid's second column when units are imperial. In
        /// metric that column uses the grid's own MetricLengthEditorControl instead.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraControlContainerEditor mImperialControlContainerEditor;

        private ACUltraTextBox mTailInfoTemplateTextBox;

        private ACUltraTree mTailInformationTree;

        private ACUltraLabel mTailInformationInstructionLabel;

        private ACUltraComboEditor mLayoutTextMarkBlockComboEditor;

        private ACUltraLabel mLayoutTextMarkBlockLabel;

        private ACUltraCheckBox mLayoutSIForTextCheckBox;

        private ACUltraCheckBox mIncludeAllWeldSizesCheckBox;

        private ACUltraLabel mIncludeAllWeldSizesLabel;

        private ACUltraComboEditor mExcludeAllSiteOrShopWeldsComboEditor;

        private ACUltraLabel mExcludeAllSiteOrShopWeldsLabel;

        private ACUltraLabel mNumberOfDecimalPlacesInWeldMarkLabel;

        private ACUltraNumericEditor mNumberOfDecimalPlacesInWeldMarkNumericEditor;

        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl8;

        private ACUltraGroupBox mCutsToScribesGroupBox;

        private ACUltraCheckBox mUseDashedScribeLinesCheckBox;

        private ACUltraLabel mDefaultNotchRoundingRadiusLabel;

        private ACUltraLabel mDrillHolesAtNotchRoundingRadiusLabel;

        private ACUltraLabel mUseDashedScribeLinesLabel;

        private ACUltraCheckBox mDrillHolesAtNotchRoundingRadiusCheckBox;

        private ACUltraMaskedEdit mDefaultNotchRoundingRadiusEdit;

        private ACUltraLabel mRootOpeningInWeldMarkLabel;

        private ACUltraCheckBox mRootOpeningInWeldMarkCheckBox;

        private ACUltraComboEditor mExcludeWeldFilterTypeComboEditor;

        private ACUltraLabel mExcludeWeldFilterTypeLabel;

        private ACUltraGroupBox acUltraGroupBox1;

        private ACUltraLabel mMachineMitreMinAngleLabel;

        private ACUltraNumericEditor mMachineMitreMinCutAngleEdit;

        private ACUltraLabel mMachineMitreMaxAngleLabel;

        private ACUltraNumericEditor mMachineMitreMaxCutAngleEdit;

        private ACUltraGroupBox acUltraGroupBox2;

        private ACUltraLabel mSquareHoleAndSlotOriginLabel;

        private ACUltraComboEditor mSquareHoleandSlotOriginComboEditor;

        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl9;

        private ACUltraGroupBox NamingAndNumbering;

        private ACUltraComboEditor mMarkingAndMergingPartsComboEditor;

        private ACUltraLabel mPartsToMarkLabel;

        private ACUltraComboEditor mNumbersOnSecondaryPartsComboEditor;

        private ACUltraLabel mNumbersOnSecondaryParts;

        private ACUltraComboEditor mNumbersOnMainPartComboEditor;

        private ACUltraLabel mNumbersOnMainPart;

        private ACUltraComboEditor mNumbersComboEditor;

        private ACUltraLabel mNumbersLabel;

        private ACUltraGroupBox mStampsGroupBox;

        private ACUltraGrid acUltraGrid1;

        private Infragistics.Win.UltraWinDataSource.UltraDataSource mStampingOptionsDataSource;

        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl10;

        private ACUltraGroupBox mProfileTypeSelectionGroupBox;

        private ACUltraGrid mProfileAttachmentsDataGrid;

        private Infragistics.Win.UltraWinDataSource.UltraDataSource mProfileAttachmentsDataSource;

        private ACUltraGroupBox mProfilesWithoutHolesGroupBox;

        private ACUltraGrid mProfilesWithoutHolesDataGrid;

        private ACUltraGroupBox mProfilesWithHolesGroupBox;

        private ACUltraGrid mProfileWithHolesDataGrid;

        private Infragistics.Win.UltraWinDataSource.UltraDataSource mProfilesWithoutHolesDataSource;

        private Infragistics.Win.UltraWinDataSource.UltraDataSource mProfilesWithHolesDataSource;

        private ACUltraComboEditor mExtendedScribingComboEditor;

        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl11;

        private ACUltraCheckBox mExcludeWeldsCheckBox;

        private ACUltraCheckBox mExcludeHolesCheckBox;

        private ACUltraCheckBox mExcludeBoltsCheckBox;

        private ACUltraLabel mExcludeWeldsLabel;

        private ACUltraLabel mExcludeHolesLabel;

        private ACUltraLabel mExcludeBoltsLabel;

        private ACUltraLabel mTabElevenDescriptionLabel;

        private ACUltraGroupBox mDisplayOverridesGroupBox;

        private ACUltraComboEditor mDisplayStyleComboEditor;

        private ACUltraCheckBox mRemoveMaterialsCheckBox;

        private ACUltraCheckBox mResetTransparencyCheckBox;

        private ACUltraLabel mRemoveMaterialsLabel;

        private ACUltraLabel mResetTransparencyLabel;

        private ACUltraLabel mDisplayStyleLabel;

        private ACUltraGroupBox acUltraGroupBox3;

        private ACUltraComboEditor mDstvLengthOption;

        private ACUltraLabel acUltraLabel1;

        #endregion

        #region Data Fields

        /// <summary>
        /// Created with the form so it exists before the constructor subscribes to its Invalidate
        /// and QueryStateAllowedForNode events and assigns it as the tail information tree's draw
        /// filter.
        /// </summary>
        private UltraTreeDropHightLightDrawFilter mTailInformationTreeDropHightLightDrawFilter = new UltraTreeDropHightLightDrawFilter();

        #endregion

        public StruWalkerOptionsForm()
        {
            // Must run first, because every later step reads tabs, labels, editors and grids that
            // the designer code creates.
            InitializeComponent();

            // Localising before any values are loaded works because LocaliseForm builds its lookup
            // keys from the design-time text still held by the labels, group boxes and tab keys.
            LocaliseForm();
            // Combo lists and grid layouts are populated here, before either initialisation path
            // below applies saved or default values to the controls.
            PopulateEnumCombos();
            PopulateConditionsStampGrid();
            ProfileWithoutHolesGrid();
            ProfileWithHolesGrid();
            AttachedProfileGrid();
            //Read settings either from settings file or default StruWalker settings and override default selections
            string folderPath = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                                                          "Northgate Systems\\BIMReview\\"),
                                             "BIMReviewOptions.xml");
            // The path is the common application data folder, then a vendor and product subfolder,
            // then the XML file name. The same string is used for the existence check, so the read
            // and the fallback decision always refer to one file.
            mSettings = new SettingsFile(folderPath);

            // A missing file is the first-run case. Instead of reading, the dialog takes its units
            // and option values from the application's default settings.
            if (File.Exists(folderPath))
            {
                mSettings.Read();

                // Units must be applied before the values, because UpdateFormUnits resets each
                // masked edit to an empty string and would wipe any lengths loaded first. The
                // stored Units entry is cast directly to UnitsOfMeasurement.
                UpdateFormUnits((UnitsOfMeasurement)mSettings["Units"]);

                InitialiseOptionValuesFromSettingsFile();
            }
            else
            {
                // Same ordering as the file path: units first, then values, so the defaults
                // written into the masked edits survive.
                UpdateFormUnits(StruWalkerSettings.Default.Units);

                InitialiseOptionValuesFromStruWalkerSettings();
            }

            // The tree's drop highlighting is driven by these two events. Both handlers are
            // subscribed before the filter is assigned to the tree below.
            mTailInformationTreeDropHightLightDrawFilter.Invalidate += new EventHandler(TailInformationTree_DropHightLightDrawFilterInvalidate);
            mTailInformationTreeDropHightLightDrawFilter.QueryStateAllowedForNode += new UltraTreeDropHightLightDrawFilter.QueryStateAllowedForNodeEventHandler(TailInformationTree_DropHightLightDrawFilterQueryStateAllowedForNode);
            mTailInformationTree.DrawFilter = mTailInformationTreeDropHightLightDrawFilter;

            // Handlers are attached only after initialisation, so setting the initial check state
            // and combo values above does not raise them.
            mLiteModeCheckBox.CheckedChanged += LiteModeCheckBox_CheckedChanged;

            // Render API and language share one value-changed handler.
            mRenderAPIComboEditor.ValueChanged += ComboEditor_ValueChanged;
            mLanguageComboEditor.ValueChanged += ComboEditor_ValueChanged;
        } //end StruWalkerOptionsForm

        /// <summary>
        /// Opens the dialog on the tab at a zero-based index after the full parameterless setup has
        /// run. An index at or past the tab count is ignored and the current selection stays; with
        /// eleven tabs, for example, index 11 changes nothing.
        /// </summary>
        public StruWalkerOptionsForm(int tabIndex = 0)
            : this()
        {
            if (tabIndex < mTabControl.Tabs.Count)
            {
                mTabControl.SelectedTab = mTabControl.Tabs[tabIndex];
            }
        } //end StruWalkerOptionsForm

        /// <summary>
        /// Opens the dialog on the tab with the given key, normally one of the TabKey constants. An
        /// unknown key makes the tab lookup return null, and the selection is left as is. A call
        /// with no arguments binds to the parameterless constructor, since C# prefers the candidate
        /// that needs no default arguments.
        /// </summary>
        public StruWalkerOptionsForm(string tabKey = UserInterfaceTabKey)
               : this()
        {
            if (mTabControl.Tabs[tabKey] != null)
            {
                mTabControl.SelectedTab = mTabControl.Tabs[tabKey];
            }
        } //end StruWalkerOptionsForm

        #region Properties
        public bool RestartRequired { get; set; }
        #endregion

        #region Form Methods

        /// <summary>
        /// This method localises the contents of the sub menu groupboxes using the text of the label that has been localised in the resource file
        /// and that is associated with the groupbox.
        /// </summary>
        private void LocaliseForm()
        {
            // Tab Text
            foreach (UltraTab tab in mTabControl.Tabs)
            {
                // Each tab caption is replaced by the localised string found under its key plus
                // "Caption".
                tab.Text = SystemStringHandler.GetString(tab.Key + "Caption");

                // Only direct children of each tab page are visited, plus labels one level inside
                // a group box. Labels nested deeper keep their designer text, as do check boxes,
                // combo editors and other control types.
                foreach (Control control in tab.TabPage.Controls)
                {
                    if (control is ACUltraLabel)
                    {
                        // The label's designer text serves as the resource key stem and is
                        // overwritten by the translation. A second call would therefore look up
                        // the translated text plus "Caption" rather than the original key.
                        control.Text = SystemStringHandler.GetString(control.Text + "Caption");
                    }
                    else if (control is ACUltraGroupBox)
                    {
                        // changes the text of the heading
                        control.Text = SystemStringHandler.GetString(control.Text + "Caption");

                        // changes any label
                        foreach (Control groupBoxControl in control.Controls)
                        {
                            if (groupBoxControl is ACUltraLabel)
                            {
                                groupBoxControl.Text = SystemStringHandler.GetString(groupBoxControl.Text + "Caption");
                            }
                        }
                    }
                }
            }
        } // end LocaliseForm

        /// <summary>
        ///  This method displays controls in metric or imperial format based on the current model unit
        /// </summary>
        private void UpdateFormUnits(UnitsOfMeasurement units)
        {
            //Clear masked edit boxes
            foreach (UltraTab tab in mTabControl.Tabs)
            {
                // Masked edits are reached only when they sit directly on a tab page or directly
                // inside a group box on a tab page. Deeper nesting is not searched, so such boxes
                // would keep their old mask.
                foreach (Control control in tab.TabPage.Controls)
                {
                    if (control is ACUltraGroupBox)
                    {
                        foreach (Control groupBoxControl in ((ACUltraGroupBox)control).Controls)
                        {
                            if (groupBoxControl is ACUltraMaskedEdit)
                            {
                                ACUltraMaskedEdit groupBoxMaskedEdit = (ACUltraMaskedEdit)groupBoxControl;

                                // For imperial the mask has ten free-character positions followed
                                // by a literal inch mark. IncludeLiterals makes the stored value
                                // keep that mark along with the entered text.
                                if (units == UnitsOfMeasurement.Imperial)
                                {
                                    groupBoxMaskedEdit.DataMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
                                    groupBoxMaskedEdit.InputMask = "&&&&&&&&&&\"";
                                }
                                else
                                {
                                    // For metric the mask is "nnnnnnn mm" in Raw mode, so the
                                    // value read back leaves out the mask's literal characters.
                                    groupBoxMaskedEdit.DataMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
                                    groupBoxMaskedEdit.InputMask = "nnnnnnn mm";
                                }

                                // Each box is emptied because text entered under the other mask
                                // need not fit the new one. Callers load values only after this
                                // method returns.
                                groupBoxMaskedEdit.Value = string.Empty;
                            }
                        }
                    }
                    else if (control is ACUltraMaskedEdit)
                    {
                        // This branch applies the same mask switch to masked edits placed straight
                        // on a tab page rather than inside a group box.
                        ACUltraMaskedEdit maskedEdit = (ACUltraMaskedEdit)control;
                        if (units == UnitsOfMeasurement.Imperial)
                        {
                            maskedEdit.DataMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
                            maskedEdit.InputMask = "&&&&&&&&&&\"";
                        }
                        else
                        {
                            maskedEdit.DataMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
                            maskedEdit.InputMask = "nnnnnnn mm";
                        }

                        maskedEdit.Value = string.Empty;
                    }
                }
            }

            // The grid is told the units as well as being given a column editor. The branch below
            // reads the value back from the grid rather than from the argument.
            mExcludedWeldsGrid.Units = units;

            if (mExcludedWeldsGrid.Units == UnitsOfMeasurement.Imperial)
            {
                // In imperial, column 1 is always drawn through its editor and is edited with the
                // imperial container editor.
                mExcludedWeldsGrid.DisplayLayout.Bands[0].Columns[1].CellDisplayStyle = CellDisplayStyle.FullEditorDisplay;
                mExcludedWeldsGrid.DisplayLayout.Bands[0].Columns[1].EditorComponent = mImperialControlContainerEditor;
            }
            else
            {
                // In metric, column 1 goes back to default cell drawing and the grid's own metric
                // length editor. This undoes an earlier imperial switch if the method has run
                // before.
                mExcludedWeldsGrid.DisplayLayout.Bands[0].Columns[1].CellDisplayStyle = CellDisplayStyle.Default;
                mExcludedWeldsGrid.DisplayLayout.Bands[0].Columns[1].EditorComponent = mExcludedWeldsGrid.MetricLengthEditorControl;
            }
        } // end UpdateFormUnits
        #endregion
    }
}
