namespace TALLENEX.Applications.StruWalker.Controls
{
    partial class ClashToolControl : BaseToolControl
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClashToolControl));
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook2 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("ClashJobsToolbar");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AddClashJob");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RemoveClashJob");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("StartClashJob");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("StopClashJob");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar2 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("ClashSelectionsToolbar");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool17 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AddClashGroup");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool18 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RemoveClashGroup");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool26 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AddSelectionSet");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool27 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RemoveSelectionSet");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool28 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AddFromView");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool29 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RemoveFromSelectionSet");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool30 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ViewSelected");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool31 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ResetView");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool32 = new Infragistics.Win.UltraWinToolbars.ButtonTool("StartClashJob");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar3 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("ClashResultsToolbar");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool33 = new Infragistics.Win.UltraWinToolbars.ButtonTool("HideClashSymbol");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool34 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ShowClashSymbol");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool35 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ShowAllClashSymbols");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool36 = new Infragistics.Win.UltraWinToolbars.ButtonTool("FitClashes");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool37 = new Infragistics.Win.UltraWinToolbars.ButtonTool("IsolateClash");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool38 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveClashViewpoint");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool39 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RestoreViewpoint");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool40 = new Infragistics.Win.UltraWinToolbars.ButtonTool("FlyToClash");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool41 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ResetView");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("BatchUpdateClashResults");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar4 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("ClashFiltersToolbar");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool44 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AddClashFilter");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool45 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RemoveClashFilter");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool46 = new Infragistics.Win.UltraWinToolbars.ButtonTool("LoadClashFilters");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool47 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveClashFilters");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool48 = new Infragistics.Win.UltraWinToolbars.ButtonTool("StartClashJob");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AddClashJob");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RemoveClashJob");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("StartClashJob");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("StopClashJob");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AddClashGroup");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool15 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RemoveClashGroup");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool16 = new Infragistics.Win.UltraWinToolbars.ButtonTool("HideClashSymbol");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool19 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ShowClashSymbol");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool20 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ShowAllClashSymbols");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool21 = new Infragistics.Win.UltraWinToolbars.ButtonTool("FitClashes");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool22 = new Infragistics.Win.UltraWinToolbars.ButtonTool("IsolateClash");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool23 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveClashViewpoint");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool24 = new Infragistics.Win.UltraWinToolbars.ButtonTool("FlyToClash");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AddSelectionSet");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool25 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AddFromView");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool42 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ViewSelected");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool43 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ResetView");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool49 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RemoveSelectionSet");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool50 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RemoveFromSelectionSet");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ClashResultPopupMenu");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool51 = new Infragistics.Win.UltraWinToolbars.ButtonTool("FlyToClash");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool52 = new Infragistics.Win.UltraWinToolbars.ButtonTool("IsolateClash");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool55 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SelectInGrid");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("SetStatus");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool53 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveClashViewpoint");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool54 = new Infragistics.Win.UltraWinToolbars.ButtonTool("HideClashSymbol");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool56 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ResetView");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool4 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("SetItemPopupMenu");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool57 = new Infragistics.Win.UltraWinToolbars.ButtonTool("FitItem");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool58 = new Infragistics.Win.UltraWinToolbars.ButtonTool("IsolateItem");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool59 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ResetView");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("FitItem");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool60 = new Infragistics.Win.UltraWinToolbars.ButtonTool("IsolateItem");
            Infragistics.Win.UltraWinToolbars.PopupColorPickerTool popupColorPickerTool1 = new Infragistics.Win.UltraWinToolbars.PopupColorPickerTool("ClashStatusColourPicker");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool61 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RestoreViewpoint");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool62 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SelectInGrid");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("BatchUpdateClashResults");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool3 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("SetStatus");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool63 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AddClashFilter");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool64 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RemoveClashFilter");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool65 = new Infragistics.Win.UltraWinToolbars.ButtonTool("LoadClashFilters");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool66 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveClashFilters");
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Model");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Selection");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Value");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SelfClash");
            Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance53 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook3 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
            Infragistics.Win.Appearance appearance54 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance55 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance56 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance57 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance58 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Attribute");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Condition");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Value");
            Infragistics.Win.Appearance appearance59 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance60 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance61 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance62 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook4 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
            Infragistics.Win.Appearance appearance63 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance64 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance65 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance66 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinEditors.EditorButton editorButton1 = new Infragistics.Win.UltraWinEditors.EditorButton();
            Infragistics.Win.Appearance appearance85 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand3 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ClashResult", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Identifier");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Reference");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ReferenceText");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ObjectA");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn12 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ObjectB");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn13 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ObjectAText");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn14 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ObjectBText");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn15 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Status");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn16 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("StatusText");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn17 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Type");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn18 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TypeText");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn19 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Notes");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn20 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AssignedTo");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn21 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ParentJob");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn22 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ParentJobText");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn23 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Visible");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn24 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("VisibleText");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn25 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ViewpointIdentifier");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn26 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ViewpointText");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn27 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Location");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn28 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("LocationText");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn29 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Selected");
            Infragistics.Win.Appearance appearance68 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance69 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance70 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance71 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook5 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
            Infragistics.Win.Appearance appearance72 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance73 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance74 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance75 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.mJobsGridOptions = new TALLENEX.Shared.Controls.ACGridOptionsControl();
            this.mJobGrid = new TALLENEX.Shared.Controls.ACUltraGrid();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.mColourClashStatusComboEditor = new TALLENEX.Shared.Controls.ACUltraComboEditor();
            this.mColourPickerDropDownButton = new Infragistics.Win.Misc.UltraDropDownButton();
            this.mClashToolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.mColourClashStatusLabel = new TALLENEX.Shared.Controls.ACUltraLabel();
            this.mMinDistanceTextBox = new TALLENEX.Shared.Controls.ACUltraTextBox();
            this.mOverlapTolTextBox = new TALLENEX.Shared.Controls.ACUltraTextBox();
            this.mMinDistanceUnitsComboEditor = new TALLENEX.Shared.Controls.ACUltraComboEditor();
            this.mMinimumDistanceCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mOverlapTolUnitsComboEditor = new TALLENEX.Shared.Controls.ACUltraComboEditor();
            this.mOverlapTolCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.mSelectionSetTilePanel = new Infragistics.Win.Misc.UltraTilePanel();
            this.mSelectionGroupsGrid = new TALLENEX.Shared.Controls.ACUltraGrid();
            this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.mFiltersGridOptions = new TALLENEX.Shared.Controls.ACGridOptionsControl();
            this.mFiltersGrid = new TALLENEX.Shared.Controls.ACUltraGrid();
            this.mOmitGroupBox = new TALLENEX.Shared.Controls.ACUltraGroupBox();
            this.mExclusionFolderTextBox = new TALLENEX.Shared.Controls.ACUltraTextBox();
            this.mUseExcludeFilesCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mOmitDummyCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mOmitBoltsCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.mOmitWeldsCheckBox = new TALLENEX.Shared.Controls.ACUltraCheckBox();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.mResultsGridOptions = new TALLENEX.Shared.Controls.ACGridOptionsControl();
            this.mClashResultsGrid = new TALLENEX.Shared.Controls.ACUltraGrid();
            this.clashResultBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this._BaseToolControl_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._BaseToolControl_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._BaseToolControl_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._BaseToolControl_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.mClashToolTabControl = new TALLENEX.Shared.Controls.ACUltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mJobGrid)).BeginInit();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mColourClashStatusComboEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mClashToolbarsManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mMinDistanceTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mOverlapTolTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mMinDistanceUnitsComboEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mMinimumDistanceCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mOverlapTolUnitsComboEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mOverlapTolCheckBox)).BeginInit();
            this.ultraTabPageControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSelectionSetTilePanel)).BeginInit();
            this.mSelectionSetTilePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSelectionGroupsGrid)).BeginInit();
            this.ultraTabPageControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mFiltersGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mOmitGroupBox)).BeginInit();
            this.mOmitGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mExclusionFolderTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mUseExcludeFilesCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mOmitDummyCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mOmitBoltsCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mOmitWeldsCheckBox)).BeginInit();
            this.ultraTabPageControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mClashResultsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clashResultBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mClashToolTabControl)).BeginInit();
            this.mClashToolTabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.mJobsGridOptions);
            this.ultraTabPageControl1.Controls.Add(this.mJobGrid);
            resources.ApplyResources(this.ultraTabPageControl1, "ultraTabPageControl1");
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            // 
            // mJobsGridOptions
            // 
            this.mJobsGridOptions.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mJobsGridOptions, "mJobsGridOptions");
            this.mJobsGridOptions.BoundGrid = this.mJobGrid;
            this.mJobsGridOptions.ContextHelpID = 0;
            this.mJobsGridOptions.FormBackgroundStyle = TALLENEX.Shared.Controls.BaseControls.BaseControl.BackgroundStyle.WinForm;
            this.mJobsGridOptions.Name = "mJobsGridOptions";
            this.mJobsGridOptions.ResetGridLayoutsVisible = false;
            this.mJobsGridOptions.TransparentBackground = true;
            // 
            // mJobGrid
            // 
            this.mJobGrid.AllowRightClickRowSelection = true;
            resources.ApplyResources(this.mJobGrid, "mJobGrid");
            this.mJobGrid.BindingColumnName = null;
            appearance38.BackColor = System.Drawing.Color.White;
            this.mJobGrid.DisplayLayout.Appearance = appearance38;
            this.mJobGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            appearance39.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(205)))), ((int)(((byte)(78)))));
            appearance39.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(246)))), ((int)(((byte)(117)))));
            appearance39.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            resources.ApplyResources(appearance39.FontData, "appearance3.FontData");
            appearance39.ForeColor = System.Drawing.Color.Black;
            appearance39.ForceApplyResources = "FontData";
            this.mJobGrid.DisplayLayout.Override.ActiveCellColumnHeaderAppearance = appearance39;
            appearance40.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(205)))), ((int)(((byte)(78)))));
            appearance40.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(246)))), ((int)(((byte)(117)))));
            appearance40.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            this.mJobGrid.DisplayLayout.Override.ActiveCellRowSelectorAppearance = appearance40;
            this.mJobGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.FixedAddRowOnTop;
            this.mJobGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.mJobGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.True;
            this.mJobGrid.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            appearance41.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            resources.ApplyResources(appearance41.FontData, "appearance5.FontData");
            appearance41.ForeColor = System.Drawing.Color.Black;
            appearance41.ForceApplyResources = "FontData";
            this.mJobGrid.DisplayLayout.Override.HeaderAppearance = appearance41;
            this.mJobGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            this.mJobGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.Standard;
            this.mJobGrid.DisplayLayout.Override.HotTrackHeaderAppearance = appearance39;
            this.mJobGrid.DisplayLayout.Override.HotTrackRowSelectorAppearance = appearance40;
            appearance43.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            this.mJobGrid.DisplayLayout.Override.RowSelectorAppearance = appearance43;
            this.mJobGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.mJobGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            appearance44.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            appearance44.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(165)))), ((int)(((byte)(211)))));
            scrollBarLook2.Appearance = appearance44;
            appearance45.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            appearance45.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            appearance45.BackColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(215)))), ((int)(((byte)(255)))));
            scrollBarLook2.ButtonAppearance = appearance45;
            appearance46.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            appearance46.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            appearance46.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(165)))), ((int)(((byte)(211)))));
            scrollBarLook2.ThumbAppearance = appearance46;
            appearance47.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(205)))), ((int)(((byte)(255)))));
            appearance47.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(205)))), ((int)(((byte)(255)))));
            scrollBarLook2.TrackAppearance = appearance47;
            scrollBarLook2.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2007;
            this.mJobGrid.DisplayLayout.ScrollBarLook = scrollBarLook2;
            this.mJobGrid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            this.mJobGrid.EnableEventHandlers = true;
            this.mJobGrid.ExcludeColumns = null;
            this.mJobGrid.GridAutoResize = false;
            this.mJobGrid.GridTranslate = true;
            this.mJobGrid.Name = "mJobGrid";
            this.mJobGrid.ClickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.JobGrid_ClickCell);
            this.mJobGrid.BeforeRowsDeleted += new Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventHandler(this.JobGrid_BeforeRowsDeleted);
            this.mJobGrid.BeforeRowInsert += new Infragistics.Win.UltraWinGrid.BeforeRowInsertEventHandler(this.JobGrid_BeforeRowInsert);
            this.mJobGrid.BeforeExitEditMode += new Infragistics.Win.UltraWinGrid.BeforeExitEditModeEventHandler(this.JobGrid_BeforeExitEditMode);
            this.mJobGrid.AfterRowInsert += new Infragistics.Win.UltraWinGrid.RowEventHandler(this.JobGrid_AfterRowInsert);
            this.mJobGrid.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.JobGrid_AfterSelectChange);
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.mColourClashStatusComboEditor);
            this.ultraTabPageControl2.Controls.Add(this.mColourPickerDropDownButton);
            this.ultraTabPageControl2.Controls.Add(this.mColourClashStatusLabel);
            this.ultraTabPageControl2.Controls.Add(this.mMinDistanceTextBox);
            this.ultraTabPageControl2.Controls.Add(this.mOverlapTolTextBox);
            this.ultraTabPageControl2.Controls.Add(this.mMinDistanceUnitsComboEditor);
            this.ultraTabPageControl2.Controls.Add(this.mMinimumDistanceCheckBox);
            this.ultraTabPageControl2.Controls.Add(this.mOverlapTolUnitsComboEditor);
            this.ultraTabPageControl2.Controls.Add(this.mOverlapTolCheckBox);
            resources.ApplyResources(this.ultraTabPageControl2, "ultraTabPageControl2");
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            // 
            // mColourClashStatusComboEditor
            // 
            this.mColourClashStatusComboEditor.BindingColumnName = null;
            this.mColourClashStatusComboEditor.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.mColourClashStatusComboEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mColourClashStatusComboEditor.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.mColourClashStatusComboEditor.LimitToList = true;
            resources.ApplyResources(this.mColourClashStatusComboEditor, "mColourClashStatusComboEditor");
            this.mColourClashStatusComboEditor.Name = "mColourClashStatusComboEditor";
            this.mColourClashStatusComboEditor.Nullable = false;
            // 
            // mColourPickerDropDownButton
            // 
            this.mColourPickerDropDownButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            resources.ApplyResources(this.mColourPickerDropDownButton, "mColourPickerDropDownButton");
            this.mColourPickerDropDownButton.Name = "mColourPickerDropDownButton";
            this.mColourPickerDropDownButton.PopupItemKey = "ClashStatusColourPicker";
            this.mColourPickerDropDownButton.PopupItemProvider = this.mClashToolbarsManager;
            this.mColourPickerDropDownButton.Style = Infragistics.Win.Misc.SplitButtonDisplayStyle.SplitDropDown;
            this.mColourPickerDropDownButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // mClashToolbarsManager
            // 
            this.mClashToolbarsManager.DesignerFlags = 1;
            this.mClashToolbarsManager.DockWithinContainer = this;
            this.mClashToolbarsManager.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.mClashToolbarsManager.ShowFullMenusDelay = 500;
            this.mClashToolbarsManager.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2010;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool8,
            buttonTool4,
            buttonTool5,
            buttonTool12});
            ultraToolbar1.Settings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            ultraToolbar1.Settings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            resources.ApplyResources(ultraToolbar1, "ultraToolbar1");
            ultraToolbar2.DockedColumn = 0;
            ultraToolbar2.DockedRow = 1;
            buttonTool26.InstanceProps.IsFirstInGroup = true;
            ultraToolbar2.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool17,
            buttonTool18,
            buttonTool26,
            buttonTool27,
            buttonTool28,
            buttonTool29,
            buttonTool30,
            buttonTool31,
            buttonTool32});
            ultraToolbar2.Settings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            ultraToolbar2.Settings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            resources.ApplyResources(ultraToolbar2, "ultraToolbar2");
            ultraToolbar3.DockedColumn = 0;
            ultraToolbar3.DockedRow = 2;
            ultraToolbar3.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool33,
            buttonTool34,
            buttonTool35,
            buttonTool36,
            buttonTool37,
            buttonTool38,
            buttonTool39,
            buttonTool40,
            buttonTool41,
            buttonTool1});
            ultraToolbar3.Settings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            ultraToolbar3.Settings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            resources.ApplyResources(ultraToolbar3, "ultraToolbar3");
            ultraToolbar4.DockedColumn = 0;
            ultraToolbar4.DockedRow = 3;
            ultraToolbar4.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool44,
            buttonTool45,
            buttonTool46,
            buttonTool47,
            buttonTool48});
            ultraToolbar4.Settings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            resources.ApplyResources(ultraToolbar4, "ultraToolbar4");
            this.mClashToolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1,
            ultraToolbar2,
            ultraToolbar3,
            ultraToolbar4});
            this.mClashToolbarsManager.ToolbarSettings.GrabHandleStyle = Infragistics.Win.UltraWinToolbars.GrabHandleStyle.Hidden;
            resources.ApplyResources(buttonTool6.SharedPropsInternal, "buttonTool1.SharedPropsInternal");
            buttonTool6.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool7.SharedPropsInternal, "buttonTool2.SharedPropsInternal");
            buttonTool7.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool9.SharedPropsInternal, "buttonTool3.SharedPropsInternal");
            buttonTool9.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool9.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool10.SharedPropsInternal, "buttonTool4.SharedPropsInternal");
            buttonTool10.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool14.SharedPropsInternal, "buttonTool9.SharedPropsInternal");
            buttonTool14.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool15.SharedPropsInternal, "buttonTool10.SharedPropsInternal");
            buttonTool15.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool16.SharedPropsInternal, "buttonTool15.SharedPropsInternal");
            buttonTool16.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool19.SharedPropsInternal, "buttonTool16.SharedPropsInternal");
            buttonTool19.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool20.SharedPropsInternal, "buttonTool17.SharedPropsInternal");
            buttonTool20.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool21.SharedPropsInternal, "buttonTool18.SharedPropsInternal");
            buttonTool21.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool22.SharedPropsInternal, "buttonTool19.SharedPropsInternal");
            buttonTool22.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool23.SharedPropsInternal, "buttonTool20.SharedPropsInternal");
            buttonTool23.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool24.SharedPropsInternal, "buttonTool27.SharedPropsInternal");
            buttonTool24.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool13.SharedPropsInternal, "buttonTool12.SharedPropsInternal");
            buttonTool13.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool25.SharedPropsInternal, "buttonTool13.SharedPropsInternal");
            buttonTool25.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool42.SharedPropsInternal, "buttonTool31.SharedPropsInternal");
            buttonTool42.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool43.SharedPropsInternal, "buttonTool32.SharedPropsInternal");
            buttonTool43.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool49.SharedPropsInternal, "buttonTool33.SharedPropsInternal");
            buttonTool49.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool50.SharedPropsInternal, "buttonTool34.SharedPropsInternal");
            buttonTool50.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(popupMenuTool1.SharedPropsInternal, "popupMenuTool1.SharedPropsInternal");
            popupMenuTool1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool51,
            buttonTool52,
            buttonTool55,
            popupMenuTool2,
            buttonTool53,
            buttonTool54,
            buttonTool56});
            popupMenuTool1.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(popupMenuTool4.SharedPropsInternal, "popupMenuTool2.SharedPropsInternal");
            popupMenuTool4.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool57,
            buttonTool58,
            buttonTool59});
            popupMenuTool4.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool11.SharedPropsInternal, "buttonTool11.SharedPropsInternal");
            buttonTool11.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool60.SharedPropsInternal, "buttonTool41.SharedPropsInternal");
            buttonTool60.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(popupColorPickerTool1.SharedPropsInternal, "popupColorPickerTool1.SharedPropsInternal");
            popupColorPickerTool1.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool61.SharedPropsInternal, "buttonTool50.SharedPropsInternal");
            buttonTool61.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool62.SharedPropsInternal, "buttonTool51.SharedPropsInternal");
            buttonTool62.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool2.SharedPropsInternal, "buttonTool54.SharedPropsInternal");
            buttonTool2.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(popupMenuTool3.SharedPropsInternal, "popupMenuTool4.SharedPropsInternal");
            popupMenuTool3.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool63.SharedPropsInternal, "buttonTool44.SharedPropsInternal");
            buttonTool63.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool63.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool64.SharedPropsInternal, "buttonTool52.SharedPropsInternal");
            buttonTool64.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool64.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool65.SharedPropsInternal, "buttonTool60.SharedPropsInternal");
            buttonTool65.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool65.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool66.SharedPropsInternal, "buttonTool61.SharedPropsInternal");
            buttonTool66.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool66.ForceApplyResources = "SharedPropsInternal";
            this.mClashToolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool6,
            buttonTool7,
            buttonTool9,
            buttonTool10,
            buttonTool14,
            buttonTool15,
            buttonTool16,
            buttonTool19,
            buttonTool20,
            buttonTool21,
            buttonTool22,
            buttonTool23,
            buttonTool24,
            buttonTool13,
            buttonTool25,
            buttonTool42,
            buttonTool43,
            buttonTool49,
            buttonTool50,
            popupMenuTool1,
            popupMenuTool4,
            buttonTool11,
            buttonTool60,
            popupColorPickerTool1,
            buttonTool61,
            buttonTool62,
            buttonTool2,
            popupMenuTool3,
            buttonTool63,
            buttonTool64,
            buttonTool65,
            buttonTool66});
            this.mClashToolbarsManager.BeforeToolbarListDropdown += new Infragistics.Win.UltraWinToolbars.BeforeToolbarListDropdownEventHandler(this.ClashToolbarsManager_BeforeToolbarListDropdown);
            this.mClashToolbarsManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ClashToolbarsManager_ToolClick);
            // 
            // mColourClashStatusLabel
            // 
            resources.ApplyResources(this.mColourClashStatusLabel, "mColourClashStatusLabel");
            appearance48.BackColor = System.Drawing.Color.Transparent;
            appearance48.BackColor2 = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance48.FontData, "appearance1.FontData");
            resources.ApplyResources(appearance48, "appearance1");
            appearance48.ForceApplyResources = "FontData|";
            this.mColourClashStatusLabel.Appearance = appearance48;
            this.mColourClashStatusLabel.Name = "mColourClashStatusLabel";
            // 
            // mMinDistanceTextBox
            // 
            this.mMinDistanceTextBox.BindingColumnName = "";
            this.mMinDistanceTextBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.mMinDistanceTextBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            resources.ApplyResources(this.mMinDistanceTextBox, "mMinDistanceTextBox");
            this.mMinDistanceTextBox.IsEmailAddress = false;
            this.mMinDistanceTextBox.Name = "mMinDistanceTextBox";
            this.mMinDistanceTextBox.Watermark = "";
            this.mMinDistanceTextBox.WatermarkColor = System.Drawing.Color.Silver;
            this.mMinDistanceTextBox.WatermarkItalic = false;
            this.mMinDistanceTextBox.ValueChanged += new System.EventHandler(this.MinDistanceTextBox_ValueChanged);
            // 
            // mOverlapTolTextBox
            // 
            this.mOverlapTolTextBox.BindingColumnName = "";
            this.mOverlapTolTextBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.mOverlapTolTextBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            resources.ApplyResources(this.mOverlapTolTextBox, "mOverlapTolTextBox");
            this.mOverlapTolTextBox.IsEmailAddress = false;
            this.mOverlapTolTextBox.Name = "mOverlapTolTextBox";
            this.mOverlapTolTextBox.Watermark = "";
            this.mOverlapTolTextBox.WatermarkColor = System.Drawing.Color.Silver;
            this.mOverlapTolTextBox.WatermarkItalic = false;
            this.mOverlapTolTextBox.ValueChanged += new System.EventHandler(this.OverlapTolTextBox_ValueChanged);
            // 
            // mMinDistanceUnitsComboEditor
            // 
            this.mMinDistanceUnitsComboEditor.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;
            this.mMinDistanceUnitsComboEditor.BindingColumnName = null;
            this.mMinDistanceUnitsComboEditor.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.mMinDistanceUnitsComboEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mMinDistanceUnitsComboEditor.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            resources.ApplyResources(this.mMinDistanceUnitsComboEditor, "mMinDistanceUnitsComboEditor");
            this.mMinDistanceUnitsComboEditor.Name = "mMinDistanceUnitsComboEditor";
            this.mMinDistanceUnitsComboEditor.ValueChanged += new System.EventHandler(this.MinDistanceUnitsComboEditor_ValueChanged);
            // 
            // mMinimumDistanceCheckBox
            // 
            resources.ApplyResources(this.mMinimumDistanceCheckBox, "mMinimumDistanceCheckBox");
            this.mMinimumDistanceCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mMinimumDistanceCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mMinimumDistanceCheckBox.BindingColumnName = "";
            this.mMinimumDistanceCheckBox.Name = "mMinimumDistanceCheckBox";
            this.mMinimumDistanceCheckBox.CheckedChanged += new System.EventHandler(this.MinimumDistanceCheckBox_CheckedChanged);
            // 
            // mOverlapTolUnitsComboEditor
            // 
            this.mOverlapTolUnitsComboEditor.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.SuggestAppend;
            this.mOverlapTolUnitsComboEditor.BindingColumnName = null;
            this.mOverlapTolUnitsComboEditor.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.mOverlapTolUnitsComboEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.mOverlapTolUnitsComboEditor.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            resources.ApplyResources(this.mOverlapTolUnitsComboEditor, "mOverlapTolUnitsComboEditor");
            this.mOverlapTolUnitsComboEditor.Name = "mOverlapTolUnitsComboEditor";
            this.mOverlapTolUnitsComboEditor.ValueChanged += new System.EventHandler(this.OverlapTolUnitsComboEditor_ValueChanged);
            // 
            // mOverlapTolCheckBox
            // 
            resources.ApplyResources(this.mOverlapTolCheckBox, "mOverlapTolCheckBox");
            this.mOverlapTolCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mOverlapTolCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mOverlapTolCheckBox.BindingColumnName = "";
            this.mOverlapTolCheckBox.Name = "mOverlapTolCheckBox";
            this.mOverlapTolCheckBox.CheckedChanged += new System.EventHandler(this.OverlapTolCheckBox_CheckedChanged);
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.mSelectionSetTilePanel);
            this.ultraTabPageControl3.Controls.Add(this.mSelectionGroupsGrid);
            resources.ApplyResources(this.ultraTabPageControl3, "ultraTabPageControl3");
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            // 
            // mSelectionSetTilePanel
            // 
            resources.ApplyResources(this.mSelectionSetTilePanel, "mSelectionSetTilePanel");
            this.mSelectionSetTilePanel.LargeTileOrientation = Infragistics.Win.Misc.TileOrientation.Vertical;
            this.mSelectionSetTilePanel.LargeTilePosition = Infragistics.Win.Misc.LargeTilePosition.Center;
            this.mSelectionSetTilePanel.MaximumVisibleLargeTiles = 1;
            this.mSelectionSetTilePanel.Name = "mSelectionSetTilePanel";
            this.mSelectionSetTilePanel.NormalModeDimensions = new System.Drawing.Size(0, 0);
            this.mSelectionSetTilePanel.TileSettings.HeaderPosition = Infragistics.Win.Misc.TileHeaderPosition.Left;
            this.mSelectionSetTilePanel.TileSettings.ShowStateChangeButton = Infragistics.Win.DefaultableBoolean.True;
            this.mSelectionSetTilePanel.TileStateChanged += new Infragistics.Win.Misc.TileStateChangedEventHandler(this.SelectionSetTilePanel_TileStateChanged);
            // 
            // mSelectionGroupsGrid
            // 
            this.mSelectionGroupsGrid.AllowRightClickRowSelection = true;
            resources.ApplyResources(this.mSelectionGroupsGrid, "mSelectionGroupsGrid");
            this.mSelectionGroupsGrid.BindingColumnName = null;
            appearance49.BackColor = System.Drawing.Color.White;
            this.mSelectionGroupsGrid.DisplayLayout.Appearance = appearance49;
            this.mSelectionGroupsGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Width = 117;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.Width = 103;
            ultraGridColumn3.Header.VisiblePosition = 2;
            ultraGridColumn3.Width = 122;
            ultraGridColumn4.Header.VisiblePosition = 3;
            ultraGridColumn4.Width = 66;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4});
            this.mSelectionGroupsGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            appearance50.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(205)))), ((int)(((byte)(78)))));
            appearance50.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(246)))), ((int)(((byte)(117)))));
            appearance50.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            resources.ApplyResources(appearance50.FontData, "appearance12.FontData");
            appearance50.ForeColor = System.Drawing.Color.Black;
            appearance50.ForceApplyResources = "FontData";
            this.mSelectionGroupsGrid.DisplayLayout.Override.ActiveCellColumnHeaderAppearance = appearance50;
            appearance51.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(205)))), ((int)(((byte)(78)))));
            appearance51.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(246)))), ((int)(((byte)(117)))));
            appearance51.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            this.mSelectionGroupsGrid.DisplayLayout.Override.ActiveCellRowSelectorAppearance = appearance51;
            this.mSelectionGroupsGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.FixedAddRowOnTop;
            this.mSelectionGroupsGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.mSelectionGroupsGrid.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.mSelectionGroupsGrid.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            appearance52.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            resources.ApplyResources(appearance52.FontData, "appearance14.FontData");
            appearance52.ForeColor = System.Drawing.Color.Black;
            appearance52.ForceApplyResources = "FontData";
            this.mSelectionGroupsGrid.DisplayLayout.Override.HeaderAppearance = appearance52;
            this.mSelectionGroupsGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.Standard;
            this.mSelectionGroupsGrid.DisplayLayout.Override.HotTrackHeaderAppearance = appearance50;
            this.mSelectionGroupsGrid.DisplayLayout.Override.HotTrackRowSelectorAppearance = appearance51;
            appearance53.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            this.mSelectionGroupsGrid.DisplayLayout.Override.RowSelectorAppearance = appearance53;
            this.mSelectionGroupsGrid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            appearance54.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            appearance54.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(165)))), ((int)(((byte)(211)))));
            scrollBarLook3.Appearance = appearance54;
            appearance55.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            appearance55.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            appearance55.BackColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(215)))), ((int)(((byte)(255)))));
            scrollBarLook3.ButtonAppearance = appearance55;
            appearance56.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            appearance56.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            appearance56.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(165)))), ((int)(((byte)(211)))));
            scrollBarLook3.ThumbAppearance = appearance56;
            appearance57.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(205)))), ((int)(((byte)(255)))));
            appearance57.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(205)))), ((int)(((byte)(255)))));
            scrollBarLook3.TrackAppearance = appearance57;
            scrollBarLook3.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2007;
            this.mSelectionGroupsGrid.DisplayLayout.ScrollBarLook = scrollBarLook3;
            this.mSelectionGroupsGrid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            this.mSelectionGroupsGrid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.mSelectionGroupsGrid.EnableEventHandlers = true;
            this.mSelectionGroupsGrid.ExcludeColumns = null;
            this.mSelectionGroupsGrid.GridAutoResize = false;
            this.mSelectionGroupsGrid.GridTranslate = true;
            this.mSelectionGroupsGrid.Name = "mSelectionGroupsGrid";
            this.mSelectionGroupsGrid.BeforeRowsDeleted += new Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventHandler(this.SelectionGroupsGrid_BeforeRowsDeleted);
            this.mSelectionGroupsGrid.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.SelectionGroupsGrid_InitializeRow);
            this.mSelectionGroupsGrid.ClickCellButton += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.SelectionGroupsGrid_ClickCellButton);
            this.mSelectionGroupsGrid.BeforeExitEditMode += new Infragistics.Win.UltraWinGrid.BeforeExitEditModeEventHandler(this.SelectionGroupsGrid_BeforeExitEditMode);
            this.mSelectionGroupsGrid.MouseLeaveElement += new Infragistics.Win.UIElementEventHandler(this.SelectionGroupsGrid_MouseLeaveElement);
            this.mSelectionGroupsGrid.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.SelectionGroupsGrid_CellChange);
            this.mSelectionGroupsGrid.MouseEnterElement += new Infragistics.Win.UIElementEventHandler(this.SelectionGroupsGrid_MouseEnterElement);
            this.mSelectionGroupsGrid.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.SelectionGroupsGrid_AfterSelectChange);
            // 
            // ultraTabPageControl5
            // 
            this.ultraTabPageControl5.Controls.Add(this.mFiltersGridOptions);
            this.ultraTabPageControl5.Controls.Add(this.mFiltersGrid);
            this.ultraTabPageControl5.Controls.Add(this.mOmitGroupBox);
            resources.ApplyResources(this.ultraTabPageControl5, "ultraTabPageControl5");
            this.ultraTabPageControl5.Name = "ultraTabPageControl5";
            // 
            // mFiltersGridOptions
            // 
            this.mFiltersGridOptions.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mFiltersGridOptions, "mFiltersGridOptions");
            this.mFiltersGridOptions.BoundGrid = this.mFiltersGrid;
            this.mFiltersGridOptions.ContextHelpID = 0;
            this.mFiltersGridOptions.FormBackgroundStyle = TALLENEX.Shared.Controls.BaseControls.BaseControl.BackgroundStyle.WinForm;
            this.mFiltersGridOptions.Name = "mFiltersGridOptions";
            this.mFiltersGridOptions.ResetGridLayoutsVisible = false;
            this.mFiltersGridOptions.TransparentBackground = true;
            // 
            // mFiltersGrid
            // 
            this.mFiltersGrid.AllowRightClickRowSelection = true;
            resources.ApplyResources(this.mFiltersGrid, "mFiltersGrid");
            this.mFiltersGrid.BindingColumnName = null;
            appearance58.BackColor = System.Drawing.Color.White;
            this.mFiltersGrid.DisplayLayout.Appearance = appearance58;
            this.mFiltersGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridColumn5.Header.VisiblePosition = 0;
            ultraGridColumn5.Width = 10;
            ultraGridColumn6.Header.VisiblePosition = 1;
            ultraGridColumn6.Width = 27;
            ultraGridColumn7.Header.VisiblePosition = 2;
            ultraGridColumn7.Width = 28;
            ultraGridBand2.Columns.AddRange(new object[] {
            ultraGridColumn5,
            ultraGridColumn6,
            ultraGridColumn7});
            this.mFiltersGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
            appearance59.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(205)))), ((int)(((byte)(78)))));
            appearance59.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(246)))), ((int)(((byte)(117)))));
            appearance59.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            resources.ApplyResources(appearance59.FontData, "appearance30.FontData");
            appearance59.ForeColor = System.Drawing.Color.Black;
            appearance59.ForceApplyResources = "FontData";
            this.mFiltersGrid.DisplayLayout.Override.ActiveCellColumnHeaderAppearance = appearance59;
            appearance60.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(205)))), ((int)(((byte)(78)))));
            appearance60.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(246)))), ((int)(((byte)(117)))));
            appearance60.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            this.mFiltersGrid.DisplayLayout.Override.ActiveCellRowSelectorAppearance = appearance60;
            this.mFiltersGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.FixedAddRowOnTop;
            this.mFiltersGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.mFiltersGrid.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.mFiltersGrid.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            appearance61.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            resources.ApplyResources(appearance61.FontData, "appearance32.FontData");
            appearance61.ForeColor = System.Drawing.Color.Black;
            appearance61.ForceApplyResources = "FontData";
            this.mFiltersGrid.DisplayLayout.Override.HeaderAppearance = appearance61;
            this.mFiltersGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.Standard;
            this.mFiltersGrid.DisplayLayout.Override.HotTrackHeaderAppearance = appearance59;
            this.mFiltersGrid.DisplayLayout.Override.HotTrackRowSelectorAppearance = appearance60;
            appearance62.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            this.mFiltersGrid.DisplayLayout.Override.RowSelectorAppearance = appearance62;
            this.mFiltersGrid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            appearance63.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            appearance63.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(165)))), ((int)(((byte)(211)))));
            scrollBarLook4.Appearance = appearance63;
            appearance64.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            appearance64.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            appearance64.BackColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(215)))), ((int)(((byte)(255)))));
            scrollBarLook4.ButtonAppearance = appearance64;
            appearance65.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            appearance65.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            appearance65.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(165)))), ((int)(((byte)(211)))));
            scrollBarLook4.ThumbAppearance = appearance65;
            appearance66.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(205)))), ((int)(((byte)(255)))));
            appearance66.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(205)))), ((int)(((byte)(255)))));
            scrollBarLook4.TrackAppearance = appearance66;
            scrollBarLook4.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2007;
            this.mFiltersGrid.DisplayLayout.ScrollBarLook = scrollBarLook4;
            this.mFiltersGrid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            this.mFiltersGrid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.mFiltersGrid.EnableEventHandlers = true;
            this.mFiltersGrid.ExcludeColumns = null;
            this.mFiltersGrid.GridAutoResize = false;
            this.mFiltersGrid.GridTranslate = true;
            this.mFiltersGrid.Name = "mFiltersGrid";
            this.mFiltersGrid.BeforeRowsDeleted += new Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventHandler(this.FiltersGrid_BeforeRowsDeleted);
            this.mFiltersGrid.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.FiltersGrid_InitializeRow);
            this.mFiltersGrid.BeforeExitEditMode += new Infragistics.Win.UltraWinGrid.BeforeExitEditModeEventHandler(this.FiltersGrid_BeforeExitEditMode);
            this.mFiltersGrid.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.FiltersGrid_CellChange);
            this.mFiltersGrid.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.FiltersGrid_AfterSelectChange);
            // 
            // mOmitGroupBox
            // 
            resources.ApplyResources(this.mOmitGroupBox, "mOmitGroupBox");
            this.mOmitGroupBox.Controls.Add(this.mExclusionFolderTextBox);
            this.mOmitGroupBox.Controls.Add(this.mUseExcludeFilesCheckBox);
            this.mOmitGroupBox.Controls.Add(this.mOmitDummyCheckBox);
            this.mOmitGroupBox.Controls.Add(this.mOmitBoltsCheckBox);
            this.mOmitGroupBox.Controls.Add(this.mOmitWeldsCheckBox);
            this.mOmitGroupBox.Name = "mOmitGroupBox";
            this.mOmitGroupBox.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // mExclusionFolderTextBox
            // 
            this.mExclusionFolderTextBox.BindingColumnName = "";
            this.mExclusionFolderTextBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            editorButton1.Appearance = appearance85;
            editorButton1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
            resources.ApplyResources(appearance85, "appearance47");
            resources.ApplyResources(appearance85.FontData, "appearance47.FontData");
            appearance85.ForceApplyResources = "FontData|";
            resources.ApplyResources(editorButton1, "editorButton1");
            this.mExclusionFolderTextBox.ButtonsRight.Add(editorButton1);
            this.mExclusionFolderTextBox.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            resources.ApplyResources(this.mExclusionFolderTextBox, "mExclusionFolderTextBox");
            this.mExclusionFolderTextBox.IsEmailAddress = false;
            this.mExclusionFolderTextBox.Name = "mExclusionFolderTextBox";
            this.mExclusionFolderTextBox.ReadOnly = true;
            this.mExclusionFolderTextBox.Watermark = "";
            this.mExclusionFolderTextBox.WatermarkColor = System.Drawing.Color.Silver;
            this.mExclusionFolderTextBox.WatermarkItalic = false;
            this.mExclusionFolderTextBox.TextChanged += new System.EventHandler(this.ExclusionFolderTextBox_TextChanged);
            // 
            // mUseExcludeFilesCheckBox
            // 
            resources.ApplyResources(this.mUseExcludeFilesCheckBox, "mUseExcludeFilesCheckBox");
            this.mUseExcludeFilesCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mUseExcludeFilesCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mUseExcludeFilesCheckBox.BindingColumnName = "";
            this.mUseExcludeFilesCheckBox.Name = "mUseExcludeFilesCheckBox";
            this.mUseExcludeFilesCheckBox.CheckedChanged += new System.EventHandler(this.UseExcludeFilesCheckBox_CheckedChanged);
            // 
            // mOmitDummyCheckBox
            // 
            resources.ApplyResources(this.mOmitDummyCheckBox, "mOmitDummyCheckBox");
            this.mOmitDummyCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mOmitDummyCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mOmitDummyCheckBox.BindingColumnName = "";
            this.mOmitDummyCheckBox.Name = "mOmitDummyCheckBox";
            this.mOmitDummyCheckBox.CheckedChanged += new System.EventHandler(this.OmitDummyCheckBox_CheckedChanged);
            // 
            // mOmitBoltsCheckBox
            // 
            resources.ApplyResources(this.mOmitBoltsCheckBox, "mOmitBoltsCheckBox");
            this.mOmitBoltsCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mOmitBoltsCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mOmitBoltsCheckBox.BindingColumnName = "";
            this.mOmitBoltsCheckBox.Name = "mOmitBoltsCheckBox";
            this.mOmitBoltsCheckBox.CheckedChanged += new System.EventHandler(this.OmitBoltsCheckBox_CheckedChanged);
            // 
            // mOmitWeldsCheckBox
            // 
            resources.ApplyResources(this.mOmitWeldsCheckBox, "mOmitWeldsCheckBox");
            this.mOmitWeldsCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mOmitWeldsCheckBox.BackColorInternal = System.Drawing.Color.Transparent;
            this.mOmitWeldsCheckBox.BindingColumnName = "";
            this.mOmitWeldsCheckBox.Name = "mOmitWeldsCheckBox";
            this.mOmitWeldsCheckBox.CheckedChanged += new System.EventHandler(this.OmitWeldsCheckBox_CheckedChanged);
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.mResultsGridOptions);
            this.ultraTabPageControl4.Controls.Add(this.mClashResultsGrid);
            resources.ApplyResources(this.ultraTabPageControl4, "ultraTabPageControl4");
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            // 
            // mResultsGridOptions
            // 
            this.mResultsGridOptions.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mResultsGridOptions, "mResultsGridOptions");
            this.mResultsGridOptions.BoundGrid = this.mClashResultsGrid;
            this.mResultsGridOptions.ContextHelpID = 0;
            this.mResultsGridOptions.FormBackgroundStyle = TALLENEX.Shared.Controls.BaseControls.BaseControl.BackgroundStyle.WinForm;
            this.mResultsGridOptions.Name = "mResultsGridOptions";
            this.mResultsGridOptions.ResetGridLayoutsVisible = false;
            this.mResultsGridOptions.TransparentBackground = true;
            // 
            // mClashResultsGrid
            // 
            this.mClashResultsGrid.AllowRightClickRowSelection = true;
            resources.ApplyResources(this.mClashResultsGrid, "mClashResultsGrid");
            this.mClashResultsGrid.BindingColumnName = null;
            this.mClashResultsGrid.DataMember = null;
            this.mClashResultsGrid.DataSource = this.clashResultBindingSource;
            appearance42.BackColor = System.Drawing.Color.White;
            this.mClashResultsGrid.DisplayLayout.Appearance = appearance42;
            this.mClashResultsGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridColumn8.ExcludeFromColumnChooser = Infragistics.Win.UltraWinGrid.ExcludeFromColumnChooser.True;
            ultraGridColumn8.Header.VisiblePosition = 0;
            ultraGridColumn8.Hidden = true;
            ultraGridColumn8.Width = 23;
            ultraGridColumn9.Header.VisiblePosition = 1;
            ultraGridColumn9.Hidden = true;
            ultraGridColumn9.Width = 8;
            resources.ApplyResources(ultraGridColumn10.Header, "ultraGridColumn5.Header");
            ultraGridColumn10.Header.VisiblePosition = 3;
            ultraGridColumn10.RowLayoutColumnInfo.OriginX = 0;
            ultraGridColumn10.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn10.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(36, 0);
            ultraGridColumn10.RowLayoutColumnInfo.SpanX = 3;
            ultraGridColumn10.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn10.Width = 8;
            ultraGridColumn10.ForceApplyResources = "Header";
            ultraGridColumn11.ExcludeFromColumnChooser = Infragistics.Win.UltraWinGrid.ExcludeFromColumnChooser.True;
            ultraGridColumn11.Header.VisiblePosition = 4;
            ultraGridColumn11.Hidden = true;
            ultraGridColumn11.Width = 10;
            ultraGridColumn12.ExcludeFromColumnChooser = Infragistics.Win.UltraWinGrid.ExcludeFromColumnChooser.True;
            ultraGridColumn12.Header.VisiblePosition = 7;
            ultraGridColumn12.Hidden = true;
            ultraGridColumn12.Width = 21;
            resources.ApplyResources(ultraGridColumn13.Header, "ultraGridColumn11.Header");
            ultraGridColumn13.Header.VisiblePosition = 9;
            ultraGridColumn13.RowLayoutColumnInfo.OriginX = 6;
            ultraGridColumn13.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn13.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(40, 0);
            ultraGridColumn13.RowLayoutColumnInfo.SpanX = 1;
            ultraGridColumn13.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn13.Width = 63;
            ultraGridColumn13.ForceApplyResources = "Header";
            resources.ApplyResources(ultraGridColumn14.Header, "ultraGridColumn12.Header");
            ultraGridColumn14.Header.VisiblePosition = 10;
            ultraGridColumn14.RowLayoutColumnInfo.OriginX = 7;
            ultraGridColumn14.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn14.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(45, 0);
            ultraGridColumn14.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn14.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn14.Width = 43;
            ultraGridColumn14.ForceApplyResources = "Header";
            ultraGridColumn15.ExcludeFromColumnChooser = Infragistics.Win.UltraWinGrid.ExcludeFromColumnChooser.True;
            ultraGridColumn15.Header.VisiblePosition = 6;
            ultraGridColumn15.Hidden = true;
            ultraGridColumn15.Width = 21;
            resources.ApplyResources(ultraGridColumn16.Header, "ultraGridColumn14.Header");
            ultraGridColumn16.Header.VisiblePosition = 12;
            ultraGridColumn16.RowLayoutColumnInfo.OriginX = 11;
            ultraGridColumn16.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn16.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(27, 0);
            ultraGridColumn16.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn16.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn16.Width = 40;
            ultraGridColumn16.ForceApplyResources = "Header";
            ultraGridColumn17.ExcludeFromColumnChooser = Infragistics.Win.UltraWinGrid.ExcludeFromColumnChooser.True;
            ultraGridColumn17.Header.VisiblePosition = 8;
            ultraGridColumn17.Hidden = true;
            ultraGridColumn17.Width = 23;
            resources.ApplyResources(ultraGridColumn18.Header, "ultraGridColumn16.Header");
            ultraGridColumn18.Header.VisiblePosition = 11;
            ultraGridColumn18.RowLayoutColumnInfo.OriginX = 9;
            ultraGridColumn18.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn18.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(23, 0);
            ultraGridColumn18.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn18.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn18.Width = 40;
            ultraGridColumn18.ForceApplyResources = "Header";
            ultraGridColumn19.Header.VisiblePosition = 13;
            ultraGridColumn19.RowLayoutColumnInfo.OriginX = 13;
            ultraGridColumn19.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn19.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(81, 0);
            ultraGridColumn19.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn19.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn19.Width = 23;
            resources.ApplyResources(ultraGridColumn20.Header, "ultraGridColumn18.Header");
            ultraGridColumn20.Header.VisiblePosition = 15;
            ultraGridColumn20.RowLayoutColumnInfo.OriginX = 15;
            ultraGridColumn20.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn20.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(33, 0);
            ultraGridColumn20.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn20.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn20.Width = 39;
            ultraGridColumn20.ForceApplyResources = "Header";
            ultraGridColumn21.ExcludeFromColumnChooser = Infragistics.Win.UltraWinGrid.ExcludeFromColumnChooser.True;
            ultraGridColumn21.Header.VisiblePosition = 2;
            ultraGridColumn21.Hidden = true;
            ultraGridColumn21.Width = 15;
            resources.ApplyResources(ultraGridColumn22.Header, "ultraGridColumn20.Header");
            ultraGridColumn22.Header.VisiblePosition = 5;
            ultraGridColumn22.RowLayoutColumnInfo.OriginX = 3;
            ultraGridColumn22.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn22.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(31, 0);
            ultraGridColumn22.RowLayoutColumnInfo.SpanX = 3;
            ultraGridColumn22.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn22.Width = 19;
            ultraGridColumn22.ForceApplyResources = "Header";
            ultraGridColumn23.ExcludeFromColumnChooser = Infragistics.Win.UltraWinGrid.ExcludeFromColumnChooser.True;
            ultraGridColumn23.Header.VisiblePosition = 14;
            ultraGridColumn23.Hidden = true;
            ultraGridColumn23.Width = 21;
            resources.ApplyResources(ultraGridColumn24.Header, "ultraGridColumn22.Header");
            ultraGridColumn24.Header.VisiblePosition = 16;
            ultraGridColumn24.RowLayoutColumnInfo.OriginX = 17;
            ultraGridColumn24.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn24.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(25, 0);
            ultraGridColumn24.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn24.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn24.Width = 38;
            ultraGridColumn24.ForceApplyResources = "Header";
            ultraGridColumn25.Header.VisiblePosition = 17;
            ultraGridColumn25.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(33, 0);
            resources.ApplyResources(ultraGridColumn26.Header, "ultraGridColumn24.Header");
            ultraGridColumn26.Header.VisiblePosition = 18;
            ultraGridColumn26.RowLayoutColumnInfo.OriginX = 19;
            ultraGridColumn26.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn26.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(33, 0);
            ultraGridColumn26.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn26.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn26.Width = 32;
            ultraGridColumn26.ForceApplyResources = "Header";
            ultraGridColumn27.ExcludeFromColumnChooser = Infragistics.Win.UltraWinGrid.ExcludeFromColumnChooser.True;
            ultraGridColumn27.Header.VisiblePosition = 19;
            ultraGridColumn27.Hidden = true;
            ultraGridColumn27.Width = 14;
            resources.ApplyResources(ultraGridColumn28.Header, "ultraGridColumn26.Header");
            ultraGridColumn28.Header.VisiblePosition = 20;
            ultraGridColumn28.RowLayoutColumnInfo.OriginX = 21;
            ultraGridColumn28.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn28.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn28.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn28.Width = 32;
            ultraGridColumn28.ForceApplyResources = "Header";
            ultraGridColumn29.ExcludeFromColumnChooser = Infragistics.Win.UltraWinGrid.ExcludeFromColumnChooser.True;
            ultraGridColumn29.Header.VisiblePosition = 21;
            ultraGridColumn29.Hidden = true;
            ultraGridColumn29.Width = 22;
            ultraGridBand3.Columns.AddRange(new object[] {
            ultraGridColumn8,
            ultraGridColumn9,
            ultraGridColumn10,
            ultraGridColumn11,
            ultraGridColumn12,
            ultraGridColumn13,
            ultraGridColumn14,
            ultraGridColumn15,
            ultraGridColumn16,
            ultraGridColumn17,
            ultraGridColumn18,
            ultraGridColumn19,
            ultraGridColumn20,
            ultraGridColumn21,
            ultraGridColumn22,
            ultraGridColumn23,
            ultraGridColumn24,
            ultraGridColumn25,
            ultraGridColumn26,
            ultraGridColumn27,
            ultraGridColumn28,
            ultraGridColumn29});
            ultraGridBand3.RowLayoutStyle = Infragistics.Win.UltraWinGrid.RowLayoutStyle.ColumnLayout;
            this.mClashResultsGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand3);
            this.mClashResultsGrid.DisplayLayout.GroupByBox.Hidden = true;
            this.mClashResultsGrid.DisplayLayout.GroupByBox.Style = Infragistics.Win.UltraWinGrid.GroupByBoxStyle.Compact;
            appearance68.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(205)))), ((int)(((byte)(78)))));
            appearance68.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(246)))), ((int)(((byte)(117)))));
            appearance68.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            resources.ApplyResources(appearance68.FontData, "appearance21.FontData");
            appearance68.ForeColor = System.Drawing.Color.Black;
            appearance68.ForceApplyResources = "FontData";
            this.mClashResultsGrid.DisplayLayout.Override.ActiveCellColumnHeaderAppearance = appearance68;
            appearance69.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(205)))), ((int)(((byte)(78)))));
            appearance69.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(246)))), ((int)(((byte)(117)))));
            appearance69.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            this.mClashResultsGrid.DisplayLayout.Override.ActiveCellRowSelectorAppearance = appearance69;
            appearance70.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            resources.ApplyResources(appearance70.FontData, "appearance23.FontData");
            appearance70.ForeColor = System.Drawing.Color.Black;
            appearance70.ForceApplyResources = "FontData";
            this.mClashResultsGrid.DisplayLayout.Override.HeaderAppearance = appearance70;
            this.mClashResultsGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.Standard;
            this.mClashResultsGrid.DisplayLayout.Override.HotTrackHeaderAppearance = appearance68;
            this.mClashResultsGrid.DisplayLayout.Override.HotTrackRowSelectorAppearance = appearance69;
            appearance71.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            this.mClashResultsGrid.DisplayLayout.Override.RowSelectorAppearance = appearance71;
            appearance72.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            appearance72.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(165)))), ((int)(((byte)(211)))));
            scrollBarLook5.Appearance = appearance72;
            appearance73.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            appearance73.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            appearance73.BackColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(215)))), ((int)(((byte)(255)))));
            scrollBarLook5.ButtonAppearance = appearance73;
            appearance74.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            appearance74.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            appearance74.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(165)))), ((int)(((byte)(211)))));
            scrollBarLook5.ThumbAppearance = appearance74;
            appearance75.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(205)))), ((int)(((byte)(255)))));
            appearance75.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(205)))), ((int)(((byte)(255)))));
            scrollBarLook5.TrackAppearance = appearance75;
            scrollBarLook5.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2007;
            this.mClashResultsGrid.DisplayLayout.ScrollBarLook = scrollBarLook5;
            this.mClashResultsGrid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            this.mClashResultsGrid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.mClashResultsGrid.EnableEventHandlers = true;
            this.mClashResultsGrid.ExcludeColumns = null;
            this.mClashResultsGrid.GridAutoResize = false;
            this.mClashResultsGrid.GridTranslate = true;
            this.mClashResultsGrid.Name = "mClashResultsGrid";
            this.mClashResultsGrid.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ClashResultsGrid_AfterCellUpdate);
            this.mClashResultsGrid.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.ClashResultsGrid_InitializeRow);
            this.mClashResultsGrid.ClickCellButton += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ClashResultsGrid_ClickCellButton);
            this.mClashResultsGrid.MouseLeaveElement += new Infragistics.Win.UIElementEventHandler(this.ClashResultsGrid_MouseLeaveElement);
            this.mClashResultsGrid.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ClashResultsGrid_CellChange);
            this.mClashResultsGrid.MouseEnterElement += new Infragistics.Win.UIElementEventHandler(this.ClashResultsGrid_MouseEnterElement);
            this.mClashResultsGrid.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.ClashResultsGrid_AfterSelectChange);
            // 
            // clashResultBindingSource
            // 
            this.clashResultBindingSource.DataSource = typeof(TALLENEX.Applications.StruWalker.Controls.Clash.ClashResult);
            // 
            // _BaseToolControl_Toolbars_Dock_Area_Left
            // 
            this._BaseToolControl_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._BaseToolControl_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._BaseToolControl_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._BaseToolControl_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._BaseToolControl_Toolbars_Dock_Area_Left, "_BaseToolControl_Toolbars_Dock_Area_Left");
            this._BaseToolControl_Toolbars_Dock_Area_Left.Name = "_BaseToolControl_Toolbars_Dock_Area_Left";
            this._BaseToolControl_Toolbars_Dock_Area_Left.ToolbarsManager = this.mClashToolbarsManager;
            // 
            // _BaseToolControl_Toolbars_Dock_Area_Right
            // 
            this._BaseToolControl_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._BaseToolControl_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._BaseToolControl_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._BaseToolControl_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._BaseToolControl_Toolbars_Dock_Area_Right, "_BaseToolControl_Toolbars_Dock_Area_Right");
            this._BaseToolControl_Toolbars_Dock_Area_Right.Name = "_BaseToolControl_Toolbars_Dock_Area_Right";
            this._BaseToolControl_Toolbars_Dock_Area_Right.ToolbarsManager = this.mClashToolbarsManager;
            // 
            // _BaseToolControl_Toolbars_Dock_Area_Top
            // 
            this._BaseToolControl_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._BaseToolControl_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._BaseToolControl_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._BaseToolControl_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._BaseToolControl_Toolbars_Dock_Area_Top, "_BaseToolControl_Toolbars_Dock_Area_Top");
            this._BaseToolControl_Toolbars_Dock_Area_Top.Name = "_BaseToolControl_Toolbars_Dock_Area_Top";
            this._BaseToolControl_Toolbars_Dock_Area_Top.ToolbarsManager = this.mClashToolbarsManager;
            // 
            // _BaseToolControl_Toolbars_Dock_Area_Bottom
            // 
            this._BaseToolControl_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._BaseToolControl_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._BaseToolControl_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._BaseToolControl_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._BaseToolControl_Toolbars_Dock_Area_Bottom, "_BaseToolControl_Toolbars_Dock_Area_Bottom");
            this._BaseToolControl_Toolbars_Dock_Area_Bottom.Name = "_BaseToolControl_Toolbars_Dock_Area_Bottom";
            this._BaseToolControl_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.mClashToolbarsManager;
            // 
            // mClashToolTabControl
            // 
            this.mClashToolTabControl.CloseButtonLocation = Infragistics.Win.UltraWinTabs.TabCloseButtonLocation.Right;
            this.mClashToolTabControl.Controls.Add(this.ultraTabSharedControlsPage1);
            this.mClashToolTabControl.Controls.Add(this.ultraTabPageControl1);
            this.mClashToolTabControl.Controls.Add(this.ultraTabPageControl2);
            this.mClashToolTabControl.Controls.Add(this.ultraTabPageControl3);
            this.mClashToolTabControl.Controls.Add(this.ultraTabPageControl4);
            this.mClashToolTabControl.Controls.Add(this.ultraTabPageControl5);
            resources.ApplyResources(this.mClashToolTabControl, "mClashToolTabControl");
            this.mClashToolTabControl.Name = "mClashToolTabControl";
            this.mClashToolTabControl.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.mClashToolTabControl.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Opera;
            this.mClashToolTabControl.TabOrientation = Infragistics.Win.UltraWinTabs.TabOrientation.BottomLeft;
            ultraTab1.AllowClosing = Infragistics.Win.DefaultableBoolean.False;
            ultraTab1.Key = "ClashJobs";
            ultraTab1.TabPage = this.ultraTabPageControl1;
            resources.ApplyResources(ultraTab1, "ultraTab1");
            ultraTab1.ForceApplyResources = "";
            ultraTab2.AllowClosing = Infragistics.Win.DefaultableBoolean.False;
            ultraTab2.Key = "ClashOptions";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            resources.ApplyResources(ultraTab2, "ultraTab2");
            ultraTab2.ForceApplyResources = "";
            ultraTab3.AllowClosing = Infragistics.Win.DefaultableBoolean.False;
            ultraTab3.Key = "ClashSelections";
            ultraTab3.TabPage = this.ultraTabPageControl3;
            resources.ApplyResources(ultraTab3, "ultraTab3");
            ultraTab3.ForceApplyResources = "";
            ultraTab5.Key = "ClashFilters";
            ultraTab5.TabPage = this.ultraTabPageControl5;
            resources.ApplyResources(ultraTab5, "ultraTab5");
            ultraTab5.ForceApplyResources = "";
            ultraTab4.AllowClosing = Infragistics.Win.DefaultableBoolean.False;
            ultraTab4.Key = "ClashResults";
            ultraTab4.TabPage = this.ultraTabPageControl4;
            resources.ApplyResources(ultraTab4, "ultraTab4");
            ultraTab4.ForceApplyResources = "";
            this.mClashToolTabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab5,
            ultraTab4});
            this.mClashToolTabControl.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.VisualStudio2005;
            this.mClashToolTabControl.ActiveTabChanging += new Infragistics.Win.UltraWinTabControl.ActiveTabChangingEventHandler(this.ClashToolTabControl_ActiveTabChanging);
            this.mClashToolTabControl.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.ClashToolTabControl_SelectedTabChanged);
            // 
            // ultraTabSharedControlsPage1
            // 
            resources.ApplyResources(this.ultraTabSharedControlsPage1, "ultraTabSharedControlsPage1");
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            // 
            // ClashToolControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.mClashToolTabControl);
            this.Controls.Add(this._BaseToolControl_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._BaseToolControl_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._BaseToolControl_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._BaseToolControl_Toolbars_Dock_Area_Bottom);
            this.Name = "ClashToolControl";
            this.Load += new System.EventHandler(this.ClashToolControl_Load);
            this.ultraTabPageControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mJobGrid)).EndInit();
            this.ultraTabPageControl2.ResumeLayout(false);
            this.ultraTabPageControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mColourClashStatusComboEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mClashToolbarsManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mMinDistanceTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mOverlapTolTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mMinDistanceUnitsComboEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mMinimumDistanceCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mOverlapTolUnitsComboEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mOverlapTolCheckBox)).EndInit();
            this.ultraTabPageControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mSelectionSetTilePanel)).EndInit();
            this.mSelectionSetTilePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mSelectionGroupsGrid)).EndInit();
            this.ultraTabPageControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mFiltersGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mOmitGroupBox)).EndInit();
            this.mOmitGroupBox.ResumeLayout(false);
            this.mOmitGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mExclusionFolderTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mUseExcludeFilesCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mOmitDummyCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mOmitBoltsCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mOmitWeldsCheckBox)).EndInit();
            this.ultraTabPageControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mClashResultsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clashResultBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mClashToolTabControl)).EndInit();
            this.mClashToolTabControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
