/*
 * Copies the values shown in the options dialog into the shared StruWalker settings object, saves
 * it, and builds the weld tail template text from the tail information tree. On OK the click
 * handler first calls SaveOptionValuesToSettingsFile, then SaveOptionValuesToStruWalkerSettings,
 * and only then sets the dialog result. Most combo choices are stored by casting their selected
 * position to an enum. Length boxes are stored in millimetres, read according to the unit chosen
 * in this same dialog. Grid rows and tree nodes are flattened into underscore-joined strings in
 * list settings that are cleared and refilled on each save.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TALLENEX.Shared.Controls.Forms;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;
using TALLENEX.Shared.Utility;
using System.ComponentModel.Design;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using TALLENEX.Shared.Graphics3D;
using Application = System.Windows.Forms.Application;
using TALLENEX.Applications.StruWalker.Controls.WeldMarking;
using Infragistics.Shared;
using Infragistics.Win.UltraWinDataSource;
using TALLENEX.DSTV;

namespace TALLENEX.Applications.StruWalker.Controls.Forms
{
	/// <summary>
	/// Form to allow the user to set options for StruWalker.
	/// </summary>
	public partial class StruWalkerOptionsForm : BaseFormLite
	{
		#region Main buttons

		/// <summary>
		/// Save the settings values to StruWalker settings values.
		/// </summary>
		private void SaveOptionValuesToStruWalkerSettings()
		{
			//Application settings
			Core.Properties.StruWalkerSettings.Default.ColorScheme = mColourSchemeComboEditor.SelectedIndex;
			// Language is stored as the raw combo position, so the saved number only keeps its
			// meaning while the combo's item order stays the same.
			Core.Properties.StruWalkerSettings.Default.Language = mLanguageComboEditor.SelectedIndex;
			Core.Properties.StruWalkerSettings.Default.DisplayMiniToolbar = mMiniToolbarCheckBox.Checked;

			//View settings
			Core.Properties.StruWalkerSettings.Default.RenderAPI = (RenderAPI)mRenderAPIComboEditor.SelectedIndex;
			Core.Properties.StruWalkerSettings.Default.OpenGLSafeMode = mSafeModeCheckBox.Checked;
			Core.Properties.StruWalkerSettings.Default.LiteMode = mLiteModeCheckBox.Checked;
			Core.Properties.StruWalkerSettings.Default.CadViewAnimation = mAnimatedViewsCheckBox.Checked;			
			Core.Properties.StruWalkerSettings.Default.FilterModelOnLoad = mFilterModelCheckBox.Checked;
			// Casting SelectedIndex assumes the combo lists items in the same order as the enum's
			// numeric values. A selection of -1 casts without error and stores a value that may
			// match no enum member.
			Core.Properties.StruWalkerSettings.Default.Units = (UnitsOfMeasurement)mUnitsComboEditor.SelectedIndex;
			Core.Properties.StruWalkerSettings.Default.UnitsOfMass = (UnitsOfMass)mUnitsOfMassComboEditor.SelectedIndex;
			// The index selects a position in the enum's value array rather than being cast
			// directly, so this works even when the members' numbers are not 0, 1, 2. For example,
			// index 0 picks whichever member has the smallest value. An index of -1 or past the
			// end makes GetValue throw, which ends the method before Save.
			Core.Properties.StruWalkerSettings.Default.ImperialPrecision = (ImperialDenominators)Enum.GetValues(typeof(ImperialDenominators)).GetValue(mImperialPrecisionComboEditor.SelectedIndex);
			Core.Properties.StruWalkerSettings.Default.DisplayAxes = mDisplayAxesCheckBox.Checked;
			Core.Properties.StruWalkerSettings.Default.DisplayGrid = mDisplayGridCheckBox.Checked;
			Core.Properties.StruWalkerSettings.Default.DisplayPlanes = mDisplayPlanesCheckBox.Checked;
			Core.Properties.StruWalkerSettings.Default.DisplayGroundPlane = mDisplayGroundPlaneCheckBox.Checked;
			Core.Properties.StruWalkerSettings.Default.DisplayShadows = mDisplayShadowsCheckBox.Checked;
			Core.Properties.StruWalkerSettings.Default.DisplayReflections = mDisplayReflectionsCheckBox.Checked;
			Core.Properties.StruWalkerSettings.Default.DisplayTerrain = mDisplayTerrainCheckBox.Checked;
			// Colours are saved from their pickers whatever the related display checkboxes say, so
			// turning a feature off keeps its colour for the next time it is turned on.
			Core.Properties.StruWalkerSettings.Default.HighlightColor = mHighlightColorColorPicker.Color;
			Core.Properties.StruWalkerSettings.Default.EdgeColour = mEdgeColourColorPicker.Color;
			Core.Properties.StruWalkerSettings.Default.GridColour = mGridColourColorPicker.Color;
			Core.Properties.StruWalkerSettings.Default.AxesColour = mAxesColourColorPicker.Color;
			Core.Properties.StruWalkerSettings.Default.GroundPlaneColour = mGroundPlaneColourColorPicker.Color;
			Core.Properties.StruWalkerSettings.Default.SolidBackgroundColour = mSolidBackgroundColorPicker.Color;
			Core.Properties.StruWalkerSettings.Default.BackgroundGradient = mBackgroundGradientCheckBox.Checked;
			Core.Properties.StruWalkerSettings.Default.TopColour = mTopColourColorPicker.Color;
			Core.Properties.StruWalkerSettings.Default.BottomColour = mBottomColourColorPicker.Color;
            Core.Properties.StruWalkerSettings.Default.DisplayClashes = mDisplayClashesCheckBox.Checked;
            Core.Properties.StruWalkerSettings.Default.DisplayClashResultLabels = mDisplayClashResultLabelsCheckBox.Checked;
            Core.Properties.StruWalkerSettings.Default.ClashResultsAlwaysOnTop = mClashResultsAlwaysOnTopCheckBox.Checked;
            Core.Properties.StruWalkerSettings.Default.ClashNotReviewedColour = mClashNotReviewedColourColorPicker.Color;
            Core.Properties.StruWalkerSettings.Default.ClashReviewedColour = mClashReviewedColourColorPicker.Color;
            Core.Properties.StruWalkerSettings.Default.ClashLoggedColour = mClashLoggedColourColorPicker.Color;
            Core.Properties.StruWalkerSettings.Default.ClashNoActionColour = mClashNoActionColourColorPicker.Color;
            Core.Properties.StruWalkerSettings.Default.ClashCriticalColour = mClashCriticalColourColorPicker.Color;
            Core.Properties.StruWalkerSettings.Default.ClashResolvedColour = mClashResolvedColourColorPicker.Color;

            //Weld Mark Settings.
            //Weld mark settings widgets options tab
            Core.Properties.StruWalkerSettings.Default.WeldScribeMarkBlock = (DstvScribeBlockEnum)mWeldScribeMarkBlockComboEditor.SelectedIndex;
            // The weld mark block settings use the same position-to-enum cast as the view
            // settings, so combo order and enum order must match.
            Core.Properties.StruWalkerSettings.Default.WeldTextMarkBlock = (DstvScribeBlockEnum)mWeldTextMarkBlockComboEditor.SelectedIndex;
            Core.Properties.StruWalkerSettings.Default.ExcludeAllSiteOrShopWelds = (ExcludeAll)mExcludeAllSiteOrShopWeldsComboEditor.SelectedIndex;
            Core.Properties.StruWalkerSettings.Default.ExcludeWeldFilterType = (ExcludeFilterType)mExcludeWeldFilterTypeComboEditor.SelectedIndex;
            Core.Properties.StruWalkerSettings.Default.ExtendedScribingOption = (ExtendedMarksOptionsEnum)mExtendedScribingComboEditor.SelectedIndex;
            Core.Properties.StruWalkerSettings.Default.RootOpeningInWeldMark = mRootOpeningInWeldMarkCheckBox.Checked;
            Core.Properties.StruWalkerSettings.Default.IncludeAllWeldSizes = mIncludeAllWeldSizesCheckBox.Checked;
            Core.Properties.StruWalkerSettings.Default.NumberOfDecimalPlacesInWeldMark = (int)mNumberOfDecimalPlacesInWeldMarkNumericEditor.Value;

            //Excluded weld size list
            Core.Properties.StruWalkerSettings.Default.ExcludedWeldSizeList.Clear();
            // The list was cleared just above, so rows deleted in the grid also disappear from the
            // saved settings. Each remaining row becomes one entry.
            foreach (UltraDataRow row in this.mExcludeWeldsDataSource.Rows)
            {
                // Each entry joins the first two cell values and the third cell, as True or False,
                // with underscores. For example, cells 6, A and true give "6_A_True". The third
                // cell is cast to bool, so a null or non-bool value there throws.
                Core.Properties.StruWalkerSettings.Default.ExcludedWeldSizeList.Add(string.Format("{0}_{1}_{2}", row.GetCellValue(0), row.GetCellValue(1), (bool)row.GetCellValue(2) ? bool.TrueString : bool.FalseString));
            }

            Core.Properties.StruWalkerSettings.Default.LayoutSIForText = mLayoutSIForTextCheckBox.Checked;
            Core.Properties.StruWalkerSettings.Default.LayoutScribeMarkBlock = (DstvScribeBlockEnum)mLayoutScribeMarkBlockComboEditor.SelectedIndex;

            // The text block is cast to DstvTextBlockEnum while the scribe block above uses
            // DstvScribeBlockEnum, so each combo's order must match its own enum.
            Core.Properties.StruWalkerSettings.Default.LayoutTextMarkBlock = (DstvTextBlockEnum)mLayoutTextMarkBlockComboEditor.SelectedIndex;

            //Mark settings widget marking tab
            if (Core.Properties.StruWalkerSettings.Default.Units == UnitsOfMeasurement.Millimeters)
            {
                // Units was written a few lines above, so this branch follows the unit chosen in
                // this dialog, not the previously saved one. In millimetres the box holds a plain
                // number, parsed with the invariant culture so that a dot is always the decimal
                // separator.
                Core.Properties.StruWalkerSettings.Default.PlateCentrelineLength = Double.Parse(mPlateCentrelineLengthMaskedEdit.Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                // Double.Parse throws if the box text is not a number. Assignments made earlier in
                // this method then stay changed in memory but are not saved, because Save at the
                // end is never reached.
                Core.Properties.StruWalkerSettings.Default.OthersCentrelineLength = Double.Parse(mOtherCentrelineLengthMaskedEdit.Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                Core.Properties.StruWalkerSettings.Default.CountermarkerLength = Double.Parse(mCountermarkerLengthMaskedEdit.Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                Core.Properties.StruWalkerSettings.Default.ScribinglineMinLength = Double.Parse(mScribinglineMinLengthMaskedEdit.Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                Core.Properties.StruWalkerSettings.Default.ScribinglineLength = Double.Parse(mScribinglineLinelengthMaskedEdit.Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                Core.Properties.StruWalkerSettings.Default.ScribinglineSpacelength = Double.Parse(mScribinglineSpacelengthMaskedEdit.Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                // In imperial the text goes through Length.Parse and is stored in millimetres, so
                // the stored value does not depend on how the user typed the unit.
                Core.Properties.StruWalkerSettings.Default.PlateCentrelineLength = Length.Parse(this.mPlateCentrelineLengthMaskedEdit.Value.ToString()).Millimeters;
                // Because the stored value is always in millimetres, switching units later does
                // not change the saved length. Only the text shown in the boxes depends on the
                // current unit.
                Core.Properties.StruWalkerSettings.Default.OthersCentrelineLength = Length.Parse(this.mOtherCentrelineLengthMaskedEdit.Value.ToString()).Millimeters;
                Core.Properties.StruWalkerSettings.Default.CountermarkerLength = Length.Parse(this.mCountermarkerLengthMaskedEdit.Value.ToString()).Millimeters;
                Core.Properties.StruWalkerSettings.Default.ScribinglineMinLength = Length.Parse(this.mScribinglineMinLengthMaskedEdit.Value.ToString()).Millimeters;
                Core.Properties.StruWalkerSettings.Default.ScribinglineLength = Length.Parse(this.mScribinglineLinelengthMaskedEdit.Value.ToString()).Millimeters;
                Core.Properties.StruWalkerSettings.Default.ScribinglineSpacelength = Length.Parse(this.mScribinglineSpacelengthMaskedEdit.Value.ToString()).Millimeters;
            }

            // These marking flags come after the unit branch and are stored the same way in either
            // unit.
            Core.Properties.StruWalkerSettings.Default.MarksUBackside = mMarkUBacksideCheckBox.Checked;
            Core.Properties.StruWalkerSettings.Default.MarksBlindMiddle = mMarksBlindMiddleCheckBox.Checked;
            Core.Properties.StruWalkerSettings.Default.ExtendedScribing = mExtendedScribingCheckBox.Checked;

            //Layout Settings widget Layout tab
            if (Core.Properties.StruWalkerSettings.Default.Units == UnitsOfMeasurement.Millimeters)
            {
                // Same unit split as the marking lengths. Millimetre values are stored as typed, and
                // imperial ones are converted to millimetres.
                Core.Properties.StruWalkerSettings.Default.MinimumEdgeDistance = double.Parse(mMinimumEdgeDistanceMaskedEdit.Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                Core.Properties.StruWalkerSettings.Default.MinimumHoleDistance = double.Parse(mMinimumHoleDistanceMaskedEdit.Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                Core.Properties.StruWalkerSettings.Default.MinimumTextHeight = double.Parse(mMinimumTextHeightMaskedEdit.Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                Core.Properties.StruWalkerSettings.Default.PreferredTextHeight = double.Parse(mPreferredTextHeightMaskedEdit.Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                Core.Properties.StruWalkerSettings.Default.ToolDiameter = double.Parse(mToolDiameterMaskedEdit.Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                Core.Properties.StruWalkerSettings.Default.ToolSafetyMargin = double.Parse(mToolSafetyMarginMaskedEdit.Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                // Imperial layout values are parsed from the box text and stored in millimetres.
                Core.Properties.StruWalkerSettings.Default.MinimumEdgeDistance = Length.Parse(this.mMinimumEdgeDistanceMaskedEdit.Value.ToString()).Millimeters;
                Core.Properties.StruWalkerSettings.Default.MinimumHoleDistance = Length.Parse(this.mMinimumHoleDistanceMaskedEdit.Value.ToString()).Millimeters;
                Core.Properties.StruWalkerSettings.Default.MinimumTextHeight = Length.Parse(this.mMinimumTextHeightMaskedEdit.Value.ToString()).Millimeters;
                Core.Properties.StruWalkerSettings.Default.PreferredTextHeight = Length.Parse(this.mPreferredTextHeightMaskedEdit.Value.ToString()).Millimeters;
                Core.Properties.StruWalkerSettings.Default.ToolDiameter = Length.Parse(this.mToolDiameterMaskedEdit.Value.ToString()).Millimeters;
                Core.Properties.StruWalkerSettings.Default.ToolSafetyMargin = Length.Parse(this.mToolSafetyMarginMaskedEdit.Value.ToString()).Millimeters;
            }

            //Tail Information.
            Core.Properties.StruWalkerSettings.Default.AddTailInformation = mAddTailInformationCheckBox.Checked;
            // Tail information flags and template are saved together with the per-node values
            // below, so the template text and the checked fields are written in the same save.
            Core.Properties.StruWalkerSettings.Default.IndicateAdditionalSides = mIndicateAdditionalSidesCheckBox.Checked;
            // The template is stored as the text box currently holds it. If the user edited the
            // box after PopulateTailInformationTemplate filled it, the edited text is what gets
            // saved.
            Core.Properties.StruWalkerSettings.Default.WeldTailInformationTemplate = mTailInfoTemplateTextBox.Text;
            // Clearing first makes the list mirror the tree exactly. Without it, each OK would
            // append another copy of every node.
            Core.Properties.StruWalkerSettings.Default.WeldTailInformationValues.Clear();

            // Nodes holds only the tree's root nodes, so only top-level tail fields are recorded,
            // in tree order.
            foreach (UltraTreeNode node in this.mTailInformationTree.Nodes)
            {
                // Each entry is the node key plus 1 when checked, otherwise 0. An indeterminate
                // check state also gives 0, so a node keyed K gives "K_1" or "K_0".
                Core.Properties.StruWalkerSettings.Default.WeldTailInformationValues.Add(string.Format("{0}_{1}", node.Key, node.CheckedState == CheckState.Checked ? 1 : 0));
            }

            //Settings for NC Files.
            Core.Properties.StruWalkerSettings.Default.UseDashedScribeLines = mUseDashedScribeLinesCheckBox.Checked;
			// Unlike the layout and marking lengths, the notch rounding radius below always goes
			// through Length.Parse whatever unit is selected, and is stored in millimetres.
			Core.Properties.StruWalkerSettings.Default.DrillHolesAtNotchRoundingRadius = mDrillHolesAtNotchRoundingRadiusCheckBox.Checked;
			Core.Properties.StruWalkerSettings.Default.DefaultNotchRoundingRadius = TALLENEX.Shared.Utility.Length.Parse(this.mDefaultNotchRoundingRadiusEdit.Value.ToString()).Millimeters; ;
            // The editor's Value is unboxed straight to double, so the angle editors must hold
            // boxed double values or this cast throws.
            Core.Properties.StruWalkerSettings.Default.MachineMitreMinCutAngle = (double)mMachineMitreMinCutAngleEdit.Value;
            Core.Properties.StruWalkerSettings.Default.MachineMitreMaxCutAngle = (double)mMachineMitreMaxCutAngleEdit.Value;
            // These two combos are read through Value rather than SelectedIndex. The item's data
            // value is unboxed to the enum, so the stored setting does not depend on the order of
            // the combo items.
            Core.Properties.StruWalkerSettings.Default.SquareHoleOrigin = (TALLENEX.DSTV.DstvHoleSettings.SquareHoleOrigin)this.mSquareHoleandSlotOriginComboEditor.Value;
            Core.Properties.StruWalkerSettings.Default.LengthOption = (TALLENEX.DSTV.LengthSettings.LengthOutput)this.mDstvLengthOption.Value;
            // The part marking and numbering options go back to the positional cast, so each
            // combo's item order must follow its enum.
            Core.Properties.StruWalkerSettings.Default.PartsToMark = (PartsToMarks)mMarkingAndMergingPartsComboEditor.SelectedIndex;
            Core.Properties.StruWalkerSettings.Default.Numbers = (Numbers)mNumbersComboEditor.SelectedIndex;
            Core.Properties.StruWalkerSettings.Default.NumbersOnMainPart = (NumbersOnMainPart)mNumbersOnMainPartComboEditor.SelectedIndex;
            Core.Properties.StruWalkerSettings.Default.NumbersOnSecondaryParts = (NumbersOnSecondaryParts)mNumbersOnSecondaryPartsComboEditor.SelectedIndex;

            //Stamping options.
            Core.Properties.StruWalkerSettings.Default.StampingOptionsList.Clear();
            // Each stamping row is stored as four cell values joined by underscores. string.Format
            // writes a null cell as empty text, so a row with an empty second cell gives "a__c_d".
            foreach (UltraDataRow row in this.mStampingOptionsDataSource.Rows)
            {
                Core.Properties.StruWalkerSettings.Default.StampingOptionsList.Add(string.Format("{0}_{1}_{2}_{3}", row.GetCellValue(0), row.GetCellValue(1), row.GetCellValue(2), row.GetCellValue(3)));
            }

            //Profiles without holes
            Core.Properties.StruWalkerSettings.Default.ProfileWithoutHolesList.Clear();
            // The rows of both profile lists are stored as two cell values joined by one
            // underscore. Each list is cleared first, so the saved list matches the grid.
            foreach (UltraDataRow row in this.mProfilesWithoutHolesDataSource.Rows)
            {
                Core.Properties.StruWalkerSettings.Default.ProfileWithoutHolesList.Add(string.Format("{0}_{1}", row.GetCellValue(0), row.GetCellValue(1)));
            }

            //Profiles with holes
            Core.Properties.StruWalkerSettings.Default.ProfileWithHolesList.Clear();
            // Like the list above, each row becomes one entry of two cells joined by an
            // underscore.
            foreach (UltraDataRow row in this.mProfilesWithHolesDataSource.Rows)
            {
                Core.Properties.StruWalkerSettings.Default.ProfileWithHolesList.Add(string.Format("{0}_{1}", row.GetCellValue(0), row.GetCellValue(1)));
            }

            //End profile attachments
            Core.Properties.StruWalkerSettings.Default.ProfileAttachmentList.Clear();
            // Attachment rows hold one leading value followed by eight boolean cells.
            foreach (UltraDataRow row in this.mProfileAttachmentsDataSource.Rows)
            {
                // The entry is the first cell followed by eight True or False flags. For example,
                // a first cell P with only cell 2 checked gives
                // "P_False_True_False_False_False_False_False_False". Any boolean cell that is
                // null throws on its cast.
                Core.Properties.StruWalkerSettings.Default.ProfileAttachmentList.Add(string.Format("{0}_{1}_{2}_{3}_{4}_{5}_{6}_{7}_{8}",
                    row.GetCellValue(0)
                    , (bool)row.GetCellValue(1) ? bool.TrueString : bool.FalseString
                       , (bool)row.GetCellValue(2) ? bool.TrueString : bool.FalseString
                          , (bool)row.GetCellValue(3) ? bool.TrueString : bool.FalseString
                             , (bool)row.GetCellValue(4) ? bool.TrueString : bool.FalseString
                                , (bool)row.GetCellValue(5) ? bool.TrueString : bool.FalseString
                                   , (bool)row.GetCellValue(6) ? bool.TrueString : bool.FalseString
                                      , (bool)row.GetCellValue(7) ? bool.TrueString : bool.FalseString
                                         , (bool)row.GetCellValue(8) ? bool.TrueString : bool.FalseString  ));
            }

			// Save runs only after every field and list above has been written. Any parse or cast
			// exception earlier skips it, leaving the stored settings as they were while the
			// in-memory object is partly updated.
			Core.Properties.StruWalkerSettings.Default.Save();
		}

        /// <summary>
        /// Builds the tail template by going through the root tree nodes in order and appending
        /// "[text] " for each checked one. For example, nodes A checked, B unchecked and C checked
        /// give "[A] [C] ", with a trailing space. With nothing checked the box is set to empty
        /// text.
        /// </summary>
        private void PopulateTailInformationTemplate()
        {
            string strTemplate = string.Empty;

            foreach (UltraTreeNode node in this.mTailInformationTree.Nodes)
            {
                // Only a fully checked node counts. An indeterminate node is left out, which
                // matches the 0 that SaveOptionValuesToStruWalkerSettings stores for it.
                if (CheckState.Checked == node.CheckedState)
                {
                    strTemplate += string.Format("[{0}] ", node.Text);
                }
            }

            this.mTailInfoTemplateTextBox.Text = strTemplate;
        }

        /// <summary>
        /// Ok button pressed.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
		{
			// The two saves run before DialogResult is set. If either throws, DialogResult is
			// never set to OK and the dialog does not close with OK. Setting DialogResult on a
			// modal form is what closes it, so it has to be the last step.
			SaveOptionValuesToSettingsFile();

			//Also save off the current values to StruWalker settings.
			SaveOptionValuesToStruWalkerSettings();

			//This ensures OK has been pressed.
			this.DialogResult = DialogResult.OK;
		}

		#endregion Main buttons
	}
}
