/*
 * Copies what the user has set in the options form's controls into the mSettings store, key by
 * key, and finishes with one call to mSettings.Write. Combo selections become enum values, usually
 * by casting the selected index. Length fields are parsed from text and stored as millimetre
 * numbers. Grid rows and tree nodes are flattened into underscore-joined strings. "Units" is
 * stored early and read back from mSettings three times to choose how each block of length text is
 * parsed, so it must be updated before those blocks run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using TALLENEX.DSTV;
using TALLENEX.Shared.Controls;
using TALLENEX.Shared.Graphics3D;
using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinMaskedEdit;
using TALLENEX.Applications.StruWalker.Controls.WeldMarking;
using TALLENEX.Shared.Controls.Forms;
using TALLENEX.Shared.Utility;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinGrid;
using System.Linq.Expressions;

namespace TALLENEX.Applications.StruWalker.Controls.Forms
{
    public partial class StruWalkerOptionsForm : BaseFormLite
    {

        #region Control event handler
        /// <summary>
        /// Reads every option control in a fixed order and calls AddOrUpdateSetting on each, so a
        /// key that already exists is overwritten and a missing one is added. Any exception thrown
        /// part way through (a failed parse or cast) escapes before Write runs. mSettings is then
        /// left with some keys updated in memory, and none of the changes are written.
        /// </summary>
        private void SaveOptionValuesToSettingsFile()
        {
            // Casting SelectedIndex to the enum relies on the combo's items being listed in the
            // same order as the enum's numeric values, starting at 0. Index 2 becomes the member
            // whose value is 2, and an index of -1 (no selection) becomes the unnamed value -1
            // without any error.
            mSettings.AddOrUpdateSetting("ColorScheme", (Office2007ColorScheme)mColourSchemeComboEditor.SelectedIndex);
            // Language is stored as the raw selected index, not as an enum, so readers of this key
            // get an int.
            mSettings.AddOrUpdateSetting("Language", mLanguageComboEditor.SelectedIndex);
            mSettings.AddOrUpdateSetting("DisplayMiniToolbar", mMiniToolbarCheckBox.Checked);
            mSettings.AddOrUpdateSetting("RenderAPI", (RenderAPI)mRenderAPIComboEditor.SelectedIndex);
            mSettings.AddOrUpdateSetting("OpenGLSafeMode", mSafeModeCheckBox.Checked);
            mSettings.AddOrUpdateSetting("LiteMode", mLiteModeCheckBox.Checked);
            mSettings.AddOrUpdateSetting("CadViewAnimation", mAnimatedViewsCheckBox.Checked);
            mSettings.AddOrUpdateSetting("FilterModelOnLoad", mFilterModelCheckBox.Checked);
            // The value stored here is what the three unit checks further down read back through
            // mSettings["Units"].
            mSettings.AddOrUpdateSetting("Units", (UnitsOfMeasurement)mUnitsComboEditor.SelectedIndex);
            mSettings.AddOrUpdateSetting("UnitsOfMass", (UnitsOfMass)mUnitsOfMassComboEditor.SelectedIndex);
            // ImperialPrecision maps by position, not by numeric value. Enum.GetValues returns the
            // members sorted by value, and the selected index picks from that array, so index 1 is
            // the second member whatever its number is. An index outside the array, including -1,
            // makes GetValue throw.
            mSettings.AddOrUpdateSetting("ImperialPrecision", (ImperialDenominators)Enum.GetValues(typeof(ImperialDenominators)).GetValue(mImperialPrecisionComboEditor.SelectedIndex));
            mSettings.AddOrUpdateSetting("DisplayAxes", mDisplayAxesCheckBox.Checked);
            mSettings.AddOrUpdateSetting("DisplayGrid", mDisplayGridCheckBox.Checked);
            mSettings.AddOrUpdateSetting("DisplayPlanes", mDisplayPlanesCheckBox.Checked);
            mSettings.AddOrUpdateSetting("DisplayGroundPlane", mDisplayGroundPlaneCheckBox.Checked);
            mSettings.AddOrUpdateSetting("DisplayShadows", mDisplayShadowsCheckBox.Checked);
            mSettings.AddOrUpdateSetting("DisplayReflections", mDisplayReflectionsCheckBox.Checked);
            mSettings.AddOrUpdateSetting("DisplayTerrain", mDisplayTerrainCheckBox.Checked);
            // Colour pickers store their Color structure directly; how it is turned into text is
            // left to mSettings.
            mSettings.AddOrUpdateSetting("HighlightColor", mHighlightColorColorPicker.Color);
            mSettings.AddOrUpdateSetting("EdgeColour", mEdgeColourColorPicker.Color);
            mSettings.AddOrUpdateSetting("GridColour", mGridColourColorPicker.Color);
            mSettings.AddOrUpdateSetting("AxesColour", mAxesColourColorPicker.Color);
            mSettings.AddOrUpdateSetting("GroundPlaneColour", mGroundPlaneColourColorPicker.Color);
            mSettings.AddOrUpdateSetting("SolidBackgroundColour", mSolidBackgroundColorPicker.Color);
            mSettings.AddOrUpdateSetting("BackgroundGradient", mBackgroundGradientCheckBox.Checked);
            mSettings.AddOrUpdateSetting("TopColour", mTopColourColorPicker.Color);
            mSettings.AddOrUpdateSetting("BottomColour", mBottomColourColorPicker.Color);
            mSettings.AddOrUpdateSetting("ExcludeBolts", mExcludeBoltsCheckBox.Checked);
            mSettings.AddOrUpdateSetting("ExcludeHoles", mExcludeHolesCheckBox.Checked);
            mSettings.AddOrUpdateSetting("ExcludeWelds", mExcludeWeldsCheckBox.Checked);
            // DisplayStyle, like Language, is kept as a plain int index.
            mSettings.AddOrUpdateSetting("DisplayStyle", mDisplayStyleComboEditor.SelectedIndex);
            mSettings.AddOrUpdateSetting("ResetTransparency", mResetTransparencyCheckBox.Checked);
            mSettings.AddOrUpdateSetting("RemoveMaterials", mRemoveMaterialsCheckBox.Checked);
            mSettings.AddOrUpdateSetting("DisplayClashes", mDisplayClashesCheckBox.Checked);
            mSettings.AddOrUpdateSetting("DisplayClashResultLabels", mDisplayClashResultLabelsCheckBox.Checked);
            mSettings.AddOrUpdateSetting("ClashResultsAlwaysOnTop", mClashResultsAlwaysOnTopCheckBox.Checked);
            mSettings.AddOrUpdateSetting("ClashNotReviewedColour", mClashNotReviewedColourColorPicker.Color);
            mSettings.AddOrUpdateSetting("ClashReviewedColour", mClashReviewedColourColorPicker.Color);
            mSettings.AddOrUpdateSetting("ClashLoggedColour", mClashLoggedColourColorPicker.Color);
            mSettings.AddOrUpdateSetting("ClashNoActionColour", mClashNoActionColourColorPicker.Color);
            mSettings.AddOrUpdateSetting("ClashCriticalColour", mClashCriticalColourColorPicker.Color);
            mSettings.AddOrUpdateSetting("ClashResolvedColour", mClashResolvedColourColorPicker.Color);
            mSettings.AddOrUpdateSetting("WeldScribeMarkBlock", (DstvScribeBlockEnum)mWeldScribeMarkBlockComboEditor.SelectedIndex);
            mSettings.AddOrUpdateSetting("WeldTextMarkBlock", (DstvScribeBlockEnum)mWeldTextMarkBlockComboEditor.SelectedIndex);
            mSettings.AddOrUpdateSetting("ExcludeAllSiteOrShopWelds", (ExcludeAll)mExcludeAllSiteOrShopWeldsComboEditor.SelectedIndex);
            mSettings.AddOrUpdateSetting("ExcludeWeldFilterType", (ExcludeFilterType)mExcludeWeldFilterTypeComboEditor.SelectedIndex);
            mSettings.AddOrUpdateSetting("RootOpeningInWeldMark", mRootOpeningInWeldMarkCheckBox.Checked);
            mSettings.AddOrUpdateSetting("IncludeAllWeldSizes", mIncludeAllWeldSizesCheckBox.Checked);            
            mSettings.AddOrUpdateSetting("NumberOfDecimalPlacesInWeldMark", (int)mNumberOfDecimalPlacesInWeldMarkNumericEditor.Value);

            // Each row of the excluded-weld grid becomes one "col0_col1_True" or "col0_col1_False"
            // string. For example, cells "a", "b" and true give "a_b_True". Column 2 must hold a
            // boxed bool, because a null cell fails the cast. Nothing is escaped, so an underscore
            // inside a cell value looks the same as a separator.
            List<string> excludedWeldList = new List<string>();
            foreach (UltraDataRow item in mExcludeWeldsDataSource.Rows)
            {
                excludedWeldList.Add(string.Format("{0}_{1}_{2}", item.GetCellValue(0), item.GetCellValue(1), ((bool)item.GetCellValue(2) ? bool.TrueString : bool.FalseString)));
            }
            // The whole list replaces any earlier list under this key, so rows removed from the
            // grid disappear from the setting.
            mSettings.AddOrUpdateSetting("ExcludedWeldSizeList", excludedWeldList);
            mSettings.AddOrUpdateSetting("LayoutSIForText", mLayoutSIForTextCheckBox.Checked);

            // Scribe and layout block choices use the same index-to-enum cast as the colour
            // scheme, with the same ordering requirement.
            mSettings.AddOrUpdateSetting("LayoutScribeMarkBlock", (DstvScribeBlockEnum)mLayoutScribeMarkBlockComboEditor.SelectedIndex);
            mSettings.AddOrUpdateSetting("ExtendedScribingOption", (ExtendedMarksOptionsEnum)mExtendedScribingComboEditor.SelectedIndex);

            mSettings.AddOrUpdateSetting("LayoutTextMarkBlock", (DstvTextBlockEnum)mLayoutTextMarkBlockComboEditor.SelectedIndex);

            mSettings.AddOrUpdateSetting("LayoutTextMarkBlock", (DstvTextBlockEnum)mLayoutTextMarkBlockComboEditor.SelectedIndex);
            // Reading "Units" back only works if mSettings returns the enum value stored above, so
            // the unboxing cast succeeds. In millimetres the text is parsed as a plain
            // invariant-culture number. Otherwise it goes through Length.Parse, and the parsed
            // Length's Millimeters property is stored. If an editor's Value is null, ToString
            // throws and nothing is written.
            if ((UnitsOfMeasurement)mSettings["Units"] == UnitsOfMeasurement.Millimeters)
            {
                // With the invariant culture "12.5" gives 12.5 whatever the user's locale is.
                // Because double.Parse allows thousands separators by default, "12,5" gives 125,
                // not 12.5.
                mSettings.AddOrUpdateSetting("PlateCentrelineLength", double.Parse(mPlateCentrelineLengthMaskedEdit.Value.ToString(), CultureInfo.InvariantCulture));
                mSettings.AddOrUpdateSetting("OthersCentrelineLength", double.Parse(mOtherCentrelineLengthMaskedEdit.Value.ToString(), CultureInfo.InvariantCulture));
                mSettings.AddOrUpdateSetting("CountermarkerLength", double.Parse(mCountermarkerLengthMaskedEdit.Value.ToString(), CultureInfo.InvariantCulture));
                mSettings.AddOrUpdateSetting("ScribinglineMinLength", double.Parse(mScribinglineMinLengthMaskedEdit.Value.ToString(), CultureInfo.InvariantCulture));
                mSettings.AddOrUpdateSetting("ScribinglineLength", double.Parse(mScribinglineLinelengthMaskedEdit.Value.ToString(), CultureInfo.InvariantCulture));
                mSettings.AddOrUpdateSetting("ScribinglineSpacelength", double.Parse(mScribinglineSpacelengthMaskedEdit.Value.ToString(), CultureInfo.InvariantCulture));
            }
            else
            {
                // Each field is parsed separately, so one bad entry stops the method at that line
                // and leaves the remaining keys unchanged.
                mSettings.AddOrUpdateSetting("PlateCentrelineLength", Length.Parse(mPlateCentrelineLengthMaskedEdit.Value.ToString()).Millimeters);
                mSettings.AddOrUpdateSetting("OthersCentrelineLength", Length.Parse(mOtherCentrelineLengthMaskedEdit.Value.ToString()).Millimeters);
                mSettings.AddOrUpdateSetting("CountermarkerLength", Length.Parse(mCountermarkerLengthMaskedEdit.Value.ToString()).Millimeters);
                mSettings.AddOrUpdateSetting("ScribinglineMinLength", Length.Parse(mScribinglineMinLengthMaskedEdit.Value.ToString()).Millimeters);
                mSettings.AddOrUpdateSetting("ScribinglineLength", Length.Parse(mScribinglineLinelengthMaskedEdit.Value.ToString()).Millimeters);
                mSettings.AddOrUpdateSetting("ScribinglineSpacelength", Length.Parse(mScribinglineSpacelengthMaskedEdit.Value.ToString()).Millimeters);
            }

            // Simple checkbox flags go between the two unit-dependent blocks; their order does not
            // affect the unit branch.
            mSettings.AddOrUpdateSetting("MarksUBackside", mMarkUBacksideCheckBox.Checked);
            mSettings.AddOrUpdateSetting("MarksBlindMiddle", mMarksBlindMiddleCheckBox.Checked);
            mSettings.AddOrUpdateSetting("ExtendedScribing", mExtendedScribingCheckBox.Checked);
            // The same units test is repeated for the edge, hole, text-height and tool values.
            // Both branches store numbers under the same six keys, so readers always find a double
            // here.
            if ((UnitsOfMeasurement)mSettings["Units"] == UnitsOfMeasurement.Millimeters)
            {
                mSettings.AddOrUpdateSetting("MinimumEdgeDistance", double.Parse(mMinimumEdgeDistanceMaskedEdit.Value.ToString(), CultureInfo.InvariantCulture));
                mSettings.AddOrUpdateSetting("MinimumHoleDistance", double.Parse(mMinimumHoleDistanceMaskedEdit.Value.ToString(), CultureInfo.InvariantCulture));
                mSettings.AddOrUpdateSetting("MinimumTextHeight", double.Parse(mMinimumTextHeightMaskedEdit.Value.ToString(), CultureInfo.InvariantCulture));
                mSettings.AddOrUpdateSetting("PreferredTextHeight", double.Parse(mPreferredTextHeightMaskedEdit.Value.ToString(), CultureInfo.InvariantCulture));
                mSettings.AddOrUpdateSetting("ToolDiameter", double.Parse(mToolDiameterMaskedEdit.Value.ToString(), CultureInfo.InvariantCulture));
                mSettings.AddOrUpdateSetting("ToolSafetyMargin", double.Parse(mToolSafetyMarginMaskedEdit.Value.ToString(), CultureInfo.InvariantCulture));
            }
            else
            {
                mSettings.AddOrUpdateSetting("MinimumEdgeDistance", Length.Parse(mMinimumEdgeDistanceMaskedEdit.Value.ToString()).Millimeters);
                mSettings.AddOrUpdateSetting("MinimumHoleDistance", Length.Parse(mMinimumHoleDistanceMaskedEdit.Value.ToString()).Millimeters);
                mSettings.AddOrUpdateSetting("MinimumTextHeight", Length.Parse(mMinimumTextHeightMaskedEdit.Value.ToString()).Millimeters);
                mSettings.AddOrUpdateSetting("PreferredTextHeight", Length.Parse(mPreferredTextHeightMaskedEdit.Value.ToString()).Millimeters);
                mSettings.AddOrUpdateSetting("ToolDiameter", Length.Parse(mToolDiameterMaskedEdit.Value.ToString()).Millimeters);
                mSettings.AddOrUpdateSetting("ToolSafetyMargin", Length.Parse(mToolSafetyMarginMaskedEdit.Value.ToString()).Millimeters);
            }
            // Checkbox values are stored as bools; the template text on the next line is stored
            // exactly as typed.
            mSettings.AddOrUpdateSetting("AddTailInformation", mAddTailInformationCheckBox.Checked);
            mSettings.AddOrUpdateSetting("IndicateAdditionalSides", mIndicateAdditionalSidesCheckBox.Checked);
            mSettings.AddOrUpdateSetting("WeldTailInformationTemplate", mTailInfoTemplateTextBox.Text);

            // Only the nodes in the tree's top-level Nodes collection are visited, so child nodes
            // are not saved. Each node gives "key_1" when fully checked and "key_0" otherwise,
            // which includes the indeterminate state. For example, a checked node with key "X"
            // gives "X_1".
            List<string> tailInformationValues = new List<string>();
            foreach (UltraTreeNode node in mTailInformationTree.Nodes)
            {
                tailInformationValues.Add(string.Format("{0}_{1}", node.Key, (node.CheckedState == CheckState.Checked ? 1 : 0)));
            }
            mSettings.AddOrUpdateSetting("WeldTailInformationValues", tailInformationValues);

            mSettings.AddOrUpdateSetting("UseDashedScribeLines", mUseDashedScribeLinesCheckBox.Checked);
            mSettings.AddOrUpdateSetting("DrillHolesAtNotchRoundingRadius", mDrillHolesAtNotchRoundingRadiusCheckBox.Checked);
            // The notch rounding radius follows the same rule as the other lengths: an
            // invariant-culture number in millimetre mode, otherwise the Millimeters property of
            // Length.Parse.
            if ((UnitsOfMeasurement)mSettings["Units"] == UnitsOfMeasurement.Millimeters)
            {
                mSettings.AddOrUpdateSetting("DefaultNotchRoundingRadius", double.Parse(mDefaultNotchRoundingRadiusEdit.Value.ToString(), CultureInfo.InvariantCulture));
            }
            else
            {
                mSettings.AddOrUpdateSetting("DefaultNotchRoundingRadius", Length.Parse(mDefaultNotchRoundingRadiusEdit.Value.ToString()).Millimeters);
            }
            // The mitre angles are stored as the editors' raw Value objects, with no parsing or
            // unit conversion, so their type is whatever the editor holds.
            mSettings.AddOrUpdateSetting("MachineMitreMinCutAngle", mMachineMitreMinCutAngleEdit.Value);
            mSettings.AddOrUpdateSetting("MachineMitreMaxCutAngle", mMachineMitreMaxCutAngleEdit.Value);

            // These two unlike the others cast the combo's Value, not its index. The bound item
            // values must be these enum members or their underlying integers; display text would
            // fail the cast.
            mSettings.AddOrUpdateSetting("SquareHoleOrigin", (DstvHoleSettings.SquareHoleOrigin)mSquareHoleandSlotOriginComboEditor.Value);
            mSettings.AddOrUpdateSetting("DstvLength", (LengthSettings.LengthOutput)mDstvLengthOption.Value);

            // Marking and numbering choices go back to the index cast, so the combo item order
            // must match the enum values.
            mSettings.AddOrUpdateSetting("PartsToMark", (PartsToMarks)mMarkingAndMergingPartsComboEditor.SelectedIndex);
            mSettings.AddOrUpdateSetting("Numbers", (Numbers)mNumbersComboEditor.SelectedIndex);
            mSettings.AddOrUpdateSetting("NumbersOnMainPart", (NumbersOnMainPart)mNumbersOnMainPartComboEditor.SelectedIndex);
            mSettings.AddOrUpdateSetting("NumbersOnSecondaryParts", (NumbersOnSecondaryParts)mNumbersOnSecondaryPartsComboEditor.SelectedIndex);

            // Stamping rows are joined from four cells with no bool conversion. Cells a, b, c and
            // d give "a_b_c_d", and a null cell formats as an empty field, so "a__c_d" is
            // possible.
            List<string> StampingOptionsList = new List<string>();
            foreach (UltraDataRow item in mStampingOptionsDataSource.Rows)
            {
                StampingOptionsList.Add(string.Format("{0}_{1}_{2}_{3}", item.GetCellValue(0), item.GetCellValue(1), item.GetCellValue(2), item.GetCellValue(3)));
            }
            mSettings.AddOrUpdateSetting("StampingOptionsList", StampingOptionsList);


            // The profile grids with and without holes each save two columns per row as
            // "col0_col1", under separate keys.
            List<string> profileWithoutHolesList = new List<string>();
            foreach(UltraDataRow item in mProfilesWithoutHolesDataSource.Rows)
            {
                profileWithoutHolesList.Add(string.Format("{0}_{1}", item.GetCellValue(0), item.GetCellValue(1)));
            }
            mSettings.AddOrUpdateSetting("ProfileWithoutHolesList", profileWithoutHolesList);

            List<string> profileWithHolesList = new List<string>();
            foreach (UltraDataRow item in mProfilesWithHolesDataSource.Rows)
            {
                profileWithHolesList.Add(string.Format("{0}_{1}", item.GetCellValue(0), item.GetCellValue(1)));
            }
            mSettings.AddOrUpdateSetting("ProfileWithHolesList", profileWithHolesList);

            // Each attachment row gives nine underscore-joined fields. Column 0 is written as is,
            // and columns 1 to 8 must each hold a bool, written as True or False. For example,
            // "P_True_False_False_False_False_False_False_True".
            List<string> profileAttachmentList= new List<string>();
            foreach (UltraDataRow item in mProfileAttachmentsDataSource.Rows)
            {
                profileAttachmentList.Add(string.Format("{0}_{1}_{2}_{3}_{4}_{5}_{6}_{7}_{8}", item.GetCellValue(0),
                                                               ((bool)item.GetCellValue(1) ? bool.TrueString : bool.FalseString),
                                                               ((bool)item.GetCellValue(2) ? bool.TrueString : bool.FalseString),
                                                               ((bool)item.GetCellValue(3) ? bool.TrueString : bool.FalseString),
                                                               ((bool)item.GetCellValue(4) ? bool.TrueString : bool.FalseString),
                                                               ((bool)item.GetCellValue(5) ? bool.TrueString : bool.FalseString),
                                                               ((bool)item.GetCellValue(6) ? bool.TrueString : bool.FalseString),
                                                               ((bool)item.GetCellValue(7) ? bool.TrueString : bool.FalseString),
                                                               ((bool)item.GetCellValue(8) ? bool.TrueString : bool.FalseString)       
                                ));
            }
            mSettings.AddOrUpdateSetting("ProfileAttachmentList", profileAttachmentList);            
            // Write is called once, after every key has been updated. Keys this method never
            // touches keep whatever value mSettings already held.
            mSettings.Write();
        }
        #endregion
    }
}
