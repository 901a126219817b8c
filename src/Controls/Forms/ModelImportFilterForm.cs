/*
 * Shows every model, assembly and entity of a document in an Infragistics grid, with an Import
 * tick box on each row, and removes the unticked items from that document when FilteredDocument is
 * read. PopulateGrid fills the grid on Load in one of two layouts. In the flat layout every entity
 * and assembly is a row of the top band. In the hierarchical layout models sit at the top, with
 * assemblies and entities nested beneath them in numbered child bands. The HierarchicalView
 * toolbar button switches between the two layouts and rebuilds the grid. Tick changes cascade down
 * to child rows and up to the topmost data-row ancestor through AfterCellUpdate, and the editing
 * flag and a cell tag hold that cascade back; FilterDocument then walks the rows for the current
 * layout between BeginModelUpdate and EndModelUpdate.
 */
using TALLENEX.Applications.StruWalker.Controls.Clash;
using TALLENEX.Applications.StruWalker.Controls.ViewPoints;
using TALLENEX.Shared.Controls;
using TALLENEX.Shared.Controls.Forms;
using TALLENEX.Shared.StruCad;
using TALLENEX.Shared.Utility;
using Infragistics.Shared;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TALLENEX.Applications.StruWalker.Controls.Forms
{
    /// <summary>
    /// OKButton_Click closes the form with DialogResult.OK only when a top-band row is ticked, and
    /// Cancel closes it through its button's DialogResult. After OK, FilteredDocument gives the
    /// document with the unticked items taken out.
    /// </summary>
    public class ModelImportFilterForm : BaseFormLite
    {
        /// <summary>
        /// This document is shown in the grid and is changed in place by FilterDocument, which
        /// returns this same instance rather than a copy.
        /// </summary>
        private StruWalkerDocument mDocument;

        /// <summary>
        /// Maps each attribute to its column key and compares keys with AttributeEqualityComparer.
        /// PopulateColumns builds it and PopulateGridRows reads it; it exists only while
        /// PopulateGrid runs and is null at all other times.
        /// </summary>
        private Dictionary<AttributeDefinition, string> mAttributeColumnMap;
        /// <summary>
        /// Maps each entity of every model to its direct child entities. It is rebuilt on each
        /// PopulateGrid call and cleared when that call ends.
        /// </summary>
        private Dictionary<Entity, List<Entity>> mChildEntitiesMap;
        /// <summary>
        /// Maps each assembly of every model to its direct nested assemblies, with the same
        /// lifetime as mChildEntitiesMap.
        /// </summary>
        private Dictionary<Assembly, List<Assembly>> mChildAssembliesMap;
        /// <summary>
        /// True while the Select and Deselect buttons set tick boxes in bulk, so
        /// mFilterGrid_AfterCellUpdate does not cascade each change; those handlers tick the rows
        /// underneath themselves.
        /// </summary>
        private bool editing;

        /// <summary>
        /// Starts as Flat, the enum's first value, and changes only through the HierarchicalView
        /// tool. PopulateGrid and FilterDocument both branch on it, so rows are read back in the
        /// layout they were built in.
        /// </summary>
        private GridViewMode mGridViewMode;

        private System.ComponentModel.IContainer components;
        private ACUltraButton mCancelButton;
        private ACUltraButton mOkButton;
        private ACUltraButton mSelectAllButton;
        private ACUltraButton mDeselectAllButton;
        private Label lblTitle;
        private ACGridOptionsControl acGridOptionsControl1;
        private ACUltraGrid mFilterGrid;

        /// <summary>
        /// Shared setup for both constructors: it builds the designer controls, binds the grid
        /// options control to the grid and commits header check box changes. The grid stays empty
        /// until the form loads.
        /// </summary>
        private ModelImportFilterForm()
        {
            InitializeComponent();

            acGridOptionsControl1.BoundGrid = mFilterGrid;
            mFilterGrid.AfterHeaderCheckStateChanged += FilterGrid_AfterHeaderCheckStateChanged;
        }

        /// <summary>
        /// The header check box changes the Import cell of every row in its band, and UpdateData
        /// pushes those values to the data source so later reads see them.
        /// </summary>
        private void FilterGrid_AfterHeaderCheckStateChanged(object sender, AfterHeaderCheckStateChangedEventArgs e)
        {
            mFilterGrid.UpdateData();
        }

        /// <summary>
        /// Stores the document without copying it and adds the toolbar setup; the rows are filled
        /// only by ModelImportFilterForm_Load.
        /// </summary>
        public ModelImportFilterForm(StruWalkerDocument document) : this()
        {
            mDocument                      = document;
            acGridOptionsControl1.BoundGrid = mFilterGrid;
            SetupGridOptions();
        }

        /// <summary>
        /// Keeps only the listed grid option tools visible and adds a HierarchicalView toggle both
        /// to the toolbar manager and to the GridDropDown popup menu, so a tool with that key must
        /// already exist.
        /// </summary>
        private void SetupGridOptions()
        {
            UltraToolbarsManager toolbarsManager = acGridOptionsControl1.ToolbarsManager;
            for (int toolsToKeepOnIndex = 0; toolsToKeepOnIndex < toolbarsManager.Tools.Count; toolsToKeepOnIndex++)
            {
                switch (toolbarsManager.Tools[toolsToKeepOnIndex].Key)
                {
                    case "GridDropDown":
                    case "SelectAll":          
                    case "DeselectAll":
                    case "ExpandAll":        
                    case "CollapseAll":        
                    case "GroupBy":
                    case "FilterColumns":
                    case "ResetSortOrder":
                    case "RowSummaries":
                    case "ShowHideColumns":   
                    case "SaveGrid":
                    case "LoadGrid": toolbarsManager.Tools[toolsToKeepOnIndex].SharedProps.Visible = true; break;
                    // Any tool whose key is not listed above is hidden.
                    default: toolbarsManager.Tools[toolsToKeepOnIndex].SharedProps.Visible = false; break;
                }
            }

            // The Checked state of this toggle selects the layout in HierarchicalTool_ToolClick.
            StateButtonTool hierarchicalTool = new StateButtonTool("HierarchicalView");
            hierarchicalTool.SharedProps.Caption = StruCadSystemStrings.UIToolHierarchicalViewCaption;
            hierarchicalTool.ToolClick += HierarchicalTool_ToolClick;

            hierarchicalTool.SharedProps.AppearancesSmall.Appearance.Image = SystemImageHandler.GetImage("Branch16");
            hierarchicalTool.SharedProps.AppearancesLarge.Appearance.Image = SystemImageHandler.GetImage("Branch24");
            hierarchicalTool.SharedProps.Visible = true;
            toolbarsManager.Tools.Add(hierarchicalTool);
            ((PopupMenuTool)toolbarsManager.Tools["GridDropDown"]).Tools.Add(hierarchicalTool);
        }

        /// <summary>
        /// Commits pending edits, sets the layout from the toggle and rebuilds the grid. The
        /// rebuild adds every row ticked again, so ticks made in the previous layout are not
        /// carried over.
        /// </summary>
        private void HierarchicalTool_ToolClick(object sender, ToolClickEventArgs e)
        {
            mFilterGrid.UpdateData();
            if (((StateButtonTool)e.Tool).Checked)
            {
                mGridViewMode = GridViewMode.Hierarchical;
            }
            else
            {
                mGridViewMode = GridViewMode.Flat;
            }
            PopulateGrid();
        }

        /// <summary>
        /// Each read runs FilterDocument against mDocument, which is changed in place, so a second
        /// read filters the already filtered document using the current ticks.
        /// </summary>
        public StruWalkerDocument FilteredDocument
        {
            get { return FilterDocument(mDocument); }
        }

        #region Interface
        /// <summary>
        /// Removes the unticked items from the document, walking only the data rows of the top
        /// band. In the flat layout those rows are every entity and assembly, each handled on its
        /// own. In the hierarchical layout they are models: a ticked model passes its child bands
        /// to ProcessFilterChildRows, and an unticked one is removed along with the clash jobs,
        /// clash selection sets and viewpoints that refer to it. All removals happen between
        /// BeginModelUpdate and EndModelUpdate.
        /// </summary>
        private StruWalkerDocument FilterDocument(StruWalkerDocument document)
        {
            // Commits any cell still being edited so that the tick values read below are current.
            mFilterGrid.UpdateData();
            foreach (StruWalkerModel model in document.Models)
            {
                model.BeginModelUpdate();
            }

            foreach (UltraGridRow row in mFilterGrid.Rows.GetRowEnumerator(GridRowType.DataRow, mFilterGrid.DisplayLayout.Bands[0], null))
            {
                // Column 0 is the Import tick box both in the Model band and in every band built
                // by PopulateColumns.
                bool import = (bool)row.GetCellValue(row.Band.Columns[0]);
                // The row's Tag holds a WeakReference to the model, entity or assembly the row was
                // built from.
                WeakReference reference = ((UltraDataRow)row.ListObject).Tag as WeakReference;

                if (mGridViewMode == GridViewMode.Flat)
                {
                    if (reference != null)
                    {
                        int modelIndex    = 0;
                        int assemblyIndex = 0;

                        // A ticked entity needs no change. An unticked entity is removed from its
                        // assembly, when that assembly is found in its model, and then from the
                        // model.
                        if (reference.Target is Entity && !import)
                        {
                            Entity entity = (Entity)reference.Target;

                            // The model is matched by Identifier, and First throws when no model
                            // in the document carries the entity's model identifier.
                            modelIndex = document.Models.IndexOf(document.Models.Where(model => model.Identifier == entity.ParentModel.Identifier).First());
                            assemblyIndex = document.Models[modelIndex].Assemblies.IndexOf(entity.ParentAssembly);

                            if (assemblyIndex >= 0 && entity.ParentAssembly != null && document.Models[modelIndex].Assemblies.Count > assemblyIndex)
                            {
                                document.Models[modelIndex].Assemblies[assemblyIndex].RemoveEntity(entity);
                            }

                            document.Models[modelIndex].RemoveEntity(entity);
                        }
                        else if (reference.Target is Assembly)
                        {
                            Assembly assembly = (Assembly)reference.Target;

                            // assemblyIndex is the position of the parent assembly and
                            // thisAssemblyIndex the position of the assembly itself, both in the
                            // same model's list.
                            modelIndex         = document.Models.IndexOf(document.Models.Where(model => model.Identifier == assembly.ParentModel.Identifier).First());
                            assemblyIndex      = document.Models[modelIndex].Assemblies.IndexOf(assembly.ParentAssembly);
                            int thisAssemblyIndex = document.Models[modelIndex].Assemblies.IndexOf(assembly);
                            // An unticked assembly whose parent is found in the model hands its
                            // entities to that parent before it is removed.
                            if (assemblyIndex >= 0 && !import)
                            {
                                TransferEntities(document.Models[modelIndex].Assemblies[thisAssemblyIndex], document.Models[modelIndex].Assemblies[assemblyIndex]);
                                if (thisAssemblyIndex < assemblyIndex)
                                {
                                    assemblyIndex--;
                                }
                                thisAssemblyIndex = assemblyIndex;
                            }
                            else if (assemblyIndex < 0 && thisAssemblyIndex >= 0)
                            {
                                document.Models[modelIndex].Assemblies[thisAssemblyIndex].ParentAssembly = null;
                            }

                            if (!import)
                            {
                                document.Models[modelIndex].RemoveAssembly(assembly);
                            }
                        }
                    }
                }
                else
                {
                    // In the hierarchical layout the top band holds model rows. The model's
                    // position is looked up for each row, so removing an earlier model does not
                    // misdirect later rows.
                    int modelIndex = 0;
                    if (reference != null && reference.Target is StruWalkerModel)
                    {
                        modelIndex = document.Models.IndexOf((StruWalkerModel)reference.Target);
                    }

                    // A ticked model stays, and its child rows decide what is removed inside it,
                    // starting with no enclosing assembly.
                    if (import)
                    {
                        if (row.ChildBands != null)
                        {
                            foreach (UltraGridChildBand childBand in row.ChildBands)
                            {
                                ProcessFilterChildRows(document, modelIndex, null, childBand.Rows);
                            }
                        }
                    }
                    else
                    {
                        // An unticked model is removed as a whole, after everything that refers to
                        // it by Identifier has been removed.
                        StruWalkerModel model = document.Models[modelIndex];
                        for (int jobIndex = 0; jobIndex < document.ClashJobs.Count; jobIndex++)
                        {
                            ClashJob clashJob = document.ClashJobs[jobIndex];
                            // A clash job is removed if any of its selection groups points at this
                            // model.
                            if (clashJob.SelectionGroups.Where(group => group.ModelIdentifier == model.Identifier).Count() > 0)
                            {
                                document.ClashJobs.Remove(clashJob);

                                // Stepping the index back after Remove stops the item that shifts
                                // into this slot from being skipped: with jobs A, B and C,
                                // removing A at 0 sets the index to -1, the loop raises it to 0,
                                // and B is checked next.
                                jobIndex--;
                            }
                        }

                        for (int setIndex = 0; setIndex < document.ClashSelectionSets.Count; setIndex++)
                        {
                            ClashSelection clashSelection = document.ClashSelectionSets[setIndex];

                            if (clashSelection.ModelIdentifier == model.Identifier)
                            {
                                document.ClashSelectionSets.Remove(clashSelection);

                                // Steps back for the same reason as the clash job loop.
                                setIndex--;
                            }
                        }

                        for (int groupIndex = 0; groupIndex < document.ViewPoints.Count; groupIndex++)
                        {
                            ViewPoint viewPoint = document.ViewPoints[groupIndex];

                            if (viewPoint.ParentModelIdentifiers.Contains(model.Identifier))
                            {
                                document.ViewPoints.Remove(viewPoint);

                                // Steps back for the same reason as the clash job loop.
                                groupIndex--;
                            }
                        }

                        document.RemoveModel(model);
                    }
                }
            }

            // Ends update mode on the models that are still in the document.
            foreach (StruWalkerModel model in document.Models)
            {
                model.EndModelUpdate();
            }
            
            return document;
        }

        /// <summary>
        /// Applies the ticks of one level of hierarchical rows inside the model at modelIndex;
        /// assemblyIndex is the position of the enclosing assembly, or null for rows directly under
        /// the model. Removing assemblies shifts positions, so the enclosing assembly is held by
        /// reference and its index is looked up again after each row's children are done. Each
        /// row's child bands are handled recursively: a kept assembly becomes their enclosing
        /// assembly, and for any other row the current enclosing assembly carries on.
        /// </summary>
        private void ProcessFilterChildRows(StruWalkerDocument document, int modelIndex, int? assemblyIndex, RowsCollection childRows) 
        {
            // Holds the tick of the last data row read; group-by rows leave it as it was.
            bool    defaultImportStatus = true;
            // This value is reset for each row and is handed to that row's child bands as their
            // enclosing assembly. A null value means the rows sit directly under the model.
            int?    currentAssemblyIndex = null;             
            // Taken before anything at this level is removed, so the enclosing assembly can be
            // found again after indices shift.
            Assembly enclosingAssembly = assemblyIndex.HasValue ? document.Models[modelIndex].Assemblies[assemblyIndex.Value] : null;

            foreach (UltraGridRow row in childRows)
            {
                currentAssemblyIndex = assemblyIndex;
                // Group-by rows carry no data, but their child bands are still walked below.
                if (!(row is UltraGridGroupByRow))
                {
                    defaultImportStatus  = (bool)row.GetCellValue(row.Band.Columns[0]);
                    WeakReference reference = default(WeakReference);

                    reference = ((UltraDataRow)row.ListObject).Tag as WeakReference;

                    if (reference != null)
                    {
                        // A ticked entity stays. An unticked entity leaves the enclosing assembly,
                        // if there is one and its index is in range, and then leaves the model.
                        if (reference.Target is Entity && !defaultImportStatus)
                        {
                            Entity entity = (Entity)reference.Target;

                            if (assemblyIndex.HasValue && entity.ParentAssembly != null && document.Models[modelIndex].Assemblies.Count > assemblyIndex.Value)
                            {
                                document.Models[modelIndex].Assemblies[assemblyIndex.Value].RemoveEntity(entity);
                            }
                            document.Models[modelIndex].RemoveEntity(entity);
                            currentAssemblyIndex = assemblyIndex;
                        }
                        else if (reference.Target is Assembly)
                        {
                            Assembly assembly = (Assembly)reference.Target;

                            // The assembly's own position, passed to its child rows while the
                            // assembly is kept.
                            currentAssemblyIndex = document.Models[modelIndex].Assemblies.IndexOf(assembly);

                            // An unticked nested assembly hands its entities to the enclosing
                            // assembly. If it sits before that assembly in the list, removing it
                            // moves the enclosing assembly down by one: with its own index at 2
                            // and the enclosing index at 5, the enclosing index becomes 4.
                            if (assemblyIndex.HasValue && !defaultImportStatus)
                            {
                                TransferEntities(document.Models[modelIndex].Assemblies[currentAssemblyIndex.Value], document.Models[modelIndex].Assemblies[assemblyIndex.Value]);
                                if (currentAssemblyIndex.Value < assemblyIndex.Value)
                                {
                                    assemblyIndex = assemblyIndex.Value - 1;
                                }
                                currentAssemblyIndex = assemblyIndex;
                            }
                            else if (!assemblyIndex.HasValue)
                            {
                                document.Models[modelIndex].Assemblies[currentAssemblyIndex.Value].ParentAssembly = null;
                            }

                            if (!defaultImportStatus)
                            {
                                document.Models[modelIndex].RemoveAssembly(assembly);
                            }

                            // An unticked assembly's child rows are processed under its enclosing
                            // assembly, or with none at model level.
                            currentAssemblyIndex = defaultImportStatus ? currentAssemblyIndex : assemblyIndex;
                        }
                    }
                }

                // Data rows and group-by rows both recurse into their child bands.
                if (row.ChildBands != null)
                {
                    foreach (UltraGridChildBand childBand in row.ChildBands)
                    {
                        ProcessFilterChildRows(document, modelIndex, currentAssemblyIndex, childBand.Rows);
                    }
                    // The child calls may have removed assemblies placed before the enclosing one,
                    // so its index is refreshed before the next sibling row is processed.
                    if (enclosingAssembly != null)
                    {
                        assemblyIndex = document.Models[modelIndex].Assemblies.IndexOf(enclosingAssembly);
                    }
                }
            }
        }

        /// <summary>
        /// Adds each entity of oldAssembly to newAssembly; the callers then remove oldAssembly from
        /// the model.
        /// </summary>
        private void TransferEntities(Assembly oldAssembly, Assembly newAssembly)
        {
            foreach (Entity entity in oldAssembly.Entities)
            {
                newAssembly.AddEntity(entity);
            }
        }

        /// <summary>
        /// A flat sequence of the entities of every model in mDocument, evaluated again each time
        /// it is enumerated.
        /// </summary>
        protected IEnumerable<Entity> GetAllEntities()
        {
            return mDocument.Models.SelectMany(model => model.Entities);
        }

        /// <summary>
        /// A flat sequence of the assemblies of every model in mDocument, evaluated again each time
        /// it is enumerated.
        /// </summary>
        protected IEnumerable<Assembly> GetAllAssemblies()
        {
            return mDocument.Models.SelectMany(model => model.Assemblies);
        }

        /// <summary>
        /// Rebuilds the grid from mDocument in the current layout. It gathers the distinct
        /// attribute definitions, builds the child maps, fills a new UltraDataSource, binds it and
        /// sets up columns and captions. It then drops the maps and resets the button captions to
        /// their select-all and deselect-all forms.
        /// </summary>
        private void PopulateGrid()
        {
            // Distinct keeps the first occurrence of each attribute in model order. The sequence
            // is lazy and is enumerated again by PopulateColumns, PopulateGridRows and
            // UpdateGridDisplayLayout, which rely on getting the same order each time.
            IEnumerable<AttributeDefinition> attributes = mDocument.Models.SelectMany(model => model.AttributeDefinitions).Distinct(new AttributeEqualityComparer());

            mAttributeColumnMap = new Dictionary<AttributeDefinition, string>(new AttributeEqualityComparer());

            var entities    = mDocument.Models.SelectMany(model => model.Entities);
            var assemblies  = mDocument.Models.SelectMany(model => model.Assemblies);

            // The maps must exist before any row is added, because PopulateGridRows looks up
            // children in them.
            BuildChildEntityMap(entities.ToList());
            BuildChildAssembliesMap(assemblies.ToList());

            UltraDataSource dataSource = new UltraDataSource();


            if (mGridViewMode == GridViewMode.Hierarchical)
            {
                // The Model band has only the tick box and the read-only model name, keyed "0" and
                // "1".
                dataSource.Band.Columns.Add("0", typeof(bool));
                UltraDataColumn nameColumn = dataSource.Band.Columns.Add("1", typeof(string));
                dataSource.Band.Key        = "Model";

                nameColumn.ReadOnly = Infragistics.Win.DefaultableBoolean.True;

                foreach (StruWalkerModel model in mDocument.Models)
                {
                    // The top-level rows under a model are its root assemblies and its root
                    // entities that belong to none of its assemblies; entities inside assemblies
                    // appear under their assembly instead.
                    IEnumerable<Entity> rootEntities   = model.Entities.Where(x => x.ParentEntity   == null);
                    IEnumerable<Assembly> rootAssemblies = model.Assemblies.Where(x => x.ParentAssembly == null);

                    HashSet<Entity> entitesPartOfAssemblies = new HashSet<Entity>();
                    entitesPartOfAssemblies.UnionWith(model.Assemblies.SelectMany(x => x.Entities));

                    rootEntities = rootEntities.Where(x => !entitesPartOfAssemblies.Contains(x));

                    UltraDataRow modelRow = dataSource.Rows.Add(new object[] { true, model.Name });

                    modelRow.Tag = new WeakReference(model);


                    // All model rows share one child band, which is created for the first model
                    // only.
                    if (modelRow.Band.ChildBands.Count == 0)
                    {
                        UltraDataBand childBand = null;

                        if (modelRow.Band.Key == "Model")
                        {
                            // Child band keys are "Model: Layer 1" and, one level deeper each
                            // time, the same text with its last number raised by one, such as
                            // "Model: Layer 2".
                            childBand = modelRow.Band.ChildBands.Add(modelRow.Band.Key + ": Layer 1");
                        }
                        else
                        {
                            string[] splitArray = modelRow.Band.Key.Split(' ');
                            splitArray[splitArray.Length - 1] = (Convert.ToInt32(splitArray[splitArray.Length - 1]) + 1).ToString();

                            string childBandKey = string.Join(" ", splitArray);

                            childBand = modelRow.Band.ChildBands.Add(childBandKey);
                        }

                        PopulateColumns(attributes, childBand);
                    }

                    PopulateGridRows(modelRow.GetChildRows(0), attributes, rootEntities, rootAssemblies);
                }
            }
            else
            {
                var allEntities   = GetAllEntities();
                var allAssemblies = GetAllAssemblies();

                PopulateColumns(attributes, dataSource.Band);
                // Flat rows are the root entities that belong to no assembly, then every assembly
                // including nested ones, each followed by its entities. PopulateGridRows appends
                // child entities to this same top-band collection.
                HashSet<Entity> entitiesPartOfAssemblies = new HashSet<Entity>(assemblies.SelectMany(x => x.Entities));
                PopulateGridRows(dataSource.Rows, attributes, entities.Where(x => x.ParentEntity == null && !entitiesPartOfAssemblies.Contains(x)), assemblies);
            }

            // BeginUpdate and EndUpdate suspend painting while the data source is bound and the
            // layout is set.
            mFilterGrid.BeginUpdate();

            mFilterGrid.DataSource = dataSource;

            mFilterGrid.DisplayLayout.Override.TipStyleScroll = TipStyle.Hide;

            mFilterGrid.FormatColumns();
            // Needs the grid bands, which exist only after binding. It runs before
            // LocaliseColumnHeader so the column tags it sets are in place when captions are
            // chosen.
            UpdateGridDisplayLayout(attributes);

            mFilterGrid.LocaliseColumnHeader();

            mFilterGrid.EndUpdate();

            // The maps are only needed while rows are being built.
            mAttributeColumnMap.Clear();
            mAttributeColumnMap = null;

            mChildEntitiesMap.Clear();
            mChildEntitiesMap = null;

            mChildAssembliesMap.Clear();
            mChildAssembliesMap = null;

            mDeselectAllButton.Text = StruCadSystemStrings.DeselectAllCaption;
            mSelectAllButton.Text = StruCadSystemStrings.SelectAllCaption;
        }

        /// <summary>
        /// Adds the Import tick box column when the band has no columns yet, then one read-only
        /// column per attribute, keyed by consecutive numbers. Every band built here starts empty,
        /// so its keys are "0" and then "1" to "n" in attribute order, which lets one
        /// mAttributeColumnMap serve all of them. Bool attributes get bool columns, and all other
        /// attributes get string columns filled with text from GetTextFromValue.
        /// </summary>
        private void PopulateColumns(IEnumerable<AttributeDefinition> attributes, UltraDataBand band)
        {
            int columnIndex = 0;

            UltraDataColumn column;
            if (band.Columns.Count > 0)
            {
                // Keys continue after the last numeric key: a band whose last column is "1" starts
                // its attributes at "2". A non-numeric last key makes Convert.ToInt32 throw.
                columnIndex = Convert.ToInt32(band.Columns[band.Columns.Count - 1].Key);
                columnIndex++;
            }
            else
            {
                column = band.Columns.Add((columnIndex++).ToString(), typeof(bool));
            }

            foreach (AttributeDefinition attribute in attributes)
            {
                String columnKey = columnIndex++.ToString();

                if (attribute.DataType == typeof(bool))
                {
                    column = band.Columns.Add(columnKey, typeof(bool));
                }
                else
                {
                    column = band.Columns.Add(columnKey, typeof(string));
                }

                column.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
                column.Tag = new WeakReference(attribute);

                mAttributeColumnMap[attribute] = columnKey;
            }
        }

        /// <summary>
        /// Maps every entity in the list to its direct children: each entity first gets an empty
        /// list, then each one is added to its parent's list. A parent that is not in the list
        /// itself makes the indexer throw KeyNotFoundException. Entities without children keep an
        /// empty list, which PopulateGridRows tests with Count.
        /// </summary>
        private void BuildChildEntityMap(List<Entity> entities)
        {
            mChildEntitiesMap = new Dictionary<Entity, List<Entity>>();

            for (int index = 0; index < entities.Count; index++)
            {
                mChildEntitiesMap[entities[index]] = new List<Entity>();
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
        /// Builds the same kind of map for assemblies through ParentAssembly, under the same rule
        /// that every parent must be in the list.
        /// </summary>
        private void BuildChildAssembliesMap(List<Assembly> assemblies)
        {
            mChildAssembliesMap = new Dictionary<Assembly, List<Assembly>>();

            for (int index = 0; index < assemblies.Count; index++)
            {
                mChildAssembliesMap[assemblies[index]] = new List<Assembly>();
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
        /// Adds a ticked row for each entity, followed by its child entities, then a ticked row for
        /// each assembly, followed by what it contains. Each row's Tag holds a WeakReference to its
        /// item for FilterDocument to read. In the hierarchical layout the children go into the
        /// row's child band; in the flat layout they are appended to the same rows collection, so
        /// every level ends up in one band. assemblies may be null, as it is in the recursive calls
        /// for entities.
        /// </summary>
        private void PopulateGridRows(UltraDataRowsCollection rows, IEnumerable<AttributeDefinition> attributes, IEnumerable<Entity> entities, IEnumerable<Assembly> assemblies)
        {
            foreach (Entity entity in entities)
            {
                UltraDataRow row = rows.Add();
                row[0] = true;
                row.Tag = new WeakReference(entity);

                object attributeValue = null;
                foreach (AttributeDefinition attribute in attributes)
                {
                    // A null value leaves the cell empty; bool values go in unchanged, and all
                    // others go in as formatted text.
                    entity.GetAttribute(attribute, out attributeValue);
                    if (attributeValue != null)
                    {
                        if (attribute.DataType == typeof(bool))
                        {
                            row[mAttributeColumnMap[attribute]] = attributeValue;
                        }
                        else
                        {
                            row[mAttributeColumnMap[attribute]] = GetTextFromValue(attributeValue, attribute.DataType);
                        }
                    }
                }

                // Every entity passed here must be a key of mChildEntitiesMap, which PopulateGrid
                // builds for all entities.
                List<Entity> childEntities = mChildEntitiesMap[entity];

                if (childEntities.Count > 0)
                {
                    if (mGridViewMode == GridViewMode.Hierarchical)
                    {
                        // The child band and its columns are created the first time any row of
                        // this band needs them, and later rows reuse them.
                        if (row.Band.ChildBands.Count == 0)
                        {
                            string[] splitArray = row.Band.Key.Split(' ');
                            splitArray[splitArray.Length - 1] = (Convert.ToInt32(splitArray[splitArray.Length - 1]) + 1).ToString();

                            string childBandKey = string.Join(" ", splitArray);

                            UltraDataBand childBand = row.Band.ChildBands.Add(childBandKey);

                            PopulateColumns(attributes, childBand);
                        }

                        UltraDataRowsCollection childRows = row.GetChildRows(0);

                        PopulateGridRows(childRows, attributes, childEntities, null);
                    }
                    else
                    {
                        PopulateGridRows(rows, attributes, childEntities, null);
                    }
                }
            }

            if (assemblies != null)
            {
                object attributeValue = null;

                foreach (Assembly assembly in assemblies)
                {
                    UltraDataRow row = rows.Add();
                    row[0] = true;
                    row.Tag = new WeakReference(assembly);

                    foreach (AttributeDefinition attribute in attributes)
                    {
                        // TryGetValue sets attributeValue to null when the assembly has no value
                        // for this attribute, so no value carries over from the previous
                        // attribute.
                        assembly.Attributes.TryGetValue(attribute, out attributeValue);

                        if (attributeValue != null)
                        {
                            if (attribute.DataType == typeof(bool))
                            {
                                row[mAttributeColumnMap[attribute]] = attributeValue;
                            }
                            else
                            {
                                row[mAttributeColumnMap[attribute]] = GetTextFromValue(attributeValue, attribute.DataType);
                            }
                        }
                    }

                    // In the hierarchical layout an assembly always gets a child band, even an
                    // empty one, and its nested assemblies come before its root entities.
                    if (mGridViewMode == GridViewMode.Hierarchical)
                    {
                        if (row.Band.ChildBands.Count == 0)
                        {
                            string[] splitArray = row.Band.Key.Split(' ');
                            splitArray[splitArray.Length - 1] = (Convert.ToInt32(splitArray[splitArray.Length - 1]) + 1).ToString();

                            string childBandKey = string.Join(" ", splitArray);

                            UltraDataBand childBand = row.Band.ChildBands.Add(childBandKey);

                            PopulateColumns(attributes, childBand);
                        }

                        UltraDataRowsCollection childRows = row.GetChildRows(0);

                        List<Assembly> childAssemblies = mChildAssembliesMap[assembly];

                        if (childAssemblies.Count > 0)
                        {
                            PopulateGridRows(childRows, attributes, childAssemblies);
                        }

                        // Only root entities are passed here; their children follow through
                        // mChildEntitiesMap.
                        PopulateGridRows(childRows, attributes, assembly.Entities.Where(entity => entity.ParentEntity == null), null);
                    }
                    else
                    {
                        // In the flat layout nested assemblies are already in the list from
                        // PopulateGrid, so only this assembly's entities are appended here.
                        PopulateGridRows(rows, attributes, assembly.Entities.Where(entity => entity.ParentEntity == null), null);
                    }
                }
            }
        }

        /// <summary>
        /// Adds rows for nested assemblies and is called only in the hierarchical layout. Each row
        /// gets a child band that holds its own nested assemblies and then its root entities,
        /// recursing down the assembly tree.
        /// </summary>
        private void PopulateGridRows(UltraDataRowsCollection rows, IEnumerable<AttributeDefinition> attributes, IEnumerable<Assembly> assemblies)
        {
            foreach (Assembly childAssembly in assemblies)
            {
                UltraDataRow row = rows.Add();
                row[0] = true;
                row.Tag = new WeakReference(childAssembly);

                object attributeValue = null;
                foreach (AttributeDefinition attribute in attributes)
                {
                    childAssembly.Attributes.TryGetValue(attribute, out attributeValue);

                    if (attributeValue != null)
                    {
                        if (attribute.DataType == typeof(bool))
                        {
                            row[mAttributeColumnMap[attribute]] = attributeValue;
                        }
                        else
                        {
                            row[mAttributeColumnMap[attribute]] = GetTextFromValue(attributeValue, attribute.DataType);
                        }
                    }
                }

                if (row.Band.ChildBands.Count == 0)
                {
                    string[] splitArray = row.Band.Key.Split(' ');
                    splitArray[splitArray.Length - 1] = (Convert.ToInt32(splitArray[splitArray.Length - 1]) + 1).ToString();

                    string childBandKey = string.Join(" ", splitArray);

                    UltraDataBand childBand = row.Band.ChildBands.Add(childBandKey);

                    PopulateColumns(attributes, childBand);
                }

                UltraDataRowsCollection childRows = row.GetChildRows(0);

                List<Assembly> nextAssemblies = mChildAssembliesMap[childAssembly];

                if (nextAssemblies.Count > 0)
                {
                    PopulateGridRows(childRows, attributes, nextAssemblies);
                }

                PopulateGridRows(childRows, attributes, childAssembly.Entities.Where(entity => entity.ParentEntity == null), null);
            }
        }

        /// <summary>
        /// Turns an attribute value into cell text according to its declared type. Floats get three
        /// decimals, so 2.5 becomes "2.500", and dates use the current culture's short date.
        /// Lengths, areas, volumes and masses use the document's unit settings, and any other type
        /// goes through ToString. value must already be of dataType, or the cast throws.
        /// </summary>
        private string GetTextFromValue(object value, Type dataType)
        {
            if (dataType == typeof(float))
            {
                return ((float)value).ToString("#0.000");
            }
            
            if (dataType == typeof(int))
            {
                return ((int)value).ToString();
            }

            if (dataType == typeof(DateTime))
            {
                return ((DateTime)value).ToShortDateString();
            }

            if (dataType == typeof(Length))
            {
                return ((Length)value).ToString(mDocument.Units, mDocument.ImperialPrecision);
            }

            if (dataType == typeof(Area))
            {
                return ((Area)value).ToString(mDocument.Units, mDocument.UnitsOfArea);
            }

            if (dataType == typeof(Volume))
            {
                return ((Volume)value).ToString(mDocument.Units, mDocument.UnitsOfVolume);
            }

            if (dataType == typeof(Mass))
            {
                return ((Mass)value).ToString(mDocument.UnitsOfMass);
            }

            return value.ToString();
        }

        /// <summary>
        /// Sets up the bands of the bound grid. In each band the first column gets a header check
        /// box, and each following column is tagged with the attribute at the same position. The
        /// Mark attribute sorts with MarkSorter, and clicking a read-only column selects the whole
        /// row. Top-band rows are then expanded so that nested rows are visible.
        /// </summary>
        private void UpdateGridDisplayLayout(IEnumerable<AttributeDefinition> attributes)
        {
            foreach (UltraGridBand band in mFilterGrid.DisplayLayout.Bands)
            {
                int columnIndex = -1;
                foreach (UltraGridColumn column in band.Columns)
                {
                    if (columnIndex < 0)
                    {
                        column.Header.CheckBoxVisibility = HeaderCheckBoxVisibility.Always;
                        columnIndex++;
                    }
                    else if (columnIndex < attributes.Count())
                    {
                        AttributeDefinition attribute = attributes.ElementAt(columnIndex++);
                        column.Tag = new WeakReference(attribute);

                        if (attribute.Key == "Mark")
                        {
                            column.SortComparer = new MarkSorter();
                        }

                        if (column.IsReadOnly)
                        {
                            column.CellClickAction = CellClickAction.RowSelect;
                        }
                    }
                }
            }

            foreach (UltraGridRow row in (mFilterGrid.Rows.GetRowEnumerator(GridRowType.DataRow, mFilterGrid.DisplayLayout.Bands[0], null)))
            {
                row.Expanded = true;
            }

            mFilterGrid.AssignGridColumnSorters();
            mFilterGrid.DisplayLayout.Override.HeaderPlacement = HeaderPlacement.OncePerRowIsland;
        }

        /// <summary>
        /// Returns the unit text for a column caption, chosen from the document's unit settings.
        /// Imperial lengths give an empty string and types not handled here give null; either one
        /// leaves the caption without a suffix.
        /// </summary>
        private string GetUnits(Type dataType)
        {
            string units = null;

            if (dataType == typeof(Length))
            {
                switch (mDocument.Units)
                {
                    case UnitsOfMeasurement.Metric:
                        units = "mm";
                        break;
                    case UnitsOfMeasurement.Imperial:
                        units = string.Empty;
                        break;
                }
            }
            else if (dataType == typeof(Area))
            {
                switch (mDocument.Units)
                {
                    case UnitsOfMeasurement.Metric:
                        // Metric area is mm² for the MM_SQ setting and m² for any other setting.
                        units = mDocument.UnitsOfArea == UnitsOfArea.MM_SQ ? "mm²" : "m²";
                        break;
                    case UnitsOfMeasurement.Imperial:
                        units = mDocument.UnitsOfArea == UnitsOfArea.SQ_IN ? "in²" : "ft²";
                        break;
                }
            }
            else if (dataType == typeof(Volume))
            {
                switch (mDocument.Units)
                {
                    case UnitsOfMeasurement.Metric:
                        units = mDocument.UnitsOfVolume == UnitsOfVolume.MM_CUBIC ? "mm³" : "m³";
                        break;
                    case UnitsOfMeasurement.Imperial:
                        // Imperial volume is in³ for the IN_CUBIC setting and ft³ for any other
                        // setting.
                        units = mDocument.UnitsOfVolume == UnitsOfVolume.IN_CUBIC ? "in³" : "ft³";
                        break;
                }
            }
            else if (dataType == typeof(Mass))
            {
                switch (mDocument.UnitsOfMass)
                {
                    case UnitsOfMass.KG:
                        units = "kg";
                        break;
                    case UnitsOfMass.T:
                        units = "t";
                        break;
                    case UnitsOfMass.LB:
                        units = "lb";
                        break;
                    case UnitsOfMass.ST:
                        units = "S/T";
                        break;
                    case UnitsOfMass.LT:
                        units = "L/T";
                        break;
                }
            }

            return units;
        }

        /// <summary>
        /// Sets the tick box of every data row in every band and then commits the values; the
        /// Select and Deselect buttons use it when acting on all rows.
        /// </summary>
        private void SetCheckedStateOfAllRows(bool check)
        {
            foreach (UltraGridRow row in mFilterGrid.Rows.GetRowEnumerator(GridRowType.DataRow, null, null))
            {
                row.Cells[0].SetValue(check, false);
            }

            mFilterGrid.UpdateData();
        }

        /// <summary>
        /// Sets the tick box of every data row that the enumerator returns under the given child
        /// bands; the values are not committed here.
        /// </summary>
        private void SetCheckedStateOfChildRows(ChildBandsCollection childBands, bool state)
        {
            foreach (UltraGridChildBand childBand in childBands)
            {
                foreach (UltraGridRow row in childBand.Rows.GetRowEnumerator(GridRowType.DataRow, null, null))
                {
                    row.Cells[0].Value = state;
                }
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// The grid is filled on Load, after the public constructor has set mDocument.
        /// </summary>
        private void ModelImportFilterForm_Load(object sender, EventArgs e)
        {
            PopulateGrid();
        }

        /// <summary>
        /// Every column skips the grid's own localisation, so captions come only from
        /// FilterGrid_AfterColumnHeaderLocalisation.
        /// </summary>
        private void FilterGrid_BeforeColumnHeaderLocalisation(object sender, BeforeColumnLocalisationEventArgs e)
        {
            e.SkipLocalisation = true;
        }

        /// <summary>
        /// An attribute column shows its attribute name followed by a unit suffix. For example, an
        /// area attribute in a metric document not set to square millimetres gets " (m²)". The
        /// Import column and any other untagged column get fixed captions.
        /// </summary>
        private void FilterGrid_AfterColumnHeaderLocalisation(object sender, AfterColumnLocalisationEventArgs e)
        {
            if (e.Column.Tag is WeakReference)
            {
                WeakReference reference = (WeakReference)e.Column.Tag;

                if (reference != null && reference.IsAlive)
                {
                    AttributeDefinition attribute = (AttributeDefinition)reference.Target;

                    e.Column.Header.Caption = attribute.Name;
                    string units = GetUnits(attribute.DataType);
                    if (!string.IsNullOrEmpty(units))
                    {
                        e.Column.Header.Caption += (" (" + units + ")");
                    }
                }
            }
            else
            {
                if (e.Column.Key == "0")
                {
                    e.Column.Header.Caption = "Import";
                }
                else
                {
                    e.Column.Header.Caption = "Model";
                }
            }
        }
       
        /// <summary>
        /// With more than one highlighted row, ticks just those rows and, in the hierarchical
        /// layout, the rows under them. Otherwise, including when exactly one row is highlighted,
        /// it ticks every row. editing is set meanwhile so that these changes do not cascade
        /// through AfterCellUpdate, and the values are committed at the end.
        /// </summary>
        private void SelectAllButton_Click(object sender, EventArgs e)
        {
            if (mFilterGrid.Selected.Rows.Count > 1)
            {
                editing = true;
                foreach (UltraGridRow selectedRow in mFilterGrid.Selected.Rows)
                {
                    selectedRow.Cells[0].Value = true;
                    if (mGridViewMode == GridViewMode.Hierarchical && selectedRow.ChildBands != null)
                    {
                        SetCheckedStateOfChildRows(selectedRow.ChildBands, true);
                    }
                }
                editing = false;
                mFilterGrid.UpdateData();
            }
            else
            {
                editing = true;
                SetCheckedStateOfAllRows(true);
                editing = false;
            }
        }

        /// <summary>
        /// Works like SelectAllButton_Click but clears the ticks instead of setting them.
        /// </summary>
        private void DeselectAllButton_Click(object sender, EventArgs e)
        {
            if (mFilterGrid.Selected.Rows.Count > 1)
            {
                editing = true;
                foreach (UltraGridRow selectedRow in mFilterGrid.Selected.Rows)
                {
                    selectedRow.Cells[0].Value = false;
                    if (mGridViewMode == GridViewMode.Hierarchical && selectedRow.ChildBands != null)
                    {
                        SetCheckedStateOfChildRows(selectedRow.ChildBands, false);
                    }
                }
                editing = false;
                mFilterGrid.UpdateData();
            }
            else
            {
                editing = true;
                SetCheckedStateOfAllRows(false);
                editing = false;
            }
        }

        /// <summary>
        /// Closes with DialogResult.OK only when at least one top-band row is ticked, which means a
        /// model in the hierarchical layout or any item in the flat layout. Otherwise it shows a
        /// message and the dialog stays open.
        /// </summary>
        private void OKButton_Click(object sender, EventArgs eventArgs)
        {
            int rowCount = 0;
            foreach (UltraGridRow row in mFilterGrid.Rows.GetRowEnumerator(GridRowType.DataRow, mFilterGrid.DisplayLayout.Bands[0], null))
            {
                if (row.IsDataRow)
                {
                    if ((bool)row.Cells[0].Value)
                    {
                        rowCount++;
                    }
                }
            }

            if (rowCount == 0)
            {
                MessageBox.Show("You must select at least one import item from the grid", "Import error", MessageBoxButtons.OK);
            }
            else
            {
                mFilterGrid.UpdateData();
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Leaving edit mode on every change commits a tick as soon as it is clicked, so
        /// AfterCellUpdate and the cascade run at once.
        /// </summary>
        private void mFilterGrid_CellChange(object sender, CellEventArgs e)
        {
            mFilterGrid.PerformAction(UltraGridAction.ExitEditMode);
        }

        /// <summary>
        /// Cascades a tick change in the hierarchical layout. The new value is copied to the row's
        /// child rows, and a new tick also ticks the topmost data-row ancestor. Changes made by the
        /// bulk button handlers, and changes marked with a cell Tag, are not cascaded.
        /// </summary>
        private void mFilterGrid_AfterCellUpdate(object sender, CellEventArgs e)
        {
            // A tag on the cell marks an ancestor ticked by the upward step below. The tag is
            // cleared and the change goes no further, so ticking one entity does not tick all its
            // siblings through their shared ancestor.
            if (e.Cell.Tag != null)
            {
                e.Cell.Tag = null;
                return;
            }

            if (editing)
            {
                return;
            }
            

            if (mGridViewMode == GridViewMode.Hierarchical)
            {
                if (e.Cell.Row.HasChild())
                {
                    // Walks the direct child rows and steps down through group-by rows, which have
                    // no tick box. Clearing a child's tag before setting its value keeps any
                    // AfterCellUpdate that the value raises from being treated as a no-cascade
                    // change.
                    UltraGridRow childRow = e.Cell.Row.GetChild(ChildRow.First);
                    while (childRow != null)
                    {
                        if (childRow.IsDataRow)
                        {
                            childRow.Cells[0].Tag = null;
                            childRow.Cells[0].Value = e.Cell.Value;

                            childRow = childRow.GetSibling(SiblingRow.Next);
                        }
                        else
                        {
                            if (childRow.HasChild())
                            {
                                childRow = childRow.GetChild(ChildRow.First);
                            }
                            else
                            {
                                childRow = childRow.GetSibling(SiblingRow.Next);
                            }
                        }
                    }
                }
                
                // Walks upward while the parent is a data row, stopping below any group-by row,
                // and ticks only the highest row it reaches, so rows in between keep their ticks.
                // Without grouping, ticking an entity inside an assembly inside a model ticks the
                // model row.
                if ((bool)e.Cell.Value)
                {
                    UltraGridRow parentRow = e.Cell.Row;
                    while (parentRow.ParentRow != null)
                    {
                        if (!parentRow.ParentRow.IsDataRow)
                        {
                            break;
                        }

                        parentRow = parentRow.ParentRow;
                    }
                    if (e.Cell.Row != parentRow)
                    {
                        // The tag makes the handler for this change skip its downward cascade.
                        parentRow.Cells[0].Tag = "nocascade";
                        parentRow.Cells[0].Value = true;
                    }
                }
            }
        }

        /// <summary>
        /// The button captions follow the highlight: with more than one highlighted row they name
        /// the highlighted rows, matching the rule in the Select and Deselect handlers.
        /// </summary>
        private void mFilterGrid_Click(object sender, EventArgs e)
        {
            if (mFilterGrid.Selected.Rows.Count > 1)
            {
                mDeselectAllButton.Text = StruCadSystemStrings.DeselectHighlightedCaption;
                mSelectAllButton.Text = StruCadSystemStrings.SelectHighlightedCaption;
            }
            else
            {
                mDeselectAllButton.Text = StruCadSystemStrings.DeselectAllCaption;
                mSelectAllButton.Text = StruCadSystemStrings.SelectAllCaption;
            }
        }

        private void acGridOptionsControl1_Load(object sender, EventArgs e)
        {

        }
        #endregion

        #region Designer methods
        /// <summary>
        /// Disposes the designer's component container before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. Cancel carries DialogResult.Cancel and so closes the form by
        /// itself, while OK has none and leaves the decision to OKButton_Click. The grid's
        /// localisation, CellChange, AfterCellUpdate and Click events and the form's Load event are
        /// wired here.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook1 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModelImportFilterForm));
            mCancelButton = new ACUltraButton();
            mOkButton = new ACUltraButton();
            mSelectAllButton = new ACUltraButton();
            mDeselectAllButton = new ACUltraButton();
            lblTitle = new Label();
            acGridOptionsControl1 = new ACGridOptionsControl();
            mFilterGrid = new ACUltraGrid();
            ((System.ComponentModel.ISupportInitialize)(this.mFilterGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // mCancelButton
            // 
            this.mCancelButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.mCancelButton.DialogResult = DialogResult.Cancel;
            this.mCancelButton.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mCancelButton.Location = new System.Drawing.Point(725, 559);
            this.mCancelButton.Name = "mCancelButton";
            this.mCancelButton.Size = new System.Drawing.Size(75, 23);
            this.mCancelButton.TabIndex = 0;
            this.mCancelButton.Text = "Cancel";
            this.mCancelButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            // 
            // mOkButton
            // 
            this.mOkButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.mOkButton.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mOkButton.Location = new System.Drawing.Point(644, 559);
            this.mOkButton.Name = "mOkButton";
            this.mOkButton.Size = new System.Drawing.Size(75, 23);
            this.mOkButton.TabIndex = 0;
            this.mOkButton.Text = "OK";
            this.mOkButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.mOkButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // mSelectAllButton
            // 
            this.mSelectAllButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.mSelectAllButton.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mSelectAllButton.Location = new System.Drawing.Point(3, 559);
            this.mSelectAllButton.Name = "mSelectAllButton";
            this.mSelectAllButton.Size = new System.Drawing.Size(97, 23);
            this.mSelectAllButton.TabIndex = 2;
            this.mSelectAllButton.Text = "Select All";
            this.mSelectAllButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.mSelectAllButton.Click += new System.EventHandler(this.SelectAllButton_Click);
            // 
            // mDeselectAllButton
            // 
            this.mDeselectAllButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.mDeselectAllButton.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mDeselectAllButton.Location = new System.Drawing.Point(106, 559);
            this.mDeselectAllButton.Name = "mDeselectAllButton";
            this.mDeselectAllButton.Size = new System.Drawing.Size(97, 23);
            this.mDeselectAllButton.TabIndex = 2;
            this.mDeselectAllButton.Text = "Deselect All";
            this.mDeselectAllButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.mDeselectAllButton.Click += new System.EventHandler(this.DeselectAllButton_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(8, 12);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(795, 44);
            this.lblTitle.TabIndex = 3;
            this.lblTitle.Text = "The Model Import Filter allows you to open selected model data. Use the hierarchic" +
    "al grid below to tick the items you would like to open";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // acGridOptionsControl1
            // 
            this.acGridOptionsControl1.BackColor = System.Drawing.Color.Transparent;
            this.acGridOptionsControl1.BackgroundImageLayout = ImageLayout.Stretch;
            this.acGridOptionsControl1.BoundGrid = null;
            this.acGridOptionsControl1.ContextHelpID = 0;
            this.acGridOptionsControl1.FormBackgroundStyle = TALLENEX.Shared.Controls.BaseControls.BaseControl.BackgroundStyle.Image;
            this.acGridOptionsControl1.Location = new System.Drawing.Point(7, 59);
            this.acGridOptionsControl1.Name = "acGridOptionsControl1";
            this.acGridOptionsControl1.ResetGridLayoutsVisible = false;
            this.acGridOptionsControl1.Size = new System.Drawing.Size(795, 463);
            this.acGridOptionsControl1.TabIndex = 7;
            this.acGridOptionsControl1.TransparentBackground = true;
            this.acGridOptionsControl1.Load += new System.EventHandler(this.acGridOptionsControl1_Load);
            // 
            // mFilterGrid
            // 
            this.mFilterGrid.AllowRightClickRowSelection = true;
            this.mFilterGrid.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.mFilterGrid.BindingColumnName = "";
            appearance1.BackColor = System.Drawing.Color.White;
            this.mFilterGrid.DisplayLayout.Appearance = appearance1;
            appearance2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(205)))), ((int)(((byte)(78)))));
            appearance2.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(246)))), ((int)(((byte)(117)))));
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance2.FontData.Name = "Segoe UI";
            appearance2.FontData.SizeInPoints = 8.25F;
            appearance2.ForeColor = System.Drawing.Color.Black;
            this.mFilterGrid.DisplayLayout.Override.ActiveCellColumnHeaderAppearance = appearance2;
            appearance3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(205)))), ((int)(((byte)(78)))));
            appearance3.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(246)))), ((int)(((byte)(117)))));
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.ForwardDiagonal;
            this.mFilterGrid.DisplayLayout.Override.ActiveCellRowSelectorAppearance = appearance3;
            appearance4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            appearance4.FontData.Name = "Segoe UI";
            appearance4.FontData.SizeInPoints = 8.25F;
            appearance4.ForeColor = System.Drawing.Color.Black;
            this.mFilterGrid.DisplayLayout.Override.HeaderAppearance = appearance4;
            this.mFilterGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.Standard;
            this.mFilterGrid.DisplayLayout.Override.HotTrackHeaderAppearance = appearance2;
            this.mFilterGrid.DisplayLayout.Override.HotTrackRowSelectorAppearance = appearance3;
            appearance5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            this.mFilterGrid.DisplayLayout.Override.RowSelectorAppearance = appearance5;
            appearance6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            appearance6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(165)))), ((int)(((byte)(211)))));
            scrollBarLook1.Appearance = appearance6;
            appearance7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            appearance7.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            appearance7.BackColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(215)))), ((int)(((byte)(255)))));
            scrollBarLook1.ButtonAppearance = appearance7;
            appearance8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            appearance8.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(196)))), ((int)(((byte)(242)))));
            appearance8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(165)))), ((int)(((byte)(211)))));
            scrollBarLook1.ThumbAppearance = appearance8;
            appearance9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(205)))), ((int)(((byte)(255)))));
            appearance9.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(205)))), ((int)(((byte)(255)))));
            scrollBarLook1.TrackAppearance = appearance9;
            scrollBarLook1.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.VisualStudio2005;
            this.mFilterGrid.DisplayLayout.ScrollBarLook = scrollBarLook1;
            this.mFilterGrid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.mFilterGrid.EnableEventHandlers = true;
            this.mFilterGrid.ExcludeColumns = null;
            this.mFilterGrid.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mFilterGrid.GridAutoResize = false;
            this.mFilterGrid.GridTranslate = true;
            this.mFilterGrid.InchesDisplayStyle = TALLENEX.Shared.Utility.InchDisplayStyle.Default;
            this.mFilterGrid.Location = new System.Drawing.Point(3, 92);
            this.mFilterGrid.Name = "mFilterGrid";
            this.mFilterGrid.Size = new System.Drawing.Size(797, 461);
            this.mFilterGrid.TabIndex = 8;
            this.mFilterGrid.BeforeColumnHeaderLocalisation += new TALLENEX.Shared.Controls.BeforeColumnHeaderLocalisationEventHandler(this.FilterGrid_BeforeColumnHeaderLocalisation);
            this.mFilterGrid.AfterColumnHeaderLocalisation += new TALLENEX.Shared.Controls.AfterColumnHeaderLocalisationEventHandler(this.FilterGrid_AfterColumnHeaderLocalisation);
            this.mFilterGrid.CellChange += new CellEventHandler(this.mFilterGrid_CellChange);
            this.mFilterGrid.AfterCellUpdate += new CellEventHandler(this.mFilterGrid_AfterCellUpdate);
            this.mFilterGrid.Click += new System.EventHandler(this.mFilterGrid_Click);
            // 
            // ModelImportFilterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(803, 585);
            this.Controls.Add(this.mFilterGrid);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.mDeselectAllButton);
            this.Controls.Add(this.mSelectAllButton);
            this.Controls.Add(this.mOkButton);
            this.Controls.Add(this.mCancelButton);
            this.Controls.Add(this.acGridOptionsControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = true;
            this.Name = "ModelImportFilterForm";
            this.Padding = new System.Windows.Forms.Padding(0);
            this.ShowInTaskbar = true;
            this.Text = "Model Filter";
            this.Load += new System.EventHandler(this.ModelImportFilterForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.mFilterGrid)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The grid layout: PopulateGrid builds rows and FilterDocument reads them according to
        /// this value.
        /// </summary>
        private enum GridViewMode
        {
            /// <summary>
            /// All items appear as rows of one band.
            /// </summary>
            Flat,
            /// <summary>
            /// Models appear at the top, with assemblies and entities nested in numbered child
            /// bands.
            /// </summary>
            Hierarchical
        }
    }
}
