/*
 * Fills the options form's controls from the saved application settings, and attaches enum value
 * lists to the grids that edit the weld and stamping lists. Scalar settings are copied straight
 * into check boxes, colour pickers and combo selections. List settings are stored as
 * underscore-delimited strings; each one is split, its parts parsed into enum values, numbers and
 * booleans, and added as a row to a grid data source whose column types were set just before.
 * mFormLoading is raised for the whole load and lowered at the end. The grid helper methods build
 * a ValueList from an enum's names and attach it to a named column of a grid layout.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using TALLENEX.Applications.StruWalker.Controls.Welding;
using TALLENEX.Applications.StruWalker.Core;
using TALLENEX.Applications.StruWalker.Core.Properties;
using TALLENEX.DSTV;
using TALLENEX.Shared.Controls;
using TALLENEX.Shared.Controls.Forms;
using TALLENEX.Shared.Graphics3D;
using TALLENEX.Shared.StruCad;
using TALLENEX.Shared.Utility;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Shape = TALLENEX.DSTV.DstvUtility.Shape;

namespace TALLENEX.Applications.StruWalker.Controls.Forms {
    public partial class StruWalkerOptionsForm : BaseFormLite {
        /// <summary>
        /// Every list entry must have enough underscore-separated parts, and each enum part must
        /// exactly match a member name, because Enum.Parse and double.Parse throw on anything else.
        /// </summary>
        private void InitialiseOptionValuesFromStruWalkerSettings() {
            // Raised before any control value changes, so code that reads the flag during the
            // assignments below sees that a load is in progress.
            mFormLoading = true;

            //lookandfeel
            mColourSchemeComboEditor.SelectedIndex = StruWalkerSettings.Default.ColorScheme;
            // Language and colour scheme are stored as plain indices, so the stored number must
            // match the item order of the combo.
            mLanguageComboEditor.SelectedIndex = StruWalkerSettings.Default.Language;
            mMiniToolbarCheckBox.Checked = StruWalkerSettings.Default.DisplayMiniToolbar;
            // The enum is cast to its numeric value and used as the item index, so the combo's
            // items must follow the enum's values: a value of 1 selects the second item.
            mRenderAPIComboEditor.SelectedIndex = (int)StruWalkerSettings.Default.RenderAPI;
            mSafeModeCheckBox.Checked = StruWalkerSettings.Default.OpenGLSafeMode;
            mLiteModeCheckBox.Checked = StruWalkerSettings.Default.LiteMode;
            mAnimatedViewsCheckBox.Checked = StruWalkerSettings.Default.CadViewAnimation;
            mFilterModelCheckBox.Checked = StruWalkerSettings.Default.FilterModelOnLoad;

            mUnitsComboEditor.SelectedIndex = (int)StruWalkerSettings.Default.Units;
            mUnitsOfMassComboEditor.SelectedIndex = (int) StruWalkerSettings.Default.UnitsOfMass;
            // The stored value's name is looked up among Enum.GetNames, which lists names in
            // underlying-value order, so the index is the value's rank rather than its number; if
            // the name is not in the list, IndexOf gives -1.
            mImperialPrecisionComboEditor.SelectedIndex = Enum.GetNames(typeof(ImperialDenominators)).ToList().IndexOf(StruWalkerSettings.Default.ImperialPrecision.ToString());

            //3dview
            mDisplayAxesCheckBox.Checked = StruWalkerSettings.Default.DisplayAxes;                        
            mDisplayGridCheckBox.Checked = StruWalkerSettings.Default.DisplayGrid;                        
            mDisplayPlanesCheckBox.Checked = StruWalkerSettings.Default.DisplayPlanes;                        
            mDisplayGroundPlaneCheckBox.Checked = StruWalkerSettings.Default.DisplayGroundPlane;                   
            mDisplayShadowsCheckBox.Checked = StruWalkerSettings.Default.DisplayShadows;                       
            mDisplayReflectionsCheckBox.Checked = StruWalkerSettings.Default.DisplayReflections;        
            mDisplayTerrainCheckBox.Checked = StruWalkerSettings.Default.DisplayTerrain;        
            mHighlightColorColorPicker.Color = StruWalkerSettings.Default.HighlightColor;                 
            mEdgeColourColorPicker.Color = StruWalkerSettings.Default.EdgeColour;                                  
            mGridColourColorPicker.Color = StruWalkerSettings.Default.GridColour;                                
            mAxesColourColorPicker.Color = StruWalkerSettings.Default.AxesColour;                                
            mGroundPlaneColourColorPicker.Color = StruWalkerSettings.Default.GroundPlaneColour;           
            mSolidBackgroundColorPicker.Color = StruWalkerSettings.Default.SolidBackgroundColour;
            mBackgroundGradientCheckBox.Checked = StruWalkerSettings.Default.BackgroundGradient;    
            mTopColourColorPicker.Color = StruWalkerSettings.Default.TopColour;
            mBottomColourColorPicker.Color = StruWalkerSettings.Default.BottomColour;

            //clashdetection
            mDisplayClashesCheckBox.Checked = StruWalkerSettings.Default.DisplayClashes;
            mDisplayClashResultLabelsCheckBox.Checked = StruWalkerSettings.Default.DisplayClashResultLabels;
            mClashResultsAlwaysOnTopCheckBox.Checked = StruWalkerSettings.Default.ClashResultsAlwaysOnTop;
            mClashNotReviewedColourColorPicker.Color = StruWalkerSettings.Default.ClashNotReviewedColour;
            mClashReviewedColourColorPicker.Color = StruWalkerSettings.Default.ClashReviewedColour;
            mClashLoggedColourColorPicker.Color = StruWalkerSettings.Default.ClashLoggedColour;
            mClashNoActionColourColorPicker.Color = StruWalkerSettings.Default.ClashNoActionColour;
            mClashCriticalColourColorPicker.Color = StruWalkerSettings.Default.ClashCriticalColour;
            mClashResolvedColourColorPicker.Color = StruWalkerSettings.Default.ClashResolvedColour;
            
            //drawings            
            mWeldScribeMarkBlockComboEditor.SelectedIndex = (int) StruWalkerSettings.Default.WeldScribeMarkBlock;
            mWeldTextMarkBlockComboEditor.SelectedIndex = (int) StruWalkerSettings.Default.WeldTextMarkBlock;
            

            //excluded weld sizes
            mExcludeAllSiteOrShopWeldsComboEditor.SelectedIndex = (int) StruWalkerSettings.Default.ExcludeAllSiteOrShopWelds;            
            mExcludeWeldFilterTypeComboEditor.SelectedIndex = (int) StruWalkerSettings.Default.ExcludeWeldFilterType;
            

            //enhance weld marks
            mRootOpeningInWeldMarkCheckBox.Checked = StruWalkerSettings.Default.RootOpeningInWeldMark;
           
            // Column types are set before any rows are added, so each row is stored as a weld type
            // and a Length; the weld-type column is read-only, leaving only the size editable.
            mExcludeWeldsDataSource.Band.Columns[0].DataType = typeof (Weld.WeldTypeEnum);
            mExcludeWeldsDataSource.Band.Columns[0].ReadOnly = DefaultableBoolean.True;
            mExcludeWeldsDataSource.Band.Columns[1].DataType = typeof (Length);

            mIncludeAllWeldSizesCheckBox.Checked = StruWalkerSettings.Default.IncludeAllWeldSizes;
            mNumberOfDecimalPlacesInWeldMarkNumericEditor.Value = StruWalkerSettings.Default.NumberOfDecimalPlacesInWeldMark;
            
            //excluded weld grid
            mExcludedWeldsGrid.Units = StruWalkerSettings.Default.Units;
            mExcludedWeldsGrid.ImperialPrecision = (int) StruWalkerSettings.Default.ImperialPrecision;

            // Each entry reads "<weld type>_<size>[_True]": "<type>_6.5_True" gives size 6.5 with
            // includedInLayout true, and "<type>_6.5" gives false.
            foreach (var excludedWeldSizeText in StruWalkerSettings.Default.ExcludedWeldSizeList)
            {
                var excludedWeldSizeTexts = excludedWeldSizeText.Split('_');
                var weldType = (Weld.WeldTypeEnum) Enum.Parse(typeof (Weld.WeldTypeEnum), excludedWeldSizeTexts[0]);
                // Invariant culture makes "6.5" parse the same whatever the user's locale uses as
                // a decimal separator.
                var size = double.Parse(excludedWeldSizeTexts[1], CultureInfo.InvariantCulture);
                // true.ToString() is "True" and the comparison is case-sensitive, so only that
                // exact text counts; a missing third part is read as false.
                var includedInLayout = excludedWeldSizeTexts.Length > 2 && excludedWeldSizeTexts[2] == true.ToString();
                mExcludeWeldsDataSource.Rows.Add(weldType, (Length)size, includedInLayout);
            }

            //drawings - storm            
            mLayoutSIForTextCheckBox.Checked = StruWalkerSettings.Default.LayoutSIForText;            

            mLayoutScribeMarkBlockComboEditor.SelectedIndex = (int) StruWalkerSettings.Default.LayoutScribeMarkBlock;
            mExtendedScribingComboEditor.SelectedIndex = (int) StruWalkerSettings.Default.ExtendedScribingOption;
            mLayoutTextMarkBlockComboEditor.SelectedIndex = (int) StruWalkerSettings.Default.LayoutTextMarkBlock;
            mMarkUBacksideCheckBox.Checked = StruWalkerSettings.Default.MarksUBackside;
            mMarksBlindMiddleCheckBox.Checked = StruWalkerSettings.Default.MarksBlindMiddle;
            mExtendedScribingCheckBox.Checked = StruWalkerSettings.Default.ExtendedScribing;
            mAddTailInformationCheckBox.Checked = StruWalkerSettings.Default.AddTailInformation;
            mIndicateAdditionalSidesCheckBox.Checked = StruWalkerSettings.Default.IndicateAdditionalSides;

            // Cleared first so that loading again does not leave the previous nodes beside the new
            // ones.
            mTailInformationTree.Nodes.Clear();
            foreach (var weldTailInfoValue in StruWalkerSettings.Default.WeldTailInformationValues)
            {
                // Each entry is "<key>_<flag>"; the key becomes the node key, and key plus
                // "Caption" is looked up for the displayed text.
                var weldTailInfo = weldTailInfoValue.Split('_');
                var node = mTailInformationTree.Nodes.Add(weldTailInfo[0], SystemStringHandler.GetString(weldTailInfo[0] + "Caption"));
                // Only the text "1" checks the node; any other flag leaves it unchecked.
                node.CheckedState = weldTailInfo[1] == "1" ? CheckState.Checked : CheckState.Unchecked;
            }

            // Called only after the tree has been refilled with the current nodes.
            PopulateTailInformationTemplate();

            mUseDashedScribeLinesCheckBox.Checked = StruWalkerSettings.Default.UseDashedScribeLines;


            //dstv
            mDrillHolesAtNotchRoundingRadiusCheckBox.Checked = StruWalkerSettings.Default.DrillHolesAtNotchRoundingRadius;

            mSquareHoleandSlotOriginComboEditor.SelectedIndex = (int) StruWalkerSettings.Default.SquareHoleOrigin;
            // Besides selecting the combo item, the setting is written into the static
            // DstvHole.SquareOrigin, so loading the form also changes this shared value.
            DstvHole.SquareOrigin = StruWalkerSettings.Default.SquareHoleOrigin;

            mDstvLengthOption.SelectedIndex = (int) StruWalkerSettings.Default.LengthOption;
            // As with the hole origin, the length option is pushed into the static
            // DstvHeader.LengthOption as well as shown in the combo.
            DstvHeader.LengthOption = StruWalkerSettings.Default.LengthOption;

            mExcludeBoltsCheckBox.Checked = StruWalkerSettings.Default.ExcludeBolts;
            mExcludeHolesCheckBox.Checked = StruWalkerSettings.Default.ExcludeHoles;
            mExcludeWeldsCheckBox.Checked = StruWalkerSettings.Default.ExcludeWelds;

            mDisplayStyleComboEditor.SelectedIndex = StruWalkerSettings.Default.DisplayStyle;
            

            //stamping
            mRemoveMaterialsCheckBox.Checked = StruWalkerSettings.Default.RemoveMaterials;
            mMarkingAndMergingPartsComboEditor.SelectedIndex = (int) StruWalkerSettings.Default.PartsToMark;
            mNumbersComboEditor.SelectedIndex = (int) StruWalkerSettings.Default.Numbers;
            mNumbersOnMainPartComboEditor.SelectedIndex = (int) StruWalkerSettings.Default.NumbersOnMainPart;
            mNumbersOnSecondaryPartsComboEditor.SelectedIndex = (int) StruWalkerSettings.Default.NumbersOnSecondaryParts;

            // Columns are typed before rows are added; the shape column is read-only, so only face
            // and positions can be edited.
            mStampingOptionsDataSource.Band.Columns[0].DataType = typeof (DstvUtility.Shape);
            mStampingOptionsDataSource.Band.Columns[0].ReadOnly = DefaultableBoolean.True;
            mStampingOptionsDataSource.Band.Columns[1].DataType = typeof (StampFace);
            mStampingOptionsDataSource.Band.Columns[2].DataType = typeof (StampPositionAlongPart);
            mStampingOptionsDataSource.Band.Columns[3].DataType = typeof (StampPositionDepthOnPart);


            // Each entry must have four parts in the order shape, face, position along, position
            // in depth, matching the data source's column order.
            foreach (var stampingText in StruWalkerSettings.Default.StampingOptionsList)
            {
                var stampingTexts = stampingText.Split('_');
                var shape = (Shape) Enum.Parse(typeof (Shape), stampingTexts[0]);
                var stampFace = (StampFace) Enum.Parse(typeof (StampFace), stampingTexts[1]);
                var stampPositionAlongPart = (StampPositionAlongPart) Enum.Parse(typeof (StampPositionAlongPart), stampingTexts[2]);
                var stampPositionDepthOnPart = (StampPositionDepthOnPart) Enum.Parse(typeof (StampPositionDepthOnPart), stampingTexts[3]);
                mStampingOptionsDataSource.Rows.Add(shape, stampFace, stampPositionAlongPart, stampPositionDepthOnPart);
            }


            
            // Shape is fixed per row and column 1 takes a PROFILEMARKINGWITHOUTHOLES value.
            mProfilesWithoutHolesDataSource.Band.Columns[0].DataType = typeof (DstvUtility.Shape);
            mProfilesWithoutHolesDataSource.Band.Columns[0].ReadOnly = DefaultableBoolean.True;
            mProfilesWithoutHolesDataSource.Band.Columns[1].DataType = typeof (PROFILEMARKINGWITHOUTHOLES);


            foreach (var profileWithoutHolesText in StruWalkerSettings.Default.ProfileWithoutHolesList)
            {
                // Each entry is "<shape>_<setting>", and both parts must name members of their
                // enums.
                var profileWithoutHolesTexts = profileWithoutHolesText.Split('_');
                var shape = (Shape) Enum.Parse(typeof (Shape), profileWithoutHolesTexts[0]);
                var id = (PROFILEMARKINGWITHOUTHOLES) Enum.Parse(typeof (PROFILEMARKINGWITHOUTHOLES), profileWithoutHolesTexts[1]);
                mProfilesWithoutHolesDataSource.Rows.Add(shape, id);
            }

            mProfilesWithHolesDataSource.Band.Columns[0].DataType = typeof (DstvUtility.Shape);
            mProfilesWithHolesDataSource.Band.Columns[0].ReadOnly = DefaultableBoolean.True;
            // The with-holes list uses the same PROFILEMARKINGWITHOUTHOLES enum for its setting
            // column.
            mProfilesWithHolesDataSource.Band.Columns[1].DataType = typeof (PROFILEMARKINGWITHOUTHOLES);


            foreach (var profileWithHolesText in StruWalkerSettings.Default.ProfileWithHolesList)
            {
                var profileWithHolesTexts = profileWithHolesText.Split('_');
                var shape = (Shape) Enum.Parse(typeof (Shape), profileWithHolesTexts[0]);
                var id = (PROFILEMARKINGWITHOUTHOLES) Enum.Parse(typeof (PROFILEMARKINGWITHOUTHOLES), profileWithHolesTexts[1]);
                mProfilesWithHolesDataSource.Rows.Add(shape, id);
            }

            mProfileAttachmentsDataSource.Band.Columns[0].DataType = typeof (DstvUtility.Shape);
            mProfileAttachmentsDataSource.Band.Columns[0].ReadOnly = DefaultableBoolean.True;

            // Each entry is a shape followed by up to eight flags in fixed order (front, left,
            // right, rear, top, bottom, welded, permanent); "<shape>_True_False_True" sets front
            // and right and leaves the rest false.
            foreach (var profileAttachments in StruWalkerSettings.Default.ProfileAttachmentList)
            {
                var profileAttachment = profileAttachments.Split('_');
                var shape = (Shape) Enum.Parse(typeof (Shape), profileAttachment[0]);
                // Each Length check lets shorter entries load, with any missing trailing flag read
                // as false.
                var front = profileAttachment.Length > 1 && profileAttachment[1] == true.ToString();
                var left = profileAttachment.Length > 2 && profileAttachment[2] == true.ToString();
                var right = profileAttachment.Length > 3 && profileAttachment[3] == true.ToString();
                var rear = profileAttachment.Length > 4 && profileAttachment[4] == true.ToString();
                var top = profileAttachment.Length > 5 && profileAttachment[5] == true.ToString();
                var bottom = profileAttachment.Length > 6 && profileAttachment[6] == true.ToString();
                var welded = profileAttachment.Length > 7 && profileAttachment[7] == true.ToString();
                var permanent = profileAttachment.Length > 8 && profileAttachment[8] == true.ToString();
                // Values are passed in column order, so this argument order must match the data
                // source's columns.
                mProfileAttachmentsDataSource.Rows.Add(shape, front, left, right, rear, top, bottom, welded, permanent);
            }


            // Unit-dependent controls are filled last, from the unit system already loaded above.
            InitialiseUnitOptionValuesFromStruWalkerSettings(StruWalkerSettings.Default.Units);

            // Lowered only after every control and grid row has been set.
            mFormLoading = false;
        }

        /// <summary>
        /// Attaches enum value lists to the four columns of acUltraGrid1, found by their keys; each
        /// key must exist in the grid's first band.
        /// </summary>
        public void PopulateConditionsStampGrid()
        {
            SetValues(typeof(DstvUtility.Shape), "Profile Name", acUltraGrid1);
            SetValues(typeof(StampFace), "Side", acUltraGrid1);
            SetValues(typeof(StampPositionAlongPart), "Position Along", acUltraGrid1);
            SetValues(typeof(StampPositionDepthOnPart), "Position in Depth", acUltraGrid1);
        }

        /// <summary>
        /// Attaches the shape and setting value lists to the without-holes grid's "Profile" and
        /// "Setting" columns.
        /// </summary>
        public void ProfileWithoutHolesGrid()
        {
            SetValues(typeof(Shape), "Profile", mProfilesWithoutHolesDataGrid);
            SetValues(typeof(PROFILEMARKINGWITHOUTHOLES), "Setting", mProfilesWithoutHolesDataGrid);
            mProfilesWithHolesDataSource.Band.Columns[0].DataType = typeof(Shape);
            mProfilesWithHolesDataSource.Band.Columns[1].DataType = typeof(PROFILEMARKINGWITHOUTHOLES);
        }

        /// <summary>
        /// Gives the "Generate Marks On" column a dropdown of Shape members and types the shape
        /// column of its data source.
        /// </summary>
        public void AttachedProfileGrid()
        {
            SetValues(typeof(Shape), "Generate Marks On", mProfileAttachmentsDataGrid);
            mProfileAttachmentsDataSource.Band.Columns[0].DataType = typeof(Shape);
        }

        /// <summary>
        /// Attaches the same shape and setting value lists as the without-holes grid, here to the
        /// with-holes grid.
        /// </summary>
        public void ProfileWithHolesGrid()
        {
            SetValues(typeof(DstvUtility.Shape), "Profile", mProfileWithHolesDataGrid);
            SetValues(typeof(PROFILEMARKINGWITHOUTHOLES), "Setting", mProfileWithHolesDataGrid);
            mProfilesWithHolesDataSource.Band.Columns[0].DataType = typeof(Shape);
            mProfilesWithHolesDataSource.Band.Columns[1].DataType = typeof(PROFILEMARKINGWITHOUTHOLES);
        }

        /// <summary>
        /// For each enum name, the list item's data value is the parsed enum member and its display
        /// text is the member's own name, since GetMember(name)[0].Name returns that name: a member
        /// A becomes an item with value A and text "A".
        /// </summary>
        private void SetValues(Type e, string profileName, ACUltraGrid acUltraGrid)
        {
            var tls = new ValueList();
            foreach (var name in Enum.GetNames(e))
            {
                var attribute = e.GetMember(name)[0].Name;
                // Parsing is case-sensitive, and the names come from Enum.GetNames, so every one
                // parses.
                tls.ValueListItems.Add(Enum.Parse(e, name, false), attribute);
            }

            // The column is found by its key in the first band, and any value list it already had
            // is replaced.
            acUltraGrid.DisplayLayout.Bands[0].Columns[profileName].ValueList = tls;
        }
    }
}
