/*
 * Shows a model's welding in a three-level grid backed by mUltraDataSource: assembly rows,
 * connection rows for each pair of main and secondary part, and weld rows under each connection.
 * The constructor adds the toolbar tools and sets typed column data types. OnLoad restores the
 * saved layout and installs unit-aware editors and filter hooks. PopulateDataSource rebuilds every
 * row from the document's models, and UpdateAssembly rebuilds one assembly's children while
 * keeping expansion and selection. Row Tags link rows back to model data: an Assembly on assembly
 * rows, a two-element part-id array on connection rows and a Weld on weld rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Web;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDataSource;
using TALLENEX.Shared.Utility;
using TALLENEX.Shared.Utility.Commands;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win.SupportDialogs.FilterUIProvider;
using TALLENEX.Applications.StruWalker.Controls.Welding;
using TALLENEX.Shared.StruCad;
using TALLENEX.Shared.Controls;
using TALLENEX.Applications.StruWalker.Controls.Profiles;
using Weld = TALLENEX.Applications.StruWalker.Controls.Welding.Weld;

namespace TALLENEX.Applications.StruWalker.Controls
{
	public partial class AssemblyWeldGridControl : TALLENEX.Shared.Controls.ACGridOptionsControl
	{
		/// <summary>
		/// Source of the document, units and mass units; Reload replaces it, and UpdateUnits does
		/// nothing while it is null.
		/// </summary>
		StruWalkerControl mStruWalkerControl;
		/// <summary>
		/// Subscribed to in the constructor; Reload clears it after repopulating the grid.
		/// </summary>
		CommandManager mCommandManager;
		private TALLENEX.Shared.Controls.ACUltraGrid mGrid;
		private IContainer components;
		public Infragistics.Win.UltraWinDataSource.UltraDataSource mUltraDataSource;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _BaseToolControl_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _BaseToolControl_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _BaseToolControl_Toolbars_Dock_Area_Bottom;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _BaseToolControl_Toolbars_Dock_Area_Top;
		UltraControlContainerEditor mImperialControlContainerEditor;
		TALLENEX.Shared.Controls.ACLengthEditControl mLengthEditControl;
		TALLENEX.Shared.Controls.ACLengthControl mLengthControl;
		/// <summary>
		/// Starts as ISO and is overwritten by the first model's standard when the document has any
		/// model; it seeds the "Welding Standard" combo.
		/// </summary>
		Weld.WeldStandard mWeldStandard = Weld.WeldStandard.ISO;
		Assembly mShowInconsistencyTemplateAssembly;
		Dictionary<Entity, List<Assembly>> mShowInconsistentParts;
		Dictionary<Weld, List<Assembly>> mShowInconsistentWelds;

		/// <summary>
		/// InitializeComponent must run first, because the data source bands typed below and the
		/// grid are created there.
		/// </summary>
		public AssemblyWeldGridControl(StruWalkerControl struwalkerControl, CommandManager commandManager)
		{
			InitializeComponent();

			// Sets the command manager before anything else
			mStruWalkerControl = struwalkerControl;
			mCommandManager = commandManager;

      // OnCommandEvent is also called directly with empty arguments at the end of OnLoad and
      // Reload, so the control's state is synced once even before any command fires.
      mCommandManager.CommandEvent += OnCommandEvent;

			SetToolVisible("SavedFilters", true);

			// Add tools to grid options toolbars
			PopupMenuTool gridDropDown = mGridOptionsToolbarsManager.Tools["GridDropDown"] as PopupMenuTool;
			// AddTool takes a tool key, so these names must match keys in the toolbars manager's
			// tool collection; the same keys are used later to look the tools up.
			gridDropDown.Tools.AddTool("Hide One Part Assemblies");
			gridDropDown.Tools.AddTool("Headers At Top");

			UltraToolbar gridOptions = mGridOptionsToolbarsManager.Toolbars["GridOptions"];

      gridOptions.Tools.AddTool("Welding Standard");
			ComboBoxTool weldingStandard = (ComboBoxTool)mGridOptionsToolbarsManager.Tools["Welding Standard"];
			// The value list maps each WeldStandard enum value to its display text, so the combo's
			// Value is the enum itself and can be assigned mWeldStandard directly.
			ValueList weldingStandardValueList = new ValueList();
			weldingStandardValueList.ValueListItems.Add(Weld.WeldStandard.AISC, "AISC");
			weldingStandardValueList.ValueListItems.Add(Weld.WeldStandard.ISO, "ISO");
			weldingStandard.ValueList = weldingStandardValueList;
			if (struwalkerControl.StruWalkerDocument.Models.Count > 0)
			{
				mWeldStandard = struwalkerControl.StruWalkerDocument.Models.First().WeldStandard;
			}
			weldingStandard.Value = mWeldStandard;
			weldingStandard.ToolValueChanged += StandardCombo_ToolValueChanged;

			// IsFirstInGroup starts a new group at Undo and again at Check, so the toolbar shows
			// three groups: standard, undo/redo, and the checking tools.
			gridOptions.Tools.AddTool("Undo").InstanceProps.IsFirstInGroup = true;
			gridOptions.Tools.AddTool("Redo");

			gridOptions.Tools.AddTool("Check").InstanceProps.IsFirstInGroup = true;
			gridOptions.Tools.AddTool("Fix");
			gridOptions.Tools.AddTool("Batch Update");
			gridOptions.Tools.AddTool("Weld Sizes");
			gridOptions.Tools.AddTool("Calculate Part Order");

			// Other initializations
			if (!DesignMode)
			{
				// Column types are set to Length and Mass here so UpdateUnits can later choose
				// editors by DataType; left as designer types, those columns would get no
				// unit-aware editor.
				UltraDataBand assemblyBand = mUltraDataSource.Band;
				assemblyBand.Columns["Length"].DataType = typeof(Length);
				assemblyBand.Columns["Width"].DataType = typeof(Length);
				assemblyBand.Columns["Height"].DataType = typeof(Length);
				assemblyBand.Columns["Weight"].DataType = typeof(Mass);

				UltraDataBand connectionBand = mUltraDataSource.Band.ChildBands["Connection"];
				connectionBand.Columns["MainPartLength"].DataType = typeof(Length);
				connectionBand.Columns["MainPartWidth"].DataType = typeof(Length);
				connectionBand.Columns["MainPartHeight"].DataType = typeof(Length);
				connectionBand.Columns["MainPartWeight"].DataType = typeof(Mass);
				connectionBand.Columns["SecondaryPartLength"].DataType = typeof(Length);
				connectionBand.Columns["SecondaryPartWidth"].DataType = typeof(Length);
				connectionBand.Columns["SecondaryPartHeight"].DataType = typeof(Length);
				connectionBand.Columns["SecondaryPartWeight"].DataType = typeof(Mass);

				// The weld band is nested under the connection band, which is nested under the
				// assembly band, matching the three row levels built in PopulateAssemblyRows.
				UltraDataBand weldBand = mUltraDataSource.Band.ChildBands["Connection"].ChildBands["Weld"];
				weldBand.Columns["Status"].DataType = typeof(Weld.WeldStatusEnum);
				weldBand.Columns["History"].DataType = typeof(Weld.WeldHistoryEnum);
				weldBand.Columns["ReferenceText"].DataType = typeof(string);
				weldBand.Columns["Standard"].DataType = typeof(string);
				weldBand.Columns["ShopWeld"].DataType = typeof(bool);
				weldBand.Columns["ElectrodeClassification"].DataType = typeof(Weld.WeldElectrodeClassificationEnum);
				weldBand.Columns["Finish"].DataType = typeof(Weld.WeldFinishEnum);
				weldBand.Columns["NDTInspection"].DataType = typeof(Weld.WeldNDTInspectionEnum);
				weldBand.Columns["RootFace"].DataType = typeof(Length);
				weldBand.Columns["RootOpening"].DataType = typeof(Length);
				weldBand.Columns["AboveWeldType"].DataType = typeof(Weld.WeldTypeEnum);
				weldBand.Columns["AboveSizeDefinition"].DataType = typeof(Weld.WeldSizeDefinitionEnum);
				weldBand.Columns["AboveSize"].DataType = typeof(Length);
				weldBand.Columns["AboveGrooveAngle"].DataType = typeof(double);
				weldBand.Columns["AboveContour"].DataType = typeof(Weld.WeldContourEnum);
				weldBand.Columns["AboveEffectiveThroat"].DataType = typeof(Length);
				weldBand.Columns["AboveWeldProcess"].DataType = typeof(Weld.WeldProcessEnum);
				weldBand.Columns["AboveStitchLength"].DataType = typeof(Length);
				weldBand.Columns["AboveStitchPitch"].DataType = typeof(Length);
				weldBand.Columns["AboveStitchOffset"].DataType = typeof(Length);
				weldBand.Columns["AboveLength"].DataType = typeof(Length);
				weldBand.Columns["BelowWeldType"].DataType = typeof(Weld.WeldTypeEnum);
				weldBand.Columns["BelowSizeDefinition"].DataType = typeof(Weld.WeldSizeDefinitionEnum);
				weldBand.Columns["BelowSize"].DataType = typeof(Length);
				weldBand.Columns["BelowGrooveAngle"].DataType = typeof(double);
				weldBand.Columns["BelowContour"].DataType = typeof(Weld.WeldContourEnum);
				weldBand.Columns["BelowEffectiveThroat"].DataType = typeof(Length);
				weldBand.Columns["BelowWeldProcess"].DataType = typeof(Weld.WeldProcessEnum);
				weldBand.Columns["BelowStitchLength"].DataType = typeof(Length);
				weldBand.Columns["BelowStitchPitch"].DataType = typeof(Length);
				weldBand.Columns["BelowStitchOffset"].DataType = typeof(Length);
				weldBand.Columns["BelowLength"].DataType = typeof(Length);
			}
		}

		/// <summary>
		/// Loads the layout before UpdateUnits, so the unit editors are applied to the columns of
		/// the restored layout and not replaced by it.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			if (!DesignMode)
			{
				LoadGridLayout();
				UpdateUnits();
				// UpdateUnits runs again on every units change, because the editors it builds
				// capture the unit settings at the time they are created.
				mStruWalkerControl.UnitsChanged += (object x, EventArgs y) => UpdateUnits();

				UltraGridFilterUIProvider filter = mGrid.DisplayLayout.Override.FilterUIProvider as UltraGridFilterUIProvider;
				if (filter != null)
				{
					filter.AfterMenuPopulate += FilterProvider_AfterMenuPopulate;
					filter.ButtonToolClick += FilterProvider_ButtonToolClick;
				}
				mGrid.BeforeRowFilterDropDown += Grid_BeforeRowFilterDropDown;
				foreach (UltraGridBand band in mGrid.DisplayLayout.Bands)
				{
					foreach (UltraGridColumn column in band.Columns)
					{
						// Filters on every column compare the displayed cell text, so formatted
						// Length and Mass values are matched as the user sees them.
						column.FilterComparisonStyle = FilterComparisonStyle.Text;
					}
				}
			}

			OnCommandEvent(this, EventArgs.Empty);
		}

		/// <summary>
		/// Swaps in a new StruWalkerControl, rebuilds all rows from its document, then clears
		/// mCommandManager before syncing state through OnCommandEvent.
		/// </summary>
		public void Reload (StruWalkerControl struwalkerControl)
		{
			mStruWalkerControl = struwalkerControl;

			PopulateDataSource();

			mCommandManager.Clear();
			OnCommandEvent(this, EventArgs.Empty);
		}

		public void SaveGridLayout()
		{
			// The same file name is used by LoadGridLayout, so the layout saved here is the one
			// restored on the next load.
			base.SaveGridLayout("AssemblyWeldingGrid.dat");
		}

		void LoadGridLayout()
		{
			base.LoadGridLayout ("AssemblyWeldingGrid.dat");

			// Sets the headers at top button to match the value in the loaded grid layout file
			StateButtonTool headersAtTop = (StateButtonTool)mGridOptionsToolbarsManager.Tools["Headers At Top"];
			// Keeps the "Headers At Top" button consistent with the restored layout by reading the
			// first band's header placement.
			headersAtTop.Checked = mGrid.DisplayLayout.Bands[0].Override.HeaderPlacement == HeaderPlacement.FixedOnTop;

			HideChildBandHeaders();
		}

		void UpdateUnits()
		{
			if (mStruWalkerControl != null)
			{
				mGrid.Units = mStruWalkerControl.Units;
				mGrid.ImperialPrecision = mStruWalkerControl.ImperialPrecision;
				mGrid.UnitsOfMass = mStruWalkerControl.UnitsOfMass;

				foreach (UltraGridBand band in mGrid.DisplayLayout.Bands)
				{
					foreach (UltraGridColumn column in band.Columns)
					{
            // A new editor and data filter is created for each Length column, formatting with the
            // current culture and "#0.00"; the Mass filter takes the grid's mass units by value,
            // so both must be rebuilt whenever units change.
            if (column.DataType == typeof(Length))
            {
              column.Editor = new EditorWithText();
              column.Editor.DataFilter = new LengthEditorDataFilter(mGrid, NumberFormatInfo.CurrentInfo, "#0.00");
            }
						else if (column.DataType == typeof(Mass))
						{
							column.Editor = new EditorWithText();
							column.Editor.DataFilter = new MassEditorDataFilter(mGrid.UnitsOfMass);
						}
						else if (column.DataType == typeof(Weld.WeldStatusEnum))
						{
							// Status cells use a combo editor with WeldStatusDataFilter, and the
							// column's value list is cleared.
							column.Editor = new EditorWithCombo();
							column.Editor.DataFilter = new WeldStatusDataFilter();
							column.ValueList = null;
						}
					}
				}
			}
		}

		/// <summary>
		/// Fills one assembly row with its connection and weld children and sets its summary cells;
		/// callers must have cleared or just created the row's connection children, or connection
		/// rows are duplicated.
		/// </summary>
		void PopulateAssemblyRows(AssemblyWelding assemblyWelding, UltraDataRow assemblyRow)
		{
			// Set the tag for easy access to the connected data object
			Assembly assembly = assemblyWelding.CurrentAssembly;
			assemblyRow.Tag = assembly;

			// Insert connections
			int errors = 0;
			// Welds are grouped by the ordered pair of part ids; for welds A-B, A-B and A-C this
			// yields two connection rows, the first holding two weld rows, while B-A would get its
			// own row.
			foreach (Entity entity in assembly.Entities)
			{
				if (entity.Type == Entity.ElementType.WELD)
				{
					Weld weld = entity as Weld;
					string mainPart = assemblyWelding.GetPartId(weld.MainPart);
					string secondaryPart = assemblyWelding.GetPartId(weld.SecondaryPart);
					UltraDataRow connectionRow = null;
					foreach (UltraDataRow childRow in assemblyRow.GetChildRows("Connection"))
					{
						// Connection Tags are set in InsertConnectionRow: element 0 is the main
						// part id and element 1 the secondary part id.
						string[] ids = childRow.Tag as string[];
						if ((ids[0] == mainPart) && (ids[1] == secondaryPart))
						{
							connectionRow = childRow;
							break;
						}
					}

					// Create a new connection if the correct one doesn't exist yet
					if (connectionRow == null)
					{
						connectionRow = InsertConnectionRow(assemblyWelding, weld.MainPart, weld.SecondaryPart, assemblyRow);
					}

					// Insert welds under connections
					UltraDataRow weldRow = connectionRow.GetChildRows("Weld").Add(AssemblyWelding.GetWeldValues(weld));
					weldRow.Tag = weld;

					// Count errors associated with the weld
					if (weld.Status != Weld.WeldStatusEnum.OK)
					{
						errors += weld.ErrorCount;
					}
				}
			}

			// Removes the parts that are already welded from the template assembly parts
			List<Entity> templateAssemblyParts = assemblyWelding.GetTemplateAssemblyParts();
			foreach (Entity entity in assembly.Entities)
			{
				if (entity.Type == Entity.ElementType.WELD)
				{
					Weld weld = entity as Weld;
					templateAssemblyParts.Remove(weld.MainPart);
					templateAssemblyParts.Remove(weld.SecondaryPart);
				}
			}

			// Insert connections for parts not connected to the main part. These also fall in the category of missing welds.
			Entity mainPartForTemplate = assemblyWelding.GetMainPart(assembly);
			// The main part is taken out so it is not given a connection to itself.
			templateAssemblyParts.Remove(mainPartForTemplate);
			foreach (Entity templatePart in templateAssemblyParts)
			{
				InsertConnectionRow(assemblyWelding, mainPartForTemplate, templatePart, assemblyRow);
			}

			assemblyRow.SetCellValue("MainPartSectionType", assemblyWelding.GetPartSectionType(assemblyWelding.GetMainPart(assemblyWelding.CurrentAssembly)));

			// Sets the error count
			assemblyRow.SetCellValue("NumberWeldErrors", errors);

			// Sets the consistency
			AssemblyInstance.ConsistencyEnum consistency = assemblyWelding.CheckAssemblyConsistency();
			// CONSISTENT leaves the cell empty; the two inconsistent values show their brief
			// captions, and any other value leaves the cell untouched.
			if (consistency == AssemblyInstance.ConsistencyEnum.CONSISTENT)
			{
				assemblyRow.SetCellValue("Consistent", null);
			}
			else if (consistency == AssemblyInstance.ConsistencyEnum.INCONSISTENT_WELDS)
			{
				assemblyRow.SetCellValue("Consistent", StruCadSystemStrings.InconsistentWeldingBriefCaption);
			}
			else if (consistency == AssemblyInstance.ConsistencyEnum.INCONSISTENT_PARTS)
			{
				assemblyRow.SetCellValue("Consistent", StruCadSystemStrings.InconsistentPartsBriefCaption);
			}

			// Sees if the part order for this assembly is valid
			PartOrder assemblyPartOrder = new PartOrder();
			assemblyRow.SetCellValue("Part Order", assemblyPartOrder.GetPartOrderStatus(assemblyWelding));

			// Update the filters so the rows have the correct style
			mGrid.DisplayLayout.RefreshFilters();
		}

		/// <summary>
		/// The value order must match the connection band's column order: mark, profile, section
		/// type, length, width, height and weight, first for the main part and then for the
		/// secondary part.
		/// </summary>
		UltraDataRow InsertConnectionRow(AssemblyWelding assemblyWelding, Entity mainPart, Entity secondaryPart, UltraDataRow assemblyRow)
		{
			Profile mainPartProfile = TALLENEX.Applications.StruWalker.Controls.Profiles.Profile.GetEntityProfile(mainPart);
			Profile secondaryPartProfile = TALLENEX.Applications.StruWalker.Controls.Profiles.Profile.GetEntityProfile(secondaryPart);
			object[] connectionValues = new object[] {
				assemblyWelding.GetPartMark(mainPart),
				assemblyWelding.GetPartProfile(mainPart),
				assemblyWelding.GetPartSectionType(mainPart),
				assemblyWelding.GetPartLength(mainPart),
				assemblyWelding.GetPartWidth(mainPart),
				assemblyWelding.GetPartHeight(mainPart),
				assemblyWelding.GetPartWeight(mainPart),
				assemblyWelding.GetPartMark(secondaryPart),
				assemblyWelding.GetPartProfile(secondaryPart),
				assemblyWelding.GetPartSectionType(secondaryPart),
				assemblyWelding.GetPartLength(secondaryPart),
				assemblyWelding.GetPartWidth(secondaryPart),
				assemblyWelding.GetPartHeight(secondaryPart),
				assemblyWelding.GetPartWeight(secondaryPart)
			};
			UltraDataRow connectionRow = assemblyRow.GetChildRows("Connection").Add(connectionValues);
			// The id pair Tag is what PopulateAssemblyRows and SetChildRowInfo match connections
			// by.
			connectionRow.Tag = new string[] { assemblyWelding.GetPartId(mainPart), assemblyWelding.GetPartId(secondaryPart) };

			return connectionRow;
		}

		// Returns the grid row corresponding to the passed in data row from the passed in band
		UltraGridRow FindGridRow(UltraDataRow dataRow, UltraGridBand band)
		{
			// Matches by reference between the grid row's ListObject and the data row; returns
			// null when no row of that band is bound to it.
			foreach (UltraGridRow row in mGrid.DisplayLayout.Rows.GetRowEnumerator(GridRowType.DataRow, band, null))
			{
				if (row.ListObject == dataRow)
				{
					return row;
				}
			}

			return null;
		}

		// Saves the expand and select state of the child rows
		void GetChildRowInfo(UltraGridRow assemblyGridRow, List<string[]> expandedConnections, List<string[]> selectedConnections, List<Weld> selectedWelds)
		{
			// Walks the connection rows through first-child and next-sibling links; the weld rows
			// below are walked the same way.
			for (UltraGridRow connectionRow = assemblyGridRow.GetChild(ChildRow.First); connectionRow != null; connectionRow = connectionRow.GetSibling(SiblingRow.Next))
			{
				UltraDataRow connectionDataRow = connectionRow.ListObject as UltraDataRow;

				// Expanded?
				if (connectionRow.IsExpanded)
				{
					// Id pairs are stored instead of rows because UpdateAssembly destroys the
					// connection rows before rebuilding them.
					expandedConnections.Add(connectionDataRow.Tag as string[]);
				}

				// Is the connection row selected?
				if (connectionRow.Selected)
				{
					selectedConnections.Add(connectionDataRow.Tag as string[]);
				}

				// Are any of the child welds selected?
				for (UltraGridRow weldRow = connectionRow.GetChild(ChildRow.First); weldRow != null; weldRow = weldRow.GetSibling(SiblingRow.Next))
				{
					if (weldRow.Selected)
					{
						UltraDataRow weldDataRow = weldRow.ListObject as UltraDataRow;
						selectedWelds.Add(weldDataRow.Tag as Weld);
					}
				}
			}
		}

		/// <summary>
		/// Reapplies the saved state to rebuilt rows: connections match on both ids of their Tag,
		/// and welds match through List.Contains on the Weld tag, so a weld stays selected only if
		/// the rebuilt row is tagged with an equal Weld object.
		/// </summary>
		void SetChildRowInfo(UltraGridRow assemblyGridRow, List<string[]> expandedConnections, List<string[]> selectedConnections, List<Weld> selectedWelds)
		{
			for (UltraGridRow connectionRow = assemblyGridRow.GetChild(ChildRow.First); connectionRow != null; connectionRow = connectionRow.GetSibling(SiblingRow.Next))
			{
				// Expanded?
				string[] ids = (connectionRow.ListObject as UltraDataRow).Tag as string[];
				foreach (string[] expandedConnectionIds in expandedConnections)
				{
					if ((ids[0] == expandedConnectionIds[0]) && (ids[1] == expandedConnectionIds[1]))
					{
						connectionRow.Expanded = true;
						break;
					}
				}

				// Is the connection row selected?
				foreach (string[] selectedConnectionIds in selectedConnections)
				{
					if ((ids[0] == selectedConnectionIds[0]) && (ids[1] == selectedConnectionIds[1]))
					{
						connectionRow.Selected = true;
						break;
					}
				}

				// Are any of the child welds selected?
				for (UltraGridRow weldRow = connectionRow.GetChild(ChildRow.First); weldRow != null; weldRow = weldRow.GetSibling(SiblingRow.Next))
				{
					UltraDataRow weldDataRow = weldRow.ListObject as UltraDataRow;
					if (selectedWelds.Contains(weldDataRow.Tag as Weld))
					{
						weldRow.Selected = true;
					}
				}
			}
		}

		// Updates the assemblies for the given list of instances
		public void UpdateAssemblies(IEnumerable<Assembly> assemblies)
		{
			// Painting is suspended for the batch, and each UpdateAssembly call passes false, so
			// HideFilteredParentRows runs once at the end rather than once per assembly.
			BoundGrid.BeginUpdate();
			// Update each assembly
			foreach (Assembly instance in assemblies)
			{
				AssemblyWelding assemblyWelding = new AssemblyWelding(instance);
				UpdateAssembly(assemblyWelding, false);
			}

			HideFilteredParentRows();
			BoundGrid.EndUpdate(true);
		}

		// Updates the given assembly welding's corresponding UI in our grid, assumes it exists already
		public void UpdateAssembly(AssemblyWelding assemblyWelding, bool hideFilteredParents)
		{
			// Find the assemmbly row, note that assuming tags is correct since we only observe TALLENEX.Welding objects
			UltraDataRow assemblyDataRow = null;
			// The grid holds one row per assembly mark, tagged with whichever instance was seen
			// first, so the row is found through the welding's full instance list; the loop does
			// not break, so the last match wins.
			foreach (UltraDataRow row in mUltraDataSource.Rows)
			{
				if (assemblyWelding.AllInstances.Contains(row.Tag as Assembly))
				{
					assemblyDataRow = row;
				}
			}

			// If we found the assembly, then update it
			if (assemblyDataRow != null)
			{
				// Saves info about child rows before deleting
				UltraGridRow assemblyGridRow = FindGridRow(assemblyDataRow, mGrid.DisplayLayout.Bands["Assembly"]);
				List<string[]> expandedConnections = new List<string[]>();
				List<string[]> selectedConnections = new List<string[]>();
				List<Weld> selectedWelds = new List<Weld>();
				GetChildRowInfo(assemblyGridRow, expandedConnections, selectedConnections, selectedWelds);

				// Removes original connections
				assemblyDataRow.GetChildRows("Connection").Clear();

				// Reloads the connections
				PopulateAssemblyRows(assemblyWelding, assemblyDataRow);

				// Sets the caches for child rows based on the ones that were saved to a list
				SetChildRowInfo(assemblyGridRow, expandedConnections, selectedConnections, selectedWelds);

				// Optionally hide parents with no children
				if (hideFilteredParents)
				{ 
					HideFilteredParentRows();
				}
			}
		}

		// Populates the data source with assemblies and their child objects
		public void PopulateDataSource()
		{
			// The Status editor is reset here as well, because population can run before
			// UpdateUnits has set it.
			UltraGridColumn statusColumn = mGrid.DisplayLayout.Bands["Weld"].Columns["Status"];
			statusColumn.Editor = new EditorWithCombo();
			statusColumn.Editor.DataFilter = new WeldStatusDataFilter();

			// Populates the grid
			Dictionary<string, Assembly> instanceMarks = new Dictionary<string, Assembly>();
			mUltraDataSource.Rows.Clear();
			foreach (StruWalkerModel model in mStruWalkerControl.StruWalkerDocument.Models)
			{
				// These are the assembly rows
				foreach (Assembly instance in model.Assemblies)
				{
					AssemblyWelding assemblyWelding = new AssemblyWelding(instance);
					if (assemblyWelding.AssemblyMark != null)
					{
						if (!instanceMarks.ContainsKey(assemblyWelding.AssemblyMark))
						{
							Assembly assembly = assemblyWelding.CurrentAssembly;
							object[] assemblyValues = new object[]{
								assemblyWelding.AssemblyMark,
								assemblyWelding.AssemblyCount,
								assemblyWelding.AssemblyLength,
								assemblyWelding.AssemblyWidth,
								assemblyWelding.AssemblyHeight,
								assemblyWelding.AssemblyWeight
							};

							instanceMarks.Add(assemblyWelding.AssemblyMark, assembly);
							UltraDataRow assemblyRow = mUltraDataSource.Rows.Add(assemblyValues);
							assemblyRow.Tag = assembly;

							PopulateAssemblyRows(assemblyWelding, assemblyRow);
						}
					}
				}
			}

			// Applies the hide one part assemblies button state
			StateButtonTool hideOnePartAssemblies = (StateButtonTool)mGridOptionsToolbarsManager.Tools["Hide One Part Assemblies"];
			// Applied after all rows exist, because the check depends on each assembly row's child
			// rows.
			HideOnePartAssemblies(hideOnePartAssemblies.Checked);

			// Hide parents with no children
			HideFilteredParentRows();
		}

		/// <summary>
		/// Hides, or shows again when hidden is false, each assembly row whose only child band has
		/// no rows, meaning it has neither welds nor missing connections.
		/// </summary>
		void HideOnePartAssemblies(bool hidden)
		{
			foreach (UltraGridRow assemblyRow in mGrid.Rows)
			{
				if ((assemblyRow.ChildBands.Count == 1) && (assemblyRow.ChildBands[0].Rows.Count == 0))
				{
					assemblyRow.Hidden = hidden;
				}
			}
		}

		Assembly GetActiveAssembly()
		{
			if (mGrid.ActiveCell != null)
			{
				UltraGridRow gridRow = null;
				// Climbs from the active cell to its assembly-level row: one level up from a
				// connection and two from a weld; an unknown band key leaves gridRow null.
				switch (mGrid.ActiveCell.Band.Key)
				{
					case "Assembly":
						gridRow = mGrid.ActiveCell.Row;
						break;
					case "Connection":
						gridRow = mGrid.ActiveCell.Row.ParentRow;
						break;
					case "Weld":
						gridRow = mGrid.ActiveCell.Row.ParentRow.ParentRow;
						break;
				}
				if (gridRow != null)
				{
					UltraDataRow row = gridRow.ListObject as UltraDataRow;
					return row.Tag as Assembly;
				}
			}

			// Returned when there is no active cell or its band is not one of the three known
			// keys.
			return null;
		}
	}
}
