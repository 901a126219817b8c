/*
 * Fills the options form's controls from the settings store `mSettings`. The enum-backed combo
 * boxes are filled first, one localised caption per distinct enum value.
 * `InitialiseOptionValuesFromSettingsFile` then sets each checkbox, colour picker, combo box, tree
 * and grid data source from a settings key. Keys read through the indexer are expected to be
 * present. Keys read through `TryGetSetting` may be missing from older files; they then fall back
 * to a fixed index or unchecked, or the control is left as it was. The underscore-separated list
 * settings are parsed into typed grid rows, and two static DSTV values are set along the way.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using TALLENEX.Shared.Controls.Forms;
using TALLENEX.Shared.Controls;
using TALLENEX.Shared.Utility;
using TALLENEX.Shared.Graphics3D;
using TALLENEX.Shared.StruCad;
using TALLENEX.Applications.StruWalker.Core.Properties;
using TALLENEX.Applications.StruWalker.Controls.Welding;
using TALLENEX.Applications.StruWalker.Controls.WeldMarking;
using System.Text;
using Infragistics.Shared;
using Infragistics.Win.UltraWinGrid;
using TALLENEX.Applications.StruWalker.Forms;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinListView;
using System.Globalization;
using TALLENEX.Applications.Cam;

namespace TALLENEX.Applications.StruWalker.Controls.Forms
{
    public partial class StruWalkerOptionsForm : BaseFormLite
    {
        #region Methods

        /// <summary>
        /// Adds one item per distinct value of `enumType`. Each item's data value is its zero-based
        /// position in the list, not the enum member's underlying number. Its display text is the
        /// localised string found under the member name plus `Caption`, so a member named X is
        /// shown with the string stored under `XCaption`.
        /// </summary>
        private void PopulateIndividualEnumCombo(ACUltraComboEditor comboEditor, Type enumType)
        {
            // Running position counter that becomes each item's value. It starts at zero so item
            // values match the positions that `SelectedIndex` uses later.
            var i = 0;
            // An enum value spelt two ways is listed once, so a list position is its value.
            foreach (var enumString in Enum.GetValues(enumType).Cast<object>().Distinct().Select(value => Enum.GetName(enumType, value)))
            {
                // The combo is appended to, not cleared, so calling this twice for the same editor
                // lists every caption twice.
                comboEditor.Items.Add(i, SystemStringHandler.GetString(enumString + "Caption"));
                i++;
            }
        }

        /// <summary>
        /// Must run before `InitialiseOptionValuesFromSettingsFile`, because the `SelectedIndex`
        /// values set there index into the items added here. The same scribe-block enum feeds three
        /// separate combos.
        /// </summary>
        private void PopulateEnumCombos()
        {
            this.PopulateIndividualEnumCombo(this.mColourSchemeComboEditor, typeof(Office2007ColorScheme));
            this.PopulateIndividualEnumCombo(this.mLanguageComboEditor, typeof(BIMReviewSupportedLanguages));
            this.PopulateIndividualEnumCombo(this.mRenderAPIComboEditor, typeof(RenderAPI));
            this.PopulateIndividualEnumCombo(this.mUnitsComboEditor, typeof(UnitsOfMeasurement));
            this.PopulateIndividualEnumCombo(this.mUnitsOfMassComboEditor, typeof(UnitsOfMass));
            this.PopulateIndividualEnumCombo(this.mImperialPrecisionComboEditor, typeof(ImperialDenominators));
            this.PopulateIndividualEnumCombo(this.mDisplayStyleComboEditor, typeof(DisplayStyle));
            this.PopulateIndividualEnumCombo(this.mWeldScribeMarkBlockComboEditor, typeof(DstvScribeBlockEnum));
            this.PopulateIndividualEnumCombo(this.mWeldTextMarkBlockComboEditor, typeof(DstvScribeBlockEnum));
            this.PopulateIndividualEnumCombo(this.mExcludeAllSiteOrShopWeldsComboEditor, typeof(ExcludeAll));
            this.PopulateIndividualEnumCombo(this.mExcludeWeldFilterTypeComboEditor, typeof(ExcludeFilterType));
            this.PopulateIndividualEnumCombo(this.mLayoutScribeMarkBlockComboEditor, typeof(DstvScribeBlockEnum));
            this.PopulateIndividualEnumCombo(this.mExtendedScribingComboEditor, typeof(ExtendedMarksOptionsEnum));
            this.PopulateIndividualEnumCombo(this.mLayoutTextMarkBlockComboEditor, typeof(DstvTextBlockEnum));
            this.PopulateIndividualEnumCombo(this.mSquareHoleandSlotOriginComboEditor, typeof(DSTV.DstvHoleSettings.SquareHoleOrigin));
            this.PopulateIndividualEnumCombo(this.mDstvLengthOption, typeof(DSTV.LengthSettings.LengthOutput));
            this.PopulateIndividualEnumCombo(this.mMarkingAndMergingPartsComboEditor, typeof(PartsToMarks));
            this.PopulateIndividualEnumCombo(this.mNumbersComboEditor, typeof(Numbers));
            this.PopulateIndividualEnumCombo(this.mNumbersOnMainPartComboEditor, typeof(NumbersOnMainPart));
            this.PopulateIndividualEnumCombo(this.mNumbersOnSecondaryPartsComboEditor, typeof(NumbersOnSecondaryParts));
        }

        private void InitialiseOptionValuesFromSettingsFile()
        {
            // Raised before any control is touched and lowered only as the last step. Everything
            // in between, including `InitialiseUnitOptionValuesFromSettingsFile`, therefore runs
            // with the flag set.
            mFormLoading = true;
            // The stored enum is unboxed and its underlying number is used directly as a list
            // position. A stored value of 2 selects the third caption that
            // `PopulateIndividualEnumCombo` added for that enum.
            this.mColourSchemeComboEditor.SelectedIndex = (int)(Office2007ColorScheme)mSettings["ColorScheme"];
            this.mLanguageComboEditor.SelectedIndex = (int)mSettings["Language"];
            // Indexer reads are cast straight to the control's type; a stored value of any other
            // type throws `InvalidCastException` here.
            this.mMiniToolbarCheckBox.Checked = (bool)mSettings[@"DisplayMiniToolbar"];
            this.mRenderAPIComboEditor.SelectedIndex = (int)(RenderAPI)mSettings[@"RenderAPI"];
            this.mSafeModeCheckBox.Checked = (bool)mSettings[@"OpenGLSafeMode"];
            this.mLiteModeCheckBox.Checked = (bool)mSettings["LiteMode"];
            this.mAnimatedViewsCheckBox.Checked = (bool)mSettings[@"CadViewAnimation"];
            this.mFilterModelCheckBox.Checked = (bool)mSettings[@"FilterModelOnLoad"];

            // The stored units are read again further down, to set the excluded-welds grid and the
            // unit-specific options, so all three follow the same setting.
            this.mUnitsComboEditor.SelectedIndex = (int)(UnitsOfMeasurement)mSettings[@"Units"];
            this.mUnitsOfMassComboEditor.SelectedIndex = (int)(UnitsOfMass)mSettings[@"UnitsOfMass"];
            // Precision is matched by name rather than by number. The stored value's name is
            // looked up among the enum's names, and its position becomes the selection; `IndexOf`
            // gives -1 when the name is not found.
            this.mImperialPrecisionComboEditor.SelectedIndex = Enum.GetNames(typeof(ImperialDenominators)).ToList().IndexOf(mSettings[@"ImperialPrecision"].ToString());
            this.mDisplayAxesCheckBox.Checked = (bool)mSettings[@"DisplayAxes"];
            this.mDisplayGridCheckBox.Checked = (bool)mSettings[@"DisplayGrid"];
            this.mDisplayPlanesCheckBox.Checked = (bool)mSettings[@"DisplayPlanes"];
            this.mDisplayGroundPlaneCheckBox.Checked = (bool)mSettings[@"DisplayGroundPlane"];
            this.mDisplayShadowsCheckBox.Checked = (bool)mSettings["DisplayShadows"];
            this.mDisplayReflectionsCheckBox.Checked = (bool)mSettings["DisplayReflections"];
            this.mDisplayTerrainCheckBox.Checked = (bool)mSettings["DisplayTerrain"];
            // Colours must already be stored as `System.Drawing.Color` values, since they are
            // unboxed rather than converted.
            this.mHighlightColorColorPicker.Color = (Color)mSettings[@"HighlightColor"];
            this.mEdgeColourColorPicker.Color = (Color)mSettings[@"EdgeColour"];
            this.mGridColourColorPicker.Color = (Color)mSettings[@"GridColour"];
            this.mAxesColourColorPicker.Color = (Color)mSettings[@"AxesColour"];
            this.mGroundPlaneColourColorPicker.Color = (Color)mSettings[@"GroundPlaneColour"];
            // Options files written before the solid background had its own key fall back to the default.
            object solidBackgroundColour;
            this.mSolidBackgroundColorPicker.Color = mSettings.TryGetSetting("SolidBackgroundColour", out solidBackgroundColour) ? (Color)solidBackgroundColour : StruWalkerSettings.Default.SolidBackgroundColour;
            this.mBackgroundGradientCheckBox.Checked = (bool)mSettings[@"BackgroundGradient"];
            this.mTopColourColorPicker.Color = (Color)mSettings[@"TopColour"];
            this.mBottomColourColorPicker.Color = (Color)mSettings[@"BottomColour"];

            //for backwards compatibility with legacy xml files
            object resultObject = null;
            bool success;
            // `resultObject` is reused for each optional boolean key below. Each missing key
            // leaves its checkbox unchecked rather than throwing.
            success = mSettings.TryGetSetting("ExcludeBolts", out resultObject);
            if (success)
            {
                this.mExcludeBoltsCheckBox.Checked = (bool)resultObject;
            }
            else
            {
                this.mExcludeBoltsCheckBox.Checked = false;
            }
            success = mSettings.TryGetSetting("ExcludeHoles", out resultObject);
            if (success)
            {
                this.mExcludeHolesCheckBox.Checked = (bool)resultObject;
            }
            else
            {
                this.mExcludeHolesCheckBox.Checked = false;
            }
            success = mSettings.TryGetSetting("ExcludeWelds", out resultObject);
            if (success)
            {
                this.mExcludeWeldsCheckBox.Checked = (bool)resultObject;
            }
            else
            {
                this.mExcludeWeldsCheckBox.Checked = false;
            }

            // Shared out-variables for the optional integer keys; each is overwritten by the next
            // `TryGetSetting` call.
            object outObject = null;
            object obj = null;
            // A settings file without a display style selects the first listed style.
            if (mSettings.TryGetSetting("DisplayStyle", out outObject))
            {
                this.mDisplayStyleComboEditor.SelectedIndex = (int)outObject;
            }
            else
                this.mDisplayStyleComboEditor.SelectedIndex = 0;

            // Missing reset-transparency and remove-materials keys both default to unchecked.
            if (mSettings.TryGetSetting("ResetTransparency", out resultObject))
            {
                this.mResetTransparencyCheckBox.Checked = (bool)resultObject;
            }
            else
                this.mResetTransparencyCheckBox.Checked = false;
            if (mSettings.TryGetSetting("RemoveMaterials", out resultObject))
            {
                mRemoveMaterialsCheckBox.Checked = (bool)resultObject;
            }
            else
                mRemoveMaterialsCheckBox.Checked = false;

            #region CLASH SETTINGS
            // Clash settings use the indexer, so each of these keys is required in the settings
            // file.
            this.mDisplayClashesCheckBox.Checked = (bool)mSettings["DisplayClashes"];
            this.mDisplayClashResultLabelsCheckBox.Checked = (bool)mSettings["DisplayClashResultLabels"];
            this.mClashResultsAlwaysOnTopCheckBox.Checked = (bool)mSettings["ClashResultsAlwaysOnTop"];
            this.mClashNotReviewedColourColorPicker.Color = (Color)mSettings["ClashNotReviewedColour"];
            this.mClashReviewedColourColorPicker.Color = (Color)mSettings["ClashReviewedColour"];
            this.mClashLoggedColourColorPicker.Color = (Color)mSettings["ClashLoggedColour"];
            this.mClashNoActionColourColorPicker.Color = (Color)mSettings["ClashNoActionColour"];
            this.mClashCriticalColourColorPicker.Color = (Color)mSettings["ClashCriticalColour"];
            this.mClashResolvedColourColorPicker.Color = (Color)mSettings["ClashResolvedColour"];
            #endregion

            #region WELD MARKING DEFAULTTS
            // Block choices are stored as enums and converted to their underlying number for the
            // combo position, the same way as the colour scheme above.
            this.mWeldScribeMarkBlockComboEditor.SelectedIndex = (int)(DstvScribeBlockEnum)mSettings["WeldScribeMarkBlock"];
            this.mWeldTextMarkBlockComboEditor.SelectedIndex = (int)(DstvTextBlockEnum)mSettings["WeldTextMarkBlock"];

            this.mExcludeAllSiteOrShopWeldsComboEditor.SelectedIndex = (int)(ExcludeAll)mSettings["ExcludeAllSiteOrShopWelds"];
            //Filter Welds Settings
            if (mSettings.TryGetSetting("ExcludeWeldFilterType", out obj))
            {
                // When the filter type is absent, the first filter type is selected.
                this.mExcludeWeldFilterTypeComboEditor.SelectedIndex = (int)obj;
            }
            else
                this.mExcludeWeldFilterTypeComboEditor.SelectedIndex = 0;


            // Unlike the exclude flags above, a missing key here has no else branch, so the
            // checkbox keeps whatever state it already had.
            success = mSettings.TryGetSetting("RootOpeningInWeldMark", out resultObject);
            if (success)
            {
                mRootOpeningInWeldMarkCheckBox.Checked = (bool)resultObject;
            }
            // Column types are set before any row is added. The weld-type column becomes read-only
            // and the size column holds `Length` values; the mirrored column's type is not set
            // here.
            this.mExcludeWeldsDataSource.Band.Columns[0].DataType = typeof(Welding.Weld.WeldTypeEnum);
            this.mExcludeWeldsDataSource.Band.Columns[0].ReadOnly = DefaultableBoolean.True;
            this.mExcludeWeldsDataSource.Band.Columns[1].DataType = typeof(Length);
            // Required key; the indexer is used with no fallback.
            this.mIncludeAllWeldSizesCheckBox.Checked = (bool)mSettings["IncludeAllWeldSizes"];

            // The decimal-place count is stored as an int and placed directly into the numeric
            // editor.
            this.mNumberOfDecimalPlacesInWeldMarkNumericEditor.Value = (int)mSettings["NumberOfDecimalPlacesInWeldMark"];

            // The grid's units and precision are set before its rows are added. Precision here is
            // the enum's underlying number, whereas the precision combo above is set by name
            // position.
            this.mExcludedWeldsGrid.Units = (UnitsOfMeasurement)mSettings[@"Units"];
            this.mExcludedWeldsGrid.ImperialPrecision = (int)(ImperialDenominators)mSettings[@"ImperialPrecision"];
            // Each entry is weld type, throat and an optional mirrored flag joined by underscores.
            // For example, `<type>_6.5_True` gives throat 6.5 and mirrored true, while the older
            // two-part form `<type>_6.5` gives mirrored false.
            foreach (var excludedWeldSizeString in (List<string>)mSettings["ExcludedWeldSizeList"])
            {
                //Backwards compatibility
                string[] sizeSplit = excludedWeldSizeString.Split('_');
                // `Enum.Parse` here is case-sensitive and throws on a name that is not a member.
                // An entry with fewer than two parts throws when the throat part is indexed.
                Welding.Weld.WeldTypeEnum weldType = (Welding.Weld.WeldTypeEnum)Enum.Parse(typeof(Welding.Weld.WeldTypeEnum), sizeSplit[0]);
                // The throat is parsed with the invariant culture, so a value like "6.5" reads the
                // same under any system locale.
                double throat = double.Parse(sizeSplit[1], CultureInfo.InvariantCulture);

                bool mirrored = false;
                // Only a third part equal to exactly `True` (`bool.TrueString`) marks the row
                // mirrored. `False`, `true` or any other text leaves it false.
                if (sizeSplit.Length > 2)
                {
                    var mirroredString = sizeSplit[2];
                    mirrored = mirroredString == bool.TrueString;
                }
                // Rows are appended to what the data source already holds; nothing clears it
                // first.
                this.mExcludeWeldsDataSource.Rows.Add(weldType, (Length)throat, mirrored);
            }

            //LAYOUT TAB
            this.mLayoutSIForTextCheckBox.Checked = (bool)mSettings["LayoutSIForText"];
            // `ExtendedScribingOption` just below is optional and falls back to the first item;
            // the other layout keys in this block are required.
            this.mLayoutScribeMarkBlockComboEditor.SelectedIndex = (int)(DstvScribeBlockEnum)mSettings["LayoutScribeMarkBlock"];
            if (mSettings.TryGetSetting("ExtendedScribingOption", out obj))
            {
                this.mExtendedScribingComboEditor.SelectedIndex = (int)obj;
            }
            else
                this.mExtendedScribingComboEditor.SelectedIndex = 0;
            this.mLayoutTextMarkBlockComboEditor.SelectedIndex = (int)(DstvTextBlockEnum)mSettings["LayoutTextMarkBlock"];
            this.mMarkUBacksideCheckBox.Checked = (bool)mSettings["MarksUBackside"];
            this.mMarksBlindMiddleCheckBox.Checked = (bool)mSettings["MarksBlindMiddle"];
            this.mExtendedScribingCheckBox.Checked = (bool)mSettings["ExtendedScribing"];
            this.mAddTailInformationCheckBox.Checked = (bool)mSettings["AddTailInformation"];
            this.mIndicateAdditionalSidesCheckBox.Checked = (bool)mSettings["IndicateAdditionalSides"];
            // The tree is emptied before rebuilding, so reloading does not duplicate
            // tail-information nodes.
            this.mTailInformationTree.Nodes.Clear();
            // Each entry is a key and a flag joined by an underscore. For example, `<key>_1` adds
            // a checked node keyed `<key>`, and any flag other than `1` leaves it unchecked.
            foreach (var welTailInfValueString in (List<string>)mSettings["WeldTailInformationValues"])
            {
                string[] welTailInfoValueSplit = welTailInfValueString.Split('_');
                // The node key is the raw first part, while the visible text is that key's
                // localised caption.
                this.mTailInformationTree.Nodes.Add(welTailInfoValueSplit[0],
                    SystemStringHandler.GetString(welTailInfoValueSplit[0] + "Caption"))
                    .CheckedState = welTailInfoValueSplit[1] == "1" ? CheckState.Checked : CheckState.Unchecked;
            }
            // Runs only after the tree holds the freshly loaded nodes.
            this.PopulateTailInformationTemplate();
            #endregion

            #region  DSTV OUTPUT
            // Both DSTV flags keep their current checkbox state when their key is missing.
            if (mSettings.TryGetSetting("UseDashedScribeLines", out resultObject))
            {
                this.mUseDashedScribeLinesCheckBox.Checked = (bool)resultObject;
            }
            if (mSettings.TryGetSetting("DrillHolesAtNotchRoundingRadius", out resultObject))
            {
                this.mDrillHolesAtNotchRoundingRadiusCheckBox.Checked = (bool)resultObject;
            }
            // Besides selecting the combo item, this writes the static
            // `DSTV.DstvHole.SquareOrigin`. Loading the form therefore changes that static DSTV
            // setting, not just what the form shows.
            if (mSettings.TryGetSetting("SquareHoleOrigin", out obj))
            {
                this.mSquareHoleandSlotOriginComboEditor.SelectedIndex = (int)obj;
                DSTV.DstvHole.SquareOrigin = (DSTV.DstvHoleSettings.SquareHoleOrigin)obj;
            }
            else
            {
                this.mSquareHoleandSlotOriginComboEditor.SelectedIndex = 0;
                // When the key is missing, the fallback pairs combo index 0 with the `TopLeft`
                // origin.
                DSTV.DstvHole.SquareOrigin = DSTV.DstvHoleSettings.SquareHoleOrigin.TopLeft;
            }
            if (mSettings.TryGetSetting("DstvLength", out obj))
            {
                this.mDstvLengthOption.SelectedIndex = (int)obj;
                // Likewise sets the static `DSTV.DstvHeader.LengthOption` to the stored value.
                DSTV.DstvHeader.LengthOption = (DSTV.LengthSettings.LengthOutput)obj;
            }
            else
            {
                // When the key is missing, the fallback pairs combo index 1 with
                // `AlwaysOutputActual`.
                this.mDstvLengthOption.SelectedIndex = 1;
                DSTV.DstvHeader.LengthOption = DSTV.LengthSettings.LengthOutput.AlwaysOutputActual;
            }

            // The parts-to-mark setting falls back to the first item. The three numbering settings
            // below fall back to the second item (index 1).
            if (mSettings.TryGetSetting("PartsToMark", out obj))
            {
                this.mMarkingAndMergingPartsComboEditor.SelectedIndex = (int)obj;
            }
            else
                this.mMarkingAndMergingPartsComboEditor.SelectedIndex = 0;

            if (mSettings.TryGetSetting("Numbers", out obj))
            {
                this.mNumbersComboEditor.SelectedIndex = (int)obj;
            }
            else
                this.mNumbersComboEditor.SelectedIndex = 1;

            if (mSettings.TryGetSetting("NumbersOnMainPart", out obj))
            {
                this.mNumbersOnMainPartComboEditor.SelectedIndex = (int)obj;
            }
            else
                this.mNumbersOnMainPartComboEditor.SelectedIndex = 1;

            if (mSettings.TryGetSetting("NumbersOnSecondaryParts", out obj))
            {
                this.mNumbersOnSecondaryPartsComboEditor.SelectedIndex = (int)obj;
            }
            else
                this.mNumbersOnSecondaryPartsComboEditor.SelectedIndex = 1;

            // The stamping grid's four columns are typed as shape, face, position along the part
            // and depth on the part. Only the shape column is read-only.
            this.mStampingOptionsDataSource.Band.Columns[0].DataType = typeof(TALLENEX.DSTV.DstvUtility.Shape);
            this.mStampingOptionsDataSource.Band.Columns[0].ReadOnly = DefaultableBoolean.True;
            this.mStampingOptionsDataSource.Band.Columns[1].DataType = typeof(StampFace);
            this.mStampingOptionsDataSource.Band.Columns[2].DataType = typeof(StampPositionAlongPart);
            this.mStampingOptionsDataSource.Band.Columns[3].DataType = typeof(StampPositionDepthOnPart);

            // The stamping rows come from the application's default settings object, not from
            // `mSettings`, so they do not change with the loaded options file.
            foreach (var stampingOption in Core.Properties.StruWalkerSettings.Default.StampingOptionsList)
            {
                // Each entry needs four underscore-separated enum names in column order, for
                // example `<shape>_<face>_<along>_<depth>`. A missing part or an unknown name
                // throws.
                string[] stampingOptionSplit = stampingOption.Split('_');
                DSTV.DstvUtility.Shape shape = (DSTV.DstvUtility.Shape)Enum.Parse(typeof(DSTV.DstvUtility.Shape), stampingOptionSplit[0]);
                StampFace stampSide = (StampFace)Enum.Parse(typeof(StampFace), stampingOptionSplit[1]);
                StampPositionAlongPart positionOnPart = (StampPositionAlongPart)Enum.Parse(typeof(StampPositionAlongPart), stampingOptionSplit[2]);
                StampPositionDepthOnPart depthOnPart = (StampPositionDepthOnPart)Enum.Parse(typeof(StampPositionDepthOnPart), stampingOptionSplit[3]);
                this.mStampingOptionsDataSource.Rows.Add(shape, stampSide, positionOnPart, depthOnPart);
            }

            // Each profiles-without-holes entry is a shape name and a marking-option name joined
            // by an underscore; the rows are read from the default settings.
            this.mProfilesWithoutHolesDataSource.Band.Columns[0].DataType = typeof(TALLENEX.DSTV.DstvUtility.Shape);
            this.mProfilesWithoutHolesDataSource.Band.Columns[0].ReadOnly = DefaultableBoolean.True;
            this.mProfilesWithoutHolesDataSource.Band.Columns[1].DataType = typeof(PROFILEMARKINGWITHOUTHOLES);

            foreach (var profileWithoutHole in Core.Properties.StruWalkerSettings.Default.ProfileWithoutHolesList)
            {
                string[] profileWithoutHolesSplit = profileWithoutHole.Split('_');
                DSTV.DstvUtility.Shape profile = (DSTV.DstvUtility.Shape)Enum.Parse(typeof(DSTV.DstvUtility.Shape), profileWithoutHolesSplit[0]);
                PROFILEMARKINGWITHOUTHOLES scribingOption = (PROFILEMARKINGWITHOUTHOLES)Enum.Parse(typeof(PROFILEMARKINGWITHOUTHOLES), profileWithoutHolesSplit[1]);
                this.mProfilesWithoutHolesDataSource.Rows.Add(profile, scribingOption);
            }

            // The profiles-with-holes grid is built the same way from its own default-settings
            // list and uses the same marking enum for its second column.
            this.mProfilesWithHolesDataSource.Band.Columns[0].DataType = typeof(TALLENEX.DSTV.DstvUtility.Shape);
            this.mProfilesWithHolesDataSource.Band.Columns[0].ReadOnly = DefaultableBoolean.True;
            this.mProfilesWithHolesDataSource.Band.Columns[1].DataType = typeof(PROFILEMARKINGWITHOUTHOLES);

            foreach (var profileWithHole in Core.Properties.StruWalkerSettings.Default.ProfileWithHolesList)
            {
                string[] profileWithHolesSplit = profileWithHole.Split('_');
                DSTV.DstvUtility.Shape profile = (DSTV.DstvUtility.Shape)Enum.Parse(typeof(DSTV.DstvUtility.Shape), profileWithHolesSplit[0]);
                PROFILEMARKINGWITHOUTHOLES scribingOption = (PROFILEMARKINGWITHOUTHOLES)Enum.Parse(typeof(PROFILEMARKINGWITHOUTHOLES), profileWithHolesSplit[1]);
                this.mProfilesWithHolesDataSource.Rows.Add(profile, scribingOption);
            }

            // Only the shape column is typed and made read-only here; the remaining eight columns
            // take booleans.
            this.mProfileAttachmentsDataSource.Band.Columns[0].DataType = typeof(TALLENEX.DSTV.DstvUtility.Shape);
            this.mProfileAttachmentsDataSource.Band.Columns[0].ReadOnly = DefaultableBoolean.True;
            // Each entry is a shape followed by up to eight flags. A flag counts as true only if
            // its part exists and equals `True` exactly, so shorter entries load with their
            // trailing flags false. For example, `<shape>_True_False` sets only the first flag.
            foreach (var profileSlotAttachmentOption in Core.Properties.StruWalkerSettings.Default.ProfileAttachmentList)
            {
                string[] profileAttachmentOptionSplit = profileSlotAttachmentOption.Split('_');
                DSTV.DstvUtility.Shape profile = (DSTV.DstvUtility.Shape)Enum.Parse(typeof(DSTV.DstvUtility.Shape), profileAttachmentOptionSplit[0]);
                bool slotHoleAsIfennHole = profileAttachmentOptionSplit.Length > 1 && profileAttachmentOptionSplit[1] == bool.TrueString;
                bool alwaysAttachAsSet = profileAttachmentOptionSplit.Length > 2 && profileAttachmentOptionSplit[2] == bool.TrueString;
                bool attachInThroat = profileAttachmentOptionSplit.Length > 3 && profileAttachmentOptionSplit[3] == bool.TrueString;
                bool createAngleWelds = profileAttachmentOptionSplit.Length > 4 && profileAttachmentOptionSplit[4] == bool.TrueString;
                bool createWeldsWithNoGap = profileAttachmentOptionSplit.Length > 5 && profileAttachmentOptionSplit[5] == bool.TrueString;
                bool createWeldsWithNoFace = profileAttachmentOptionSplit.Length > 6 && profileAttachmentOptionSplit[6] == bool.TrueString;
                bool useCandidateForWeldBoxes = profileAttachmentOptionSplit.Length > 7 && profileAttachmentOptionSplit[7] == bool.TrueString;
                bool useOverlappingAngles = profileAttachmentOptionSplit.Length > 8 && profileAttachmentOptionSplit[8] == bool.TrueString;
                // Values are passed in the same order as the flag parts, and that order must match
                // the grid's column order.
                this.mProfileAttachmentsDataSource.Rows.Add(profile, slotHoleAsIfennHole, alwaysAttachAsSet, attachInThroat,
                    createAngleWelds, createWeldsWithNoGap, createWeldsWithNoFace, useCandidateForWeldBoxes, useOverlappingAngles);
            }
            #endregion

            // Unit-specific controls are filled last, from the same stored units as above, while
            // `mFormLoading` is still set.
            InitialiseUnitOptionValuesFromSettingsFile((UnitsOfMeasurement)mSettings["Units"]);

            // Cleared only after every control has its loaded value.
            mFormLoading = false;
        }
        #endregion
    }
}
