/*
 * Shows the attributes of every entity and assembly in the open models as a grid, and keeps the
 * grid and the document in step both ways. PopulateGrid builds an UltraDataSource, with one column
 * per unique attribute and one row per entity or assembly, either as a flat list filtered by the
 * view selection or as a parent and child hierarchy; each row and column holds a WeakReference to
 * the object it shows. Selecting rows selects entities in the document and redraws the 3D view,
 * and a document selection change hides every row that is not selected. Edited cells are written
 * back to entities and assemblies when a row ends its edit. Header "Fn" buttons run a formula over
 * all rows. Grid layouts are saved to and loaded from files named after the shown columns or the
 * first model.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using TALLENEX.Applications.StruWalker.Forms;
using TALLENEX.Shared.Controls;
using TALLENEX.Shared.StruCad;
using TALLENEX.Shared.Utility;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.CalcEngine;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinCalcManager;
using Infragistics.Win.UltraWinCalcManager.FormulaBuilder;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.UltraWinToolbars;

namespace TALLENEX.Applications.StruWalker.Controls;

/// <summary>
/// The control is also its grid's creation filter, so that it can add a formula button to the
/// headers of editable columns.
/// </summary>
public class ModelDataControl : ACGridOptionsControl, IUIElementCreationFilter
{
    /// <summary>
    /// Set while one side of the selection sync is writing to the other, so the event this raises
    /// does not write back again: ShowHideGridRowsBasedOnSelection fills the grid's selection, and
    /// UltraGrid_AfterSelectChange sets entity selection.
    /// </summary>
    private bool mSelectionChanging;
    /// <summary>
    /// Starts with the two attachment keys. PopulateBandColumns and the apply handler of the column
    /// editing dialog also add grid column keys such as "0" or "3" to it, so it holds both
    /// attribute keys or names and column ordinals. GridDataSource_RowEndEdit checks column keys
    /// against this set.
    /// </summary>
    private readonly HashSet<string> mEditableAttributeKeys = new HashSet<string> { "FileAttachments", "LinkAttachments" };

    /// <summary>
    /// Maps each attribute definition to the key of its column. It exists only while PopulateGrid
    /// runs and is set back to null at its end, so PopulateGridRows and PopulateBandColumns can use
    /// it only from there.
    /// </summary>
    private Dictionary<AttributeDefinition, string> mAttributeColumnMap;

    /// <summary>
    /// Maps each entity to its direct child entities, for the hierarchical view. It is built in
    /// PopulateGrid and cleared once the rows exist.
    /// </summary>
    private Dictionary<Entity, List<Entity>> mChildEntitiesMap;

    /// <summary>
    /// Maps each assembly to its direct child assemblies. It is built only in the hierarchical view
    /// and read while child rows are added.
    /// </summary>
    private Dictionary<Assembly, List<Assembly>> mChildAssembliesMap;

    /// <summary>
    /// Flat shows one row per object, filtered by CurrentGridViewSelection. Hierarchical nests
    /// children under their parents and ignores that filter.
    /// </summary>
    private GridViewMode mGridViewMode;

    private StruWalkerControl mStruWalkerControl;

    private GridViewSelection currentGridViewSelection;

    /// <summary>
    /// Key of the last column that left edit mode or had a formula applied.
    /// GridDataSource_RowEndEdit uses it to update just that column, then clears it.
    /// </summary>
    private string mEditedColumnKey;

    private bool mFullScreen;

    private Form mFullScreenForm;

    /// <summary>
    /// Parent to restore when the control leaves its full screen form.
    /// </summary>
    private Control mPreviousParent;

    private IContainer components;

    private ACUltraGrid mUltraGrid;

    private FileAttributeControl mFileAttributeControl;

    private LinkAttributeControl mLinkAttributeControl;

    private ACUltraTextBox mFileAttributeTextBox;

    private ACUltraTextBox mLinkAttributeTextBox;

    private UltraExpandableGroupBox ultraExpandableGroupBox1;

    private UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;

    private UltraControlContainerEditor mImperialControlContainerEditor;

    private ACLengthEditControl mLengthEditControl;

    private ACLengthControl mLengthControl;

    private UltraCalcManager ultraCalcManager1;

    /// <summary>
    /// Finds the hosting main form by checking, in this order, the parent form, the parent form's
    /// owner, and the owner of a floating window container. If none of them implements the
    /// interface, an exception is thrown.
    /// </summary>
    protected IStruWalkerFormInterface StruWalkerForm
    {
        get
        {
            if (base.ParentForm is IStruWalkerFormInterface mainForm)
            {
                return mainForm;
            }
            if (base.ParentForm.Owner is IStruWalkerFormInterface ownerMainForm)
            {
                return ownerMainForm;
            }
            if (base.ParentForm is FloatingWindowContainer floatingWindowContainer && floatingWindowContainer.Owner is IStruWalkerFormInterface containerOwnerMainForm)
            {
                return containerOwnerMainForm;
            }
            throw new Exception("Cannot find the main StruWalker form, where has it gone?");
        }
    }

    /// <summary>
    /// Changing units reassigns the column editors, because Length columns get the imperial
    /// container editor only while the grid units are imperial.
    /// </summary>
    public UnitsOfMeasurement GridUnits
    {
        set
        {
            mUltraGrid.Units = value;
            SetEditorControls();
        }
    }

    public UnitsOfMass GridUnitsOfMass
    {
        set
        {
            mUltraGrid.UnitsOfMass = value;
        }
    }

    public UnitsOfArea GridUnitsOfArea
    {
        set
        {
            mUltraGrid.UnitsOfArea = value;
        }
    }

    public int ImperialPrecision
    {
        set
        {
            mUltraGrid.ImperialPrecision = value;
        }
    }

    /// <summary>
    /// The grid itself supplies the units, so callers see the same units the grid formats with.
    /// </summary>
    public IUnitsProvider UnitsProvider => mUltraGrid;

    /// <summary>
    /// Chooses which objects the flat view shows. GetAllEntities and GetAllAssemblies read it.
    /// </summary>
    private GridViewSelection CurrentGridViewSelection
    {
        get
        {
            return currentGridViewSelection;
        }
        set
        {
            currentGridViewSelection = value;
        }
    }

    /// <summary>
    /// Only records the state. SetFullScreen does the reparenting.
    /// </summary>
    public bool FullScreen
    {
        get
        {
            return mFullScreen;
        }
        set
        {
            mFullScreen = value;
        }
    }

    /// <summary>
    /// The localisation handlers are hooked here, before OnLoad, so captions made by
    /// LocaliseColumnHeader always go through UltraGrid_AfterColumnHeaderLocalisation.
    /// </summary>
    public ModelDataControl()
    {
        InitializeComponent();
        AddGridOptionsTool();
        mUltraGrid.BeforeColumnHeaderLocalisation += UltraGrid_BeforeColumnHeaderLocalisation;
        mUltraGrid.AfterColumnHeaderLocalisation += UltraGrid_AfterColumnHeaderLocalisation;
    }

    /// <summary>
    /// Runtime wiring happens only outside the designer, after the document control is found,
    /// because the handlers hooked here read mStruWalkerControl.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        if (!base.DesignMode)
        {
            if (mStruWalkerControl == null)
            {
                SetStruWalkerControl();
            }
            // The selection and edit-mode handlers are hooked here rather than in
            // InitializeComponent, so they never run in design mode.
            mUltraGrid.AfterSelectChange += UltraGrid_AfterSelectChange;
            mUltraGrid.BeforeEnterEditMode += UltraGrid_BeforeEnterEditMode;
            mUltraGrid.AfterEnterEditMode += UltraGrid_AfterEnterEditMode;
            mUltraGrid.BeforeExitEditMode += UltraGrid_BeforeExitEditMode;
            mGridOptionsToolbarsManager.Tools["View"].BeforeToolDropdown += ModelDataControl_BeforeToolDropdown;
            mUltraGrid.AfterExitEditMode += UltraGrid_AfterExitEditMode;
            // Maps the Return key to a grid action. The mapping applies only in the required grid
            // state and when no Shift, Ctrl or Alt key is held.
            GridKeyActionMapping keyActionMapping = new GridKeyActionMapping(Keys.Return, (UltraGridAction)44, 0, (UltraGridState)16, SpecialKeys.All, 0);
            mUltraGrid.KeyActionMappings.Add(keyActionMapping);
            keyActionMapping = new GridKeyActionMapping(Keys.Return, (UltraGridAction)44, 0, (UltraGridState)16, SpecialKeys.All, 0);
            mUltraGrid.KeyActionMappings.Add(keyActionMapping);
            // Makes the control the grid's creation filter, so AfterCreateChildElements can add
            // the header formula buttons.
            mUltraGrid.CreationFilter = this;
            // Fills the calculation manager with one named reference per attribute, so formulas
            // can name attributes.
            AddVariablesToCalcBuilder();
        }
    }

    /// <summary>
    /// The models of the current document. An empty sequence makes PopulateGrid clear the grid.
    /// </summary>
    protected IEnumerable<StruWalkerModel> GetAllModels()
    {
        return mStruWalkerControl.StruWalkerDocument.Models.AsEnumerable();
    }

    /// <summary>
    /// In the flat view, entities are returned only for the All and Entities selections. For
    /// example, Flat with TopAssemblies gives no entities, so only top assemblies are listed. The
    /// hierarchical view always returns every entity.
    /// </summary>
    protected IEnumerable<Entity> GetAllEntities()
    {
        IEnumerable<Entity> result = Enumerable.Empty<Entity>();
        if (mGridViewMode == GridViewMode.Flat)
        {
            if (CurrentGridViewSelection == GridViewSelection.All || CurrentGridViewSelection == GridViewSelection.Entities)
            {
                result = mStruWalkerControl.StruWalkerDocument.Models.SelectMany((StruWalkerModel model) => model.Entities);
            }
        }
        else
        {
            result = mStruWalkerControl.StruWalkerDocument.Models.SelectMany((StruWalkerModel model) => model.Entities);
        }
        return result;
    }

    /// <summary>
    /// In the flat view, TopAssemblies keeps assemblies with no parent, SubAssemblies keeps those
    /// that have one, All and Assemblies keep all of them, and Entities keeps none. The
    /// hierarchical view returns every assembly, and PopulateGrid then picks the roots.
    /// </summary>
    protected IEnumerable<Assembly> GetAllAssemblies()
    {
        IEnumerable<Assembly> result = Enumerable.Empty<Assembly>();
        IEnumerable<Assembly> allAssemblies = mStruWalkerControl.StruWalkerDocument.Models.SelectMany((StruWalkerModel model) => model.Assemblies);
        if (mGridViewMode == GridViewMode.Flat)
        {
            if (CurrentGridViewSelection == GridViewSelection.All || CurrentGridViewSelection == GridViewSelection.Assemblies)
            {
                result = allAssemblies;
            }
            else if (CurrentGridViewSelection == GridViewSelection.TopAssemblies)
            {
                result = from x in allAssemblies
                         where x.ParentAssembly == null
                         select x;
            }
            else if (CurrentGridViewSelection == GridViewSelection.SubAssemblies)
            {
                result = from x in allAssemblies
                         where x.ParentAssembly != null
                         select x;
            }
        }
        else
        {
            result = allAssemblies;
        }
        return result;
    }

    /// <summary>
    /// Unlike GetAllUniqueAttributes, this keeps duplicates when several models define the same
    /// attribute.
    /// </summary>
    protected IEnumerable<AttributeDefinition> GetAllAttributes()
    {
        return mStruWalkerControl.StruWalkerDocument.Models.SelectMany((StruWalkerModel model) => model.AttributeDefinitions);
    }

    /// <summary>
    /// Removes duplicates with AttributeEqualityComparer. PopulateGrid keys its column map with the
    /// same comparer, so attributes it treats as equal share one column even when they come from
    /// different models.
    /// </summary>
    protected IEnumerable<AttributeDefinition> GetAllUniqueAttributes()
    {
        return mStruWalkerControl.StruWalkerDocument.Models.SelectMany((StruWalkerModel model) => model.AttributeDefinitions).Distinct(new AttributeEqualityComparer());
    }

    /// <summary>
    /// Rebuilding the grid recreates every column, so the editors are set again afterwards. Without
    /// that, file, link and imperial length columns would show plain editors.
    /// </summary>
    public void RefreshGrid()
    {
        IEnumerable<StruWalkerModel> models = GetAllModels();
        PopulateGrid(models);
        SetEditorControls();
    }

    /// <summary>
    /// Hides every row whose object is not selected in the document, then selects the rows that
    /// stay visible. The re-entry guard stops the grid's selection event from pushing this
    /// selection straight back into the document.
    /// </summary>
    private void ShowHideGridRowsBasedOnSelection()
    {
        IEnumerable<StruWalkerModel> models = GetAllModels();
        // Returns early when a sync is already running or no model is loaded.
        if (mSelectionChanging || models.Count() == 0)
        {
            return;
        }
        mSelectionChanging = true;
        HashSet<Entity> selEnities = new HashSet<Entity>(models.SelectMany((StruWalkerModel model) => model.GetSelectedEntities()));
        mUltraGrid.ActiveRow = null;
        List<UltraGridRow> matchingRows = new List<UltraGridRow>();
        // With nothing selected in the document, every data row is shown again instead of all
        // being hidden.
        if (selEnities.Count == 0)
        {
            foreach (UltraGridRow row in mUltraGrid.Rows.GetRowEnumerator(GridRowType.DataRow, null, null))
            {
                row.Hidden = false;
            }
        }
        else
        {
            foreach (UltraGridRow row in mUltraGrid.Rows.GetRowEnumerator(GridRowType.DataRow, null, null))
            {
                UltraDataRow ultraDataRow = row.ListObject as UltraDataRow;
                object tagTarget = GetTagTarget(ultraDataRow);
                bool isSelected = false;
                if (tagTarget is Entity)
                {
                    Entity entity = (Entity)tagTarget;
                    isSelected = selEnities.Contains(entity);
                }
                else if (tagTarget is Assembly)
                {
                    Assembly assembly = (Assembly)tagTarget;
                    // An assembly row counts as selected only when all of its entities are
                    // selected and it has at least one. For example, an assembly holding A and B
                    // stays hidden for the selection {A}, is shown for {A, B, C}, and an empty
                    // assembly is never shown.
                    isSelected = selEnities.IsSupersetOf(assembly.Entities) && assembly.Entities.Count != 0;
                }
                row.Hidden = !isSelected;
                if (!isSelected)
                {
                    continue;
                }
                matchingRows.Add(row);
                // Parent rows of a match are unhidden, even when they are not selected themselves,
                // so the match can still be reached in the hierarchical view.
                for (UltraGridRow parentRow = row.ParentRow; parentRow != null; parentRow = parentRow.ParentRow)
                {
                    parentRow.Hidden = false;
                }
            }
        }
        mUltraGrid.Selected.Rows.Clear();
        // Matching rows are grouped by band and each group is added with its own AddRange call.
        foreach (IGrouping<UltraGridBand, UltraGridRow> bandRows in from x in matchingRows
                                                                 group x by x.Band)
        {
            mUltraGrid.Selected.Rows.AddRange(bandRows.ToArray());
        }
        mSelectionChanging = false;
    }

    /// <summary>
    /// Makes two passes: first every entity gets an empty list, then each child is appended to its
    /// parent's list. Every ParentEntity has to be in the given list, or the dictionary indexer
    /// throws. Entities with no children keep an empty list, which PopulateGridRows uses to stop
    /// recursing.
    /// </summary>
    public void BuildChildEntityMap(List<Entity> entities)
    {
        mChildEntitiesMap = new Dictionary<Entity, List<Entity>>();
        for (int i = 0; i < entities.Count; i++)
        {
            mChildEntitiesMap[entities[i]] = new List<Entity>();
        }
        foreach (Entity entity in entities)
        {
            if (entity.ParentEntity != null)
            {
                mChildEntitiesMap[entity.ParentEntity].Add(entity);
            }
        }
    }

    /// <summary>
    /// Built the same way as BuildChildEntityMap, and each ParentAssembly has to be in the list as
    /// well.
    /// </summary>
    private void BuildChildAssembliesMap(List<Assembly> assemblies)
    {
        mChildAssembliesMap = new Dictionary<Assembly, List<Assembly>>();
        for (int i = 0; i < assemblies.Count; i++)
        {
            mChildAssembliesMap[assemblies[i]] = new List<Assembly>();
        }
        foreach (Assembly assembly in assemblies)
        {
            if (assembly.ParentAssembly != null)
            {
                mChildAssembliesMap[assembly.ParentAssembly].Add(assembly);
            }
        }
    }

    /// <summary>
    /// Detaching the data source leaves an empty grid when the document has no models.
    /// </summary>
    private void UnloadGrid()
    {
        mUltraGrid.DataSource = null;
    }

    /// <summary>
    /// Rebuilds everything: the bands are reset, the columns are built from the unique attributes,
    /// and rows are added flat or as a tree. Only then is the data source bound, the display
    /// columns tagged, and the current document selection applied to the rows. Attribute columns
    /// are made before any rows, because PopulateGridRows looks up column keys in
    /// mAttributeColumnMap.
    /// </summary>
    private void PopulateGrid(IEnumerable<StruWalkerModel> models)
    {
        if (models.Count() == 0)
        {
            UnloadGrid();
            return;
        }
        mUltraGrid.DisplayLayout.ResetBands();
        IEnumerable<Entity> allEntities = GetAllEntities();
        IEnumerable<Assembly> allAssemblies = GetAllAssemblies();
        List<AttributeDefinition> attributes = GetAllUniqueAttributes().ToList();
        UltraDataSource ultraDataSource = new UltraDataSource();
        mAttributeColumnMap = new Dictionary<AttributeDefinition, string>(new AttributeEqualityComparer());
        // The group-by row caption picks between the item captions by count, for example "Type :
        // Beam (1 Item)" for one row and "Items" otherwise.
        mUltraGrid.DisplayLayout.Bands[0].Override.GroupByRowDescriptionMask = "[caption] : [value] ([count] [count," + StruCadSystemStrings.ItemsCaption + "," + StruCadSystemStrings.ItemCaption + "," + StruCadSystemStrings.ItemsCaption + "])";
        PopulateBandColumns(attributes, ultraDataSource.Band);
        if (mGridViewMode == GridViewMode.Flat)
        {
            // Flat view: every object gets its own top-level row, and none of them has children.
            PopulateGridRows(ultraDataSource.Rows, attributes, allEntities, allAssemblies, createChildRows: false, assignTags: true);
        }
        else
        {
            // Hierarchical view: the top level holds root assemblies and any root entities that
            // are not in an assembly. Entities in an assembly appear under that assembly's row
            // instead.
            BuildChildEntityMap(allEntities.ToList());
            BuildChildAssembliesMap(allAssemblies.ToList());
            HashSet<Entity> entitesPartOfAssemblies = new HashSet<Entity>();
            entitesPartOfAssemblies.UnionWith(from x in allAssemblies
                                              from y in x.Entities
                                              select y);
            IEnumerable<Entity> entities = from x in allEntities
                                           where x.ParentEntity == null
                                           select x;
            IEnumerable<Assembly> assemblies = from x in allAssemblies
                                               where x.ParentAssembly == null
                                               select x;
            entities = from x in entities
                       where !entitesPartOfAssemblies.Contains(x)
                       select x;
            PopulateGridRows(ultraDataSource.Rows, attributes, entities, assemblies, createChildRows: true, assignTags: true);
        }
        // Edits are picked up when a row ends its edit, through the data source event. The handler
        // is hooked again each time because every call creates a new data source.
        ultraDataSource.RowEndEdit += GridDataSource_RowEndEdit;
        mUltraGrid.DataSource = ultraDataSource;
        // Runs after binding, because it walks the display bands that the grid makes from the data
        // source.
        UpdateGridDisplayLayout(models, attributes);
        mAttributeColumnMap = null;
        mChildEntitiesMap = null;
        mUltraGrid.FormatColumns();
        // Applies the current document selection to the new rows, hiding rows of unselected
        // objects.
        ShowHideGridRowsBasedOnSelection();
        mUltraGrid.LocaliseColumnHeader();
    }

    /// <summary>
    /// Adds one column for an extra attribute to the data source that is already bound, and fills
    /// it, without rebuilding the grid. The new column's key is returned by
    /// PopulateBandColumns_DuplicateRenameAttribute, and the row filling and layout steps use that
    /// key.
    /// </summary>
    private void PopulateGrid_DuplicateRenameAttribute(IEnumerable<StruWalkerModel> models, AttributeDefinition attributeDefinition, UltraGridColumn sourceColumn)
    {
        UltraDataSource ultraDataSource = mUltraGrid.DataSource as UltraDataSource;
        string index = PopulateBandColumns_DuplicateRenameAttribute(attributeDefinition, ultraDataSource.Band);
        if (mGridViewMode == GridViewMode.Flat)
        {
            PopulateGridRows_DuplicateRenameAttribute(ultraDataSource.Rows, attributeDefinition, createChildRows: false, index);
        }
        else
        {
            PopulateGridRows_DuplicateRenameAttribute(ultraDataSource.Rows, attributeDefinition, createChildRows: true, index);
        }
        UpdateGridDisplayLayout_DuplicateRenameAttribute(models, attributeDefinition, index, sourceColumn);
        mUltraGrid.FormatColumns();
        mUltraGrid.LocaliseColumnHeader();
    }

    /// <summary>
    /// Pairs display columns with attributes by position, skipping enumerable non-string types just
    /// as PopulateBandColumns does. Column n therefore gets the n-th attribute that has a column,
    /// and both methods must keep the same order and filter. Each column also gets its filtering,
    /// its uncertain-data header warning and a width of at least 50.
    /// </summary>
    private void UpdateGridDisplayLayout(IEnumerable<StruWalkerModel> models, List<AttributeDefinition> attributes)
    {
        bool filterColumnsEnabled = FilterColumnsEnabled;
        // True when at least one model's data is marked uncertain. Unit-valued column headers are
        // then coloured orange and given a tooltip.
        bool dataValidityUncertain = models.Where((StruWalkerModel model) => model.DataValidityUncertain).Count() > 0;
        foreach (UltraGridBand band in mUltraGrid.DisplayLayout.Bands)
        {
            int attributeIndex = 0;
            foreach (UltraGridColumn column in band.Columns)
            {
                while (attributeIndex < attributes.Count && attributes[attributeIndex].DataType.GetInterface(typeof(IEnumerable).Name) != null && attributes[attributeIndex].DataType != typeof(string))
                {
                    attributeIndex++;
                }
                if (attributeIndex < attributes.Count)
                {
                    AttributeDefinition attributeDefinition = attributes[attributeIndex++];
                    // A WeakReference in the column tag lets header localisation, formulas and
                    // column editing find the attribute without keeping it alive.
                    column.Tag = new WeakReference(attributeDefinition);
                    if (attributeDefinition.Key == "Mark")
                    {
                        column.SortComparer = new MarkSorter();
                    }
                    // Read-only columns get EditAndSelectText, so their text can still be selected
                    // and copied. The data column's ReadOnly flag still blocks changes.
                    if (column.IsReadOnly)
                    {
                        column.CellClickAction = CellClickAction.EditAndSelectText;
                    }
                    if (column.DataType == typeof(FileListAttribute))
                    {
                        column.EditorComponent = mFileAttributeTextBox;
                    }
                }
                // Row filtering follows the FilterColumnsEnabled setting of the base grid options
                // control.
                column.AllowRowFiltering = ((!filterColumnsEnabled) ? DefaultableBoolean.False : DefaultableBoolean.True);
                if (dataValidityUncertain && typeof(IUnit).IsAssignableFrom(column.DataType))
                {
                    column.Header.Appearance.BackColor = Color.OrangeRed;
                    column.Header.ToolTipText = StruCadSystemStrings.DataValidityUncertainCaption;
                }
                // Columns of 50 pixels or less are widened to 50.
                if (column.Width <= 50)
                {
                    column.Width = 50;
                }
            }
        }
        // Allows only one row scroll region in the grid.
        mUltraGrid.DisplayLayout.MaxRowScrollRegions = 1;
    }

    /// <summary>
    /// Does for the single added column what UpdateGridDisplayLayout and the header localisation do
    /// for all columns. It also copies the source column's header tag, which OpenFormulaBuilder
    /// uses to store a formula, so the copy starts with the same formula.
    /// </summary>
    private void UpdateGridDisplayLayout_DuplicateRenameAttribute(IEnumerable<StruWalkerModel> models, AttributeDefinition attributeDefinition, string columnName, UltraGridColumn sourceColumn)
    {
        bool filterColumnsEnabled = FilterColumnsEnabled;
        bool dataValidityUncertain = models.Where((StruWalkerModel model) => model.DataValidityUncertain).Count() > 0;
        foreach (UltraGridBand band in mUltraGrid.DisplayLayout.Bands)
        {
            UltraGridColumn ultraGridColumn = band.Columns[columnName];
            ultraGridColumn.Header.Tag = sourceColumn.Header.Tag;
            ultraGridColumn.Tag = new WeakReference(attributeDefinition);
            if (ultraGridColumn.IsReadOnly)
            {
                ultraGridColumn.CellClickAction = CellClickAction.EditAndSelectText;
            }
            ultraGridColumn.AllowRowFiltering = ((!filterColumnsEnabled) ? DefaultableBoolean.False : DefaultableBoolean.True);
            if (dataValidityUncertain && typeof(IUnit).IsAssignableFrom(ultraGridColumn.DataType))
            {
                ultraGridColumn.Header.Appearance.BackColor = Color.OrangeRed;
                ultraGridColumn.Header.ToolTipText = StruCadSystemStrings.DataValidityUncertainCaption;
            }
            ultraGridColumn.SortComparer = new GridColumnSorter();
            if (ultraGridColumn.Width <= 50)
            {
                ultraGridColumn.Width = 50;
            }
            // Keys longer than three characters that start with "EUA" show their plain name. Other
            // keys use the localised string "<Key>Caption" if one exists, otherwise the name. A
            // key of exactly "EUA" is three characters long, so it takes the last branch.
            if (attributeDefinition.Key != null && attributeDefinition.Key.Length > 3)
            {
                if (attributeDefinition.Key.Substring(0, 3) == "EUA")
                {
                    ultraGridColumn.Header.Caption = attributeDefinition.Name;
                }
                else
                {
                    ultraGridColumn.Header.Caption = (SystemStringHandler.StringExists(attributeDefinition.Key + "Caption") ? SystemStringHandler.GetString(attributeDefinition.Key + "Caption") : attributeDefinition.Name);
                }
            }
            else
            {
                ultraGridColumn.Header.Caption = attributeDefinition.Name;
            }
            // A unit suffix is appended to the caption, for example "Length (mm)".
            string columnUnits = mUltraGrid.GetColumnUnits(ultraGridColumn);
            if (!string.IsNullOrEmpty(columnUnits))
            {
                ultraGridColumn.Header.Caption = ultraGridColumn.Header.Caption + " (" + columnUnits + ")";
            }
        }
    }

    /// <summary>
    /// Attachment list columns are made activate-only and get the text box editors whose drop-down
    /// buttons open the file or link list controls. Length columns use the imperial container
    /// editor only while the grid units are imperial. Other columns are left as they are.
    /// </summary>
    private void SetEditorControls()
    {
        foreach (UltraGridBand band in mUltraGrid.DisplayLayout.Bands)
        {
            foreach (UltraGridColumn column in band.Columns)
            {
                if (column.DataType == typeof(FileListAttribute))
                {
                    column.Style = (Infragistics.Win.UltraWinGrid.ColumnStyle)6;
                    column.CellActivation = Activation.ActivateOnly;
                    column.EditorComponent = mFileAttributeTextBox;
                }
                else if (column.DataType == typeof(LinkListAttribute))
                {
                    column.Style = (Infragistics.Win.UltraWinGrid.ColumnStyle)6;
                    column.CellActivation = Activation.ActivateOnly;
                    column.EditorComponent = mLinkAttributeTextBox;
                }
                else if (column.DataType == typeof(Length) && mUltraGrid.Units == UnitsOfMeasurement.Imperial)
                {
                    column.CellDisplayStyle = CellDisplayStyle.PlainText;
                    column.EditorComponent = mImperialControlContainerEditor;
                }
            }
        }
    }

    /// <summary>
    /// Adds one data row per entity and then one per assembly, writing each attribute value into
    /// its mapped column. Null values are left unset, so those cells stay empty. When
    /// createChildRows is true, children are added recursively, and a band with no child band gets
    /// one keyed as the parent band key plus "0", with the same attribute columns. An assemblies
    /// argument of null, as in the recursive calls for entities, adds entity rows only.
    /// </summary>
    private void PopulateGridRows(UltraDataRowsCollection rows, IEnumerable<AttributeDefinition> attributes, IEnumerable<Entity> entities, IEnumerable<Assembly> assemblies, bool createChildRows, bool assignTags)
    {
        foreach (Entity entity in entities)
        {
            UltraDataRow ultraDataRow = rows.Add();
            foreach (AttributeDefinition attribute in attributes)
            {
                // Enumerable types other than string never got a column, so they are skipped here
                // too. Looking them up would not find a key in mAttributeColumnMap.
                if (attribute.DataType.GetInterface(typeof(IEnumerable).Name) != null && attribute.DataType != typeof(string))
                {
                    continue;
                }
                entity.GetAttribute(attribute, out var attributeValue);
                if (attributeValue != null)
                {
                    ultraDataRow[mAttributeColumnMap[attribute]] = attributeValue;
                }
            }
            if (assignTags)
            {
                // Every row's tag holds a WeakReference to its object. Selection sync,
                // highlighting and edit write-back get the object back through GetTagTarget.
                ultraDataRow.Tag = new WeakReference(entity);
            }
            if (!createChildRows)
            {
                continue;
            }
            // Reads the map built in PopulateGrid. Each entity passed in here has to be in that
            // map.
            List<Entity> childEntities = mChildEntitiesMap[entity];
            if (childEntities.Count <= 0)
            {
                continue;
            }
            if (ultraDataRow.Band.ChildBands.Count == 0)
            {
                UltraDataBand band = ultraDataRow.Band.ChildBands.Add(ultraDataRow.Band.Key + "0");
                PopulateBandColumns(attributes, band);
            }
            UltraDataRowsCollection childRows = ultraDataRow.GetChildRows(0);
            PopulateGridRows(childRows, attributes, childEntities, null, createChildRows, assignTags);
        }
        if (assemblies == null)
        {
            return;
        }
        foreach (Assembly assembly in assemblies)
        {
            UltraDataRow ultraDataRow = rows.Add();
            foreach (AttributeDefinition attribute in attributes)
            {
                if (attribute.DataType.GetInterface(typeof(IEnumerable).Name) != null && attribute.DataType != typeof(string))
                {
                    continue;
                }
                // Assemblies read their own attribute dictionary directly, while entities go
                // through GetAttribute.
                assembly.Attributes.TryGetValue(attribute, out var attributeValue);
                if (attributeValue != null)
                {
                    ultraDataRow[mAttributeColumnMap[attribute]] = attributeValue;
                }
            }
            if (assignTags)
            {
                ultraDataRow.Tag = new WeakReference(assembly);
            }
            if (!createChildRows)
            {
                continue;
            }
            if (ultraDataRow.Band.ChildBands.Count == 0)
            {
                UltraDataBand band = ultraDataRow.Band.ChildBands.Add(ultraDataRow.Band.Key + "0");
                PopulateBandColumns(attributes, band);
            }
            UltraDataRowsCollection childRows = ultraDataRow.GetChildRows(0);
            List<Assembly> childAssemblies = mChildAssembliesMap[assembly];
            if (childAssemblies.Count > 0)
            {
                // Under an assembly row, child assembly rows are added first and then rows for its
                // root entities, all in the same child band.
                PopulateGridRows(childRows, attributes, childAssemblies, createChildRows, assignTags);
            }
            PopulateGridRows(childRows, attributes, assembly.Entities.Where((Entity entity) => entity.ParentEntity == null), null, createChildRows, assignTags);
        }
    }

    /// <summary>
    /// Fills the added column row by row, walking child rows recursively. A child band that lacks a
    /// column with this key gets one through PopulateBandColumns_DuplicateRenameAttribute before
    /// its rows are filled. Every row's tag has to hold a WeakReference, because it is cast without
    /// a check.
    /// </summary>
    private void PopulateGridRows_DuplicateRenameAttribute(UltraDataRowsCollection rows, AttributeDefinition attributeDefinition, bool createChildRows, string columnIndex)
    {
        foreach (UltraDataRow row in rows)
        {
            bool hasChildRows = false;
            object attributeValue = null;
            if (((WeakReference)row.Tag).Target is Entity)
            {
                Entity entity = (Entity)((WeakReference)row.Tag).Target;
                entity.GetAttribute(attributeDefinition, out attributeValue);
                // Child rows are visited only when the object has children and the band has a
                // child band. For an assembly, this means child assemblies or any entities of its
                // own.
                hasChildRows = entity.GetChildEntities(false).Any();
            }
            else if (((WeakReference)row.Tag).Target is Assembly)
            {
                Assembly assembly = (Assembly)((WeakReference)row.Tag).Target;
                assembly.GetAttribute<object>(attributeDefinition, out attributeValue);
                hasChildRows = assembly.GetChildAssemblies(false).Any() || assembly.Entities.Any();
            }
            if (attributeValue != null)
            {
                row[columnIndex] = attributeValue;
            }
            if (createChildRows && hasChildRows && row.Band.ChildBands.All.Any())
            {
                UltraDataRowsCollection childRows = row.GetChildRows((UltraDataBand)row.Band.ChildBands.All.First());
                if (childRows.Count > 0)
                {
                    UltraDataBand ultraDataBand = row.Band.ChildBands.All.FirstOrDefault() as UltraDataBand;
                    if (ultraDataBand != null && !ultraDataBand.Columns.Exists(columnIndex))
                    {
                        PopulateBandColumns_DuplicateRenameAttribute(attributeDefinition, ultraDataBand);
                    }
                    PopulateGridRows_DuplicateRenameAttribute(childRows, attributeDefinition, createChildRows, columnIndex);
                }
            }
        }
    }

    /// <summary>
    /// The assembly-only overload, used when child assemblies are added. It adds the same rows and
    /// children as the assembly part of the larger overload.
    /// </summary>
    private void PopulateGridRows(UltraDataRowsCollection rows, IEnumerable<AttributeDefinition> attributes, IEnumerable<Assembly> assemblies, bool createChildRows, bool assignTags)
    {
        foreach (Assembly assembly in assemblies)
        {
            UltraDataRow ultraDataRow = rows.Add();
            foreach (AttributeDefinition attribute in attributes)
            {
                if (attribute.DataType.GetInterface(typeof(IEnumerable).Name) != null && attribute.DataType != typeof(string))
                {
                    continue;
                }
                assembly.Attributes.TryGetValue(attribute, out var attributeValue);
                if (attributeValue != null)
                {
                    ultraDataRow[mAttributeColumnMap[attribute]] = attributeValue;
                }
            }
            if (assignTags)
            {
                ultraDataRow.Tag = new WeakReference(assembly);
            }
            if (!createChildRows)
            {
                continue;
            }
            if (ultraDataRow.Band.ChildBands.Count == 0)
            {
                UltraDataBand band = ultraDataRow.Band.ChildBands.Add(ultraDataRow.Band.Key + "0");
                PopulateBandColumns(attributes, band);
            }
            UltraDataRowsCollection childRows = ultraDataRow.GetChildRows(0);
            List<Assembly> childAssemblies = mChildAssembliesMap[assembly];
            if (childAssemblies.Count > 0)
            {
                PopulateGridRows(childRows, attributes, childAssemblies, createChildRows, assignTags);
            }
            PopulateGridRows(childRows, attributes, assembly.Entities.Where((Entity entity) => entity.ParentEntity == null), null, createChildRows, assignTags);
        }
    }

    /// <summary>
    /// Column keys are consecutive ordinals over the attributes that get a column. For example, the
    /// types string, List&lt;double&gt; and Length give the keys "0" and "1", because the list type
    /// is skipped.
    /// </summary>
    private void PopulateBandColumns(IEnumerable<AttributeDefinition> definitions, UltraDataBand band)
    {
        int columnOrdinal = 0;
        foreach (AttributeDefinition definition in definitions)
        {
            if (definition.DataType.GetInterface(typeof(IEnumerable).Name) != null && definition.DataType != typeof(string))
            {
                continue;
            }
            string columnKey = columnOrdinal++.ToString();
            UltraDataColumn ultraDataColumn = band.Columns.Add(columnKey, definition.DataType);
            string keyPrefix = string.Empty;
            if (!string.IsNullOrEmpty(definition.Key) && definition.Key.Length > 3)
            {
                keyPrefix = definition.Key.Substring(0, 3);
            }
            // Columns are editable by default when the attribute has no key, is one of the
            // editable keys, or has an "EUA" prefix. For example, the key "EUAColour" has the
            // prefix "EUA". The column key is also added to the editable set, because
            // GridDataSource_RowEndEdit matches by column key.
            if (definition.Key == null || mEditableAttributeKeys.Contains(definition.Key) || keyPrefix == "EUA")
            {
                mEditableAttributeKeys.Add(columnKey);
                ultraDataColumn.ReadOnly = DefaultableBoolean.False;
            }
            else
            {
                ultraDataColumn.ReadOnly = DefaultableBoolean.True;
            }
            ultraDataColumn.Tag = new WeakReference(definition);
            // Records the key so PopulateGridRows can place values in this column.
            mAttributeColumnMap[definition] = columnKey;
        }
    }

    /// <summary>
    /// The new key is the band's current column count. For example, a band with 12 columns gets the
    /// key "12", which follows the ordinals that PopulateBandColumns made. The added column is
    /// always editable.
    /// </summary>
    private string PopulateBandColumns_DuplicateRenameAttribute(AttributeDefinition attributeDefinition, UltraDataBand band)
    {
        string columnKey = band.Columns.Count.ToString();
        UltraDataColumn ultraDataColumn = band.Columns.Add(columnKey, attributeDefinition.DataType);
        ultraDataColumn.ReadOnly = DefaultableBoolean.False;
        ultraDataColumn.Tag = new WeakReference(attributeDefinition);
        return columnKey;
    }

    /// <summary>
    /// Adds the control's own tools to the shared toolbar manager and places them in the context
    /// menu, at fixed positions after the hierarchical view item. The full screen tool goes to the
    /// grid options toolbar manager, which is the one FullScreenFormClosing reads to clear its
    /// check.
    /// </summary>
    private void AddGridOptionsTool()
    {
        StateButtonTool hierarchicalViewTool = new StateButtonTool("HierarchicalView");
        hierarchicalViewTool.SharedProps.Caption = StruCadSystemStrings.UIToolHierarchicalViewCaption;
        hierarchicalViewTool.ToolClick += HierarchicalTool_ToolClick;
        hierarchicalViewTool.SharedProps.AppearancesSmall.Appearance.Image = SystemImageHandler.GetImage("Branch16");
        hierarchicalViewTool.SharedProps.AppearancesLarge.Appearance.Image = SystemImageHandler.GetImage("Branch24");
        base.ToolbarsManager.Tools.Add(hierarchicalViewTool);
        base.PopupMenu.Tools.AddTool("HierarchicalView").InstanceProps.IsFirstInGroup = true;
        ButtonTool deselectAllTool = new ButtonTool("DeselectAll");
        deselectAllTool.SharedProps.Caption = StruCadSystemStrings.UIToolDeselectAllCaption;
        deselectAllTool.ToolClick += DeselectTool_ToolClick;
        deselectAllTool.SharedProps.AppearancesSmall.Appearance.Image = SystemImageHandler.GetImage("TABLESELECTIONNONE16");
        deselectAllTool.SharedProps.AppearancesLarge.Appearance.Image = SystemImageHandler.GetImage("TABLESELECTIONNONE24");
        base.ToolbarsManager.Tools.Add(deselectAllTool);
        base.PopupMenu.Tools.InsertTool(1, "DeselectAll");
        ButtonTool duplicateAttributeTool = new ButtonTool("DuplicateRenameAttributes");
        duplicateAttributeTool.SharedProps.Caption = "Duplicate Attribute Column";
        duplicateAttributeTool.ToolClick += DuplicateRenameAttributes_ToolClick;
        duplicateAttributeTool.SharedProps.AppearancesSmall.Appearance.Image = SystemImageHandler.GetImage("ELEMENTS1SMALL");
        duplicateAttributeTool.SharedProps.AppearancesLarge.Appearance.Image = SystemImageHandler.GetImage("ELEMENTS1");
        base.ToolbarsManager.Tools.Add(duplicateAttributeTool);
        base.PopupMenu.Tools.InsertTool(2, "DuplicateRenameAttributes");
        ButtonTool columnEditingTool = new ButtonTool("ColumnEditing");
        columnEditingTool.SharedProps.Caption = "Enable/Disable Column Editing";
        columnEditingTool.ToolClick += ColumnEditing_ToolClick;
        columnEditingTool.SharedProps.AppearancesSmall.Appearance.Image = SystemImageHandler.GetImage("ELEMENTPREFERENCES16");
        columnEditingTool.SharedProps.AppearancesLarge.Appearance.Image = SystemImageHandler.GetImage("ELEMENTPREFERENCES24");
        base.ToolbarsManager.Tools.Add(columnEditingTool);
        base.PopupMenu.Tools.InsertTool(3, "ColumnEditing");
        ButtonTool findAndReplaceTool = new ButtonTool("FindAndReplace");
        findAndReplaceTool.SharedProps.Caption = "Find and Replace";
        findAndReplaceTool.ToolClick += FindAndReplace_ToolClick;
        findAndReplaceTool.SharedProps.AppearancesSmall.Appearance.Image = SystemImageHandler.GetImage("FIND16");
        findAndReplaceTool.SharedProps.AppearancesLarge.Appearance.Image = SystemImageHandler.GetImage("FIND24");
        base.ToolbarsManager.Tools.Add(findAndReplaceTool);
        base.PopupMenu.Tools.InsertTool(4, "FindAndReplace");
        StateButtonTool fullScreenTool = new StateButtonTool("FullScreen");
        fullScreenTool.Checked = false;
        fullScreenTool.SharedProps.Caption = "Full Screen";
        fullScreenTool.ToolClick += FullScreen_ToolClick;
        fullScreenTool.SharedProps.AppearancesSmall.Appearance.Image = SystemImageHandler.GetImage("ELEMENTS1SMALL");
        fullScreenTool.SharedProps.AppearancesLarge.Appearance.Image = SystemImageHandler.GetImage("ELEMENTS1");
        mGridOptionsToolbarsManager.Tools.Add(fullScreenTool);
        base.PopupMenu.Tools.InsertTool(5, "FullScreen");
    }

    /// <summary>
    /// Going full screen first undocks the "ModelData" panel from the bottom of the main form and
    /// then moves the control into its own window.
    /// </summary>
    private void FullScreen_ToolClick(object sender, ToolClickEventArgs e)
    {
        if (!FullScreen)
        {
            ((MainStruWalkerForm)mStruWalkerControl.ParentForm).UndockToolPanel(DockedLocation.DockedBottom, "ModelData");
            SetFullScreen(fullScreen: true);
        }
        else
        {
            SetFullScreen(fullScreen: false);
        }
    }

    /// <summary>
    /// Full screen moves this control into a new sizable 640 by 480 form placed at the top-level
    /// window's location, and remembers the old parent. Leaving full screen puts the control back,
    /// docks the panel again, disposes the form, and moves focus back to the grid on the main form.
    /// </summary>
    public void SetFullScreen(bool fullScreen)
    {
        if (fullScreen)
        {
            mFullScreenForm = new Form();
            mFullScreenForm.FormClosing += FullScreenForm_FormClosing;
            mFullScreenForm.ShowInTaskbar = true;
            mFullScreenForm.AutoScroll = true;
            mFullScreenForm.Text = StruCadSystemStrings.ModelDataCaption;
            mFullScreenForm.Icon = StruCadImages.BIMREVIEW;
            Point location = base.TopLevelControl.Location;
            Size size = new Size(640, 480);
            mFullScreenForm.FormBorderStyle = FormBorderStyle.Sizable;
            mPreviousParent = base.Parent;
            // Layout is suspended while the parent changes, so the control is not laid out in the
            // new form while that form is still unshown and unsized.
            SuspendLayout();
            base.Parent = mFullScreenForm;
            base.Dock = DockStyle.Fill;
            mFullScreenForm.Show();
            mFullScreenForm.Location = location;
            mFullScreenForm.Size = size;
            ResumeLayout();
            FullScreen = true;
            return;
        }
        // Restores the parent and the docking before the form is closed and disposed, because the
        // control is still a child of that form.
        FullScreenFormClosing();
        mFullScreenForm.Close();
        mFullScreenForm.Dispose();
        mFullScreenForm = null;
        ((MainStruWalkerForm)StruWalkerForm).FocusModelDataControl();
    }

    /// <summary>
    /// Closing the window with its own close button goes through the same restore as the toolbar.
    /// </summary>
    private void FullScreenForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        FullScreenFormClosing();
    }

    /// <summary>
    /// Unchecks the tool, moves the control back to its previous parent and docks it at the bottom
    /// of the main form again.
    /// </summary>
    private void FullScreenFormClosing()
    {
        ((StateButtonTool)mGridOptionsToolbarsManager.Tools["FullScreen"]).Checked = false;
        base.Parent = mPreviousParent;
        base.Dock = DockStyle.Bottom;
        ((MainStruWalkerForm)mStruWalkerControl.ParentForm).DockToolPanel(this, DockedLocation.DockedBottom, "ModelData", StruCadSystemStrings.ModelDataCaption);
        FullScreen = false;
    }

    /// <summary>
    /// Before the dialog opens, the current layout is saved if the user has never loaded one. After
    /// the dialog closes, the grid is rebuilt to show changed values, and the user's last loaded
    /// layout file is applied, or else the saved one.
    /// </summary>
    private void FindAndReplace_ToolClick(object sender, ToolClickEventArgs e)
    {
        using (FindReplaceForm findReplaceForm = new FindReplaceForm(mStruWalkerControl.StruWalkerDocument, mUltraGrid))
        {
            if (mStruWalkerControl.StruWalkerDocument.LastLoadedGridLayout == null)
            {
                SaveGridLayout();
            }
            findReplaceForm.ShowDialog();
            RefreshGrid();
            if (mStruWalkerControl.StruWalkerDocument.LastLoadedGridLayout != null)
            {
                LoadGridLayout(mStruWalkerControl.StruWalkerDocument.LastLoadedGridLayout);
            }
            else
            {
                LoadGridLayout();
            }
        }
    }

    /// <summary>
    /// The dialog gets a copy of the editable key set, so only ApplyClicked changes the real set.
    /// </summary>
    private void ColumnEditing_ToolClick(object sender, ToolClickEventArgs e)
    {
        using EnableDisableColumnEditingForm enableDisableColumnEditingForm = new EnableDisableColumnEditingForm(mStruWalkerControl.StruWalkerDocument, new HashSet<string>(mEditableAttributeKeys));
        enableDisableColumnEditingForm.ApplyClicked += EnableDisableColumnEditingForm_ApplyClicked;
        enableDisableColumnEditingForm.ShowDialog();
    }

    /// <summary>
    /// Replaces the editable set with the keys from the dialog, then updates every display band.
    /// Display band n is paired with the data band n levels down the chain of first child bands.
    /// For example, at depth 2 the pairing goes from the root band to its first child and then to
    /// that band's first child. An attribute counts as editable when its key, or its name if it has
    /// no key, is in the set. The click action and the data column's ReadOnly flag are both set
    /// from that.
    /// </summary>
    private void EnableDisableColumnEditingForm_ApplyClicked(object sender, EditableAttributeKeysEventArgs e)
    {
        mEditableAttributeKeys.Clear();
        foreach (string editableAttributeKey in e.EditableAttributeKeys)
        {
            mEditableAttributeKeys.Add(editableAttributeKey);
        }
        int bandDepth = 0;
        UltraDataSource ultraDataSource = (UltraDataSource)mUltraGrid.DataSource;
        foreach (UltraGridBand band in mUltraGrid.DisplayLayout.Bands)
        {
            UltraDataBand ultraDataBand = ultraDataSource.Band;
            if (bandDepth > 0)
            {
                for (int i = 0; i < bandDepth; i++)
                {
                    ultraDataBand = ((!ultraDataBand.ChildBands.All.Any()) ? null : (ultraDataBand.ChildBands.All.FirstOrDefault() as UltraDataBand));
                }
            }
            if (ultraDataBand != null)
            {
                foreach (UltraGridColumn column in band.Columns)
                {
                    AttributeDefinition attributeDefinition = GetTagTarget(column) as AttributeDefinition;
                    bool isEditable = ((attributeDefinition != null) ? ((attributeDefinition.Key == null) ? mEditableAttributeKeys.Contains(attributeDefinition.Name) : mEditableAttributeKeys.Contains(attributeDefinition.Key)) : false);
                    column.CellClickAction = (isEditable ? CellClickAction.CellSelect : CellClickAction.EditAndSelectText);
                    // As where the set is first filled, an editable column's key joins the set
                    // too, since GridDataSource_RowEndEdit matches columns by key.
                    if (isEditable)
                    {
                        mEditableAttributeKeys.Add(column.Key);
                    }
                    if (ultraDataBand.Columns.Exists(column.Key))
                    {
                        UltraDataColumn ultraDataColumn = ultraDataBand.Columns[column.Key];
                        if (ultraDataColumn != null)
                        {
                            ultraDataColumn.ReadOnly = (isEditable ? DefaultableBoolean.False : DefaultableBoolean.True);
                        }
                    }
                }
            }
            bandDepth++;
        }
    }

    /// <summary>
    /// Adds the attribute chosen in the dialog as an extra column next to the existing ones. The
    /// layout is saved first if the user has none loaded, and reapplied afterwards, so the existing
    /// columns keep their order and widths.
    /// </summary>
    private void DuplicateRenameAttributes_ToolClick(object sender, ToolClickEventArgs e)
    {
        using DuplicateRenameAttributeForm duplicateRenameAttributeForm = new DuplicateRenameAttributeForm(mStruWalkerControl.StruWalkerDocument);
        if (duplicateRenameAttributeForm.ShowDialog() != DialogResult.OK)
        {
            return;
        }
        if (mStruWalkerControl.StruWalkerDocument.LastLoadedGridLayout == null)
        {
            SaveGridLayout();
        }
        UltraGridColumn sourceColumn = null;
        // The source column is looked up in the top band by the attribute in its tag. It supplies
        // the header tag that is copied to the new column.
        foreach (UltraGridColumn column in mUltraGrid.DisplayLayout.Bands[0].Columns)
        {
            if ((AttributeDefinition)GetTagTarget(column) == duplicateRenameAttributeForm.SourceAttribute)
            {
                sourceColumn = column;
                break;
            }
        }
        PopulateGrid_DuplicateRenameAttribute(GetAllModels(), duplicateRenameAttributeForm.DuplicatedAttribute, sourceColumn);
        SetEditorControls();
        if (mStruWalkerControl.StruWalkerDocument.LastLoadedGridLayout != null)
        {
            LoadGridLayout(mStruWalkerControl.StruWalkerDocument.LastLoadedGridLayout);
        }
        else
        {
            LoadGridLayout();
        }
    }

    /// <summary>
    /// Each unique attribute becomes a named reference with an initial value of "0", so the formula
    /// builder can list it. Enum attributes, attachment and vector types, the key "Model" and names
    /// that already exist are left out.
    /// </summary>
    private void AddVariablesToCalcBuilder()
    {
        IEnumerable<AttributeDefinition> allUniqueAttributes = GetAllUniqueAttributes();
        ultraCalcManager1.NamedReferences.Clear();
        HashSet<string> excludedKeys = new HashSet<string> { "Model" };
        HashSet<string> excludedTypeNames = new HashSet<string> { "FileListAttribute", "LinkListAttribute", "Vector3" };
        foreach (AttributeDefinition attribute in allUniqueAttributes)
        {
            if (!attribute.DataType.IsEnum && !excludedTypeNames.Contains(attribute.DataType.Name) && !excludedKeys.Contains(attribute.Key) && !ultraCalcManager1.NamedReferences.Exists(attribute.Name))
            {
                ultraCalcManager1.NamedReferences.Add(new NamedReference(attribute.Name, "0", attribute.DataType.Name, null));
            }
        }
    }

    public void EditAttributes()
    {
        mUltraGrid.BatchUpdate();
    }

    /// <summary>
    /// StruMIS mode names the file after a hash of the sorted attribute keys of the top band,
    /// written as lowercase hex. For example, the keys Name and Mark join to "MarkName" before
    /// hashing, so any grid with the same column set shares one file. StruCad mode uses the first
    /// model's name, for example "struwalker_grid_layout_Tower.dat". A null result means no layout
    /// is saved or loaded, which also happens when any step throws.
    /// </summary>
    private string GetGridLayoutName()
    {
        try
        {
            if (mStruWalkerControl.Mode == StruWalkerControl.StruWalkerMode.StruMIS)
            {
                if (mUltraGrid == null || mUltraGrid.DisplayLayout.Bands.Count == 0)
                {
                    return null;
                }
                List<string> attributeKeys = new List<string>();
                foreach (UltraGridColumn column in mUltraGrid.DisplayLayout.Bands[0].Columns)
                {
                    if (GetTagTarget(column) is AttributeDefinition { Key: not null } attributeDefinition)
                    {
                        attributeKeys.Add(attributeDefinition.Key);
                    }
                }
                if (attributeKeys.Count == 0)
                {
                    return null;
                }
                attributeKeys.Sort();
                string name = attributeKeys.Aggregate((string x, string y) => x += y);
                string keysHash = HashAlgorithm.Create().ComputeHash(Encoding.ASCII.GetBytes(name)).Select((byte x) => x.ToString("x2")).Aggregate((string x, string y) => x += y);
                return $"struwalker_grid_layout_{keysHash}.dat";
            }
            if (mStruWalkerControl.Mode == StruWalkerControl.StruWalkerMode.StruCad)
            {
                if (mStruWalkerControl.StruWalkerDocument.Models.Count == 0)
                {
                    return null;
                }
                return $"struwalker_grid_layout_{mStruWalkerControl.StruWalkerDocument.Models[0].Name}.dat";
            }
        }
        catch
        {
        }
        return null;
    }

    /// <summary>
    /// Saves under a GridLayouts folder in the StruMIS folder or the application temporary folder,
    /// creating the folder when it is missing. When no name can be made, nothing is written.
    /// </summary>
    public void SaveGridLayout()
    {
        string gridLayoutName = GetGridLayoutName();
        if (gridLayoutName != null)
        {
            string baseFolder = string.Empty;
            if (mStruWalkerControl != null)
            {
                // StruMIS mode uses its own folder, and the other mode uses the application
                // temporary folder.
                baseFolder = ((mStruWalkerControl.Mode != StruWalkerControl.StruWalkerMode.StruMIS) ? ApplicationFolders.GetTemporaryFolder() : GetStruMISTemporaryFolder());
            }
            if (string.IsNullOrEmpty(baseFolder))
            {
                baseFolder = ApplicationFolders.GetTemporaryFolder();
            }
            string layoutFolder = Path.Combine(baseFolder, Constants.Directories.GridLayouts);
            if (!Directory.Exists(layoutFolder))
            {
                Directory.CreateDirectory(layoutFolder);
            }
            SaveGridLayout(Path.Combine(layoutFolder, gridLayoutName));
        }
    }

    /// <summary>
    /// A layout saved by the user goes to any chosen file and does not change the automatic layout
    /// file.
    /// </summary>
    public override void userSaveGridLayout()
    {
        using SaveFileDialog saveFileDialog = new SaveFileDialog();
        saveFileDialog.Filter = "Grid Layout File (*.grid)|*.grid|All files (*.*)|*.*";
        if (saveFileDialog.ShowDialog() == DialogResult.OK)
        {
            SaveGridLayout(saveFileDialog.FileName);
        }
    }

    /// <summary>
    /// Loads the automatic layout from the same folder SaveGridLayout writes to. In StruCad mode
    /// only, when that file does not exist, the installed default layout next to the application is
    /// used instead.
    /// </summary>
    public void LoadGridLayout()
    {
        string gridLayoutName = GetGridLayoutName();
        if (gridLayoutName == null)
        {
            return;
        }
        string baseFolder = string.Empty;
        if (mStruWalkerControl != null)
        {
            baseFolder = ((mStruWalkerControl.Mode != StruWalkerControl.StruWalkerMode.StruMIS) ? ApplicationFolders.GetTemporaryFolder() : GetStruMISTemporaryFolder());
        }
        if (string.IsNullOrEmpty(baseFolder))
        {
            baseFolder = ApplicationFolders.GetTemporaryFolder();
        }
        string path = Path.Combine(baseFolder, Constants.Directories.GridLayouts);
        if (!Directory.Exists(path))
        {
            return;
        }
        bool layoutLoaded = false;
        if (File.Exists(Path.Combine(path, gridLayoutName)))
        {
            layoutLoaded = LoadGridLayout(Path.Combine(path, gridLayoutName));
        }
        else if (mStruWalkerControl != null && mStruWalkerControl.Mode == StruWalkerControl.StruWalkerMode.StruCad)
        {
            path = Path.Combine(Application.StartupPath, Constants.Directories.InstalledLayoutFiles);
            if (Directory.Exists(path))
            {
                layoutLoaded = LoadGridLayout(Path.Combine(path, "struwalker_grid_layout_default.dat"));
            }
        }
        // After a successful load, the editors and the column settings made in code are applied
        // again over what the file restored.
        if (layoutLoaded)
        {
            SetEditorControls();
            UpdateGridDisplayLayout(GetAllModels(), GetAllUniqueAttributes().ToList());
        }
    }

    /// <summary>
    /// The grid is rebuilt before loading, so the layout is applied to fresh columns. The file path
    /// is remembered in the document, and Find and Replace and Duplicate Column then reapply this
    /// file instead of the automatic layout.
    /// </summary>
    public override void userLoadGridLayout()
    {
        using OpenFileDialog openFileDialog = new OpenFileDialog();
        openFileDialog.Filter = "Grid Layout File (*.grid)|*.grid|All files (*.*)|*.*";
        if (openFileDialog.ShowDialog() == DialogResult.OK)
        {
            RefreshGrid();
            if (LoadGridLayout(openFileDialog.FileName))
            {
                SetEditorControls();
                UpdateGridDisplayLayout(GetAllModels(), GetAllUniqueAttributes().ToList());
                mStruWalkerControl.StruWalkerDocument.LastLoadedGridLayout = openFileDialog.FileName;
            }
        }
    }

    /// <summary>
    /// Reset also goes back to the flat view and unchecks the hierarchical tool, so the reset
    /// layout matches a flat grid.
    /// </summary>
    protected override void OnResetGridLayout()
    {
        if (mGridViewMode != GridViewMode.Flat)
        {
            mGridViewMode = GridViewMode.Flat;
            PopulateGrid(GetAllModels());
            ((StateButtonTool)mGridOptionsToolbarsManager.Tools["HierarchicalView"]).Checked = false;
        }
        ResetLayout();
    }

    /// <summary>
    /// Returns the object behind a row, column or grid column tag. The result is null when there is
    /// no WeakReference tag or its target has been collected.
    /// </summary>
    private object GetTagTarget(UltraDataRow row)
    {
        if (row != null && row.Tag is WeakReference weakReference)
        {
            return weakReference.Target;
        }
        return null;
    }

    private object GetTagTarget(UltraDataColumn column)
    {
        if (column != null && column.Tag is WeakReference weakReference)
        {
            return weakReference.Target;
        }
        return null;
    }

    private object GetTagTarget(UltraGridColumn column)
    {
        if (column != null && column.Tag is WeakReference weakReference)
        {
            return weakReference.Target;
        }
        return null;
    }

    /// <summary>
    /// Builds a per-user folder under local application data. It uses the UI culture's three-letter
    /// Windows language name, for example "ENU" for en-US, and adds a "BETA" level when the
    /// registry value Beta equals "True" in any letter case. The folder is created if it is
    /// missing.
    /// </summary>
    private string GetStruMISTemporaryFolder()
    {
        bool isBeta = false;
        string layoutFolder = string.Empty;
        string betaValue = string.Empty;
        RegistryAccess.GetLocalMachineValueNoLog(Constants.StruCadRegistry.RootKey, "Beta", ref betaValue);
        if (betaValue.ToUpper() == bool.TrueString.ToUpper())
        {
            isBeta = true;
        }
        layoutFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Lorvivia-CDBDF0B5-120E-4D59-9EFD-C681F469ABD3");
        layoutFolder = Path.Combine(layoutFolder, Thread.CurrentThread.CurrentUICulture.ThreeLetterWindowsLanguageName);
        if (isBeta)
        {
            layoutFolder = Path.Combine(layoutFolder, "BETA");
        }
        if (!Directory.Exists(layoutFolder))
        {
            Directory.CreateDirectory(layoutFolder);
        }
        return layoutFolder;
    }

    /// <summary>
    /// Runs once: later calls do nothing after the document control is set. The document's
    /// selection change is then hooked, so the grid follows selections made elsewhere.
    /// </summary>
    public void SetStruWalkerControl()
    {
        if (!base.DesignMode && mStruWalkerControl == null)
        {
            mStruWalkerControl = StruWalkerForm.StruWalkerControl;
            mStruWalkerControl.SelectionChangedEvent += StruWalkerControl_SelectionChanged;
        }
    }

    /// <summary>
    /// Hides each named tool in the grid options toolbar.
    /// </summary>
    public void HideGridOptionsTools(List<string> toolKeys)
    {
        foreach (string toolKey in toolKeys)
        {
            mGridOptionsToolbarsManager.Tools[toolKey].SharedProps.Visible = false;
        }
    }

    public void RefreshGridSelection()
    {
        ShowHideGridRowsBasedOnSelection();
    }

    /// <summary>
    /// Pushes the grid selection to the document. The document selection is cleared, then the
    /// entity of each selected row is selected. An assembly row selects its own entities and the
    /// entities of the child assemblies GetChildAssemblies(true) returns. The 3D view is redrawn
    /// afterwards.
    /// </summary>
    private void UltraGrid_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
    {
        if (!mSelectionChanging)
        {
            mSelectionChanging = true;
            mStruWalkerControl.StruWalkerDocument.DeselectAllEntities();
            foreach (UltraGridRow row in mUltraGrid.Selected.Rows)
            {
                if (row.IsDeleted)
                {
                    // The loop stops at the first deleted row, so any rows after it in the
                    // selection are not applied.
                    break;
                }
                UltraDataRow ultraDataRow = row.ListObject as UltraDataRow;
                object tagTarget = GetTagTarget(ultraDataRow);
                if (tagTarget is Entity)
                {
                    ((Entity)tagTarget).Selected = true;
                }
                else
                {
                    if (!(tagTarget is Assembly))
                    {
                        continue;
                    }
                    Assembly assembly = (Assembly)tagTarget;
                    foreach (Entity entity in assembly.Entities)
                    {
                        entity.Selected = true;
                    }
                    IEnumerable<Assembly> childAssemblies = assembly.GetChildAssemblies(true);
                    if (childAssemblies.Count() <= 0)
                    {
                        continue;
                    }
                    foreach (Entity childEntity in childAssemblies.SelectMany((Assembly childAssembly) => childAssembly.Entities))
                    {
                        childEntity.Selected = true;
                    }
                }
            }
            mStruWalkerControl.View3DControl.Invalidate();
            mSelectionChanging = false;
        }
    }

    private void StruWalkerControl_SelectionChanged(object sender, EventArgs e)
    {
        ShowHideGridRowsBasedOnSelection();
    }

    /// <summary>
    /// Writes one edited cell back to an entity. Only values whose type is exactly the attribute's
    /// type, or DBNull, are written. An attribute already held by the entity's body is updated
    /// there and nothing else is done. Otherwise the model gets the attribute definition if it
    /// lacks it: a user definition, keeping the key, for keyless or "EUA" attributes, and a keyed
    /// one for the rest. The entity's own value is then set or removed.
    /// </summary>
    private void UpdateEntity(Entity entity, UltraDataColumn column, UltraDataRow row)
    {
        if (GetTagTarget(column) is AttributeDefinition attribute)
        {
            object newValue = row[column];
            if ((newValue != null && newValue.GetType() == attribute.DataType) || newValue == DBNull.Value)
            {
                if (entity.Body.Attributes.ContainsKey(attribute))
                {
                    entity.Body.Attributes[attribute] = newValue;
                    return;
                }
                if (!entity.ParentModel.AttributeDefinitions.Contains(attribute))
                {
                    if (attribute.Key == null || (attribute.Key.Length > 3 && attribute.Key.Substring(0, 3) == "EUA"))
                    {
                        entity.ParentModel.AddUserAttributeDefinition(attribute.Name, attribute.DataType, attribute.PropagateToChildren).Key = attribute.Key;
                    }
                    else
                    {
                        entity.ParentModel.AddAttributeDefinition(attribute.Key, attribute.DataType, attribute.PropagateToChildren);
                    }
                }
                entity.GetAttribute(attribute, out var oldValue);
                if ((newValue == null || newValue == DBNull.Value) && !newValue.Equals(oldValue))
                {
                    entity.Attributes.Remove(attribute);
                }
                else
                {
                    entity.Attributes[attribute] = newValue;
                }
                if ((oldValue == null && newValue != null) || ((oldValue != null || newValue != DBNull.Value) && !oldValue.Equals(newValue)))
                {
                    // Finds the display row for the edited data row by list index, through the
                    // parent row's child band when the row is nested. The top column with the same
                    // key, the row and the old and new value are then passed to UpdateGrid.Update.
                    UltraGridRow activeRow = ((row.ParentRow == null) ? mUltraGrid.Rows.GetRowWithListIndex(row.Index) : mUltraGrid.Rows.GetRowWithListIndex(row.ParentRow.Index).ChildBands[row.Band.Index].Rows.GetRowWithListIndex(row.Index));
                    UpdateGrid.Update(mUltraGrid.DisplayLayout.Bands[0].Columns[column.Key], activeRow, mUltraGrid, mStruWalkerControl.StruWalkerDocument, oldValue, newValue);
                }
            }
        }
    }

    /// <summary>
    /// Same write-back as UpdateEntity, but for an assembly. Assemblies have no body, so values go
    /// straight to the assembly's attributes, and cleared values are removed by key.
    /// </summary>
    private void UpdateAssembly(Assembly assembly, UltraDataColumn column, UltraDataRow row)
    {
        if (GetTagTarget(column) is AttributeDefinition attribute)
        {
            object newValue = row[column];
            if ((newValue != null && newValue.GetType() == attribute.DataType) || newValue == DBNull.Value)
            {
                if (!assembly.ParentModel.AttributeDefinitions.Contains(attribute))
                {
                    if (attribute.Key == null || (attribute.Key.Length > 3 && attribute.Key.Substring(0, 3) == "EUA"))
                    {
                        assembly.ParentModel.AddUserAttributeDefinition(attribute.Name, attribute.DataType, attribute.PropagateToChildren).Key = attribute.Key;
                    }
                    else
                    {
                        assembly.ParentModel.AddAttributeDefinition(attribute.Key, attribute.DataType, attribute.PropagateToChildren);
                    }
                }
                assembly.GetAttribute<object>(attribute, out var oldValue);
                if ((newValue == null || newValue == DBNull.Value) && !newValue.Equals(oldValue))
                {
                    assembly.RemoveAttribute(attribute.Key);
                }
                else
                {
                    assembly.Attributes[attribute] = newValue;
                }
            }
        }
    }

    /// <summary>
    /// Unhooks itself while it writes, so changes made during the write-back do not re-enter it,
    /// and hooks itself again at the end. With no edited column recorded, all editable columns of
    /// an entity row are written, and all columns of an assembly row, each still checked by type in
    /// UpdateAssembly. Otherwise only the recorded column is written.
    /// </summary>
    private void GridDataSource_RowEndEdit(object sender, RowEndEditEventArgs e)
    {
        ((UltraDataSource)mUltraGrid.DataSource).RowEndEdit -= GridDataSource_RowEndEdit;
        if (GetTagTarget(e.Row) is Entity entity)
        {
            if (string.IsNullOrWhiteSpace(mEditedColumnKey))
            {
                foreach (UltraDataColumn bandColumn in e.Row.Band.Columns)
                {
                    if (mEditableAttributeKeys.Contains(bandColumn.Key))
                    {
                        UpdateEntity(entity, bandColumn, e.Row);
                    }
                }
            }
            else
            {
                UltraDataColumn column = e.Row.Band.Columns[mEditedColumnKey];
                UpdateEntity(entity, column, e.Row);
            }
        }
        else if (GetTagTarget(e.Row) is Assembly assembly)
        {
            if (string.IsNullOrWhiteSpace(mEditedColumnKey))
            {
                foreach (UltraDataColumn bandColumn in e.Row.Band.Columns)
                {
                    UpdateAssembly(assembly, bandColumn, e.Row);
                }
            }
            else
            {
                UltraDataColumn editedColumn = e.Row.Band.Columns[mEditedColumnKey];
                UpdateAssembly(assembly, editedColumn, e.Row);
            }
        }
        mEditedColumnKey = null;
        ((UltraDataSource)mUltraGrid.DataSource).RowEndEdit += GridDataSource_RowEndEdit;
    }

    /// <summary>
    /// Returns a default for a null value according to the column type: empty string, false, zero
    /// for numbers and measures, DateTime.MinValue, or the first declared enum value. Other types
    /// stay null.
    /// </summary>
    private object SetValue(object value, UltraDataColumn column)
    {
        if (value == null)
        {
            if (column.DataType == typeof(string))
            {
                value = string.Empty;
            }
            else if (column.DataType == typeof(bool))
            {
                value = false;
            }
            else if (column.DataType == typeof(int))
            {
                value = 0;
            }
            else if (column.DataType == typeof(Length))
            {
                value = (Length)0.0;
            }
            else if (column.DataType == typeof(Area))
            {
                value = (Area)0.0;
            }
            else if (column.DataType == typeof(Volume))
            {
                value = (Volume)0.0;
            }
            else if (column.DataType == typeof(Mass))
            {
                value = (Mass)0.0;
            }
            else if (column.DataType == typeof(DateTime))
            {
                value = DateTime.MinValue;
            }
            else if (column.DataType == typeof(float))
            {
                value = 0f;
            }
            else if (column.DataType.IsEnum)
            {
                string name = column.DataType.GetEnumNames().First();
                value = Enum.Parse(column.DataType, name);
            }
        }
        return value;
    }

    /// <summary>
    /// The layout of the current view is saved before the mode changes. The flat view's selection
    /// tools are disabled in the hierarchical view, which ignores CurrentGridViewSelection. The
    /// grid is then rebuilt and the automatic layout for the new columns is loaded.
    /// </summary>
    private void HierarchicalTool_ToolClick(object sender, ToolClickEventArgs e)
    {
        SaveGridLayout();
        if (((StateButtonTool)e.Tool).Checked)
        {
            mGridViewMode = GridViewMode.Hierarchical;
            mGridOptionsToolbarsManager.Tools["All"].SharedProps.Enabled = false;
            mGridOptionsToolbarsManager.Tools["Assemblies"].SharedProps.Enabled = false;
            mGridOptionsToolbarsManager.Tools["topAssemblies"].SharedProps.Enabled = false;
            mGridOptionsToolbarsManager.Tools["subAssemblies"].SharedProps.Enabled = false;
            mGridOptionsToolbarsManager.Tools["entities"].SharedProps.Enabled = false;
        }
        else
        {
            mGridViewMode = GridViewMode.Flat;
            mGridOptionsToolbarsManager.Tools["All"].SharedProps.Enabled = true;
            mGridOptionsToolbarsManager.Tools["Assemblies"].SharedProps.Enabled = true;
            mGridOptionsToolbarsManager.Tools["topAssemblies"].SharedProps.Enabled = true;
            mGridOptionsToolbarsManager.Tools["subAssemblies"].SharedProps.Enabled = true;
            mGridOptionsToolbarsManager.Tools["entities"].SharedProps.Enabled = true;
        }
        PopulateGrid(GetAllModels());
        LoadGridLayout();
    }

    /// <summary>
    /// Before the file drop-down opens, the control is given the active cell's file list, or a new
    /// empty list, so it shows that cell's files.
    /// </summary>
    private void FileAttributeTextBox_BeforeEditorButtonDropDown(object sender, BeforeEditorButtonDropDownEventArgs e)
    {
        if (mUltraGrid.ActiveCell != null)
        {
            FileListAttribute fileListAttribute = mUltraGrid.ActiveCell.Value as FileListAttribute;
            if (fileListAttribute == null)
            {
                fileListAttribute = new FileListAttribute();
            }
            mFileAttributeControl.FileListAttribute = fileListAttribute;
        }
    }

    /// <summary>
    /// Writes the edited list back to the active cell, or DBNull when it holds no files, so an
    /// empty list leaves the cell empty instead of holding a list with no items.
    /// </summary>
    private void FileAttributeControl_FilesChanged(object sender, EventArgs e)
    {
        if (mUltraGrid.ActiveCell != null)
        {
            if (mFileAttributeControl.FileListAttribute.Files.Count > 0)
            {
                mUltraGrid.ActiveCell.Value = mFileAttributeControl.FileListAttribute;
                return;
            }
            mUltraGrid.ActiveCell.Value = DBNull.Value;
        }
    }

    /// <summary>
    /// Link counterpart of the file drop-down setup.
    /// </summary>
    private void LinkAttributeTextBox_BeforeEditorButtonDropDown(object sender, BeforeEditorButtonDropDownEventArgs e)
    {
        if (mUltraGrid.ActiveCell != null)
        {
            LinkListAttribute linkListAttribute = mUltraGrid.ActiveCell.Value as LinkListAttribute;
            if (linkListAttribute == null)
            {
                linkListAttribute = new LinkListAttribute();
            }
            mLinkAttributeControl.LinkListAttribute = linkListAttribute;
        }
    }

    /// <summary>
    /// Link counterpart of FileAttributeControl_FilesChanged: an empty list becomes DBNull.
    /// </summary>
    private void LinkAttributeControl_LinksChanged(object sender, EventArgs e)
    {
        if (mUltraGrid.ActiveCell != null)
        {
            if (mLinkAttributeControl.LinkListAttribute.Links.Count > 0)
            {
                mUltraGrid.ActiveCell.Value = mLinkAttributeControl.LinkListAttribute;
                return;
            }
            mUltraGrid.ActiveCell.Value = DBNull.Value;
        }
    }

    /// <summary>
    /// CheckOnExpand shows the expand indicator until the row is expanded and its children are
    /// checked.
    /// </summary>
    private void UltraGrid_InitializeRow(object sender, InitializeRowEventArgs e)
    {
        e.Row.ExpansionIndicator = ShowExpansionIndicator.CheckOnExpand;
    }

    private void UltraGrid_BeforeEnterEditMode(object sender, CancelEventArgs e)
    {
        _ = mUltraGrid.ActiveCell;
    }

    private void UltraGrid_AfterEnterEditMode(object sender, EventArgs e)
    {
        _ = mUltraGrid.ActiveCell;
    }

    /// <summary>
    /// Records which column was being edited. GridDataSource_RowEndEdit then writes back only that
    /// column.
    /// </summary>
    private void UltraGrid_BeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e)
    {
        UltraGridCell activeCell = mUltraGrid.ActiveCell;
        if (activeCell != null)
        {
            mEditedColumnKey = activeCell.Column.Key;
        }
    }

    /// <summary>
    /// Commits the cell to the data source at once. This ends the row edit and fires
    /// GridDataSource_RowEndEdit while mEditedColumnKey is still set.
    /// </summary>
    private void UltraGrid_AfterExitEditMode(object sender, EventArgs e)
    {
        mUltraGrid.UpdateData();
    }

    /// <summary>
    /// Sets the flat view filter from the clicked tool's key and rebuilds the grid. Any other tool
    /// key returns without a rebuild.
    /// </summary>
    private void GridOptionsToolbarsManager_ToolClick(object sender, ToolClickEventArgs e)
    {
        string key = e.Tool.Key;
        switch (key)
        {
            case "All":
                CurrentGridViewSelection = GridViewSelection.All;
                break;
            case "Assemblies":
                CurrentGridViewSelection = GridViewSelection.Assemblies;
                break;
            case "topAssemblies":
                CurrentGridViewSelection = GridViewSelection.TopAssemblies;
                break;
            case "subAssemblies":
                CurrentGridViewSelection = GridViewSelection.SubAssemblies;
                break;
            case "entities":
                CurrentGridViewSelection = GridViewSelection.Entities;
                break;
            default:
                return;
        }
        RefreshGrid();
    }

    private void ModelDataControl_BeforeToolDropdown(object sender, BeforeToolDropdownEventArgs e)
    {
        bool hasAttachments = false;
        HashSet<Body.BodyType> bodyTypes = new HashSet<Body.BodyType>();
        IEnumerable<Entity> selectedEntities = mStruWalkerControl.GetSelectedEntities();
        if (selectedEntities.Count() == 0)
        {
            UltraGridColumn bodyTypeColumn = null;
            UltraGridColumn attachmentsColumn = null;
            foreach (UltraGridColumn column in mUltraGrid.DisplayLayout.Bands[0].Columns)
            {
                if (column.DataType == typeof(Body.BodyType))
                {
                    bodyTypeColumn = column;
                }
                else if (column.DataType == typeof(FileListAttribute))
                {
                    attachmentsColumn = column;
                }
            }
            if (bodyTypeColumn != null)
            {
                foreach (object row in mUltraGrid.Rows.GetRowEnumerator(GridRowType.DataRow, null, null))
                {
                    object bodyTypeValue = ((UltraGridRow)row).GetCellValue(bodyTypeColumn);
                    if (bodyTypeValue is Body.BodyType)
                    {
                        bodyTypes.Add((Body.BodyType)bodyTypeValue);
                    }
                }
            }
            if (attachmentsColumn == null)
            {
                return;
            }
            foreach (object row in mUltraGrid.Rows.GetRowEnumerator(GridRowType.DataRow, null, null))
            {
                object attachmentsValue = ((UltraGridRow)row).GetCellValue(attachmentsColumn);
                if (attachmentsValue != DBNull.Value)
                {
                    hasAttachments = attachmentsValue != null && ((FileListAttribute)attachmentsValue).Files.Count > 0;
                    break;
                }
            }
            return;
        }
        foreach (Entity selectedEntity in selectedEntities)
        {
            if (selectedEntity.Body.GetAttribute<Body.BodyType>("BodyType", out var bodyType))
            {
                bodyTypes.Add(bodyType);
            }
            if (!hasAttachments)
            {
                object fileAttachments = null;
                if (selectedEntity.GetAttribute("FileAttachments", out fileAttachments) && ((FileListAttribute)fileAttachments).Files.Count > 0)
                {
                    hasAttachments = true;
                }
            }
        }
    }

    /// <summary>
    /// Clearing the document selection leaves no selected entities, so the refresh unhides every
    /// row.
    /// </summary>
    private void DeselectTool_ToolClick(object sender, ToolClickEventArgs e)
    {
        mStruWalkerControl.StruWalkerDocument.DeselectAllEntities();
        ShowHideGridRowsBasedOnSelection();
    }

    /// <summary>
    /// Any committed row marks the document as changed.
    /// </summary>
    private void UltraGrid_AfterRowUpdate(object sender, RowEventArgs e)
    {
        if (mStruWalkerControl != null)
        {
            mStruWalkerControl.ChangesMade = true;
        }
    }

    /// <summary>
    /// Skips the grid's own header localisation, so the caption is set only by the after-handler
    /// below.
    /// </summary>
    private void UltraGrid_BeforeColumnHeaderLocalisation(object sender, BeforeColumnLocalisationEventArgs e)
    {
        e.SkipLocalisation = true;
    }

    /// <summary>
    /// Sets the header caption from the attribute in the column tag, following the same "EUA",
    /// localised string and unit suffix rules as the duplicate column layout. Columns without a
    /// live attribute keep their caption.
    /// </summary>
    private void UltraGrid_AfterColumnHeaderLocalisation(object sender, AfterColumnLocalisationEventArgs e)
    {
        WeakReference weakReference = (WeakReference)e.Column.Tag;
        if (weakReference != null && weakReference.IsAlive)
        {
            AttributeDefinition attributeDefinition = (AttributeDefinition)weakReference.Target;
            if (attributeDefinition.Key != null && attributeDefinition.Key.Length > 3)
            {
                if (attributeDefinition.Key.Substring(0, 3) == "EUA")
                {
                    e.Column.Header.Caption = attributeDefinition.Name;
                }
                else
                {
                    e.Column.Header.Caption = (SystemStringHandler.StringExists(attributeDefinition.Key + "Caption") ? SystemStringHandler.GetString(attributeDefinition.Key + "Caption") : attributeDefinition.Name);
                }
            }
            else
            {
                e.Column.Header.Caption = attributeDefinition.Name;
            }
            string columnUnits = mUltraGrid.GetColumnUnits(e.Column);
            if (!string.IsNullOrEmpty(columnUnits))
            {
                e.Column.Header.Caption = e.Column.Header.Caption + " (" + columnUnits + ")";
            }
        }
    }

    /// <summary>
    /// Hover highlighting: every entity's highlight is cleared first, then the entity under the
    /// row, or all entities of the row's assembly and of its child assemblies, are highlighted. The
    /// 3D view is redrawn afterwards. Elements inside a row are traced to their row element.
    /// </summary>
    private void UltraGrid_MouseEnterElement(object sender, UIElementEventArgs e)
    {
        foreach (Entity entity in mStruWalkerControl.StruWalkerDocument.Models.SelectMany((StruWalkerModel model) => model.Entities))
        {
            entity.Highlighted = false;
        }
        UIElement uIElement = e.Element as RowUIElement;
        if (uIElement == null)
        {
            uIElement = e.Element.GetAncestor(typeof(RowUIElement));
        }
        if (uIElement != null)
        {
            UltraGridRow ultraGridRow = uIElement.GetContext(typeof(UltraGridRow)) as UltraGridRow;
            UltraDataRow ultraDataRow = ultraGridRow.ListObject as UltraDataRow;
            object tagTarget = GetTagTarget(ultraDataRow);
            if (tagTarget is Entity)
            {
                ((Entity)tagTarget).Highlighted = true;
            }
            else if (tagTarget is Assembly)
            {
                Assembly assembly = (Assembly)tagTarget;
                foreach (Entity entity in assembly.Entities)
                {
                    entity.Highlighted = true;
                }
                IEnumerable<Assembly> childAssemblies = assembly.GetChildAssemblies(true);
                if (childAssemblies.Count() > 0)
                {
                    foreach (Entity childEntity in childAssemblies.SelectMany((Assembly childAssembly) => childAssembly.Entities))
                    {
                        childEntity.Highlighted = true;
                    }
                }
            }
            mStruWalkerControl.View3DControl.Invalidate();
        }
    }

    /// <summary>
    /// Removes the highlight set on mouse enter. Deleted rows are skipped, since their list object
    /// may be gone.
    /// </summary>
    private void UltraGrid_MouseLeaveElement(object sender, UIElementEventArgs e)
    {
        UIElement uIElement = e.Element as RowUIElement;
        if (uIElement == null)
        {
            uIElement = e.Element.GetAncestor(typeof(RowUIElement));
        }
        if (uIElement != null)
        {
            UltraGridRow ultraGridRow = uIElement.GetContext(typeof(UltraGridRow)) as UltraGridRow;
            if (ultraGridRow.IsDeleted)
            {
                return;
            }
            UltraDataRow ultraDataRow = ultraGridRow.ListObject as UltraDataRow;
            object tagTarget = GetTagTarget(ultraDataRow);
            if (tagTarget is Entity)
            {
                ((Entity)tagTarget).Highlighted = false;
            }
            else if (tagTarget is Assembly)
            {
                Assembly assembly = (Assembly)tagTarget;
                foreach (Entity entity in assembly.Entities)
                {
                    entity.Highlighted = false;
                }
                IEnumerable<Assembly> childAssemblies = assembly.GetChildAssemblies(true);
                if (childAssemblies.Count() > 0)
                {
                    foreach (Entity childEntity in childAssemblies.SelectMany((Assembly childAssembly) => childAssembly.Entities))
                    {
                        childEntity.Highlighted = false;
                    }
                }
            }
            mStruWalkerControl.View3DControl.Invalidate();
        }
    }

    /// <summary>
    /// Clears all highlighting when focus leaves the control, so no highlight is left behind after
    /// the last hovered row.
    /// </summary>
    private void ModelDataControl_Leave(object sender, EventArgs e)
    {
        foreach (Entity entity in mStruWalkerControl.StruWalkerDocument.Models.SelectMany((StruWalkerModel model) => model.Entities))
        {
            entity.Highlighted = false;
        }
    }

    /// <summary>
    /// A click on a file list cell that is already in edit mode opens its drop-down at once,
    /// without waiting for a click on the button.
    /// </summary>
    private void UltraGrid_ClickCell(object sender, ClickCellEventArgs e)
    {
        if (e.Cell.Column.DataType == typeof(FileListAttribute) && e.Cell.IsInEditMode)
        {
            ((DropDownEditorButton)((EmbeddableEditorButtonBase)e.Cell.EditorResolved).ButtonsRight[0]).DropDown();
        }
    }

    /// <summary>
    /// OK stores the built formula on the column. Cancel sets it to null, and OpenFormulaBuilder
    /// then skips evaluation.
    /// </summary>
    private void ShowFormulaBuilderDialog(IFormulaProvider formulaProvider)
    {
        FormulaBuilderDialog formulaBuilderDialog = new FormulaBuilderDialog(formulaProvider);
        formulaBuilderDialog.OperandInitializing += formulaBuilder_OperandInitializing;
        if (formulaBuilderDialog.ShowDialog(this) == DialogResult.OK)
        {
            formulaProvider.Formula = formulaBuilderDialog.Formula;
        }
        else
        {
            formulaProvider.Formula = null;
        }
    }

    /// <summary>
    /// Named references are rebuilt when the builder lists operands, so attributes added since load
    /// are included. Operands whose context is a control are cancelled, so controls are not offered
    /// as operands.
    /// </summary>
    private void formulaBuilder_OperandInitializing(object sender, OperandInitializingEventArgs e)
    {
        AddVariablesToCalcBuilder();
        if (e.OperandContext is Control)
        {
            e.Cancel = true;
        }
    }

    /// <summary>
    /// Returning false lets the grid create its default child elements before
    /// AfterCreateChildElements adds to them.
    /// </summary>
    public bool BeforeCreateChildElements(UIElement parent)
    {
        return false;
    }

    /// <summary>
    /// Adds a 24-pixel "Fn" button at the left edge of each editable column's header. Children that
    /// start left of the button's right edge are shifted right by the overlap and narrowed by the
    /// same amount. For example, with the button ending at x=34, a child at x=12 that is 100 wide
    /// moves to x=34 and becomes 78 wide.
    /// </summary>
    public void AfterCreateChildElements(UIElement parent)
    {
        if (!(parent is HeaderUIElement headerUIElement) || headerUIElement.Header.Column == null || headerUIElement.Header.Column.IsReadOnly)
        {
            return;
        }
        ButtonUIElement buttonUIElement = new ButtonUIElement(parent);
        buttonUIElement.ElementClick += OpenFormulaBuilder;
        Rectangle rectInsideBorders = parent.RectInsideBorders;
        rectInsideBorders.Width = 24;
        buttonUIElement.Rect = rectInsideBorders;
        buttonUIElement.Text = "Fn";
        foreach (UIElement childElement in parent.ChildElements)
        {
            Rectangle rect = childElement.Rect;
            if (rect.Left < rectInsideBorders.Right)
            {
                rect.Width -= rectInsideBorders.Right - rect.Left;
                rect.X += rectInsideBorders.Right - rect.Left;
                childElement.Rect = rect;
            }
        }
        parent.ChildElements.Add(buttonUIElement);
    }

    /// <summary>
    /// The formula is kept in the header tag, not on the column. It is set on the column only while
    /// the dialog is open and cleared afterwards, so the calculation manager does not keep a live
    /// formula on the column. The formula is then worked out once per data row, and the results are
    /// committed through UpdateData.
    /// </summary>
    private void OpenFormulaBuilder(object sender, UIElementEventArgs e)
    {
        ButtonUIElement button = (ButtonUIElement)e.Element;
        UltraGridColumn column = ((HeaderUIElement)button.Parent).Header.Column;
        // Sets the edited column so the row edits from UpdateData write back only this column.
        mEditedColumnKey = column.Key;
        HeaderUIElement headerUIElement = (HeaderUIElement)button.Parent;
        if (headerUIElement.Header.Tag != null)
        {
            column.Formula = headerUIElement.Header.Tag.ToString();
        }
        ShowFormulaBuilderDialog(column);
        if (column.Formula != null)
        {
            headerUIElement.Header.Tag = column.Formula;
            column.Formula = null;
            Dictionary<AttributeDefinition, UltraGridColumn> attributeColumns = new Dictionary<AttributeDefinition, UltraGridColumn>();
            foreach (UltraGridColumn bandColumn in mUltraGrid.DisplayLayout.Bands[0].Columns)
            {
                attributeColumns.Add((AttributeDefinition)((WeakReference)bandColumn.Tag).Target, bandColumn);
            }
            bool formulaFailed = false;
            foreach (UltraGridRow row in mUltraGrid.Rows.GetRowEnumerator(GridRowType.DataRow, null, null))
            {
                string formulaText = headerUIElement.Header.Tag.ToString();
                // "[//Name]" tokens are replaced with the row's values. Strings are quoted, dates
                // become date(y,m,d), booleans become "true()" or "false()", and numbers are
                // written as text. For example, "[//Weight] * 2" with a float weight of 12.5
                // becomes "12.5 * 2". Other attribute types keep their tokens.
                foreach (KeyValuePair<AttributeDefinition, UltraGridColumn> attributeColumn in attributeColumns)
                {
                    if (attributeColumn.Key.DataType == typeof(string))
                    {
                        formulaText = formulaText.Replace("[//" + attributeColumn.Key.Name + "]", "\"" + row.Cells[attributeColumn.Value].Value.ToString() + "\"");
                    }
                    else if (attributeColumn.Key.DataType == typeof(DateTime) && row.Cells[attributeColumn.Value].Value != DBNull.Value)
                    {
                        DateTime dateTime = Convert.ToDateTime(row.Cells[attributeColumn.Value].Value);
                        formulaText = formulaText.Replace("[//" + attributeColumn.Key.Name + "]", "date(" + dateTime.Year + "," + dateTime.Month + "," + dateTime.Day + ")");
                    }
                    else if (attributeColumn.Key.DataType == typeof(bool) && row.Cells[attributeColumn.Value].Value != DBNull.Value)
                    {
                        formulaText = formulaText.Replace("[//" + attributeColumn.Key.Name + "]", row.Cells[attributeColumn.Value].Value.ToString().ToLower() + "()");
                    }
                    else if (attributeColumn.Key.DataType == typeof(float) || attributeColumn.Key.DataType == typeof(double))
                    {
                        formulaText = formulaText.Replace("[//" + attributeColumn.Key.Name + "]", row.Cells[attributeColumn.Value].Value.ToString());
                    }
                    else if (attributeColumn.Key.DataType == typeof(int))
                    {
                        formulaText = formulaText.Replace("[//" + attributeColumn.Key.Name + "]", row.Cells[attributeColumn.Value].Value.ToString());
                    }
                }
                if (string.IsNullOrEmpty(formulaText))
                {
                    continue;
                }
                // A row whose formula fails keeps its value and the pass goes on with the next
                // row. The user is told afterwards that some rows were not updated.
                try
                {
                    // The result is converted to the column's data type before it is stored in the
                    // cell.
                    row.Cells[column].SetValue(Convert.ChangeType(ultraCalcManager1.Calculate(formulaText), column.DataType), false);
                }
                catch
                {
                    Console.WriteLine("Invalid Formula");
                    formulaFailed = true;
                    continue;
                }
            }
            if (formulaFailed)
            {
                MessageBox.Show(this, "Invalid Formula: the formula could not be evaluated for some rows, which were left unchanged.");
            }
            // Commits the new values, so GridDataSource_RowEndEdit writes them to the model
            // objects.
            mUltraGrid.UpdateData();
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        components = new Container();
        UltraToolbar ultraToolbar1 = new UltraToolbar("View");
        ComponentResourceManager resources = new ComponentResourceManager(typeof(ModelDataControl));
        PopupMenuTool popupMenuTool8 = new PopupMenuTool("View");
        Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
        PopupMenuTool popupMenuTool1 = new PopupMenuTool("View");
        ButtonTool buttonTool14 = new ButtonTool("All");
        ButtonTool buttonTool18 = new ButtonTool("Assemblies");
        ButtonTool buttonTool19 = new ButtonTool("topAssemblies");
        ButtonTool buttonTool20 = new ButtonTool("subAssemblies");
        ButtonTool buttonTool21 = new ButtonTool("entities");
        ButtonTool buttonTool8 = new ButtonTool("All");
        Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
        ButtonTool buttonTool17 = new ButtonTool("test");
        ButtonTool buttonTool22 = new ButtonTool("Assemblies");
        ButtonTool buttonTool23 = new ButtonTool("topAssemblies");
        ButtonTool buttonTool24 = new ButtonTool("subAssemblies");
        ButtonTool buttonTool25 = new ButtonTool("entities");
        Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
        ScrollBarLook scrollBarLook1 = new ScrollBarLook();
        Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
        DropDownEditorButton dropDownEditorButton1 = new DropDownEditorButton();
        mUltraGrid = new ACUltraGrid();
        mFileAttributeTextBox = new ACUltraTextBox();
        ultraExpandableGroupBox1 = new UltraExpandableGroupBox();
        ultraExpandableGroupBoxPanel1 = new UltraExpandableGroupBoxPanel();
        mImperialControlContainerEditor = new UltraControlContainerEditor(components);
        mLengthEditControl = new ACLengthEditControl();
        mLengthControl = new ACLengthControl();
        ultraCalcManager1 = new UltraCalcManager(components);
        mFileAttributeControl = new FileAttributeControl();
        ((ISupportInitialize)mGridOptionsToolbarsManager).BeginInit();
        ((ISupportInitialize)mUltraGrid).BeginInit();
        ((ISupportInitialize)mFileAttributeTextBox).BeginInit();
        ((ISupportInitialize)ultraExpandableGroupBox1).BeginInit();
        ultraExpandableGroupBox1.SuspendLayout();
        ((ISupportInitialize)mImperialControlContainerEditor).BeginInit();
        ((ISupportInitialize)ultraCalcManager1).BeginInit();
        SuspendLayout();
        mGridOptionsToolbarsManager.MenuSettings.ForceSerialization = true;
        ultraToolbar1.DockedColumn = 0;
        ultraToolbar1.DockedRow = 0;
        resources.ApplyResources(popupMenuTool8.SharedProps, "popupMenuTool8.SharedProps");
        popupMenuTool8.ForceApplyResources = "SharedProps";
        ultraToolbar1.NonInheritedTools.AddRange(new ToolBase[] { popupMenuTool8 });
        resources.ApplyResources(ultraToolbar1, "ultraToolbar1");
        mGridOptionsToolbarsManager.Toolbars.AddRange(new UltraToolbar[] { ultraToolbar1 });
        mGridOptionsToolbarsManager.ToolbarSettings.AllowCustomize = DefaultableBoolean.False;
        mGridOptionsToolbarsManager.ToolbarSettings.AllowFloating = DefaultableBoolean.False;
        mGridOptionsToolbarsManager.ToolbarSettings.AllowHiding = DefaultableBoolean.False;
        appearance1.BackColor = Color.Transparent;
        mGridOptionsToolbarsManager.ToolbarSettings.Appearance = appearance1;
        mGridOptionsToolbarsManager.ToolbarSettings.GrabHandleStyle = GrabHandleStyle.None;
        resources.ApplyResources(popupMenuTool1.SharedPropsInternal, "popupMenuTool1.SharedPropsInternal");
        resources.ApplyResources(buttonTool14.SharedProps, "buttonTool14.SharedProps");
        buttonTool14.ForceApplyResources = "SharedProps";
        popupMenuTool1.Tools.AddRange(new ToolBase[] { buttonTool14, buttonTool18, buttonTool19, buttonTool20, buttonTool21 });
        resources.ApplyResources(popupMenuTool1.SharedProps, "popupMenuTool1.SharedProps");
        popupMenuTool1.ForceApplyResources = "SharedProps|SharedPropsInternal";
        appearance2.Image = resources.GetObject("appearance2.Image");
        buttonTool8.SharedPropsInternal.AppearancesLarge.Appearance = appearance2;
        appearance3.Image = resources.GetObject("appearance3.Image");
        buttonTool8.SharedPropsInternal.AppearancesSmall.Appearance = appearance3;
        resources.ApplyResources(buttonTool8.SharedPropsInternal, "buttonTool8.SharedPropsInternal");
        resources.ApplyResources(buttonTool8.SharedProps, "buttonTool8.SharedProps");
        buttonTool8.ForceApplyResources = "SharedProps|SharedPropsInternal";
        resources.ApplyResources(buttonTool17.SharedPropsInternal, "buttonTool17.SharedPropsInternal");
        buttonTool17.ForceApplyResources = "SharedPropsInternal";
        resources.ApplyResources(buttonTool22.SharedPropsInternal, "buttonTool22.SharedPropsInternal");
        buttonTool22.ForceApplyResources = "SharedPropsInternal";
        resources.ApplyResources(buttonTool23.SharedPropsInternal, "buttonTool23.SharedPropsInternal");
        buttonTool23.ForceApplyResources = "SharedPropsInternal";
        resources.ApplyResources(buttonTool24.SharedPropsInternal, "buttonTool24.SharedPropsInternal");
        buttonTool24.ForceApplyResources = "SharedPropsInternal";
        resources.ApplyResources(buttonTool25.SharedPropsInternal, "buttonTool25.SharedPropsInternal");
        buttonTool25.ForceApplyResources = "SharedPropsInternal";
        mGridOptionsToolbarsManager.Tools.AddRange(new ToolBase[] { popupMenuTool1, buttonTool8, buttonTool17, buttonTool22, buttonTool23, buttonTool24, buttonTool25 });
        mGridOptionsToolbarsManager.ToolClick += GridOptionsToolbarsManager_ToolClick;
        mUltraGrid.AllowRightClickRowSelection = true;
        resources.ApplyResources(mUltraGrid, "mUltraGrid");
        mUltraGrid.BindingColumnName = null;
        mUltraGrid.CalcManager = ultraCalcManager1;
        appearance4.BackColor = Color.White;
        mUltraGrid.DisplayLayout.Appearance = appearance4;
        mUltraGrid.DisplayLayout.BorderStyle = UIElementBorderStyle.Solid;
        mUltraGrid.DisplayLayout.CaptionVisible = DefaultableBoolean.False;
        appearance5.BackColor = SystemColors.ActiveBorder;
        appearance5.BackColor2 = SystemColors.ControlDark;
        appearance5.BackGradientStyle = GradientStyle.Vertical;
        appearance5.BorderColor = SystemColors.Window;
        mUltraGrid.DisplayLayout.GroupByBox.Appearance = appearance5;
        appearance6.ForeColor = SystemColors.GrayText;
        mUltraGrid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance6;
        mUltraGrid.DisplayLayout.GroupByBox.BorderStyle = UIElementBorderStyle.Solid;
        mUltraGrid.DisplayLayout.GroupByBox.Hidden = true;
        appearance7.BackColor = SystemColors.ControlLightLight;
        appearance7.BackColor2 = SystemColors.Control;
        appearance7.BackGradientStyle = GradientStyle.Horizontal;
        appearance7.ForeColor = SystemColors.GrayText;
        mUltraGrid.DisplayLayout.GroupByBox.PromptAppearance = appearance7;
        mUltraGrid.DisplayLayout.MaxBandDepth = 10;
        mUltraGrid.DisplayLayout.MaxRowScrollRegions = 1;
        appearance8.BackColor = SystemColors.Window;
        appearance8.ForeColor = SystemColors.ControlText;
        mUltraGrid.DisplayLayout.Override.ActiveCellAppearance = appearance8;
        appearance9.BackColor = Color.FromArgb(248, 205, 78);
        appearance9.BackColor2 = Color.FromArgb(255, 246, 117);
        appearance9.BackGradientStyle = GradientStyle.Vertical;
        appearance9.FontData.Name = resources.GetString("resource.Name");
        appearance9.FontData.SizeInPoints = (float)resources.GetObject("resource.SizeInPoints");
        appearance9.ForeColor = Color.Black;
        mUltraGrid.DisplayLayout.Override.ActiveCellColumnHeaderAppearance = appearance9;
        appearance10.BackColor = Color.FromArgb(248, 205, 78);
        appearance10.BackColor2 = Color.FromArgb(255, 246, 117);
        appearance10.BackGradientStyle = GradientStyle.Horizontal;
        mUltraGrid.DisplayLayout.Override.ActiveCellRowSelectorAppearance = appearance10;
        mUltraGrid.DisplayLayout.Override.AllowAddNew = AllowAddNew.No;
        mUltraGrid.DisplayLayout.Override.AllowDelete = DefaultableBoolean.False;
        mUltraGrid.DisplayLayout.Override.AllowGroupBy = DefaultableBoolean.True;
        mUltraGrid.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.True;
        mUltraGrid.DisplayLayout.Override.BorderStyleCell = UIElementBorderStyle.Dotted;
        mUltraGrid.DisplayLayout.Override.BorderStyleRow = UIElementBorderStyle.Dotted;
        appearance11.BackColor = SystemColors.Window;
        mUltraGrid.DisplayLayout.Override.CardAreaAppearance = appearance11;
        appearance12.BorderColor = Color.Silver;
        appearance12.TextTrimming = TextTrimming.EllipsisCharacter;
        mUltraGrid.DisplayLayout.Override.CellAppearance = appearance12;
        mUltraGrid.DisplayLayout.Override.CellPadding = 0;
        appearance13.BackColor = SystemColors.Control;
        appearance13.BackColor2 = SystemColors.ControlDark;
        appearance13.BackGradientAlignment = GradientAlignment.Element;
        appearance13.BackGradientStyle = GradientStyle.Horizontal;
        appearance13.BorderColor = SystemColors.Window;
        mUltraGrid.DisplayLayout.Override.GroupByRowAppearance = appearance13;
        appearance14.BackColor = Color.FromArgb(157, 196, 242);
        appearance14.FontData.Name = resources.GetString("resource.Name1");
        appearance14.FontData.SizeInPoints = (float)resources.GetObject("resource.SizeInPoints1");
        appearance14.ForeColor = Color.Black;
        mUltraGrid.DisplayLayout.Override.HeaderAppearance = appearance14;
        mUltraGrid.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortMulti;
        mUltraGrid.DisplayLayout.Override.HeaderStyle = HeaderStyle.WindowsXPCommand;
        mUltraGrid.DisplayLayout.Override.HotTrackHeaderAppearance = appearance9;
        mUltraGrid.DisplayLayout.Override.HotTrackRowSelectorAppearance = appearance10;
        appearance15.BackColor = SystemColors.Window;
        appearance15.BorderColor = Color.Silver;
        mUltraGrid.DisplayLayout.Override.RowAppearance = appearance15;
        appearance16.BackColor = Color.FromArgb(157, 196, 242);
        mUltraGrid.DisplayLayout.Override.RowSelectorAppearance = appearance16;
        mUltraGrid.DisplayLayout.Override.SelectTypeCell = SelectType.None;
        mUltraGrid.DisplayLayout.Override.SelectTypeGroupByRow = SelectType.None;
        mUltraGrid.DisplayLayout.Override.SelectTypeRow = SelectType.Extended;
        appearance17.BackColor = SystemColors.ControlLight;
        mUltraGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance17;
        appearance18.BackColor = Color.FromArgb(157, 196, 242);
        appearance18.BorderColor = Color.FromArgb(126, 165, 211);
        scrollBarLook1.Appearance = appearance18;
        appearance19.BackColor = Color.FromArgb(157, 196, 242);
        appearance19.BackColor2 = Color.FromArgb(157, 196, 242);
        appearance19.BackColorDisabled = Color.FromArgb(176, 215, 255);
        scrollBarLook1.ButtonAppearance = appearance19;
        appearance20.BackColor = Color.FromArgb(157, 196, 242);
        appearance20.BackColor2 = Color.FromArgb(157, 196, 242);
        appearance20.BorderColor = Color.FromArgb(126, 165, 211);
        scrollBarLook1.ThumbAppearance = appearance20;
        appearance21.BackColor = Color.FromArgb(166, 205, 255);
        appearance21.BackColor2 = Color.FromArgb(166, 205, 255);
        scrollBarLook1.TrackAppearance = appearance21;
        scrollBarLook1.ViewStyle = ScrollBarViewStyle.Office2007;
        mUltraGrid.DisplayLayout.ScrollBarLook = scrollBarLook1;
        mUltraGrid.DisplayLayout.ScrollStyle = ScrollStyle.Immediate;
        mUltraGrid.DisplayLayout.TabNavigation = TabNavigation.NextControlOnLastCell;
        mUltraGrid.DisplayLayout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;
        mUltraGrid.EnableEventHandlers = true;
        mUltraGrid.ExcludeColumns = null;
        mUltraGrid.GridAutoResize = false;
        mUltraGrid.GridTranslate = true;
        mUltraGrid.InchesDisplayStyle = 0;
        mUltraGrid.Name = "mUltraGrid";
        mUltraGrid.InitializeRow += UltraGrid_InitializeRow;
        mUltraGrid.AfterRowUpdate += UltraGrid_AfterRowUpdate;
        mUltraGrid.ClickCell += UltraGrid_ClickCell;
        mUltraGrid.MouseEnterElement += UltraGrid_MouseEnterElement;
        mUltraGrid.MouseLeaveElement += UltraGrid_MouseLeaveElement;
        mFileAttributeTextBox.BindingColumnName = "";
        mFileAttributeTextBox.BorderStyle = UIElementBorderStyle.None;
        dropDownEditorButton1.Control = mFileAttributeControl;
        mFileAttributeTextBox.ButtonsRight.Add(dropDownEditorButton1);
        mFileAttributeTextBox.DisplayStyle = EmbeddableElementDisplayStyle.Office2007;
        resources.ApplyResources(mFileAttributeTextBox, "mFileAttributeTextBox");
        mFileAttributeTextBox.IsEmailAddress = false;
        mFileAttributeTextBox.Name = "mFileAttributeTextBox";
        mFileAttributeTextBox.Watermark = "";
        mFileAttributeTextBox.WatermarkColor = Color.Silver;
        mFileAttributeTextBox.WatermarkItalic = false;
        mFileAttributeTextBox.BeforeEditorButtonDropDown += FileAttributeTextBox_BeforeEditorButtonDropDown;
        ultraExpandableGroupBox1.Controls.Add(ultraExpandableGroupBoxPanel1);
        ultraExpandableGroupBox1.ExpandedSize = new Size(0, 0);
        resources.ApplyResources(ultraExpandableGroupBox1, "ultraExpandableGroupBox1");
        ultraExpandableGroupBox1.Name = "ultraExpandableGroupBox1";
        resources.ApplyResources(ultraExpandableGroupBoxPanel1, "ultraExpandableGroupBoxPanel1");
        ultraExpandableGroupBoxPanel1.Name = "ultraExpandableGroupBoxPanel1";
        mImperialControlContainerEditor.ContainingControl = this;
        mImperialControlContainerEditor.EditingControl = mLengthEditControl;
        mImperialControlContainerEditor.EditingControlPropertyName = "LengthString";
        mImperialControlContainerEditor.Name = "mImperialControlContainerEditor";
        mImperialControlContainerEditor.RenderingControl = mLengthControl;
        mImperialControlContainerEditor.RenderingControlPropertyName = "LengthString";
        mLengthEditControl.BackColor = Color.Transparent;
        mLengthEditControl.InchDisplayStyle = 0;
        resources.ApplyResources(mLengthEditControl, "mLengthEditControl");
        mLengthEditControl.Name = "mLengthEditControl";
        mLengthControl.BackColor = Color.Transparent;
        mLengthControl.InchDisplayStyle = 0;
        mLengthControl.LengthString = "";
        resources.ApplyResources(mLengthControl, "mLengthControl");
        mLengthControl.Name = "mLengthControl";
        ultraCalcManager1.ContainingControl = this;
        mFileAttributeControl.BackColor = Color.FromArgb(191, 219, 255);
        resources.ApplyResources(mFileAttributeControl, "mFileAttributeControl");
        mFileAttributeControl.ContextHelpID = 0;
        mFileAttributeControl.FormBackgroundStyle = 0;
        mFileAttributeControl.Name = "mFileAttributeControl";
        mFileAttributeControl.TransparentBackground = false;
        mFileAttributeControl.FilesChanged += FileAttributeControl_FilesChanged;
        resources.ApplyResources(this, "$this");
        base.AutoScaleMode = AutoScaleMode.Font;
        base.BoundGrid = mUltraGrid;
        base.Controls.Add(mLengthControl);
        base.Controls.Add(mLengthEditControl);
        base.Controls.Add(mFileAttributeTextBox);
        base.Controls.Add(mFileAttributeControl);
        base.Controls.Add(mUltraGrid);
        base.Name = "ModelDataControl";
        Leave += ModelDataControl_Leave;
        base.Controls.SetChildIndex(mUltraGrid, 0);
        base.Controls.SetChildIndex(mFileAttributeControl, 0);
        base.Controls.SetChildIndex(mFileAttributeTextBox, 0);
        base.Controls.SetChildIndex(mLengthEditControl, 0);
        base.Controls.SetChildIndex(mLengthControl, 0);
        ((ISupportInitialize)mGridOptionsToolbarsManager).EndInit();
        ((ISupportInitialize)mUltraGrid).EndInit();
        ((ISupportInitialize)mFileAttributeTextBox).EndInit();
        ((ISupportInitialize)ultraExpandableGroupBox1).EndInit();
        ultraExpandableGroupBox1.ResumeLayout(false);
        ((ISupportInitialize)mImperialControlContainerEditor).EndInit();
        ((ISupportInitialize)ultraCalcManager1).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    /// <summary>
    /// Flat lists every object as its own row. Hierarchical nests children under parents and
    /// ignores the selection filter.
    /// </summary>
    private enum GridViewMode
    {
        Flat,
        Hierarchical
    }

    /// <summary>
    /// The filter for the flat view, set by the toolbar items of the same names.
    /// </summary>
    private enum GridViewSelection
    {
        All,
        Assemblies,
        TopAssemblies,
        SubAssemblies,
        Entities
    }
}
