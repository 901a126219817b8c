/*
 * Shows the differences between StruWalker documents in a grid, listing each added, removed,
 * modified or moved entity, assembly or model, and colours the same changes into the 3D view of
 * the hosting StruWalkerControl. A list view holds the documents to compare, each keyed by its
 * index in the main form's ComparisonDocumentList. Selecting a comparison tab picks a pair from
 * that list, runs ComparisonAlgorithm.CompareTwoModels and stores the result in AllChanges.
 * GetRelevantChanges filters AllChanges by the checked change-type button, and PopulateGrid
 * rebuilds the data source bands and rows from that subset. UpdateGridAppearance then colours the
 * rows, and Update3DViewColours copies those colours onto entities. Toolbar toggles switch between
 * flat and nested rows and between summary and per-attribute columns, and another moves the
 * control into its own window.
 */
using TALLENEX.Shared.Controls;
using TALLENEX.Shared.StruCad;
using TALLENEX.Shared.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;

namespace TALLENEX.Applications.StruWalker.Controls
{
    public partial class ComparisonModeControl : ACGridOptionsControl
    {
        #region Enums

        /// <summary>
        /// Chooses the shape of the rows PopulateGrid builds. Flat puts every change in the root
        /// band. Hierarchical puts only top-level entities and assemblies there and nests their
        /// children's changes in child bands.
        /// </summary>
        public enum GridViewMode
        {
            Flat,
            Hierarchical
        }

        /// <summary>
        /// Chooses the columns PopulateBandColumns creates. Simple gives Change, ID and Summary.
        /// Advanced gives Change followed by one column per attribute definition found in the
        /// compared documents.
        /// </summary>
        public enum AttributeViewMode
        {
            Simple,
            Advanced
        }

        #endregion

        #region Constants

        /// <summary>
        /// Keys of the toolbar tools whose click rebuilds the grid from GetRelevantChanges.
        /// FullScreen is not in the list, so toggling it leaves the rows as they are.
        /// </summary>
        private static readonly List<string> ComparisonModeToolKeys = new List<string>()
        {
            "allStateButtonTool",
            "addedStateButtonTool",
            "removedStateButtonTool",
            "modifiedStateButtonTool",
            "movedStateButtonTool",
            "HierarchicalView",
            "AttributeView"
        };

        #endregion

        #region Properties
        
        public TALLENEX.Shared.Controls.ACUltraListView ListViewModels
        {
            get { return listViewModels; }
            set { listViewModels = value; }
        }

        public UltraTabControl UltraTabControl1
        {
            get { return ultraTabControl1; }
            set { ultraTabControl1 = value; }
        }

        public TALLENEX.Shared.Controls.ACUltraGrid GridCompare
        {
            get { return gridCompare; }
            set { gridCompare = value; }
        }

        /// <summary>
        /// The first side of the pair passed to CompareTwoModels; its attributes come first in the
        /// Advanced column list.
        /// </summary>
        public StruWalkerDocument Document
        {
            get { return mDocument; }
            set { mDocument = value; }
        }

        public StruWalkerControl Control
        {
            get { return mControl; }
            set { mControl = value; }
        }

        public bool FullScreen
        {
            get { return mFullScreen; }
            set { mFullScreen = value; }
        }

        /// <summary>
        /// Holds the full, unfiltered result of the last comparison. GetRelevantChanges filters it,
        /// and PopulateGrid uses its emptiness to decide whether to hide every entity before
        /// showing the changed ones.
        /// </summary>
        public List<Change> AllChanges
        {
            get { return mAllChanges; }
            set { mAllChanges = value; }
        }

        /// <summary>
        /// The second side of the comparison; it is set by the models combo box or by a tab change.
        /// </summary>
        public StruWalkerDocument ComparisonDocument
        {
            get { return mComparisonDocument; }
            set { mComparisonDocument = value; }
        }

        /// <summary>
        /// Looks for the main form first as the control's own parent form and then as that form's
        /// owner, which covers the control sitting in a separate window owned by the main form. The
        /// FloatingWindowContainer branch is reached only after both checks fail. Every caller
        /// therefore needs the control to be hosted: with no parent form, or none that matches, the
        /// getter fails.
        /// </summary>
        protected IStruWalkerFormInterface StruWalkerForm
        {
            get
            {
                IStruWalkerFormInterface form;

                if (this.ParentForm is IStruWalkerFormInterface)
                {
                    form = (IStruWalkerFormInterface)this.ParentForm;
                    return form;
                }

                if (this.ParentForm.Owner is IStruWalkerFormInterface)
                {
                    form = this.ParentForm.Owner as IStruWalkerFormInterface;
                    return form;
                }

                FloatingWindowContainer floatingWindowContainer = this.ParentForm as FloatingWindowContainer;
                if (floatingWindowContainer != null)
                {
                    if (floatingWindowContainer.Owner is IStruWalkerFormInterface)
                    {
                        form = floatingWindowContainer.Owner as IStruWalkerFormInterface;
                        return form;
                    }
                }

                throw new Exception("Cannot find the main StruWalker form, where has it gone?");
            }
        }

        #endregion

        #region Fields

        private StruWalkerDocument mDocument;
        private StruWalkerControl mControl;
        private bool mFullScreen = false;
        /// <summary>
        /// The separate window created by SetFullScreen(true); it is null again after
        /// SetFullScreen(false).
        /// </summary>
        private Form mFullScreenForm;
        /// <summary>
        /// The container the control is returned to when the full-screen window closes.
        /// </summary>
        private Control mPreviousParent;
        private List<Change> mAllChanges;
        /// <summary>
        /// Maps an entity InstanceID to its direct child entities. BuildChildEntityMap rebuilds it
        /// for each hierarchical population, and PopulateGridRows reads it to find nested changes.
        /// </summary>
        private Dictionary<string, List<Entity>> mChildEntitiesMap;
        /// <summary>
        /// Maps an assembly InstanceID to its direct sub-assemblies; it is built and read the same
        /// way as the entity map.
        /// </summary>
        private Dictionary<string, List<Assembly>> mChildAssembliesMap;
        /// <summary>
        /// PopulateGrid creates this map before building columns and sets it back to null once the
        /// rows are filled, so it is valid only during a population.
        /// </summary>
        private Dictionary<AttributeDefinition, string> mAttributeColumnMap;
        /// <summary>
        /// Toggled by the HierarchicalView tool and read by PopulateGrid and PopulateGridRows.
        /// </summary>
        public GridViewMode mGridViewMode = GridViewMode.Flat;
        public AttributeViewMode mAttributeViewMode = AttributeViewMode.Simple;
        /// <summary>
        /// InstanceIDs of entities from the comparison document that the tab handler inserted into
        /// the control's own models so they appear in the 3D view. The next tab change removes them
        /// before comparing again.
        /// </summary>
        public List<string> addedEntityIdentifiers = new List<string>();
        private StruWalkerDocument mComparisonDocument;

        /// <summary>
        /// Key of the first column in every band. UpdateGridAppearance reads the change text
        /// through Cells[0], so this column must stay first.
        /// </summary>
        private static readonly string ChangeColumnKey = "Change";
        #endregion
        #region Constructor

        /// <summary>
        /// InitializeComponent must run first, because BoundGrid, the new toolbar buttons and the
        /// combo box event all use designer-created objects. The document is registered in the
        /// shared list later, in OnLoad, once a parent form exists.
        /// </summary>
        public ComparisonModeControl(StruWalkerControl control) : base()
        {
            this.InitializeComponent();
            this.BoundGrid = this.GridCompare;
            AddToolbarButtons();
            this.Control = control;
            this.Document = control.StruWalkerDocument;
            // comboBoxModels exists only because the designer added it to the toolbar manager, so
            // this lookup depends on InitializeComponent having run.
            this.mGridOptionsToolbarsManager.Tools["comboBoxModels"].ToolValueChanged += new Infragistics.Win.UltraWinToolbars.ToolEventHandler(ComparisonModeControl_ToolValueChanged);
        }

        #endregion

        #region Functions
        
        #region Public Functions

        /// <summary>
        /// Adds three state buttons to the toolbar manager and places them at the top of the base
        /// popup menu, in the order Full Screen, Hierarchical View, Attribute View. InsertTool
        /// refers to each tool by key, so each tool is added to Tools before it is inserted. Only
        /// Full Screen gets its own ToolClick handler. The other two are handled by their keys in
        /// mGridOptionsToolbarsManager_ToolClick.
        /// </summary>
        public void AddToolbarButtons()
        {
            StateButtonTool fullScreenStateButton = new StateButtonTool("FullScreen");
            fullScreenStateButton.Checked = false;
            fullScreenStateButton.SharedProps.Caption = "Full Screen";
            fullScreenStateButton.ToolClick += new ToolClickEventHandler(FullScreen_ToolClick);
            fullScreenStateButton.SharedProps.AppearancesSmall.Appearance.Image = SystemImageHandler.GetImage("ELEMENTS1SMALL");
            fullScreenStateButton.SharedProps.AppearancesLarge.Appearance.Image = SystemImageHandler.GetImage("ELEMENTS1");

            this.mGridOptionsToolbarsManager.Tools.Add(fullScreenStateButton);
            this.PopupMenu.Tools.InsertTool(0, "FullScreen");

            // Add buttons to show the comparison grid in a hierarchical format
            StateButtonTool hierarchicalViewStateButton = new StateButtonTool("HierarchicalView");
            hierarchicalViewStateButton.Checked = false;
            hierarchicalViewStateButton.SharedProps.Caption = "Hierarchical View";
            hierarchicalViewStateButton.SharedProps.AppearancesSmall.Appearance.Image = SystemImageHandler.GetImage("ELEMENTS1SMALL");
            hierarchicalViewStateButton.SharedProps.AppearancesLarge.Appearance.Image = SystemImageHandler.GetImage("ELEMENTS1");
            this.mGridOptionsToolbarsManager.Tools.Add(hierarchicalViewStateButton);
            base.PopupMenu.Tools.InsertTool(1, "HierarchicalView");

            // Add buttons to show the comparison grid in an attribute-focused format
            StateButtonTool attributeViewStateButton = new StateButtonTool("AttributeView");
            attributeViewStateButton.Checked = false;
            attributeViewStateButton.SharedProps.Caption = "Attribute View";
            attributeViewStateButton.SharedProps.AppearancesSmall.Appearance.Image = SystemImageHandler.GetImage("ELEMENTS1SMALL");
            attributeViewStateButton.SharedProps.AppearancesLarge.Appearance.Image = SystemImageHandler.GetImage("ELEMENTS1");
            this.mGridOptionsToolbarsManager.Tools.Add(attributeViewStateButton);
            base.PopupMenu.Tools.InsertTool(2, "AttributeView");
        }

        /// <summary>
        /// The item shows the file name without folder or extension, so a path ending in Frame.ifc
        /// shows as Frame. Tag stores key, the document's index in ComparisonDocumentList. Later
        /// code reads Tag, not the item's position, to find the document.
        /// </summary>
        public void AddToListView(int key, StruWalkerDocument document)
        {
            UltraListViewItem item = new UltraListViewItem(Path.GetFileNameWithoutExtension(document.DocumentPath), null);
            item.Tag = key;
            this.ListViewModels.Items.Add(item);
        }

        /// <summary>
        /// Works in two passes. The first gives every entity an empty list, so the second can
        /// append each entity to its parent's list whatever order the input has. Every parent must
        /// itself be in the input, or the dictionary indexer throws. Entities sharing an InstanceID
        /// share one list, and leaf entities keep an empty list, which PopulateGridRows tests with
        /// Any().
        /// </summary>
        private void BuildChildEntityMap(List<Entity> entities)
        {
            this.mChildEntitiesMap = new Dictionary<string, List<Entity>>();

            for (int aIndex = 0; aIndex < entities.Count; aIndex++)
            {
                this.mChildEntitiesMap[entities[aIndex].InstanceID] = new List<Entity>();
            }

            foreach (Entity entity in entities)
            {
                if (entity.ParentEntity != null)
                {
                    this.mChildEntitiesMap[entity.ParentEntity.InstanceID].Add(entity);
                }
            }
        }

        /// <summary>
        /// Same two-pass scheme as BuildChildEntityMap, linking assemblies through ParentAssembly;
        /// each parent assembly must be present in the input.
        /// </summary>
        private void BuildChildAssembliesMap(List<Assembly> assemblies)
        {
            this.mChildAssembliesMap = new Dictionary<string, List<Assembly>>();

            for (int aIndex = 0; aIndex < assemblies.Count; aIndex++)
            {
                this.mChildAssembliesMap[assemblies[aIndex].InstanceID] = new List<Assembly>();
            }

            foreach (Assembly childAssembly in assemblies)
            {
                if (childAssembly.ParentAssembly != null)
                {
                    this.mChildAssembliesMap[childAssembly.ParentAssembly.InstanceID].Add(childAssembly);
                }
            }
        }

        /// <summary>
        /// Rebuilds the data source from scratch for the given subset of changes, colours the grid
        /// and 3D view, and sets which entities are visible. It is called after every filter or
        /// view toggle and after each tab comparison.
        /// </summary>
        public void PopulateGrid(List<Change> changes)
        {
            //Pause the grid display
            this.GridCompare.BeginUpdate();

            //Clear the grid contents
            compareDataSource.Rows.Clear();

            //Reset the grid band and column definitions
            this.GridCompare.DisplayLayout.ResetBands();
            // Reset drops the band's columns as well as its rows, so every population recreates
            // them through PopulateBandColumns. This is also why UpdateGridDisplayLayout later
            // reapplies the read-only settings the designer columns had.
            compareDataSource.Reset();

            // With null or empty changes the data source stays empty with no columns, but the 3D
            // visibility steps below still run.
            if (changes != null && changes.Any())
            {
                IEnumerable<AttributeDefinition> newDocAttributes = null;
                IEnumerable<AttributeDefinition> compDocAttributes = null;

                if (Document != null)
                {
                    newDocAttributes = Document.GetAllUniqueAttributes();
                }

                if (ComparisonDocument != null)
                {
                    compDocAttributes = ComparisonDocument.GetAllUniqueAttributes();
                }

                // Removes from the comparison document's attributes any already in Document, then
                // appends the rest, so each attribute is listed once with Document's first. For
                // example, {Name, Length} and {Length, Grade} give {Name, Length, Grade}.
                if (Document != null && ComparisonDocument != null)
                {
                    compDocAttributes = compDocAttributes.Except(newDocAttributes);
                    newDocAttributes = newDocAttributes.Union(compDocAttributes);
                }

                // Created before PopulateBandColumns because Advanced mode fills the map while
                // adding columns. AttributeEqualityComparer decides which definitions count as the
                // same key when PopulateGridRows looks values up.
                this.mAttributeColumnMap = new Dictionary<AttributeDefinition, string>(new AttributeEqualityComparer());

                //Add the change type, ID, and summary columns
                this.PopulateBandColumns(this.compareDataSource.Band, newDocAttributes);

                // In flat mode every change goes into the root band, and PopulateGridRows does not
                // recurse. Any change that is neither an entity nor an assembly change is cast to
                // ModelChange.
                if (this.mGridViewMode == GridViewMode.Flat)
                {
                    List<Change> entityChanges = new List<Change>();
                    List<Change> assemblyChanges = new List<Change>();
                    List<Change> modelChanges = new List<Change>();

                    foreach (Change change in changes)
                    {
                        if (change is EntityChange)
                        {
                            EntityChange entityChange = (EntityChange)change;
                            entityChanges.Add(entityChange);
                        }
                        else if (change is AssemblyChange)
                        {
                            AssemblyChange assemblyChange = (AssemblyChange)change;
                            assemblyChanges.Add(assemblyChange);
                        }
                        else
                        {
                            ModelChange modelChange = (ModelChange)change;
                            modelChanges.Add(modelChange);
                        }
                    }

                    this.PopulateGridRows(this.compareDataSource.Rows, changes, entityChanges, assemblyChanges, modelChanges, newDocAttributes);
                }
                else
                {
                    // In hierarchical mode only entity changes with no parent assembly or parent
                    // entity, and assembly changes with no parent assembly, start at the root.
                    // Nested changes are found later, when PopulateGridRows searches the full list
                    // for each row's children.
                    List<Change> firstEntities = new List<Change>();
                    List<Change> firstAssemblies = new List<Change>();
                    List<Change> modelChanges = new List<Change>();

                    foreach (Change change in changes)
                    {
                        if (change is EntityChange)
                        {
                            EntityChange entityChange = (EntityChange)change;

                            if (entityChange.Entity.ParentAssembly == null && entityChange.Entity.ParentEntity == null)
                            {
                                firstEntities.Add(entityChange);
                            }
                        }
                        else if (change is AssemblyChange)
                        {
                            AssemblyChange assemblyChange = (AssemblyChange)change;

                            if (assemblyChange.Assembly.ParentAssembly == null)
                            {
                                firstAssemblies.Add(assemblyChange);
                            }
                        }
                        else
                        {
                            ModelChange modelChange = (ModelChange)change;
                            modelChanges.Add(modelChange);
                        }
                    }

                    // The child maps are built from the entities and assemblies of both sides, so
                    // a parent found in only one document still has a key for its children. This
                    // step uses both Control and ComparisonDocument, so both must be set.
                    IEnumerable<Entity> oldEntities = Control.GetAllEntities();
                    IEnumerable<Entity> newEntities = ComparisonDocument.Models.SelectMany(x => x.Entities);

                    IEnumerable<Assembly> oldAssemblies = Control.GetAllAssemblies();
                    IEnumerable<Assembly> newAssemblies = ComparisonDocument.Models.SelectMany(x => x.Assemblies);

                    this.BuildChildEntityMap(oldEntities.Union(newEntities).ToList());
                    this.BuildChildAssembliesMap(oldAssemblies.Union(newAssemblies).ToList());

                    this.PopulateGridRows(this.compareDataSource.Rows, changes, firstEntities, firstAssemblies, modelChanges, newDocAttributes);
                }

                // Rebinds the grid to the rebuilt source before the passes below, which walk grid
                // rows rather than data rows.
                this.GridCompare.DataSource = this.compareDataSource;

                // The order matters. UpdateGridAppearance sets each row's back colour, and
                // Update3DViewColours reads that colour to paint entities, so swapping them would
                // paint the 3D view from the previous colours.
                this.UpdateGridAppearance(this.gridCompare);
                this.Update3DViewColours(this.gridCompare);

                this.UpdateGridDisplayLayout(this.gridCompare);

                mAttributeColumnMap = null;
            }

            // When a comparison exists, every entity in the control's document is hidden, and then
            // only entities with an EntityChange in this subset are shown again. For example, if
            // AllChanges holds 10 changes and the Removed filter leaves 2 entity changes, only
            // those 2 entities stay visible. Assembly and model changes show nothing here.
            if (AllChanges != null && AllChanges.Any())
            {
                foreach (StruWalkerModel model in Control.StruWalkerDocument.Models)
                {
                    foreach (Entity entity in model.Entities)
                    {
                        entity.ShowEdges = false;
                        entity.ShowFaces = false;
                    }
                }
            }

            if (changes != null && changes.Count != 0)
            {
                foreach (Change change in changes)
                {
                    if (change is EntityChange)
                    {
                        string id = (change as EntityChange).Entity.InstanceID;

                        foreach (StruWalkerModel model in Control.StruWalkerDocument.Models)
                        {
                            // A model that lacks the entity gives null and is skipped. A model
                            // holding two entities with the same InstanceID makes SingleOrDefault
                            // throw.
                            Entity entity = model.Entities.SingleOrDefault(x => x.InstanceID == id);

                            if (entity != null)
                            {
                                entity.ShowEdges = true;
                                entity.ShowFaces = true;
                            }
                        }
                    }
                }
            }

            // Ends the update begun at the top, then redraws the grid and the 3D view with the new
            // colours and visibility.
            this.GridCompare.EndUpdate();
            this.gridCompare.Refresh();
            this.Control.View3DControl.Invalidate();
        }

        /// <summary>
        /// Removes every tab except the two designer tabs, Comparison Order and Main Comparison. It
        /// walks backwards so that RemoveAt never shifts a tab it has not yet visited.
        /// </summary>
        public void ClearTabs()
        {
            for (int i = this.ultraTabControl1.Tabs.Count - 1; i >= 0; i--)
            {
                if (!this.ultraTabControl1.Tabs[i].Index.Equals(0))
                {
                    if (!this.ultraTabControl1.Tabs[i].Index.Equals(1))
                    {
                        this.ultraTabControl1.Tabs.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// Adds one tab per adjacent pair of list items, in their current order. With three items
        /// it adds "Model 1 vs Model 2" with Tag 0 and "Model 2 vs Model 3" with Tag 1; the last
        /// item starts no pair. Tag holds the list position of the pair's first item, which the tab
        /// handler uses to find both documents.
        /// </summary>
        public void GenerateTabs()
        {
            this.ClearTabs();

            foreach (UltraListViewItem item in this.ListViewModels.Items)
            {
                if (!item.Index.Equals(this.ListViewModels.Items.Count - 1))
                {
                    UltraTabPageControl page = new UltraTabPageControl();
                    UltraTab tab = new UltraTab();
                    // Places the page off screen, like the designer's pages. Numbering the page
                    // names from 3 follows on from the two designer pages.
                    page.Location = new Point(-10000, -10000);
                    page.Name = "ultraTabPageControl" + (item.Index + 3).ToString();
                    page.Size = new Size(365, 302);

                    tab.TabPage = page;
                    
                    // The position of the next item, whose text completes the tooltip; it stays in
                    // range because the last item is skipped.
                    int i = item.Index + 1;

                    tab.Text = "Model " + (item.Index + 1).ToString() + " vs Model " + (item.Index + 2).ToString();
                    tab.ToolTipText = item.Text + " vs " + this.ListViewModels.Items[i].Text;
                    tab.Tag = item.Index;

                    this.ultraTabControl1.Controls.Add(page);
                    this.ultraTabControl1.Tabs.Add(tab);
                }
            }
        }

        /// <summary>
        /// Selects Main Comparison. If another tab was selected, the change raises
        /// SelectedTabChanged, which compares the first and last list items.
        /// </summary>
        public void SelectTab()
        {
            this.ultraTabControl1.SelectedTab = this.ultraTabControl1.Tabs[1];
        }

        /// <summary>
        /// Sets every column of every band to NoEdit and RowSelect. This is needed because the
        /// bands are rebuilt on each population and child bands are created at runtime without
        /// these settings.
        /// </summary>
        public void UpdateGridDisplayLayout(ACUltraGrid grid)
        {
            foreach (UltraGridBand band in grid.DisplayLayout.Bands)
            {
                foreach(UltraGridColumn column in band.Columns)
                {
                    column.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                    column.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
                }
            }
        }

        /// <summary>
        /// Adds one row per change to rows: entity changes first, then assembly changes, then model
        /// changes. In hierarchical mode, changes is the full subset searched for each row's
        /// children. Recursive calls pass only an entity or assembly list, so model rows appear
        /// only at the root. The same attribute list gives child bands their columns.
        /// </summary>
        public void PopulateGridRows(UltraDataRowsCollection rows, List<Change> changes, List<Change> topLevelEntityChanges, List<Change> topLevelAssemblyChanges, List<Change> modelChanges, IEnumerable<AttributeDefinition> attributes)
        {
            //Populate the row data with the change report results
            if (topLevelEntityChanges != null)
            {
                foreach (Change change in topLevelEntityChanges)
                {
                    EntityChange e = (EntityChange)change;

                    string id = e.Entity.InstanceID;

                    object tag = e.Entity;

                    string summary = string.Empty;

                    // Joins the change descriptions, adding a newline after each entry unless it
                    // equals the last entry. For example, ["Length", "Profile"] becomes
                    // "Length\nProfile". An empty Changes list leaves the summary empty.
                    if (change.Changes.Count > 0)
                    {
                        string end = change.Changes.Last();

                        foreach (string s in change.Changes)
                        {
                            if (!s.Equals(end))
                            {
                                summary += s + "\n";
                            }
                            else
                            {
                                summary += s;
                            }
                        }
                    }

                    string changeType = change.ChangeType.ToString();

                    UltraDataRow row;

                    // The values follow the column order Change, ID, Summary set by
                    // PopulateBandColumns. Tag keeps the entity so Update3DViewColours can find
                    // it.
                    if (this.mAttributeViewMode == AttributeViewMode.Simple)
                    {
                        row = rows.Add(changeType, id, summary);

                        row.Tag = tag;
                    }
                    else
                    {
                        // Only Change is set by position. Each non-null attribute value the entity
                        // reports goes into the column named in mAttributeColumnMap; other cells
                        // keep their default.
                        row = rows.Add(changeType);

                        foreach (AttributeDefinition attribute in attributes)
                        {
                            object value = null;

                            (tag as Entity).GetAttribute(attribute, out value);

                            if (value != null)
                            {
                                row[this.mAttributeColumnMap[attribute]] = value;
                            }
                        }
                    }

                    // Child changes are found by scanning the whole changes list for entity
                    // changes whose entity is among this entity's children in mChildEntitiesMap.
                    // List.Contains decides the match with Entity's default equality.
                    if (this.mGridViewMode == GridViewMode.Hierarchical)
                    {
                        List<Entity> childEntities = this.mChildEntitiesMap[e.Entity.InstanceID];

                        if (childEntities.Any())
                        {
                            List<Change> childEntityChanges = new List<Change>();

                            foreach (Change entityChange in changes)
                            {
                                if (entityChange is EntityChange)
                                {
                                    EntityChange childEntityChange = entityChange as EntityChange;

                                    if (childEntities.Contains(childEntityChange.Entity))
                                    {
                                        childEntityChanges.Add(childEntityChange);
                                    }
                                }
                            }

                            // The child band is created once per band and shared by all of its
                            // rows. Its key is the parent band's key plus "0", so the levels run
                            // K, K0, K00, and each level gets the same columns.
                            if (row.Band.ChildBands.Count == 0)
                            {
                                UltraDataBand band = row.Band.ChildBands.Add(row.Band.Key + "0");
                                this.PopulateBandColumns(band, attributes);
                            }

                            // The rows under this row in its first child band. The recursive call
                            // passes only entity changes, so this row's subtree holds entities
                            // only.
                            UltraDataRowsCollection childRows = row.GetChildRows(0);

                            this.PopulateGridRows(childRows, changes, childEntityChanges, null, null, attributes);
                        }
                    }
                }
            }

            if (topLevelAssemblyChanges != null)
            {
                foreach (Change change in topLevelAssemblyChanges)
                {
                    AssemblyChange a = (AssemblyChange)change;

                    string id = a.Assembly.InstanceID;

                    object tag = a.Assembly;

                    string summary = string.Empty;

                    if (change.Changes.Count > 0)
                    {
                        foreach (string s in change.Changes)
                        {
                            if (!s.Equals(change.Changes.Last()))
                            {
                                summary += s + "\n";
                            }
                            else
                            {
                                summary += s;
                            }
                        }
                    }

                    string changeType = change.ChangeType.ToString();

                    UltraDataRow row;

                    if (this.mAttributeViewMode == AttributeViewMode.Simple)
                    {
                        row = rows.Add(changeType, id, summary);

                        row.Tag = tag;
                    }
                    else
                    {
                        row = rows.Add(changeType);

                        foreach (AttributeDefinition attribute in attributes)
                        {
                            object value = null;

                            (tag as Assembly).GetAttribute(attribute, out value);

                            if (value != null)
                            {
                                row[this.mAttributeColumnMap[attribute]] = value;
                            }
                        }
                    }

                    // For an assembly row the child band is created even when there turn out to be
                    // no children. Sub-assembly changes and then the assembly's top-level entity
                    // changes both go into the same child rows, with sub-assemblies first.
                    if (this.mGridViewMode == GridViewMode.Hierarchical)
                    {
                        if (row.Band.ChildBands.Count == 0)
                        {
                            UltraDataBand band = row.Band.ChildBands.Add(row.Band.Key + "0");
                            this.PopulateBandColumns(band, attributes);
                        }

                        UltraDataRowsCollection childRows = row.GetChildRows(0);

                        List<Assembly> childAssemblies = this.mChildAssembliesMap[a.Assembly.InstanceID];

                        if (childAssemblies.Count > 0)
                        {
                            List<Change> childAssemblyChanges = new List<Change>();

                            foreach (Change assemblyChange in changes)
                            {
                                if (assemblyChange is AssemblyChange)
                                {
                                    AssemblyChange childAssemblyChange = assemblyChange as AssemblyChange;

                                    if (childAssemblies.Contains(childAssemblyChange.Assembly))
                                    {
                                        childAssemblyChanges.Add(childAssemblyChange);
                                    }
                                }
                            }

                            this.PopulateGridRows(childRows, changes, null, childAssemblyChanges, null, attributes);
                        }

                        // Only entities without a parent entity are taken from the assembly.
                        // Deeper entities are reached through the entity recursion and
                        // mChildEntitiesMap.
                        List<Entity> childEntities = a.Assembly.Entities.Where(entity => entity.ParentEntity == null).ToList();

                        if (childEntities.Count > 0)
                        {
                            List<Change> childEntityChanges = new List<Change>();

                            foreach (Change entityChange in changes)
                            {
                                if (entityChange is EntityChange)
                                {
                                    EntityChange childEntityChange = entityChange as EntityChange;

                                    if (childEntities.Contains(childEntityChange.Entity))
                                    {
                                        childEntityChanges.Add(childEntityChange);
                                    }
                                }
                            }

                            this.PopulateGridRows(childRows, changes, childEntityChanges, null, null, attributes);
                        }
                    }
                }
            }

            // For model rows the ID is the model identifier, and Tag is set in both column modes
            // so Update3DViewColours can colour the whole model. Model rows never get child rows.
            if (modelChanges != null)
            {
                foreach (Change change in modelChanges)
                {
                    ModelChange m = (ModelChange)change;

                    string id = m.Model.Identifier;

                    object tag = m.Model;

                    string summary = string.Empty;

                    if (change.Changes.Count > 0)
                    {
                        foreach (string s in change.Changes)
                        {
                            if (!s.Equals(change.Changes.Last()))
                            {
                                summary += s + "\n";
                            }
                            else
                            {
                                summary += s;
                            }
                        }
                    }

                    string changeType = change.ChangeType.ToString();

                    UltraDataRow row = null;

                    if (this.mAttributeViewMode == AttributeViewMode.Simple)
                    {
                        row = rows.Add(changeType, id, summary);
                    }
                    else
                    {
                        row = rows.Add(changeType);
                    }

                    row.Tag = tag;
                }
            }
        }

        /// <summary>
        /// Change is always added first. In Advanced mode each attribute gets a read-only column
        /// named after it and typed by its DataType, and the map records that name. This runs again
        /// for each child band, writing the same map entries.
        /// </summary>
        public void PopulateBandColumns(UltraDataBand band, IEnumerable<AttributeDefinition> attributes)
        {
            band.Columns.Add(ChangeColumnKey).ReadOnly = Infragistics.Win.DefaultableBoolean.True;

            if (this.mAttributeViewMode == AttributeViewMode.Simple)
            {
                UltraDataColumn id = band.Columns.Add("ID");
                UltraDataColumn summary = band.Columns.Add("Summary");

                id.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
                summary.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            }
            else
            {
                foreach (AttributeDefinition attribute in attributes)
                {
                    UltraDataColumn column = band.Columns.Add(attribute.Name, attribute.DataType);
                    column.ReadOnly = Infragistics.Win.DefaultableBoolean.True;

                    this.mAttributeColumnMap[attribute] = attribute.Name;
                }
            }
        }

        /// <summary>
        /// Compares the first cell's text with the ChangeType strings written by PopulateGridRows.
        /// "Modified, Moved" is the text for a change carrying both reasons and gets Orange; any
        /// other text keeps the default back colour. Cells[0] is the Change column in both column
        /// modes because PopulateBandColumns adds it first.
        /// </summary>
        public void UpdateGridAppearance(ACUltraGrid grid)
        {
            //Change the colour of the grid cells based on the type of change
            foreach (UltraGridRow row in grid.Rows.GetRowEnumerator(GridRowType.DataRow, null, null))
            {
                if (row.Cells[0].Value.Equals("Added"))
                {
                    row.Appearance.BackColor = Color.PaleGreen;
                }
                else if (row.Cells[0].Value.Equals("Modified"))
                {
                    row.Appearance.BackColor = Color.PaleGoldenrod;
                }
                else if (row.Cells[0].Value.Equals("Removed"))
                {
                    row.Appearance.BackColor = Color.PaleVioletRed;
                }
                else if (row.Cells[0].Value.Equals("Moved"))
                {
                    row.Appearance.BackColor = Color.PaleTurquoise;
                }
                else if (row.Cells[0].Value.Equals("Modified, Moved"))
                {
                    row.Appearance.BackColor = Color.Orange;
                }
            }
        }

        /// <summary>
        /// Recolours the 3D view from the current grid rows without rebuilding them.
        /// </summary>
        public void Update3DViewColours()
        {
            this.Update3DViewColours(this.gridCompare);
        }

        /// <summary>
        /// Restores cached entity colours first, so entities coloured by the previous population
        /// lose those colours. Each row is then matched in the control's models, and the row's back
        /// colour is copied onto the entities with a darker edge colour. Entity rows map all five
        /// colours. Assembly rows map only Added and Removed, to every entity of the assembly.
        /// Model rows map Added, Removed and Moved to every entity of the model.
        /// </summary>
        private void Update3DViewColours(ACUltraGrid grid)
        {
            this.Control.RestoreAllCachedEntityColors();

            foreach (UltraGridRow row in grid.Rows.GetRowEnumerator(GridRowType.DataRow, null, null))
            {
                foreach (StruWalkerModel model in this.Control.StruWalkerDocument.Models)
                {
                    // Each row scans every model and, for entity rows, every entity, so the time
                    // grows with rows times entities. Rows whose Tag is of another type or unset
                    // change nothing.
                    if (((UltraDataRow)row.ListObject).Tag is Entity)
                    {
                        foreach (Entity entity in model.Entities)
                        {
                            if (entity.InstanceID.Equals(((Entity)((UltraDataRow)row.ListObject).Tag).InstanceID))
                            {
                                if (row.Appearance.BackColor == Color.PaleGreen)
                                {
                                    entity.DisplayColor = Color.PaleGreen;
                                    entity.EdgeDisplayColor = Color.DarkGreen;
                                }
                                else if (row.Appearance.BackColor == Color.PaleGoldenrod)
                                {
                                    entity.DisplayColor = Color.PaleGoldenrod;
                                    entity.EdgeDisplayColor = Color.DarkGoldenrod;
                                }
                                else if (row.Appearance.BackColor == Color.PaleVioletRed)
                                {
                                    entity.DisplayColor = Color.PaleVioletRed;
                                    entity.EdgeDisplayColor = Color.DarkRed;
                                }
                                else if (row.Appearance.BackColor == Color.PaleTurquoise)
                                {
                                    entity.DisplayColor = Color.PaleTurquoise;
                                    entity.EdgeDisplayColor = Color.DarkTurquoise;
                                }
                                else if (row.Appearance.BackColor == Color.Orange)
                                {
                                    entity.DisplayColor = Color.Orange;
                                    entity.EdgeDisplayColor = Color.DarkOrange;
                                }
                            }
                        }
                    }
                    else if (((UltraDataRow)row.ListObject).Tag is Assembly)
                    {
                        foreach (Assembly entity in model.Assemblies)
                        {
                            if (entity.InstanceID.Equals(((Assembly)((UltraDataRow)row.ListObject).Tag).InstanceID))
                            {
                                foreach (Entity assemblyEntity in entity.Entities)
                                {
                                    if (row.Appearance.BackColor == Color.PaleGreen)
                                    {
                                        assemblyEntity.DisplayColor = Color.PaleGreen;
                                        assemblyEntity.EdgeDisplayColor = Color.DarkGreen;
                                    }
                                    else if (row.Appearance.BackColor == Color.PaleVioletRed)
                                    {
                                        assemblyEntity.DisplayColor = Color.PaleVioletRed;
                                        assemblyEntity.EdgeDisplayColor = Color.DarkRed;
                                    }
                                }
                            }
                        }
                    }
                    else if (((UltraDataRow)row.ListObject).Tag is StruWalkerModel)
                    {
                        if (model.Identifier.Equals(((StruWalkerModel)((UltraDataRow)row.ListObject).Tag).Identifier))
                        {
                            foreach (Entity entity in model.Entities)
                            {
                                if (row.Appearance.BackColor == Color.PaleGreen)
                                {
                                    entity.DisplayColor = Color.PaleGreen;
                                    entity.EdgeDisplayColor = Color.DarkGreen;
                                }
                                else if (row.Appearance.BackColor == Color.PaleVioletRed)
                                {
                                    entity.DisplayColor = Color.PaleVioletRed;
                                    entity.EdgeDisplayColor = Color.DarkRed;
                                }
                                else if (row.Appearance.BackColor == Color.PaleTurquoise)
                                {
                                    entity.DisplayColor = Color.PaleTurquoise;
                                    entity.EdgeDisplayColor = Color.DarkTurquoise;
                                }
                            }
                        }
                    }
                }
            }

            this.Control.View3DControl.Invalidate();
        }

        /// <summary>
        /// With true, moves the control into a new sizable 640x480 window at the top-level
        /// control's location, first saving the current parent for the way back. Dock is cleared
        /// before reparenting and set to Fill after, inside SuspendLayout, and the window's
        /// location and size are applied after Show. With false, the control is restored to its
        /// docked panel and then the window is closed and disposed, which needs a full-screen
        /// window to exist.
        /// </summary>
        public void SetFullScreen(bool fullScreen)
        {
            if (fullScreen)
            {
                mFullScreenForm = new Form();
                mFullScreenForm.FormClosing += FullScreenForm_FormClosing;
                mFullScreenForm.ShowInTaskbar = true;
                mFullScreenForm.Text = "Comparison Mode Grid";
                mFullScreenForm.Icon = StruCadImages.BIMREVIEW;

                Point formLocation = TopLevelControl.Location;
                Size formSize = new Size(640, 480);
                mFullScreenForm.FormBorderStyle = FormBorderStyle.Sizable;

                mPreviousParent = this.Parent;
                this.SuspendLayout();
                this.Dock = DockStyle.None;
                this.Parent = mFullScreenForm;
                this.Dock = DockStyle.Fill;
                mFullScreenForm.Show();
                mFullScreenForm.Location = formLocation;
                mFullScreenForm.Size = formSize;
                this.ResumeLayout();
                FullScreen = true;
            }
            else
            {
                FullScreenFormClosing();
                mFullScreenForm.Close();
                mFullScreenForm.Dispose();
                mFullScreenForm = null;
                Focus();
            }
        }

        /// <summary>
        /// Runs both from SetFullScreen(false) and when the user closes the window. It unchecks the
        /// Full Screen button, returns the control to its saved parent docked left, and asks the
        /// main form to dock it as the Comparison Grid panel, undoing UndockToolPanel in
        /// FullScreen_ToolClick. mControl's parent form must be the MainStruWalkerForm.
        /// </summary>
        private void FullScreenFormClosing()
        {
            ((StateButtonTool)mGridOptionsToolbarsManager.Tools["FullScreen"]).Checked = false;
            Parent = mPreviousParent;
            Dock = DockStyle.Left;
            ((MainStruWalkerForm)mControl.ParentForm).DockToolPanel(this, DockedLocation.DockedLeft, "Comparison Grid", "");
            FullScreen = false;
        }

        /// <summary>
        /// Picks changes by the checked tool in the ChangeType option set. The designer sets
        /// AllowAllUp to false and checks All at start, so one tool is always selected. Returns an
        /// empty list when AllChanges is null or empty.
        /// </summary>
        public List<Change> GetRelevantChanges()
        {
            List<Change> changes = new List<Change>();

            switch (mGridOptionsToolbarsManager.OptionSets["ChangeType"].SelectedTool.Key)
            {
                case "allStateButtonTool":
                {
                    if (AllChanges != null && AllChanges.Count != 0)
                    {
                        // Returns AllChanges itself rather than a copy, so a caller that alters
                        // the result alters AllChanges.
                        changes = AllChanges;
                    }
                    break;
                }
                case "addedStateButtonTool":
                {
                    if (AllChanges != null && AllChanges.Count != 0)
                    {
                        changes = AllChanges.Where(x => x.ChangeType == ChangeReason.Added).ToList();
                    }
                    break;
                }
                case "modifiedStateButtonTool":
                {
                    if (AllChanges != null && AllChanges.Count != 0)
                    {
                        // A bit test, so a change carrying both Modified and Moved appears under
                        // both the Modified and the Moved filters. Added and Removed need an exact
                        // value.
                        changes = AllChanges.Where(x => (x.ChangeType & ChangeReason.Modified) > 0).ToList();
                    }
                    break;
                }
                case "removedStateButtonTool":
                {
                    if (AllChanges != null && AllChanges.Count != 0)
                    {
                        changes = AllChanges.Where(x => x.ChangeType == ChangeReason.Removed).ToList();
                    }
                    break;
                }
                case "movedStateButtonTool":
                {
                    if (AllChanges != null && AllChanges.Count != 0)
                    {
                        changes = AllChanges.Where(x => (x.ChangeType & ChangeReason.Moved) > 0).ToList();
                    }
                    break;
                }
            }

            return changes;
        }

        /// <summary>
        /// Rebuilds the items from ComparisonDocumentList so each Tag again equals the document's
        /// index. Any manual order in the list view is replaced by the list's own order.
        /// </summary>
        public void RepopulateListView()
        {
            this.ListViewModels.Items.Clear();

            for (int i = 0; i < ((MainStruWalkerForm)StruWalkerForm).ComparisonDocumentList.Count; i++)
            {
                this.AddToListView(i, ((MainStruWalkerForm)StruWalkerForm).ComparisonDocumentList[i]);
            }
        }

        /// <summary>
        /// StruWalkerForm resolves through ParentForm, which the constructor cannot use before the
        /// control is parented, so the document is registered here. The item key 0 is the new
        /// entry's index only when the list was empty before the Add.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (Document != null)
            {
                ((MainStruWalkerForm)this.StruWalkerForm).ComparisonDocumentList.Add(Document);
                AddToListView(0, Document);
            }
        }

        /// <summary>
        /// The selected value must be an int index into ComparisonDocumentList. Only
        /// ComparisonDocument changes here; the grid is not rebuilt until the next tab comparison.
        /// </summary>
        private void ComparisonModeControl_ToolValueChanged(object sender, Infragistics.Win.UltraWinToolbars.ToolEventArgs e)
        {
            int i = (int)((ValueListItem)((ComboBoxTool)this.mGridOptionsToolbarsManager.Tools["comboBoxModels"]).ValueList.SelectedItem).DataValue;

            this.mComparisonDocument = ((MainStruWalkerForm)StruWalkerForm).ComparisonDocumentList[i];
        }

        #endregion

        #region Events

        /// <summary>
        /// Before entering full screen, the control is undocked from the main form's left panel;
        /// leaving is handled by SetFullScreen(false).
        /// </summary>
        private void FullScreen_ToolClick(object sender, ToolClickEventArgs e)
        {
            if (!FullScreen)
            {
                ((MainStruWalkerForm)mControl.ParentForm).UndockToolPanel(DockedLocation.DockedLeft, "Comparison Grid");
                SetFullScreen(true);
            }
            else
            {
                SetFullScreen(false);
            }
        }

        private void FullScreenForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            FullScreenFormClosing();
        }

        /// <summary>
        /// The two view tools flip their mode fields; the change-type buttons have no case but are
        /// still in ComparisonModeToolKeys. Either way the grid is rebuilt from the current filter
        /// with the new modes.
        /// </summary>
        private void mGridOptionsToolbarsManager_ToolClick(object sender, ToolClickEventArgs e)
        {
            switch (e.Tool.Key)
            {
                case "HierarchicalView":
                {
                    if (this.mGridViewMode == GridViewMode.Flat)
                    {
                        this.mGridViewMode = GridViewMode.Hierarchical;
                    }
                    else
                    {
                        this.mGridViewMode = GridViewMode.Flat;
                    }
                    break;
                }

                case "AttributeView":
                {
                    if (this.mAttributeViewMode == AttributeViewMode.Simple)
                    {
                        this.mAttributeViewMode = AttributeViewMode.Advanced;
                    }
                    else
                    {
                        this.mAttributeViewMode = AttributeViewMode.Simple;
                    }
                    break;
                }
            }

            if (ComparisonModeControl.ComparisonModeToolKeys.Contains(e.Tool.Key))
            {
                this.PopulateGrid(GetRelevantChanges());
            }

            this.GridCompare.Refresh();
        }

        /// <summary>
        /// Acts only when more than one document is listed, the pair tabs exist (more than two
        /// tabs), and a comparison tab rather than Comparison Order is selected. It then picks the
        /// pair, compares them, adds new entities to the view and repopulates.
        /// </summary>
        private void ultraTabControl1_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
        {
            if (((MainStruWalkerForm)StruWalkerForm).ComparisonDocumentList.Count > 1)
            {
                if (ultraTabControl1.Tabs.Count > 2)
                {
                    if (!ultraTabControl1.SelectedTab.Index.Equals(0))
                    {
                        int currentDocumentIndex = 0;
                        int comparisonDocumentIndex = 0;

                        // Main Comparison pairs the first and last list items. A pair tab pairs
                        // the position in its Tag with the next position. Positions are then
                        // mapped to documents through item Tags: with items ordered [Tag 0, Tag 2,
                        // Tag 1], "Model 2 vs Model 3" compares documents 2 and 1.
                        if (ultraTabControl1.SelectedTab.Index.Equals(1))
                        {
                            currentDocumentIndex = 0;
                            comparisonDocumentIndex = this.ListViewModels.Items.Count - 1;
                        }
                        else
                        {
                            currentDocumentIndex = (int)ultraTabControl1.SelectedTab.Tag;
                            comparisonDocumentIndex = currentDocumentIndex + 1;
                        }

                        int currentModelIndex = Convert.ToInt32(ListViewModels.Items[currentDocumentIndex].Tag);
                        int compareModelIndex = Convert.ToInt32(ListViewModels.Items[comparisonDocumentIndex].Tag);

                        this.Document = ((MainStruWalkerForm)StruWalkerForm).ComparisonDocumentList[currentModelIndex];
                        this.ComparisonDocument = ((MainStruWalkerForm)StruWalkerForm).ComparisonDocumentList[compareModelIndex];

                        // Removes entities inserted by the previous tab change, so the control's
                        // models hold only their own entities before comparing.
                        foreach (String id in addedEntityIdentifiers)
                        {
                            foreach (StruWalkerModel model in Control.StruWalkerDocument.Models)
                            {
                                if (model.Entities.Where(ent => ent.InstanceID == id).SingleOrDefault() != null)
                                {
                                    model.RemoveEntity(model.Entities.Where(ent => ent.InstanceID == id).SingleOrDefault());
                                }
                            }
                        }

                        AllChanges = ComparisonAlgorithm.CompareTwoModels(Document, ComparisonDocument);

                        List<Change> relevantChanges = GetRelevantChanges();

                        // Added entities come from the comparison side, so each is inserted into
                        // the control's model with the same identifier and recorded for removal
                        // next time. Only the filtered subset is used: under the Removed filter
                        // nothing is inserted.
                        foreach (Change change in relevantChanges)
                        {
                            if (change is EntityChange && change.ChangeType == ChangeReason.Added)
                            {
                                string modelIdentifier = (change as EntityChange).Entity.ParentModel.Identifier;
                                Entity entity = (change as EntityChange).Entity;
                                StruWalkerModel model = Control.StruWalkerDocument.Models.Where(mod => mod.Identifier == modelIdentifier).SingleOrDefault();

                                if (model != null && !model.Entities.Where(ent => ent.InstanceID == entity.InstanceID).Any())
                                {
                                    model.AddEntity(entity);
                                    addedEntityIdentifiers.Add(entity.InstanceID);
                                }
                            }
                        }

                        this.PopulateGrid(relevantChanges);

                        this.Control.View3DControl.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Items at positions 0 and 1 never move: position 0 holds the current document, and moving
        /// item 1 up would displace it. Each selected item moves up one place and is reselected.
        /// Tags travel with the items, so document indices stay the same; the main form's compare
        /// button is then enabled.
        /// </summary>
        private void buttonMoveUp_Click(object sender, EventArgs e)
        {
            foreach (UltraListViewItem item in this.ListViewModels.SelectedItems.ToList())
            {
                if (!item.Index.Equals(0))
                {
                    if (!item.Index.Equals(1))
                    {
                        int index = item.Index - 1;
                        this.ListViewModels.Items.Remove(item);
                        this.ListViewModels.Items.Insert(index, item);
                        this.ListViewModels.SelectedItems.Add(item);
                    }
                }
            }

            ((MainStruWalkerForm)this.StruWalkerForm).EnableCompareButton(true);
        }

        /// <summary>
        /// The last item cannot move further down, and item 0 stays fixed as the current document.
        /// </summary>
        private void buttonMoveDown_Click(object sender, EventArgs e)
        {
            // We need to reverse the sequence so that the last item in the list is handled first, else moving down a bunch of successive items will ignore the lower
            // ones
            List<UltraListViewItem> items = this.ListViewModels.SelectedItems.ToList();
            items.Reverse();

            foreach (UltraListViewItem item in items)
            {
                if (!item.Index.Equals(this.ListViewModels.Items.Count - 1))
                {
                    if (!item.Index.Equals(0))
                    {
                        int index = item.Index + 1;
                        this.ListViewModels.Items.Remove(item);
                        this.ListViewModels.Items.Insert(index, item);
                        this.ListViewModels.SelectedItems.Add(item);
                    }
                }
            }
            ((MainStruWalkerForm)this.StruWalkerForm).EnableCompareButton(true);
        }

        /// <summary>
        /// The item with Tag 0 is never removed, and Tag is used directly as the index into
        /// ComparisonDocumentList. For example, from [A, B, C, D], removing tags 1 and 3 drops D
        /// and then B, leaving [A, C], which the rebuild tags 0 and 1.
        /// </summary>
        private void buttonRemove_Click(object sender, EventArgs e)
        {
            // We need to handle the highest document index first, so that removing one document doesn't shift the indices of the others if more than one is
            // selected.
            List<UltraListViewItem> items = this.ListViewModels.SelectedItems.ToList();
            items = items.OrderByDescending(x => Convert.ToInt32(x.Tag)).ToList();

            foreach (UltraListViewItem item in items)
            {
                int index = Convert.ToInt32(item.Tag);

                if (!index.Equals(0))
                {
                    ((MainStruWalkerForm)this.StruWalkerForm).ComparisonDocumentList.RemoveAt(index);
                    this.ListViewModels.Items.Remove(item);
                }
            }

            this.RepopulateListView();
            ((MainStruWalkerForm)this.StruWalkerForm).EnableCompareButton(true);
        }

        /// <summary>
        /// Empties the shared document list and resets the main form's ComparisonToolCounter to 1.
        /// The control's current document then becomes the only entry, at index 0 in both the list
        /// view and ComparisonDocumentList, so key 0 matches its index.
        /// </summary>
        public void buttonClear_Click(object sender, EventArgs e)
        {
            ((MainStruWalkerForm)this.StruWalkerForm).ComparisonDocumentList.Clear();
            ((MainStruWalkerForm)this.StruWalkerForm).ComparisonToolCounter = 1;

            this.ListViewModels.Items.Clear();

            this.Document = ((MainStruWalkerForm)this.StruWalkerForm).StruWalkerControl.StruWalkerDocument;

            AddToListView(0, this.Document);
            ((MainStruWalkerForm)this.StruWalkerForm).ComparisonDocumentList.Add(Document);
        }

        #endregion

        #endregion
    }
}
