namespace TALLENEX.Applications.StruWalker.Controls
{
	using Infragistics.Win.UltraWinDataSource;
	using Infragistics.Win.UltraWinEditors;
	using Infragistics.Win.UltraWinGrid;
	using Infragistics.Win.UltraWinToolbars;

	partial class AssemblyWeldGridControl
	{
		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Hide One Part Assemblies", "");
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssemblyWeldGridControl));
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Isolate Assembly");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Isolate All Assembly Instances");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Assembly Welding");
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("AssemblyPopupMenu");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool17 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Assembly Welding");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool18 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Isolate Assembly");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool19 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Isolate All Assembly Instances");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool20 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Show Assembly Inconsistencies");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool21 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Fit to view");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Undo");
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Redo");
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Check");
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Fix");
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Fit to view");
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Batch Update");
			Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Weld Sizes");
			Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool15 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Calculate Part Order");
			Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Headers At Top", "");
			Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool1 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("Welding Standard");
			Infragistics.Win.ValueList valueList1 = new Infragistics.Win.ValueList(0);
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool16 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Show Assembly Inconsistencies");
			Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Assembly", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn12 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Mark");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn13 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Count");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn14 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Length");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn15 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Width");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn16 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Height");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn21 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Weight");
			Infragistics.Win.UltraWinGrid.UltraGridColumn NumberWeldErrors = new Infragistics.Win.UltraWinGrid.UltraGridColumn("NumberWeldErrors", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, false);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Consistent");
			Infragistics.Win.UltraWinGrid.UltraGridColumn PLD42376_PartOrder = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Part Order");
			Infragistics.Win.UltraWinGrid.UltraGridColumn MainPartSectionType2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MainPartSectionType");
			Infragistics.Win.UltraWinGrid.UltraGridColumn Connection = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Connection");
			Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Connection", 0);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn37 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MainPartMark");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn69 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MainPartProfile", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, false);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn71 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MainPartSectionType");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn72 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MainPartLength");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn73 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MainPartWidth");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn74 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MainPartHeight");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn75 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MainPartWeight");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn38 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SecondaryPartMark");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn76 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SecondaryPartProfile");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn77 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SecondaryPartSectionType");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn78 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SecondaryPartLength");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn79 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SecondaryPartWidth");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn80 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SecondaryPartHeight");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn81 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SecondaryPartWeight");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn61 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Weld");
			Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand3 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Weld", 1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn31 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Status", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Descending, false);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn41 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("History");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn42 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ReferenceText");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn43 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Standard");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn44 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ShopWeld");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn45 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ElectrodeClassification");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn46 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Finish");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn47 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("NDTInspection");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn48 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("RootFace");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn49 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("RootOpening");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn50 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AboveLabel");
			Infragistics.Win.UltraWinGrid.UltraGridGroup ultraGridGroup1 = new Infragistics.Win.UltraWinGrid.UltraGridGroup("AboveGroup", 1281300735);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn51 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AboveWeldType");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AboveSizeDefinition");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn52 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AboveSize");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn53 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AboveGrooveAngle");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn54 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AboveContour");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn55 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AboveEffectiveThroat");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn56 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AboveWeldProcess");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn57 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AboveStitchLength");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn58 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AboveStitchPitch");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn59 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AboveStitchOffset");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn60 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AboveLength");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn62 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("BelowLabel");
			Infragistics.Win.UltraWinGrid.UltraGridGroup ultraGridGroup2 = new Infragistics.Win.UltraWinGrid.UltraGridGroup("BelowGroup", 1281300736);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn63 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("BelowWeldType");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("BelowSizeDefinition");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn64 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("BelowSize");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn65 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("BelowGrooveAngle");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn66 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("BelowContour");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn67 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("BelowEffectiveThroat");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn68 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("BelowWeldProcess");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn70 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("BelowStitchLength");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn82 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("BelowStitchPitch");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn83 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("BelowStitchOffset");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn84 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("BelowLength");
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
			Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook1 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
			Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinDataSource.UltraDataBand Connection1 = new Infragistics.Win.UltraWinDataSource.UltraDataBand("Connection");
			Infragistics.Win.UltraWinDataSource.UltraDataBand Weld1 = new Infragistics.Win.UltraWinDataSource.UltraDataBand("Weld");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn Status = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Status");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn History = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("History");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ReferenceText = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("ReferenceText");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn Standard = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Standard");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ShopWeld = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("ShopWeld");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ElectrodeClassification = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("ElectrodeClassification");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn Finish = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Finish");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn NDTInspection = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("NDTInspection");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn RootFace = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("RootFace");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn RootOpening = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("RootOpening");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn AboveLabel = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("AboveLabel");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn AboveWeldType = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("AboveWeldType");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn AboveSizeDefinition = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("AboveSizeDefinition");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn AboveSize = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("AboveSize");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn AboveGrooveAngle = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("AboveGrooveAngle");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn AboveContour = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("AboveContour");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn AboveEffectiveThroat = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("AboveEffectiveThroat");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn AboveWeldProcess = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("AboveWeldProcess");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn AboveStitchLength = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("AboveStitchLength");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn AboveStitchPitch = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("AboveStitchPitch");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn AboveStitchOffset = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("AboveStitchOffset");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn AboveLength = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("AboveLength");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn BelowLabel = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("BelowLabel");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn BelowWeldType = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("BelowWeldType");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn BelowSizeDefinition = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("BelowSizeDefinition");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn BelowSize = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("BelowSize");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn BelowGrooveAngle = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("BelowGrooveAngle");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn BelowContour = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("BelowContour");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn BelowEffectiveThroat = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("BelowEffectiveThroat");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn BelowWeldProcess = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("BelowWeldProcess");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn BelowStitchLength = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("BelowStitchLength");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn BelowStitchPitch = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("BelowStitchPitch");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn BelowStitchOffset = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("BelowStitchOffset");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn BelowLength = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("BelowLength");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn MainPartMark = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("MainPartMark");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn MainPartProfile = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("MainPartProfile");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn MainPartSectionType = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("MainPartSectionType");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn MainPartLength = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("MainPartLength");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn MainPartWidth = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("MainPartWidth");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn MainPartHeight = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("MainPartHeight");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn MainPartWeight = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("MainPartWeight");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn SecondaryPartMark = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("SecondaryPartMark");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn SecondaryPartProfile = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("SecondaryPartProfile");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn SecondaryPartSectionType = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("SecondaryPartSectionType");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn SecondaryPartLength = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("SecondaryPartLength");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn SecondaryPartWidth = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("SecondaryPartWidth");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn SecondaryPartHeight = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("SecondaryPartHeight");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn SecondaryPartWeight = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("SecondaryPartWeight");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn Mark = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Mark");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn Count2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Count");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn Length = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Length");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn Width = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Width");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn Height = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Height");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn Weight = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Weight");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ERR_GANTTDEVELOPER_277__Number_Weld_Errors = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("NumberWeldErrors");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn SHP_5864_Consistent = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Consistent");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn SHP_5865_Part_Order = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Part Order");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn MainPartSectionType1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("MainPartSectionType");
			this.mGrid = new TALLENEX.Shared.Controls.ACUltraGrid();
			this.mUltraDataSource = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
			this._BaseToolControl_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._BaseToolControl_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._BaseToolControl_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._BaseToolControl_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.mImperialControlContainerEditor = new Infragistics.Win.UltraWinEditors.UltraControlContainerEditor(this.components);
			this.mLengthEditControl = new TALLENEX.Shared.Controls.ACLengthEditControl();
			this.mLengthControl = new TALLENEX.Shared.Controls.ACLengthControl();
			((System.ComponentModel.ISupportInitialize)(this.mGridOptionsToolbarsManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mUltraDataSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mImperialControlContainerEditor)).BeginInit();
			this.SuspendLayout();
			// 
			// mGridOptionsToolbarsManager
			// 
			this.mGridOptionsToolbarsManager.DesignerFlags = 0;
			this.mGridOptionsToolbarsManager.MenuSettings.ForceSerialization = true;
			this.mGridOptionsToolbarsManager.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
			this.mGridOptionsToolbarsManager.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
			this.mGridOptionsToolbarsManager.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
			appearance1.BackColor = System.Drawing.Color.Transparent;
			this.mGridOptionsToolbarsManager.ToolbarSettings.Appearance = appearance1;
			this.mGridOptionsToolbarsManager.ToolbarSettings.GrabHandleStyle = Infragistics.Win.UltraWinToolbars.GrabHandleStyle.None;
			stateButtonTool1.Checked = true;
			resources.ApplyResources(stateButtonTool1.SharedPropsInternal, "stateButtonTool1.SharedPropsInternal");
			stateButtonTool1.ForceApplyResources = "SharedPropsInternal";
			resources.ApplyResources(buttonTool1.SharedPropsInternal, "buttonTool1.SharedPropsInternal");
			buttonTool1.ForceApplyResources = "SharedPropsInternal";
			resources.ApplyResources(buttonTool2.SharedPropsInternal, "buttonTool2.SharedPropsInternal");
			buttonTool2.ForceApplyResources = "SharedPropsInternal";
			appearance2.Image = ((object)(resources.GetObject("appearance2.Image")));
			buttonTool3.SharedPropsInternal.AppearancesLarge.Appearance = appearance2;
			appearance3.Image = ((object)(resources.GetObject("appearance3.Image")));
			buttonTool3.SharedPropsInternal.AppearancesSmall.Appearance = appearance3;
			resources.ApplyResources(buttonTool3.SharedPropsInternal, "buttonTool3.SharedPropsInternal");
			buttonTool3.ForceApplyResources = "SharedPropsInternal";
			resources.ApplyResources(popupMenuTool1.SharedPropsInternal, "popupMenuTool1.SharedPropsInternal");
			popupMenuTool1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool17,
            buttonTool18,
            buttonTool19,
            buttonTool20,
            buttonTool21});
			popupMenuTool1.ForceApplyResources = "SharedPropsInternal";
			appearance4.Image = ((object)(resources.GetObject("appearance4.Image")));
			buttonTool7.SharedPropsInternal.AppearancesLarge.Appearance = appearance4;
			appearance5.Image = ((object)(resources.GetObject("appearance5.Image")));
			buttonTool7.SharedPropsInternal.AppearancesSmall.Appearance = appearance5;
			resources.ApplyResources(buttonTool7.SharedPropsInternal, "buttonTool7.SharedPropsInternal");
			buttonTool7.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
			buttonTool7.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
			buttonTool7.ForceApplyResources = "SharedPropsInternal";
			appearance6.Image = ((object)(resources.GetObject("appearance6.Image")));
			buttonTool8.SharedPropsInternal.AppearancesLarge.Appearance = appearance6;
			appearance7.Image = ((object)(resources.GetObject("appearance7.Image")));
			buttonTool8.SharedPropsInternal.AppearancesSmall.Appearance = appearance7;
			resources.ApplyResources(buttonTool8.SharedPropsInternal, "buttonTool8.SharedPropsInternal");
			buttonTool8.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
			buttonTool8.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlY;
			buttonTool8.ForceApplyResources = "SharedPropsInternal";
			appearance8.Image = ((object)(resources.GetObject("appearance8.Image")));
			buttonTool9.SharedPropsInternal.AppearancesLarge.Appearance = appearance8;
			appearance9.Image = ((object)(resources.GetObject("appearance9.Image")));
			buttonTool9.SharedPropsInternal.AppearancesSmall.Appearance = appearance9;
			resources.ApplyResources(buttonTool9.SharedPropsInternal, "buttonTool9.SharedPropsInternal");
			buttonTool9.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
			buttonTool9.ForceApplyResources = "SharedPropsInternal";
			appearance10.Image = ((object)(resources.GetObject("appearance10.Image")));
			buttonTool10.SharedPropsInternal.AppearancesLarge.Appearance = appearance10;
			appearance11.Image = ((object)(resources.GetObject("appearance11.Image")));
			buttonTool10.SharedPropsInternal.AppearancesSmall.Appearance = appearance11;
			resources.ApplyResources(buttonTool10.SharedPropsInternal, "buttonTool10.SharedPropsInternal");
			buttonTool10.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
			buttonTool10.ForceApplyResources = "SharedPropsInternal";
			appearance12.Image = ((object)(resources.GetObject("appearance12.Image")));
			buttonTool11.SharedPropsInternal.AppearancesLarge.Appearance = appearance12;
			appearance13.Image = ((object)(resources.GetObject("appearance13.Image")));
			buttonTool11.SharedPropsInternal.AppearancesSmall.Appearance = appearance13;
			resources.ApplyResources(buttonTool11.SharedPropsInternal, "buttonTool11.SharedPropsInternal");
			buttonTool11.ForceApplyResources = "SharedPropsInternal";
			appearance14.Image = ((object)(resources.GetObject("appearance14.Image")));
			buttonTool13.SharedPropsInternal.AppearancesLarge.Appearance = appearance14;
			appearance15.Image = ((object)(resources.GetObject("appearance15.Image")));
			buttonTool13.SharedPropsInternal.AppearancesSmall.Appearance = appearance15;
			resources.ApplyResources(buttonTool13.SharedPropsInternal, "buttonTool13.SharedPropsInternal");
			buttonTool13.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
			buttonTool13.ForceApplyResources = "SharedPropsInternal";
			appearance16.Image = ((object)(resources.GetObject("appearance16.Image")));
			buttonTool14.SharedPropsInternal.AppearancesLarge.Appearance = appearance16;
			appearance17.Image = ((object)(resources.GetObject("appearance17.Image")));
			buttonTool14.SharedPropsInternal.AppearancesSmall.Appearance = appearance17;
			resources.ApplyResources(buttonTool14.SharedPropsInternal, "buttonTool14.SharedPropsInternal");
			buttonTool14.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
			buttonTool14.ForceApplyResources = "SharedPropsInternal";
			appearance18.Image = ((object)(resources.GetObject("appearance18.Image")));
			buttonTool15.SharedPropsInternal.AppearancesLarge.Appearance = appearance18;
			appearance19.Image = ((object)(resources.GetObject("appearance19.Image")));
			buttonTool15.SharedPropsInternal.AppearancesSmall.Appearance = appearance19;
			resources.ApplyResources(buttonTool15.SharedPropsInternal, "buttonTool15.SharedPropsInternal");
			buttonTool15.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
			buttonTool15.ForceApplyResources = "SharedPropsInternal";
			resources.ApplyResources(stateButtonTool2.SharedPropsInternal, "stateButtonTool2.SharedPropsInternal");
			stateButtonTool2.ForceApplyResources = "SharedPropsInternal";
			resources.ApplyResources(comboBoxTool1.SharedPropsInternal, "comboBoxTool1.SharedPropsInternal");
			comboBoxTool1.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
			resources.ApplyResources(comboBoxTool1, "comboBoxTool1");
			comboBoxTool1.ValueList = valueList1;
			comboBoxTool1.ForceApplyResources = "SharedPropsInternal|";
			resources.ApplyResources(buttonTool16.SharedPropsInternal, "buttonTool16.SharedPropsInternal");
			buttonTool16.ForceApplyResources = "SharedPropsInternal";
			this.mGridOptionsToolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            stateButtonTool1,
            buttonTool1,
            buttonTool2,
            buttonTool3,
            popupMenuTool1,
            buttonTool7,
            buttonTool8,
            buttonTool9,
            buttonTool10,
            buttonTool11,
            buttonTool13,
            buttonTool14,
            buttonTool15,
            stateButtonTool2,
            comboBoxTool1,
            buttonTool16});
			this.mGridOptionsToolbarsManager.BeforeToolDropdown += new Infragistics.Win.UltraWinToolbars.BeforeToolDropdownEventHandler(this.GridOptionsToolbarsManager_BeforeToolDropdown);
			this.mGridOptionsToolbarsManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.GridOptionsToolbarsManager_ToolClick);
			// 
			// mGrid
			// 
			this.mGrid.AllowRightClickRowSelection = true;
			resources.ApplyResources(this.mGrid, "mGrid");
			this.mGrid.BindingColumnName = null;
			this.mGridOptionsToolbarsManager.SetContextMenuUltra(this.mGrid, "AssemblyPopupMenu");
			this.mGrid.DataSource = this.mUltraDataSource;
			appearance20.BackColor = System.Drawing.Color.White;
			this.mGrid.DisplayLayout.Appearance = appearance20;
			ultraGridColumn12.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			resources.ApplyResources(ultraGridColumn12.Header, "ultraGridColumn12.Header");
			ultraGridColumn12.Header.VisiblePosition = 0;
			ultraGridColumn12.RowLayoutColumnInfo.OriginX = 0;
			ultraGridColumn12.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn12.RowLayoutColumnInfo.ParentGroup1 = null;
			ultraGridColumn12.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(113, 0);
			ultraGridColumn12.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn12.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn12.ForceApplyResources = "Header";
			ultraGridColumn13.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			resources.ApplyResources(ultraGridColumn13.Header, "ultraGridColumn13.Header");
			ultraGridColumn13.Header.VisiblePosition = 1;
			ultraGridColumn13.RowLayoutColumnInfo.OriginX = 2;
			ultraGridColumn13.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn13.RowLayoutColumnInfo.ParentGroup1 = null;
			ultraGridColumn13.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(120, 0);
			ultraGridColumn13.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn13.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn13.ForceApplyResources = "Header";
			ultraGridColumn14.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			ultraGridColumn14.Header.VisiblePosition = 2;
			ultraGridColumn14.RowLayoutColumnInfo.OriginX = 4;
			ultraGridColumn14.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn14.RowLayoutColumnInfo.ParentGroup1 = null;
			ultraGridColumn14.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn14.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn15.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			ultraGridColumn15.Header.VisiblePosition = 3;
			ultraGridColumn15.RowLayoutColumnInfo.OriginX = 6;
			ultraGridColumn15.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn15.RowLayoutColumnInfo.ParentGroup1 = null;
			ultraGridColumn15.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn15.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn16.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			ultraGridColumn16.Header.VisiblePosition = 4;
			ultraGridColumn16.RowLayoutColumnInfo.OriginX = 8;
			ultraGridColumn16.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn16.RowLayoutColumnInfo.ParentGroup1 = null;
			ultraGridColumn16.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn16.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn21.Header.VisiblePosition = 8;
			ultraGridColumn21.RowLayoutColumnInfo.OriginX = 10;
			ultraGridColumn21.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn21.RowLayoutColumnInfo.ParentGroup1 = null;
			ultraGridColumn21.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn21.RowLayoutColumnInfo.SpanY = 2;
			NumberWeldErrors.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			resources.ApplyResources(NumberWeldErrors.Header, "ultraGridColumn5.Header");
			NumberWeldErrors.Header.VisiblePosition = 5;
			NumberWeldErrors.RowLayoutColumnInfo.OriginX = 14;
			NumberWeldErrors.RowLayoutColumnInfo.OriginY = 0;
			NumberWeldErrors.RowLayoutColumnInfo.ParentGroup1 = null;
			NumberWeldErrors.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(149, 0);
			NumberWeldErrors.RowLayoutColumnInfo.SpanX = 2;
			NumberWeldErrors.RowLayoutColumnInfo.SpanY = 2;
			NumberWeldErrors.ForceApplyResources = "Header";
			ultraGridColumn6.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			resources.ApplyResources(ultraGridColumn6.Header, "ultraGridColumn6.Header");
			ultraGridColumn6.Header.VisiblePosition = 6;
			ultraGridColumn6.RowLayoutColumnInfo.OriginX = 16;
			ultraGridColumn6.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn6.RowLayoutColumnInfo.ParentGroup1 = null;
			ultraGridColumn6.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn6.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn6.ForceApplyResources = "Header";
			resources.ApplyResources(PLD42376_PartOrder.Header, "ultraGridColumn7.Header");
			PLD42376_PartOrder.Header.VisiblePosition = 7;
			PLD42376_PartOrder.RowLayoutColumnInfo.OriginX = 18;
			PLD42376_PartOrder.RowLayoutColumnInfo.OriginY = 0;
			PLD42376_PartOrder.RowLayoutColumnInfo.ParentGroup1 = null;
			PLD42376_PartOrder.RowLayoutColumnInfo.SpanX = 2;
			PLD42376_PartOrder.RowLayoutColumnInfo.SpanY = 2;
			PLD42376_PartOrder.ForceApplyResources = "Header";
			resources.ApplyResources(MainPartSectionType2.Header, "ultraGridColumn1.Header");
			MainPartSectionType2.Header.VisiblePosition = 9;
			MainPartSectionType2.RowLayoutColumnInfo.OriginX = 12;
			MainPartSectionType2.RowLayoutColumnInfo.OriginY = 0;
			MainPartSectionType2.RowLayoutColumnInfo.ParentGroup1 = null;
			MainPartSectionType2.RowLayoutColumnInfo.SpanX = 2;
			MainPartSectionType2.RowLayoutColumnInfo.SpanY = 2;
			MainPartSectionType2.ForceApplyResources = "Header";
			Connection.Header.VisiblePosition = 10;
			ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn12,
            ultraGridColumn13,
            ultraGridColumn14,
            ultraGridColumn15,
            ultraGridColumn16,
            ultraGridColumn21,
            NumberWeldErrors,
            ultraGridColumn6,
            PLD42376_PartOrder,
            MainPartSectionType2,
            Connection});
			appearance21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
			ultraGridBand1.Override.CellAppearance = appearance21;
			ultraGridBand1.Override.HeaderPlacement = Infragistics.Win.UltraWinGrid.HeaderPlacement.FixedOnTop;
			ultraGridBand1.RowLayoutStyle = Infragistics.Win.UltraWinGrid.RowLayoutStyle.ColumnLayout;
			ultraGridColumn37.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			resources.ApplyResources(ultraGridColumn37.Header, "ultraGridColumn37.Header");
			ultraGridColumn37.Header.VisiblePosition = 0;
			ultraGridColumn37.Width = 113;
			ultraGridColumn37.ForceApplyResources = "Header";
			ultraGridColumn69.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			resources.ApplyResources(ultraGridColumn69.Header, "ultraGridColumn2.Header");
			ultraGridColumn69.Header.VisiblePosition = 1;
			ultraGridColumn69.Width = 124;
			ultraGridColumn69.ForceApplyResources = "Header";
			ultraGridColumn71.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			resources.ApplyResources(ultraGridColumn71.Header, "ultraGridColumn19.Header");
			ultraGridColumn71.Header.VisiblePosition = 2;
			ultraGridColumn71.ForceApplyResources = "Header";
			ultraGridColumn72.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			resources.ApplyResources(ultraGridColumn72.Header, "ultraGridColumn14.Header");
			ultraGridColumn72.Header.VisiblePosition = 3;
			ultraGridColumn72.ForceApplyResources = "Header";
			ultraGridColumn73.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			resources.ApplyResources(ultraGridColumn73.Header, "ultraGridColumn15.Header");
			ultraGridColumn73.Header.VisiblePosition = 4;
			ultraGridColumn73.ForceApplyResources = "Header";
			ultraGridColumn74.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			resources.ApplyResources(ultraGridColumn74.Header, "ultraGridColumn16.Header");
			ultraGridColumn74.Header.VisiblePosition = 5;
			ultraGridColumn74.ForceApplyResources = "Header";
			resources.ApplyResources(ultraGridColumn75.Header, "ultraGridColumn21.Header");
			ultraGridColumn75.Header.VisiblePosition = 6;
			ultraGridColumn75.ForceApplyResources = "Header";
			ultraGridColumn38.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			resources.ApplyResources(ultraGridColumn38.Header, "ultraGridColumn38.Header");
			ultraGridColumn38.Header.VisiblePosition = 7;
			ultraGridColumn38.ForceApplyResources = "Header";
			ultraGridColumn76.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			resources.ApplyResources(ultraGridColumn76.Header, "ultraGridColumn4.Header");
			ultraGridColumn76.Header.VisiblePosition = 8;
			ultraGridColumn76.ForceApplyResources = "Header";
			resources.ApplyResources(ultraGridColumn77.Header, "ultraGridColumn22.Header");
			ultraGridColumn77.Header.VisiblePosition = 9;
			ultraGridColumn77.ForceApplyResources = "Header";
			resources.ApplyResources(ultraGridColumn78.Header, "ultraGridColumn23.Header");
			ultraGridColumn78.Header.VisiblePosition = 10;
			ultraGridColumn78.ForceApplyResources = "Header";
			resources.ApplyResources(ultraGridColumn79.Header, "ultraGridColumn24.Header");
			ultraGridColumn79.Header.VisiblePosition = 11;
			ultraGridColumn79.ForceApplyResources = "Header";
			resources.ApplyResources(ultraGridColumn80.Header, "ultraGridColumn25.Header");
			ultraGridColumn80.Header.VisiblePosition = 12;
			ultraGridColumn80.ForceApplyResources = "Header";
			resources.ApplyResources(ultraGridColumn81.Header, "ultraGridColumn26.Header");
			ultraGridColumn81.Header.VisiblePosition = 13;
			ultraGridColumn81.ForceApplyResources = "Header";
			ultraGridColumn61.Header.VisiblePosition = 14;
			ultraGridBand2.Columns.AddRange(new object[] {
            ultraGridColumn37,
            ultraGridColumn69,
            ultraGridColumn71,
            ultraGridColumn72,
            ultraGridColumn73,
            ultraGridColumn74,
            ultraGridColumn75,
            ultraGridColumn38,
            ultraGridColumn76,
            ultraGridColumn77,
            ultraGridColumn78,
            ultraGridColumn79,
            ultraGridColumn80,
            ultraGridColumn81,
            ultraGridColumn61});
			appearance22.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			ultraGridBand2.Override.CellAppearance = appearance22;
			ultraGridBand2.Override.HeaderPlacement = Infragistics.Win.UltraWinGrid.HeaderPlacement.FixedOnTop;
			ultraGridColumn31.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			ultraGridColumn31.CellMultiLine = Infragistics.Win.DefaultableBoolean.True;
			ultraGridColumn31.Header.VisiblePosition = 0;
			ultraGridColumn31.RowLayoutColumnInfo.OriginX = 0;
			ultraGridColumn31.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn31.RowLayoutColumnInfo.ParentGroup1 = null;
			ultraGridColumn31.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(300, 38);
			ultraGridColumn31.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn31.RowLayoutColumnInfo.SpanY = 4;
			ultraGridColumn41.Header.VisiblePosition = 31;
			ultraGridColumn41.RowLayoutColumnInfo.OriginX = 2;
			ultraGridColumn41.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn41.RowLayoutColumnInfo.ParentGroup1 = null;
			ultraGridColumn41.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(0, 38);
			ultraGridColumn41.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn41.RowLayoutColumnInfo.SpanY = 4;
			ultraGridColumn42.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			resources.ApplyResources(ultraGridColumn42.Header, "ultraGridColumn41.Header");
			ultraGridColumn42.Header.VisiblePosition = 1;
			ultraGridColumn42.RowLayoutColumnInfo.OriginX = 4;
			ultraGridColumn42.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn42.RowLayoutColumnInfo.ParentGroup1 = null;
			ultraGridColumn42.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(0, 38);
			ultraGridColumn42.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn42.RowLayoutColumnInfo.SpanY = 4;
			ultraGridColumn42.ForceApplyResources = "Header";
			ultraGridColumn43.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			ultraGridColumn43.Header.VisiblePosition = 2;
			ultraGridColumn43.RowLayoutColumnInfo.OriginX = 6;
			ultraGridColumn43.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn43.RowLayoutColumnInfo.ParentGroup1 = null;
			ultraGridColumn43.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(0, 38);
			ultraGridColumn43.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn43.RowLayoutColumnInfo.SpanY = 4;
			ultraGridColumn44.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			resources.ApplyResources(ultraGridColumn44.Header, "ultraGridColumn43.Header");
			ultraGridColumn44.Header.VisiblePosition = 3;
			ultraGridColumn44.RowLayoutColumnInfo.OriginX = 8;
			ultraGridColumn44.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn44.RowLayoutColumnInfo.ParentGroup1 = null;
			ultraGridColumn44.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(0, 38);
			ultraGridColumn44.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn44.RowLayoutColumnInfo.SpanY = 4;
			ultraGridColumn44.ForceApplyResources = "Header";
			ultraGridColumn45.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			resources.ApplyResources(ultraGridColumn45.Header, "ultraGridColumn44.Header");
			ultraGridColumn45.Header.VisiblePosition = 4;
			ultraGridColumn45.RowLayoutColumnInfo.OriginX = 10;
			ultraGridColumn45.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn45.RowLayoutColumnInfo.ParentGroup1 = null;
			ultraGridColumn45.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(0, 38);
			ultraGridColumn45.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn45.RowLayoutColumnInfo.SpanY = 4;
			ultraGridColumn45.ForceApplyResources = "Header";
			ultraGridColumn46.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			ultraGridColumn46.Header.VisiblePosition = 5;
			ultraGridColumn46.RowLayoutColumnInfo.OriginX = 12;
			ultraGridColumn46.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn46.RowLayoutColumnInfo.ParentGroup1 = null;
			ultraGridColumn46.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(0, 38);
			ultraGridColumn46.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn46.RowLayoutColumnInfo.SpanY = 4;
			ultraGridColumn47.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			resources.ApplyResources(ultraGridColumn47.Header, "ultraGridColumn46.Header");
			ultraGridColumn47.Header.VisiblePosition = 6;
			ultraGridColumn47.RowLayoutColumnInfo.OriginX = 14;
			ultraGridColumn47.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn47.RowLayoutColumnInfo.ParentGroup1 = null;
			ultraGridColumn47.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 23);
			ultraGridColumn47.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn47.RowLayoutColumnInfo.SpanY = 4;
			ultraGridColumn47.ForceApplyResources = "Header";
			ultraGridColumn48.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			resources.ApplyResources(ultraGridColumn48.Header, "ultraGridColumn47.Header");
			ultraGridColumn48.Header.VisiblePosition = 7;
			ultraGridColumn48.RowLayoutColumnInfo.OriginX = 16;
			ultraGridColumn48.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn48.RowLayoutColumnInfo.ParentGroup1 = null;
			ultraGridColumn48.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 23);
			ultraGridColumn48.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn48.RowLayoutColumnInfo.SpanY = 4;
			ultraGridColumn48.ForceApplyResources = "Header";
			ultraGridColumn49.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			resources.ApplyResources(ultraGridColumn49.Header, "ultraGridColumn48.Header");
			ultraGridColumn49.Header.VisiblePosition = 8;
			ultraGridColumn49.RowLayoutColumnInfo.OriginX = 18;
			ultraGridColumn49.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn49.RowLayoutColumnInfo.ParentGroup1 = null;
			ultraGridColumn49.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 23);
			ultraGridColumn49.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn49.RowLayoutColumnInfo.SpanY = 4;
			ultraGridColumn49.ForceApplyResources = "Header";
			ultraGridColumn50.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			resources.ApplyResources(ultraGridColumn50.Header, "ultraGridColumn49.Header");
			ultraGridColumn50.Header.VisiblePosition = 9;
			ultraGridColumn50.RowLayoutColumnInfo.OriginX = 0;
			ultraGridColumn50.RowLayoutColumnInfo.OriginY = 0;
			ultraGridGroup1.Header.Caption = ((string)(resources.GetObject("resource.Caption")));
			ultraGridGroup1.Key = "AboveGroup";
			ultraGridGroup1.RowLayoutGroupInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.Top;
			ultraGridGroup1.RowLayoutGroupInfo.LabelSpan = 1;
			ultraGridGroup1.RowLayoutGroupInfo.OriginX = 20;
			ultraGridGroup1.RowLayoutGroupInfo.OriginY = 0;
			ultraGridGroup1.RowLayoutGroupInfo.ParentGroup1 = null;
			ultraGridGroup1.RowLayoutGroupInfo.SpanX = 24;
			ultraGridGroup1.RowLayoutGroupInfo.SpanY = 4;
			ultraGridColumn50.RowLayoutColumnInfo.ParentGroup1 = ultraGridGroup1;
			ultraGridColumn50.RowLayoutColumnInfo.ParentGroupIndex = 0;
			ultraGridColumn50.RowLayoutColumnInfo.ParentGroupKey = "AboveGroup";
			ultraGridColumn50.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn50.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn50.ForceApplyResources = "Header";
			ultraGridColumn51.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			resources.ApplyResources(ultraGridColumn51.Header, "ultraGridColumn50.Header");
			ultraGridColumn51.Header.VisiblePosition = 10;
			ultraGridColumn51.RowLayoutColumnInfo.OriginX = 2;
			ultraGridColumn51.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn51.RowLayoutColumnInfo.ParentGroup1 = ultraGridGroup1;
			ultraGridColumn51.RowLayoutColumnInfo.ParentGroupIndex = 0;
			ultraGridColumn51.RowLayoutColumnInfo.ParentGroupKey = "AboveGroup";
			ultraGridColumn51.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn51.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn51.ForceApplyResources = "Header";
			resources.ApplyResources(ultraGridColumn9.Header, "ultraGridColumn9.Header");
			ultraGridColumn9.Header.VisiblePosition = 32;
			ultraGridColumn9.RowLayoutColumnInfo.OriginX = 4;
			ultraGridColumn9.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn9.RowLayoutColumnInfo.ParentGroup1 = ultraGridGroup1;
			ultraGridColumn9.RowLayoutColumnInfo.ParentGroupIndex = 0;
			ultraGridColumn9.RowLayoutColumnInfo.ParentGroupKey = "AboveGroup";
			ultraGridColumn9.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn9.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn9.ForceApplyResources = "Header";
			ultraGridColumn52.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			resources.ApplyResources(ultraGridColumn52.Header, "ultraGridColumn51.Header");
			ultraGridColumn52.Header.VisiblePosition = 11;
			ultraGridColumn52.RowLayoutColumnInfo.OriginX = 6;
			ultraGridColumn52.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn52.RowLayoutColumnInfo.ParentGroup1 = ultraGridGroup1;
			ultraGridColumn52.RowLayoutColumnInfo.ParentGroupIndex = 0;
			ultraGridColumn52.RowLayoutColumnInfo.ParentGroupKey = "AboveGroup";
			ultraGridColumn52.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn52.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn52.ForceApplyResources = "Header";
			ultraGridColumn53.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			resources.ApplyResources(ultraGridColumn53.Header, "ultraGridColumn52.Header");
			ultraGridColumn53.Header.VisiblePosition = 12;
			ultraGridColumn53.RowLayoutColumnInfo.OriginX = 8;
			ultraGridColumn53.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn53.RowLayoutColumnInfo.ParentGroup1 = ultraGridGroup1;
			ultraGridColumn53.RowLayoutColumnInfo.ParentGroupIndex = 0;
			ultraGridColumn53.RowLayoutColumnInfo.ParentGroupKey = "AboveGroup";
			ultraGridColumn53.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn53.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn53.ForceApplyResources = "Header";
			ultraGridColumn54.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			resources.ApplyResources(ultraGridColumn54.Header, "ultraGridColumn53.Header");
			ultraGridColumn54.Header.VisiblePosition = 13;
			ultraGridColumn54.RowLayoutColumnInfo.OriginX = 10;
			ultraGridColumn54.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn54.RowLayoutColumnInfo.ParentGroup1 = ultraGridGroup1;
			ultraGridColumn54.RowLayoutColumnInfo.ParentGroupIndex = 0;
			ultraGridColumn54.RowLayoutColumnInfo.ParentGroupKey = "AboveGroup";
			ultraGridColumn54.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn54.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn54.ForceApplyResources = "Header";
			ultraGridColumn55.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			resources.ApplyResources(ultraGridColumn55.Header, "ultraGridColumn54.Header");
			ultraGridColumn55.Header.VisiblePosition = 14;
			ultraGridColumn55.RowLayoutColumnInfo.OriginX = 12;
			ultraGridColumn55.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn55.RowLayoutColumnInfo.ParentGroup1 = ultraGridGroup1;
			ultraGridColumn55.RowLayoutColumnInfo.ParentGroupIndex = 0;
			ultraGridColumn55.RowLayoutColumnInfo.ParentGroupKey = "AboveGroup";
			ultraGridColumn55.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn55.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn55.ForceApplyResources = "Header";
			ultraGridColumn56.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			resources.ApplyResources(ultraGridColumn56.Header, "ultraGridColumn55.Header");
			ultraGridColumn56.Header.VisiblePosition = 15;
			ultraGridColumn56.RowLayoutColumnInfo.OriginX = 14;
			ultraGridColumn56.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn56.RowLayoutColumnInfo.ParentGroup1 = ultraGridGroup1;
			ultraGridColumn56.RowLayoutColumnInfo.ParentGroupIndex = 0;
			ultraGridColumn56.RowLayoutColumnInfo.ParentGroupKey = "AboveGroup";
			ultraGridColumn56.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn56.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn56.ForceApplyResources = "Header";
			ultraGridColumn57.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			resources.ApplyResources(ultraGridColumn57.Header, "ultraGridColumn56.Header");
			ultraGridColumn57.Header.VisiblePosition = 16;
			ultraGridColumn57.RowLayoutColumnInfo.OriginX = 16;
			ultraGridColumn57.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn57.RowLayoutColumnInfo.ParentGroup1 = ultraGridGroup1;
			ultraGridColumn57.RowLayoutColumnInfo.ParentGroupIndex = 0;
			ultraGridColumn57.RowLayoutColumnInfo.ParentGroupKey = "AboveGroup";
			ultraGridColumn57.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn57.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn57.ForceApplyResources = "Header";
			ultraGridColumn58.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			resources.ApplyResources(ultraGridColumn58.Header, "ultraGridColumn57.Header");
			ultraGridColumn58.Header.VisiblePosition = 17;
			ultraGridColumn58.RowLayoutColumnInfo.OriginX = 18;
			ultraGridColumn58.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn58.RowLayoutColumnInfo.ParentGroup1 = ultraGridGroup1;
			ultraGridColumn58.RowLayoutColumnInfo.ParentGroupIndex = 0;
			ultraGridColumn58.RowLayoutColumnInfo.ParentGroupKey = "AboveGroup";
			ultraGridColumn58.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn58.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn58.ForceApplyResources = "Header";
			ultraGridColumn59.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			resources.ApplyResources(ultraGridColumn59.Header, "ultraGridColumn58.Header");
			ultraGridColumn59.Header.VisiblePosition = 18;
			ultraGridColumn59.RowLayoutColumnInfo.OriginX = 20;
			ultraGridColumn59.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn59.RowLayoutColumnInfo.ParentGroup1 = ultraGridGroup1;
			ultraGridColumn59.RowLayoutColumnInfo.ParentGroupIndex = 0;
			ultraGridColumn59.RowLayoutColumnInfo.ParentGroupKey = "AboveGroup";
			ultraGridColumn59.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn59.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn59.ForceApplyResources = "Header";
			ultraGridColumn60.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			resources.ApplyResources(ultraGridColumn60.Header, "ultraGridColumn59.Header");
			ultraGridColumn60.Header.VisiblePosition = 19;
			ultraGridColumn60.RowLayoutColumnInfo.OriginX = 22;
			ultraGridColumn60.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn60.RowLayoutColumnInfo.ParentGroup1 = ultraGridGroup1;
			ultraGridColumn60.RowLayoutColumnInfo.ParentGroupIndex = 0;
			ultraGridColumn60.RowLayoutColumnInfo.ParentGroupKey = "AboveGroup";
			ultraGridColumn60.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn60.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn60.ForceApplyResources = "Header";
			ultraGridColumn62.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			resources.ApplyResources(ultraGridColumn62.Header, "ultraGridColumn60.Header");
			ultraGridColumn62.Header.VisiblePosition = 20;
			ultraGridColumn62.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.Top;
			ultraGridColumn62.RowLayoutColumnInfo.OriginX = 0;
			ultraGridColumn62.RowLayoutColumnInfo.OriginY = 0;
			ultraGridGroup2.Header.Caption = ((string)(resources.GetObject("resource.Caption1")));
			ultraGridGroup2.Key = "BelowGroup";
			ultraGridGroup2.RowLayoutGroupInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.Top;
			ultraGridGroup2.RowLayoutGroupInfo.LabelSpan = 1;
			ultraGridGroup2.RowLayoutGroupInfo.OriginX = 0;
			ultraGridGroup2.RowLayoutGroupInfo.OriginY = 2;
			ultraGridGroup2.RowLayoutGroupInfo.ParentGroup1 = ultraGridGroup1;
			ultraGridGroup2.RowLayoutGroupInfo.ParentGroupIndex = 0;
			ultraGridGroup2.RowLayoutGroupInfo.ParentGroupKey = "AboveGroup";
			ultraGridGroup2.RowLayoutGroupInfo.SpanX = 24;
			ultraGridGroup2.RowLayoutGroupInfo.SpanY = 2;
			ultraGridColumn62.RowLayoutColumnInfo.ParentGroup1 = ultraGridGroup2;
			ultraGridColumn62.RowLayoutColumnInfo.ParentGroupIndex = 1;
			ultraGridColumn62.RowLayoutColumnInfo.ParentGroupKey = "BelowGroup";
			ultraGridColumn62.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn62.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn62.ForceApplyResources = "Header";
			ultraGridColumn63.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			resources.ApplyResources(ultraGridColumn63.Header, "ultraGridColumn61.Header");
			ultraGridColumn63.Header.VisiblePosition = 21;
			ultraGridColumn63.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.Top;
			ultraGridColumn63.RowLayoutColumnInfo.OriginX = 2;
			ultraGridColumn63.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn63.RowLayoutColumnInfo.ParentGroup1 = ultraGridGroup2;
			ultraGridColumn63.RowLayoutColumnInfo.ParentGroupIndex = 1;
			ultraGridColumn63.RowLayoutColumnInfo.ParentGroupKey = "BelowGroup";
			ultraGridColumn63.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn63.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn63.ForceApplyResources = "Header";
			resources.ApplyResources(ultraGridColumn10.Header, "ultraGridColumn10.Header");
			ultraGridColumn10.Header.VisiblePosition = 33;
			ultraGridColumn10.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.Top;
			ultraGridColumn10.RowLayoutColumnInfo.OriginX = 4;
			ultraGridColumn10.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn10.RowLayoutColumnInfo.ParentGroup1 = ultraGridGroup2;
			ultraGridColumn10.RowLayoutColumnInfo.ParentGroupIndex = 1;
			ultraGridColumn10.RowLayoutColumnInfo.ParentGroupKey = "BelowGroup";
			ultraGridColumn10.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn10.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn10.ForceApplyResources = "Header";
			ultraGridColumn64.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			resources.ApplyResources(ultraGridColumn64.Header, "ultraGridColumn62.Header");
			ultraGridColumn64.Header.VisiblePosition = 22;
			ultraGridColumn64.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.Top;
			ultraGridColumn64.RowLayoutColumnInfo.OriginX = 6;
			ultraGridColumn64.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn64.RowLayoutColumnInfo.ParentGroup1 = ultraGridGroup2;
			ultraGridColumn64.RowLayoutColumnInfo.ParentGroupIndex = 1;
			ultraGridColumn64.RowLayoutColumnInfo.ParentGroupKey = "BelowGroup";
			ultraGridColumn64.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn64.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn64.ForceApplyResources = "Header";
			ultraGridColumn65.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			resources.ApplyResources(ultraGridColumn65.Header, "ultraGridColumn63.Header");
			ultraGridColumn65.Header.VisiblePosition = 23;
			ultraGridColumn65.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.Top;
			ultraGridColumn65.RowLayoutColumnInfo.OriginX = 8;
			ultraGridColumn65.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn65.RowLayoutColumnInfo.ParentGroup1 = ultraGridGroup2;
			ultraGridColumn65.RowLayoutColumnInfo.ParentGroupIndex = 1;
			ultraGridColumn65.RowLayoutColumnInfo.ParentGroupKey = "BelowGroup";
			ultraGridColumn65.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn65.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn65.ForceApplyResources = "Header";
			ultraGridColumn66.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			resources.ApplyResources(ultraGridColumn66.Header, "ultraGridColumn64.Header");
			ultraGridColumn66.Header.VisiblePosition = 24;
			ultraGridColumn66.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.Top;
			ultraGridColumn66.RowLayoutColumnInfo.OriginX = 10;
			ultraGridColumn66.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn66.RowLayoutColumnInfo.ParentGroup1 = ultraGridGroup2;
			ultraGridColumn66.RowLayoutColumnInfo.ParentGroupIndex = 1;
			ultraGridColumn66.RowLayoutColumnInfo.ParentGroupKey = "BelowGroup";
			ultraGridColumn66.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn66.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn66.ForceApplyResources = "Header";
			ultraGridColumn67.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			resources.ApplyResources(ultraGridColumn67.Header, "ultraGridColumn65.Header");
			ultraGridColumn67.Header.VisiblePosition = 25;
			ultraGridColumn67.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.Top;
			ultraGridColumn67.RowLayoutColumnInfo.OriginX = 12;
			ultraGridColumn67.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn67.RowLayoutColumnInfo.ParentGroup1 = ultraGridGroup2;
			ultraGridColumn67.RowLayoutColumnInfo.ParentGroupIndex = 1;
			ultraGridColumn67.RowLayoutColumnInfo.ParentGroupKey = "BelowGroup";
			ultraGridColumn67.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn67.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn67.ForceApplyResources = "Header";
			ultraGridColumn68.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			resources.ApplyResources(ultraGridColumn68.Header, "ultraGridColumn66.Header");
			ultraGridColumn68.Header.VisiblePosition = 26;
			ultraGridColumn68.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.Top;
			ultraGridColumn68.RowLayoutColumnInfo.OriginX = 14;
			ultraGridColumn68.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn68.RowLayoutColumnInfo.ParentGroup1 = ultraGridGroup2;
			ultraGridColumn68.RowLayoutColumnInfo.ParentGroupIndex = 1;
			ultraGridColumn68.RowLayoutColumnInfo.ParentGroupKey = "BelowGroup";
			ultraGridColumn68.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn68.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn68.ForceApplyResources = "Header";
			ultraGridColumn70.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			resources.ApplyResources(ultraGridColumn70.Header, "ultraGridColumn67.Header");
			ultraGridColumn70.Header.VisiblePosition = 27;
			ultraGridColumn70.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.Top;
			ultraGridColumn70.RowLayoutColumnInfo.OriginX = 16;
			ultraGridColumn70.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn70.RowLayoutColumnInfo.ParentGroup1 = ultraGridGroup2;
			ultraGridColumn70.RowLayoutColumnInfo.ParentGroupIndex = 1;
			ultraGridColumn70.RowLayoutColumnInfo.ParentGroupKey = "BelowGroup";
			ultraGridColumn70.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn70.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn70.ForceApplyResources = "Header";
			ultraGridColumn82.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			resources.ApplyResources(ultraGridColumn82.Header, "ultraGridColumn68.Header");
			ultraGridColumn82.Header.VisiblePosition = 28;
			ultraGridColumn82.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.Top;
			ultraGridColumn82.RowLayoutColumnInfo.OriginX = 18;
			ultraGridColumn82.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn82.RowLayoutColumnInfo.ParentGroup1 = ultraGridGroup2;
			ultraGridColumn82.RowLayoutColumnInfo.ParentGroupIndex = 1;
			ultraGridColumn82.RowLayoutColumnInfo.ParentGroupKey = "BelowGroup";
			ultraGridColumn82.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn82.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn82.ForceApplyResources = "Header";
			ultraGridColumn83.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			resources.ApplyResources(ultraGridColumn83.Header, "ultraGridColumn69.Header");
			ultraGridColumn83.Header.VisiblePosition = 29;
			ultraGridColumn83.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.Top;
			ultraGridColumn83.RowLayoutColumnInfo.OriginX = 20;
			ultraGridColumn83.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn83.RowLayoutColumnInfo.ParentGroup1 = ultraGridGroup2;
			ultraGridColumn83.RowLayoutColumnInfo.ParentGroupIndex = 1;
			ultraGridColumn83.RowLayoutColumnInfo.ParentGroupKey = "BelowGroup";
			ultraGridColumn83.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn83.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn83.ForceApplyResources = "Header";
			ultraGridColumn84.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			resources.ApplyResources(ultraGridColumn84.Header, "ultraGridColumn70.Header");
			ultraGridColumn84.Header.VisiblePosition = 30;
			ultraGridColumn84.RowLayoutColumnInfo.LabelPosition = Infragistics.Win.UltraWinGrid.LabelPosition.Top;
			ultraGridColumn84.RowLayoutColumnInfo.OriginX = 22;
			ultraGridColumn84.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn84.RowLayoutColumnInfo.ParentGroup1 = ultraGridGroup2;
			ultraGridColumn84.RowLayoutColumnInfo.ParentGroupIndex = 1;
			ultraGridColumn84.RowLayoutColumnInfo.ParentGroupKey = "BelowGroup";
			ultraGridColumn84.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn84.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn84.ForceApplyResources = "Header";
			ultraGridBand3.Columns.AddRange(new object[] {
            ultraGridColumn31,
            ultraGridColumn41,
            ultraGridColumn42,
            ultraGridColumn43,
            ultraGridColumn44,
            ultraGridColumn45,
            ultraGridColumn46,
            ultraGridColumn47,
            ultraGridColumn48,
            ultraGridColumn49,
            ultraGridColumn50,
            ultraGridColumn51,
            ultraGridColumn9,
            ultraGridColumn52,
            ultraGridColumn53,
            ultraGridColumn54,
            ultraGridColumn55,
            ultraGridColumn56,
            ultraGridColumn57,
            ultraGridColumn58,
            ultraGridColumn59,
            ultraGridColumn60,
            ultraGridColumn62,
            ultraGridColumn63,
            ultraGridColumn10,
            ultraGridColumn64,
            ultraGridColumn65,
            ultraGridColumn66,
            ultraGridColumn67,
            ultraGridColumn68,
            ultraGridColumn70,
            ultraGridColumn82,
            ultraGridColumn83,
            ultraGridColumn84});
			ultraGridBand3.Groups.AddRange(new Infragistics.Win.UltraWinGrid.UltraGridGroup[] {
            ultraGridGroup1,
            ultraGridGroup2});
			appearance23.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
			ultraGridBand3.Override.CellAppearance = appearance23;
			ultraGridBand3.Override.HeaderPlacement = Infragistics.Win.UltraWinGrid.HeaderPlacement.FixedOnTop;
			ultraGridBand3.RowLayoutStyle = Infragistics.Win.UltraWinGrid.RowLayoutStyle.GroupLayout;
			this.mGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
			this.mGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
			this.mGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand3);
			this.mGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.mGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			appearance24.BackColor = System.Drawing.SystemColors.ActiveBorder;
			appearance24.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance24.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance24.BorderColor = System.Drawing.SystemColors.Window;
			this.mGrid.DisplayLayout.GroupByBox.Appearance = appearance24;
			appearance25.ForeColor = System.Drawing.SystemColors.GrayText;
			this.mGrid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance25;
			this.mGrid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.mGrid.DisplayLayout.GroupByBox.Hidden = true;
			appearance26.BackColor = System.Drawing.SystemColors.ControlLightLight;
			appearance26.BackColor2 = System.Drawing.SystemColors.Control;
			appearance26.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance26.ForeColor = System.Drawing.SystemColors.GrayText;
			this.mGrid.DisplayLayout.GroupByBox.PromptAppearance = appearance26;
			this.mGrid.DisplayLayout.MaxBandDepth = 3;
			this.mGrid.DisplayLayout.MaxColScrollRegions = 1;
			this.mGrid.DisplayLayout.MaxRowScrollRegions = 1;
			this.mGrid.DisplayLayout.Override.ActiveAppearancesEnabled = Infragistics.Win.DefaultableBoolean.False;
			appearance27.BackColor = System.Drawing.SystemColors.Window;
			appearance27.ForeColor = System.Drawing.SystemColors.ControlText;
			this.mGrid.DisplayLayout.Override.ActiveCellAppearance = appearance27;
			appearance28.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(205)))), ((int)(((byte)(78)))));
			appearance28.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(246)))), ((int)(((byte)(117)))));
			appearance28.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance28.FontData.Name = ((string)(resources.GetObject("resource.Name")));
			appearance28.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints")));
			appearance28.ForeColor = System.Drawing.Color.Black;
			this.mGrid.DisplayLayout.Override.ActiveCellColumnHeaderAppearance = appearance28;
			appearance29.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(205)))), ((int)(((byte)(78)))));
			appearance29.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(246)))), ((int)(((byte)(117)))));
			appearance29.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			this.mGrid.DisplayLayout.Override.ActiveCellRowSelectorAppearance = appearance29;
			this.mGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			this.mGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.mGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
			appearance30.BackColor = System.Drawing.SystemColors.Window;
			this.mGrid.DisplayLayout.Override.CardAreaAppearance = appearance30;
			appearance31.BorderColor = System.Drawing.Color.Silver;
			appearance31.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			this.mGrid.DisplayLayout.Override.CellAppearance = appearance31;
			this.mGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			this.mGrid.DisplayLayout.Override.CellPadding = 0;
			this.mGrid.DisplayLayout.Override.FilterComparisonStyle = Infragistics.Win.UltraWinGrid.FilterComparisonStyle.MatchAnywhere;
			this.mGrid.DisplayLayout.Override.GroupByColumnsHidden = Infragistics.Win.DefaultableBoolean.True;
			appearance32.BackColor = System.Drawing.SystemColors.Control;
			appearance32.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance32.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			appearance32.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance32.BorderColor = System.Drawing.SystemColors.Window;
			this.mGrid.DisplayLayout.Override.GroupByRowAppearance = appearance32;
			appearance33.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
			appearance33.FontData.Name = ((string)(resources.GetObject("resource.Name1")));
			appearance33.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints1")));
			appearance33.ForeColor = System.Drawing.Color.Black;
			this.mGrid.DisplayLayout.Override.HeaderAppearance = appearance33;
			this.mGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.mGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
			this.mGrid.DisplayLayout.Override.HotTrackHeaderAppearance = appearance28;
			this.mGrid.DisplayLayout.Override.HotTrackRowSelectorAppearance = appearance29;
			appearance34.BackColor = System.Drawing.SystemColors.Window;
			appearance34.BorderColor = System.Drawing.Color.Silver;
			this.mGrid.DisplayLayout.Override.RowAppearance = appearance34;
			this.mGrid.DisplayLayout.Override.RowFilterMode = Infragistics.Win.UltraWinGrid.RowFilterMode.AllRowsInBand;
			appearance35.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
			this.mGrid.DisplayLayout.Override.RowSelectorAppearance = appearance35;
			this.mGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.mGrid.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.AutoFree;
			this.mGrid.DisplayLayout.Override.RowSizingAutoMaxLines = 5;
			this.mGrid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.mGrid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.mGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
			this.mGrid.DisplayLayout.Override.SummaryDisplayArea = Infragistics.Win.UltraWinGrid.SummaryDisplayAreas.InGroupByRows;
			appearance36.BackColor = System.Drawing.SystemColors.ControlLight;
			this.mGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance36;
			appearance37.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
			appearance37.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(165)))), ((int)(((byte)(211)))));
			scrollBarLook1.Appearance = appearance37;
			appearance38.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
			appearance38.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
			appearance38.BackColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(215)))), ((int)(((byte)(255)))));
			scrollBarLook1.ButtonAppearance = appearance38;
			appearance39.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
			appearance39.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
			appearance39.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(165)))), ((int)(((byte)(211)))));
			scrollBarLook1.ThumbAppearance = appearance39;
			appearance40.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(205)))), ((int)(((byte)(255)))));
			appearance40.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(205)))), ((int)(((byte)(255)))));
			scrollBarLook1.TrackAppearance = appearance40;
			scrollBarLook1.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2007;
			this.mGrid.DisplayLayout.ScrollBarLook = scrollBarLook1;
			this.mGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.mGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.mGrid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
			this.mGrid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
			this.mGrid.EnableEventHandlers = false;
			this.mGrid.ExcludeColumns = null;
			this.mGrid.GridAutoResize = false;
			this.mGrid.GridTranslate = true;
			this.mGrid.InchesDisplayStyle = TALLENEX.Shared.Utility.InchDisplayStyle.FractionFormat;
			this.mGrid.Name = "mGrid";
			this.mGrid.BeforeColumnHeaderLocalisation += new TALLENEX.Shared.Controls.BeforeColumnHeaderLocalisationEventHandler(this.Grid_BeforeColumnHeaderLocalisation);
			this.mGrid.AfterRowCollapsed += new Infragistics.Win.UltraWinGrid.RowEventHandler(this.Grid_AfterRowCollapsed);
			this.mGrid.AfterRowExpanded += new Infragistics.Win.UltraWinGrid.RowEventHandler(this.Grid_AfterRowExpanded);
			this.mGrid.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.Grid_AfterSelectChange);
			this.mGrid.BeforeRowFilterChanged += new Infragistics.Win.UltraWinGrid.BeforeRowFilterChangedEventHandler(this.Grid_BeforeRowFilterChanged);
			this.mGrid.AfterRowFilterChanged += new Infragistics.Win.UltraWinGrid.AfterRowFilterChangedEventHandler(this.Grid_AfterRowFilterChanged);
			this.mGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Grid_MouseDown);
			// 
			// Status
			// 
			Status.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
			// 
			// ShopWeld
			// 
			ShopWeld.DataType = typeof(bool);
			// 
			// ElectrodeClassification
			// 
			ElectrodeClassification.DataType = typeof(uint);
			// 
			// NDTInspection
			// 
			NDTInspection.DataType = typeof(uint);
			// 
			// RootFace
			// 
			RootFace.DataType = typeof(double);
			// 
			// RootOpening
			// 
			RootOpening.DataType = typeof(double);
			// 
			// AboveLabel
			// 
			AboveLabel.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
			// 
			// AboveWeldType
			// 
			AboveWeldType.DataType = typeof(uint);
			// 
			// AboveSizeDefinition
			// 
			AboveSizeDefinition.DataType = typeof(uint);
			// 
			// AboveSize
			// 
			AboveSize.DataType = typeof(object);
			// 
			// AboveGrooveAngle
			// 
			AboveGrooveAngle.DataType = typeof(double);
			// 
			// AboveContour
			// 
			AboveContour.DataType = typeof(uint);
			// 
			// AboveEffectiveThroat
			// 
			AboveEffectiveThroat.DataType = typeof(double);
			// 
			// AboveWeldProcess
			// 
			AboveWeldProcess.DataType = typeof(uint);
			// 
			// AboveStitchLength
			// 
			AboveStitchLength.DataType = typeof(double);
			// 
			// AboveStitchPitch
			// 
			AboveStitchPitch.DataType = typeof(double);
			// 
			// AboveStitchOffset
			// 
			AboveStitchOffset.DataType = typeof(double);
			// 
			// AboveLength
			// 
			AboveLength.DataType = typeof(object);
			AboveLength.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
			// 
			// BelowLabel
			// 
			BelowLabel.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
			// 
			// BelowWeldType
			// 
			BelowWeldType.DataType = typeof(uint);
			// 
			// BelowSizeDefinition
			// 
			BelowSizeDefinition.DataType = typeof(uint);
			// 
			// BelowSize
			// 
			BelowSize.DataType = typeof(object);
			// 
			// BelowGrooveAngle
			// 
			BelowGrooveAngle.DataType = typeof(double);
			// 
			// BelowContour
			// 
			BelowContour.DataType = typeof(uint);
			// 
			// BelowEffectiveThroat
			// 
			BelowEffectiveThroat.DataType = typeof(double);
			// 
			// BelowWeldProcess
			// 
			BelowWeldProcess.DataType = typeof(uint);
			// 
			// BelowStitchLength
			// 
			BelowStitchLength.DataType = typeof(double);
			// 
			// BelowStitchPitch
			// 
			BelowStitchPitch.DataType = typeof(double);
			// 
			// BelowStitchOffset
			// 
			BelowStitchOffset.DataType = typeof(double);
			// 
			// BelowLength
			// 
			BelowLength.DataType = typeof(object);
			BelowLength.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
			Weld1.Columns.AddRange(new object[] {
            Status,
            History,
            ReferenceText,
            Standard,
            ShopWeld,
            ElectrodeClassification,
            Finish,
            NDTInspection,
            RootFace,
            RootOpening,
            AboveLabel,
            AboveWeldType,
            AboveSizeDefinition,
            AboveSize,
            AboveGrooveAngle,
            AboveContour,
            AboveEffectiveThroat,
            AboveWeldProcess,
            AboveStitchLength,
            AboveStitchPitch,
            AboveStitchOffset,
            AboveLength,
            BelowLabel,
            BelowWeldType,
            BelowSizeDefinition,
            BelowSize,
            BelowGrooveAngle,
            BelowContour,
            BelowEffectiveThroat,
            BelowWeldProcess,
            BelowStitchLength,
            BelowStitchPitch,
            BelowStitchOffset,
            BelowLength});
			Weld1.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
			Connection1.ChildBands.AddRange(new object[] {
            Weld1});
			// 
			// MainPartMark
			// 
			MainPartMark.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
			// 
			// MainPartProfile
			// 
			MainPartProfile.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
			// 
			// MainPartSectionType
			// 
			MainPartSectionType.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
			// 
			// MainPartLength
			// 
			MainPartLength.DataType = typeof(object);
			MainPartLength.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
			// 
			// MainPartWidth
			// 
			MainPartWidth.DataType = typeof(object);
			MainPartWidth.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
			// 
			// MainPartHeight
			// 
			MainPartHeight.DataType = typeof(object);
			MainPartHeight.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
			// 
			// MainPartWeight
			// 
			MainPartWeight.DataType = typeof(object);
			MainPartWeight.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
			// 
			// SecondaryPartMark
			// 
			SecondaryPartMark.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
			// 
			// SecondaryPartProfile
			// 
			SecondaryPartProfile.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
			// 
			// SecondaryPartSectionType
			// 
			SecondaryPartSectionType.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
			// 
			// SecondaryPartLength
			// 
			SecondaryPartLength.DataType = typeof(object);
			SecondaryPartLength.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
			// 
			// SecondaryPartWidth
			// 
			SecondaryPartWidth.DataType = typeof(object);
			SecondaryPartWidth.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
			// 
			// SecondaryPartHeight
			// 
			SecondaryPartHeight.DataType = typeof(object);
			SecondaryPartHeight.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
			// 
			// SecondaryPartWeight
			// 
			SecondaryPartWeight.DataType = typeof(object);
			SecondaryPartWeight.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
			Connection1.Columns.AddRange(new object[] {
            MainPartMark,
            MainPartProfile,
            MainPartSectionType,
            MainPartLength,
            MainPartWidth,
            MainPartHeight,
            MainPartWeight,
            SecondaryPartMark,
            SecondaryPartProfile,
            SecondaryPartSectionType,
            SecondaryPartLength,
            SecondaryPartWidth,
            SecondaryPartHeight,
            SecondaryPartWeight});
			Connection1.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
			this.mUltraDataSource.Band.ChildBands.AddRange(new object[] {
            Connection1});
			// 
			// Count2
			// 
			Count2.DataType = typeof(int);
			// 
			// Length
			// 
			Length.DataType = typeof(object);
			Length.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
			// 
			// Width
			// 
			Width.DataType = typeof(object);
			Width.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
			// 
			// Height
			// 
			Height.DataType = typeof(object);
			Height.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
			// 
			// Weight
			// 
			Weight.DataType = typeof(object);
			// 
			// ERR_GANTTDEVELOPER_277__Number_Weld_Errors
			// 
			ERR_GANTTDEVELOPER_277__Number_Weld_Errors.DataType = typeof(int);
			ERR_GANTTDEVELOPER_277__Number_Weld_Errors.DefaultValue = 0;
			ERR_GANTTDEVELOPER_277__Number_Weld_Errors.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
			// 
			// SHP_5864_Consistent
			// 
			SHP_5864_Consistent.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
			this.mUltraDataSource.Band.Columns.AddRange(new object[] {
            Mark,
            Count2,
            Length,
            Width,
            Height,
            Weight,
            ERR_GANTTDEVELOPER_277__Number_Weld_Errors,
            SHP_5864_Consistent,
            SHP_5865_Part_Order,
            MainPartSectionType1});
			this.mUltraDataSource.Band.Key = "Assembly";
			this.mUltraDataSource.Band.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
			// 
			// _BaseToolControl_Toolbars_Dock_Area_Left
			// 
			this._BaseToolControl_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._BaseToolControl_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
			this._BaseToolControl_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._BaseToolControl_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this._BaseToolControl_Toolbars_Dock_Area_Left, "_BaseToolControl_Toolbars_Dock_Area_Left");
			this._BaseToolControl_Toolbars_Dock_Area_Left.Name = "_BaseToolControl_Toolbars_Dock_Area_Left";
			this._BaseToolControl_Toolbars_Dock_Area_Left.ToolbarsManager = this.mGridOptionsToolbarsManager;
			// 
			// _BaseToolControl_Toolbars_Dock_Area_Right
			// 
			this._BaseToolControl_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._BaseToolControl_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
			this._BaseToolControl_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._BaseToolControl_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this._BaseToolControl_Toolbars_Dock_Area_Right, "_BaseToolControl_Toolbars_Dock_Area_Right");
			this._BaseToolControl_Toolbars_Dock_Area_Right.Name = "_BaseToolControl_Toolbars_Dock_Area_Right";
			this._BaseToolControl_Toolbars_Dock_Area_Right.ToolbarsManager = this.mGridOptionsToolbarsManager;
			// 
			// _BaseToolControl_Toolbars_Dock_Area_Top
			// 
			this._BaseToolControl_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._BaseToolControl_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
			this._BaseToolControl_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._BaseToolControl_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this._BaseToolControl_Toolbars_Dock_Area_Top, "_BaseToolControl_Toolbars_Dock_Area_Top");
			this._BaseToolControl_Toolbars_Dock_Area_Top.Name = "_BaseToolControl_Toolbars_Dock_Area_Top";
			this._BaseToolControl_Toolbars_Dock_Area_Top.ToolbarsManager = this.mGridOptionsToolbarsManager;
			// 
			// _BaseToolControl_Toolbars_Dock_Area_Bottom
			// 
			this._BaseToolControl_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._BaseToolControl_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
			this._BaseToolControl_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._BaseToolControl_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this._BaseToolControl_Toolbars_Dock_Area_Bottom, "_BaseToolControl_Toolbars_Dock_Area_Bottom");
			this._BaseToolControl_Toolbars_Dock_Area_Bottom.Name = "_BaseToolControl_Toolbars_Dock_Area_Bottom";
			this._BaseToolControl_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.mGridOptionsToolbarsManager;
			// 
			// mImperialControlContainerEditor
			// 
			this.mImperialControlContainerEditor.ContainingControl = this;
			this.mImperialControlContainerEditor.EditingControl = this.mLengthEditControl;
			this.mImperialControlContainerEditor.EditingControlPropertyName = "LengthString";
			this.mImperialControlContainerEditor.Name = "mImperialControlContainerEditor";
			this.mImperialControlContainerEditor.RenderingControl = this.mLengthControl;
			this.mImperialControlContainerEditor.RenderingControlPropertyName = "LengthString";
			// 
			// mLengthEditControl
			// 
			this.mLengthEditControl.BackColor = System.Drawing.Color.Transparent;
			this.mLengthEditControl.InchDisplayStyle = TALLENEX.Shared.Utility.InchDisplayStyle.FractionFormat;
			resources.ApplyResources(this.mLengthEditControl, "mLengthEditControl");
			this.mLengthEditControl.Name = "mLengthEditControl";
			// 
			// mLengthControl
			// 
			this.mLengthControl.BackColor = System.Drawing.Color.Transparent;
			this.mLengthControl.InchDisplayStyle = TALLENEX.Shared.Utility.InchDisplayStyle.FractionFormat;
			this.mLengthControl.LengthString = "";
			resources.ApplyResources(this.mLengthControl, "mLengthControl");
			this.mLengthControl.Name = "mLengthControl";
			// 
			// AssemblyWeldGridControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BoundGrid = this.mGrid;
			this.Controls.Add(this.mLengthEditControl);
			this.Controls.Add(this.mLengthControl);
			this.Controls.Add(this.mGrid);
			this.Controls.Add(this._BaseToolControl_Toolbars_Dock_Area_Left);
			this.Controls.Add(this._BaseToolControl_Toolbars_Dock_Area_Right);
			this.Controls.Add(this._BaseToolControl_Toolbars_Dock_Area_Bottom);
			this.Controls.Add(this._BaseToolControl_Toolbars_Dock_Area_Top);
			this.Name = "AssemblyWeldGridControl";
			this.Controls.SetChildIndex(this._BaseToolControl_Toolbars_Dock_Area_Top, 0);
			this.Controls.SetChildIndex(this._BaseToolControl_Toolbars_Dock_Area_Bottom, 0);
			this.Controls.SetChildIndex(this._BaseToolControl_Toolbars_Dock_Area_Right, 0);
			this.Controls.SetChildIndex(this._BaseToolControl_Toolbars_Dock_Area_Left, 0);
			this.Controls.SetChildIndex(this.mGrid, 0);
			this.Controls.SetChildIndex(this.mLengthControl, 0);
			this.Controls.SetChildIndex(this.mLengthEditControl, 0);
			((System.ComponentModel.ISupportInitialize)(this.mGridOptionsToolbarsManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mUltraDataSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mImperialControlContainerEditor)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
