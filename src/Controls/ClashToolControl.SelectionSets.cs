/*
 * Manages named clash selection sets. Each set is a ClashSelection in the document, and each has
 * its own tree control kept in mSelectionSetData. CreateNewSelectionSet registers a set and its
 * tree. PopulateSelectionSet rebuilds the tree from picked entities and records their model
 * indexes in EntityIndexes. RemoveFromSelectionSet and RemoveSelectionSet undo that work. Most
 * actions act on the set of the single active tile, found by FindActiveSelectionSet. The EnterExit
 * methods switch entity highlighting on or off for grid rows and tree nodes, then repaint the 3D
 * view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinGrid;
using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Controls;
using Infragistics.Win.Misc;
using Infragistics.Win;
using System.Windows.Forms;
using TALLENEX.Shared.StruCad;
using Infragistics.Shared;
using TALLENEX.Shared.ModelObjects;
using TALLENEX.Shared.Utility;
using TALLENEX.Shared.Graphics3D;
using TALLENEX.Applications.StruWalker.Controls.Clash;

namespace TALLENEX.Applications.StruWalker.Controls
{
    /// <summary>
    /// Clash Tool Control
    /// </summary>
    public partial class ClashToolControl : BaseToolControl
    {
        /// <summary>
        /// Create new selection set
        /// </summary>
        private void CreateNewSelectionSet(ClashGroup clashGroup)
        {
            // The dialog rejects any name already used by a document selection set, so set names
            // stay unique. EnterExitSelectionGroup and clash groups look sets up by that name.
            using (var nameForm = new TALLENEX.Applications.StruWalker.Forms.NameForm())
            {
                nameForm.TitleCaption = StruCadSystemStrings.SelectNewSelectionSetNameCaption;
                nameForm.InvalidNameWarning = StruCadSystemStrings.SelectNewSelectionSetAlreadyExistsCaption;
                nameForm.TitleIcon = SystemImageHandler.GetIcon("SELECTION");
                nameForm.Name = string.Empty; 
                // The name list is built once before the dialog opens, from every ClashSelection
                // currently in the document.
                nameForm.InvalidNames = (from selection in StruWalkerControl.StruWalkerDocument.ClashSelectionSets select selection.Name).ToList();
                if (nameForm.ShowDialog() == DialogResult.OK)
                {
                    // Only on OK are the set and its tree created. Cancelling leaves the document
                    // and mSelectionSetData unchanged.
                    ClashSelection selectionSet = new ClashSelection();
                    selectionSet.Name = nameForm.Name;
                    // Add to selection sets to document, to keep in memory.
                    StruWalkerControl.StruWalkerDocument.ClashSelectionSets.Add(selectionSet);
                    // Create named selection set tree
                    mSelectionSetData.Add(selectionSet, CreateSelectionSetTree());
                    // set the model identifier if the active grid selection is a clash group type
                    if (clashGroup == null && mSelectionGroupsGrid.ActiveCell != null)
                    {
                        // When the caller passes no group, the group is taken from the Tag of the
                        // active grid cell's row. It stays null if that Tag is not a ClashGroup.
                        clashGroup = mSelectionGroupsGrid.ActiveCell.Row.Tag as ClashGroup;
                    }
                    // set the selection group properties
                    if (clashGroup != null && mCurrentClashJob != null)
                    {
                        // The group is switched to the SelectionSet type and keyed by the new
                        // set's name. EnterExitSelectionGroup later finds the set with that key.
                        clashGroup.GroupType = ClashGroup.SelectionGroupType.SelectionSet;
                        clashGroup.SelectionKey = nameForm.Name;
                    }
                    // Update UI
                    PopulateSelectionSets(selectionSet);                 
                }
            }
        }

        /// <summary>
        /// Creates a selection set ultra tree
        /// </summary>
        /// <returns></returns>
        private ACUltraTree CreateSelectionSetTree()
        {
            // Every selection set gets its own tree. The tree is stored against the set in
            // mSelectionSetData by the callers.
            ACUltraTree selectionTree = new ACUltraTree();
            // Extended selection lets the user select several nodes at once.
            // RemoveFromSelectionSet and FindSelectedSelectionSetNodes work on all selected nodes
            // together.
            selectionTree.Override.SelectionType = SelectType.Extended;
            // Hover, click and select handlers are attached here. RemoveSelectionSet detaches the
            // hover and click handlers before disposing the tree.
            selectionTree.MouseEnterElement += new UIElementEventHandler(SelectionSetTree_MouseEnterElement);
            selectionTree.MouseLeaveElement += new UIElementEventHandler(SelectionSetTree_MouseLeaveElement);
            selectionTree.Click += new EventHandler(SelectionSetTree_Click);
            selectionTree.AfterSelect += new AfterNodeSelectEventHandler(SelectionSetTree_AfterSelect);
            return selectionTree;
        }

        /// <summary>
        /// Remove from selection set
        /// </summary>
        private void RemoveFromSelectionSet()
        {
            // Works only when a single active tile exists and its set has a registered tree.
            ClashSelection selectionSet = FindActiveSelectionSet();
            if (selectionSet != null && mSelectionSetData.ContainsKey(selectionSet))
            {
                // Find target model for selectionSet
                StruWalkerModel selectionModel = ModelFromIdentifier(selectionSet.ModelIdentifier);                
                // Nothing is removed unless the set's model is still in the document and the tree
                // has both nodes and a selection.
                ACUltraTree selectionTree = mSelectionSetData[selectionSet];
                if (selectionModel != null && selectionTree != null && selectionTree.Nodes.Count > 0 && selectionTree.SelectedNodes.Count > 0)
                {
                    // Selected nodes are sorted first, then removed in two passes. Assembly nodes
                    // go before entity nodes, so a child entity whose parent assembly is removed
                    // is not processed twice.
                    List<UltraTreeNode> entityNodesToRemove = new List<UltraTreeNode>();
                    List<UltraTreeNode> assemblyNodesToRemove = new List<UltraTreeNode>();
                    // find child nodes of select node (enumerate and retreive list of UltraTreeNode elements belonging to node)
                    foreach (UltraTreeNode node in selectionTree.SelectedNodes)
                    {
                        // determine node type (entity or assembly)
                        Entity nodeEntity = node.Tag as Entity;
                        // A node's Tag holds either an Entity or an Assembly. Nodes with any other
                        // Tag are ignored.
                        Assembly nodeAssembly = node.Tag as Assembly;
                        if (nodeEntity != null)
                        {
                            // EntityIndexes stores positions in the model's Entities list. An
                            // entity no longer found in the model (IndexOf gives -1) is left out
                            // of both the set and the removal list.
                            int indexInEntities = selectionModel.Entities.IndexOf(nodeEntity);
                            if (indexInEntities >= 0)
                            {
                                // check this node -> find entity index if entity still exists in model
                                selectionSet.EntityIndexes.Remove(indexInEntities);
                                entityNodesToRemove.Add(node);
                            }
                        }
                        else if(nodeAssembly != null)
                        {
                            // Assembly nodes carry no index of their own. Only their descendant
                            // entity nodes hold indexes.
                            assemblyNodesToRemove.Add(node);
                        }
                    }
                    // remove from selection set.
                    List<Assembly> removedAssemblies = new List<Assembly>();
                    foreach (UltraTreeNode node in assemblyNodesToRemove)
                    {
                        // Clears the indexes of every leaf entity below the assembly and empties
                        // its subtree before the node itself is detached.
                        RemoveChildSelections(selectionSet, node);
                        // keep track of removed entities - so that children nodes can be removed later on.
                        removedAssemblies.Add(node.Tag as Assembly);
                        // Clearing the Tag before Remove drops the node's link to the model
                        // object.
                        node.Tag = null;
                        node.Remove();
                    }
                    // process entity nodes
                    foreach (UltraTreeNode node in entityNodesToRemove)
                    {
                        // if the parent entity that now does not exist is in removedEntities the nodes can be removed.
                        Entity childEntity = node.Tag as Entity;
                        // if child entity parent list of removedASsemblies - then remove child entites
                        //                                                    otherwise remove children. (existing children need to be removed)
                        if (!(childEntity != null && childEntity.ParentAssembly != null && removedAssemblies.Contains(childEntity.ParentAssembly)))
                        {
                            // This clears any indexes held by entity nodes below this one. It is
                            // skipped when the parent assembly was removed in the pass above,
                            // because that pass already cleared the subtree.
                            RemoveChildSelections(selectionSet, node);
                        }
                        node.Tag = null;
                        node.Remove();
                    }
                    // Empties the list of removed assemblies once both passes are done.
                    while (removedAssemblies.Count > 0)
                    {
                        removedAssemblies.RemoveAt(0);
                    }
                }
                // Update tool enable
                UpdateSetToolEnable(selectionSet);
            }
        }

        /// <summary>
        /// Returns all of the nodes underneath of a given node in a flat, depth-first traversal.
        /// </summary>
        /// <param name="node">UltraTreeNode - the node to the root.</param>
        /// <returns>List<UltraTreeNode> - descendant child nodes.</returns>
        private List<UltraTreeNode> GetAllDescendants(UltraTreeNode node)
        {
            // Walks the node's children in pre-order (each node before its children). A leaf node
            // gives an empty list, and the starting node itself is never included.
            List<UltraTreeNode> descendants = new List<UltraTreeNode>();
            this.GetAllDescendants(node.Nodes, descendants);
            return descendants;
        }

        /// <summary>
        /// Recursive call for depth-first traversal.
        /// </summary>
        /// <param name="nodes">TreeNodesCollection - used for recursion.</param>
        /// <param name="descendants">List of UltraTreeNode - used for recusion.</param>
        private void GetAllDescendants(TreeNodesCollection nodes, List<UltraTreeNode> descendants)
        {
            // Appends to the shared list, so the order is parent first, then its whole subtree,
            // then the next sibling.
            foreach (UltraTreeNode node in nodes)
            {
                descendants.Add(node);
                if (node.HasNodes)
                {
                    GetAllDescendants(node.Nodes, descendants);
                }
            }
        }    

        /// <summary>
        /// Finds the active selection set.
        /// </summary>
        /// <returns>Returns either the current active selection set (from the selection set tiles) or null</returns>
        private ClashSelection FindActiveSelectionSet()
        {
            // A set counts as active only when the tile panel holds exactly one large tile or
            // exactly one tile. With several tiles in normal view, no set is active and null is
            // returned.
            if (mSelectionSetTilePanel.LargeTiles.Count == 1 || mSelectionSetTilePanel.Tiles.Count == 1)
            {
                // The large tile wins when there is one, because it is the tile shown in its
                // expanded state.
                UltraTile activeTile = mSelectionSetTilePanel.Tiles[0];
                if (mSelectionSetTilePanel.LargeTiles.Count == 1)
                {
                    activeTile = mSelectionSetTilePanel.LargeTiles[0];
                }
                // Returns null when the tile's Tag is not a ClashSelection.
                return activeTile.Tag as ClashSelection;
            }
            return null;
        }

        /// <summary>
        /// Remove selection set
        /// </summary>
        private void RemoveSelectionSet()
        {
            // Acts on the active set only. Its tree must be registered in mSelectionSetData, which
            // CreateNewSelectionSet does.
            ClashSelection selectionSet = FindActiveSelectionSet();
            if (selectionSet != null)
            {
                // remove from document.
                StruWalkerControl.StruWalkerDocument.ClashSelectionSets.Remove(selectionSet);
                // remove from dictionary structure
                ACUltraTree selectionTree = mSelectionSetData[selectionSet];
                // Handlers are detached before Dispose so the disposed tree no longer calls back
                // into this control.
                selectionTree.MouseEnterElement -= new UIElementEventHandler(SelectionSetTree_MouseEnterElement);
                selectionTree.MouseLeaveElement -= new UIElementEventHandler(SelectionSetTree_MouseLeaveElement);
                selectionTree.Click -= new EventHandler(SelectionSetTree_Click);
                selectionTree.Dispose();
                // The dictionary entry is removed after disposal, so nothing keeps the disposed
                // tree reachable through the set.
                mSelectionSetData.Remove(selectionSet);
                // update UI
                PopulateSelectionSets(null);
            }
        }

        /// <summary>
        /// Displays the named selection set in the current view
        /// </summary>
        private void ViewClashSelectionSet()
        {
            // Find the selected selection set
            ClashSelection selectionSet = FindActiveSelectionSet();
            // Needs a model identifier and at least one stored index. An empty set, or one never
            // bound to a model, leaves the view unchanged.
            if (selectionSet != null && !string.IsNullOrEmpty(selectionSet.ModelIdentifier) && selectionSet.EntityIndexes.Count > 0)
            {
                // Find the target Model for the selection set
                StruWalkerModel model = ModelFromIdentifier(selectionSet.ModelIdentifier);
                if (model != null)
                {
                    // An entity is included when its position in model.Entities is one of the
                    // stored indexes. The query is deferred, so it runs again each time it is
                    // enumerated, here and in IsolateEntities.
                    IEnumerable<Entity> entities = from entity in model.Entities where selectionSet.EntityIndexes.Contains(model.Entities.IndexOf(entity)) select entity;
                    // Starts as an empty box. Each entity's bounding box widens it, so the result
                    // encloses the whole set.
                    Box selectionBox = new Box();
                    foreach (Entity e in entities)
                    {
                        selectionBox.Expand(e.BoundingBox);
                    }
                    // Fit to selection set entity bounding box
                    if (selectionBox.IsDefined)
                    {
                        // The camera fits only a defined box, so a set whose entities add no
                        // extent leaves the camera where it is.
                        StruWalkerControl.View3DControl.Camera.FitBox(selectionBox, StruWalkerControl.AnimateViews);
                        // Isolating leaves only the set's entities on view. ResetClashView undoes
                        // this with ResetIsolate.
                        StruWalkerControl.IsolateEntities(entities, true);
                        StruWalkerControl.View3DControl.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Sets the control's parent StruWalkerControl
        /// </summary>
        /// <param name="struWalkerControl">StruWalkerControl - the parent control</param>
        public void SetStruWalkerControl(StruWalkerControl struWalkerControl)
        {
            // The StruWalkerControl property used throughout this file presumably reads this
            // field, so it must be set before any other method runs.
            mStruWalkerControl = struWalkerControl;
        }

        /// <summary>
        /// Resets the 3D window to clash tool state.
        /// </summary>
        /// <param name="bFitModel">Whether to fit to model</param>
        public void ResetClashView(bool bFitModel)
        {
            // Reset isolate
            StruWalkerControl.ResetIsolate(true);

            // Refit model
            if (bFitModel)
            {
                // Refits to the whole document's bounding box, not to one model. The move is
                // animated when AnimateViews is set.
                StruWalkerControl.View3DControl.Camera.FitBox(StruWalkerControl.StruWalkerDocument.BoundingBox, StruWalkerControl.AnimateViews);
                StruWalkerControl.View3DControl.Invalidate();
            }
            // Reset isolation identifier
            IsolateClashResultActive = false; 
        }

        /// <summary>
        /// Method to add a selection from the active view to the current selection set.
        /// </summary>
        private void AddToCurrentSelectionSetFromView()
        {
            // Uses the same single-tile rule as FindActiveSelectionSet. The tile is looked up
            // directly because PopulateSelectionSet also needs it to change its caption.
            if (this.mSelectionSetTilePanel.LargeTiles.Count == 1 || this.mSelectionSetTilePanel.Tiles.Count == 1)
            {
                // Find the active tile
                UltraTile activeTile = this.mSelectionSetTilePanel.Tiles[0];
                if (this.mSelectionSetTilePanel.LargeTiles.Count == 1)
                {
                    activeTile = this.mSelectionSetTilePanel.LargeTiles[0];
                }

                // Get the relevant data
                ClashSelection selectionSet = activeTile.Tag as ClashSelection;
                if (selectionSet != null)
                {
                    // Entities currently selected in the 3D view. Count() runs the sequence once
                    // before it is passed on and enumerated again.
                    IEnumerable<Entity> selectedEntities = StruWalkerControl.GetSelectedEntities();
                    if (selectedEntities.Count() > 0)
                    {
                        // Passing true records the entities in EntityIndexes as well as adding
                        // them to the tree.
                        PopulateSelectionSet(activeTile, selectionSet, selectedEntities, true);
                        // The thumbnail (96 by 96 pixels) is captured only after something was
                        // added. It shows the view as it stands at that moment.
                        selectionSet.SelectionImage = StruWalkerControl.View3DControl.GetScreenshotThumbnail(96, 96, true);
                    }
                    // Tool states are refreshed even when the view had no selection.
                    UpdateSetToolEnable(selectionSet);
                }
            }
        }

        /// <summary>
        /// Finds the selected selection set nodes.
        /// </summary>
        /// <returns>List<UltraTreeNode></returns>
        private List<UltraTreeNode> FindSelectedSelectionSetNodes()
        {
            // Returns an empty list when no set is active. Otherwise it returns a copy of the
            // active tree's selected nodes, so callers can change the tree while using the list.
            List<UltraTreeNode> nodes = new List<UltraTreeNode>();
            // Find the active selection set
            ClashSelection selectionSet = FindActiveSelectionSet();
            if (selectionSet != null)
            {
                // Find the active tree
                ACUltraTree selectionTree = mSelectionSetData[selectionSet];
                // Find the entities (entity and children entities) to focus on
                foreach (UltraTreeNode node in selectionTree.SelectedNodes)
                {
                    nodes.Add(node);                    
                }
            }
            return nodes;
        }
        /// <summary>
        /// Finds the entities (defined by the named selection set) assigned to the selection set nodes (should only be entities in practice).
        /// </summary>
        /// <returns>List<Entity></returns>
        private List<Entity> FindSelectedSelectionSetEntities()
        {
            // Only leaf entity nodes count. Each adds its entity and then all its descendants from
            // GetChildEntities(true). A node with children is skipped even when its Tag is an
            // Entity.
            List<Entity> entities = new List<Entity>();
            List<UltraTreeNode> nodes = FindSelectedSelectionSetNodes();
            if (nodes.Count > 0)
            {
                foreach (UltraTreeNode node in nodes)
                {
                    Entity entity = node.Tag as Entity;
                    if (entity != null && !node.HasNodes) // Don't look at assemblies.
                    {
                        entities.Add(entity);
                        entities.AddRange(entity.GetChildEntities(true));
                    }
                }
            }
            return entities;
        }

        /// <summary>
        /// Populate the selection tree contents of given selection tile.
        /// </summary>
        /// <param name="bAddToSelectionSet">bool - whether to add to the clash selection set.</param>
        private void PopulateSelectionSet(UltraTile tile, ClashSelection selectionSet, IEnumerable<Entity> selectedEntities, bool bAddToSelectionSet)
        {
            // Makes sure the mixed-model warning is shown at most once per call, however many
            // entities come from other models.
            bool bInvalidEntityAdded = false;
            // Existing root nodes are detached into tempNodes so new branches can be merged in
            // before all roots are put back at the end.
            ACUltraTree tree = mSelectionSetData[selectionSet];
            List<UltraTreeNode> tempNodes = new List<UltraTreeNode>();
            foreach (UltraTreeNode node in tree.Nodes)
            {
                tempNodes.Add(node);
            }
            // The highest numeric key is read before Clear, so new node keys carry on above every
            // kept node. For example, with keys "1", "2" and "5" present, maxKey starts at 6 and
            // new nodes get "6", "7" and so on.
            int maxKey = FindMaxKey(tree) + 1;
            tree.Nodes.Clear();

            // Each picked entity is merged into the tree as a path of ancestor nodes. Branches
            // already present are reused, and missing ones are created.
            foreach (Entity entity in selectedEntities)
            {
                /////////////////////////////////
                /// Populate Primary Model    ///
                /////////////////////////////////
                if (selectionSet.EntityIndexes.Count == 0)
                {
                    // An empty set binds to the model of the first entity merged into it. Later
                    // entities must come from the same model.
                    selectionSet.ModelIdentifier = entity.ParentModel.Identifier;
                    // The model name is added to the caption only if the caption does not already
                    // end with it, so repeated calls do not stack it.
                    if (!tile.Caption.EndsWith(" [" + entity.ParentModel.Name + "]"))
                    {
                        tile.Caption += " [" + entity.ParentModel.Name + "]";
                    }

                    if (bAddToSelectionSet)
                    {
                        // Every data row's selection-group type cell is refreshed, because a set
                        // that now has a model can change what those cells show.
                        foreach (UltraGridRow row in mSelectionGroupsGrid.Rows.GetRowEnumerator(GridRowType.DataRow, null, null))
                        {
                            ClashGroup group = row.Tag as ClashGroup;
                            if (group != null)
                            {
                                PopulateSelectionGroupTypeCell(row, group);
                            }
                        }

                    }
                }

                // Entities from a model other than the set's bound model are skipped, and a
                // warning naming the bound model is shown once.
                if (entity.ParentModel.Identifier != selectionSet.ModelIdentifier)
                {
                    if (!bInvalidEntityAdded)
                    {
                        StruWalkerModel target = ModelFromIdentifier(selectionSet.ModelIdentifier);
                        if (target != null)
                        {
                            MessageBox.Show(string.Format(StruCadSystemStrings.ClashSetMixedSelectionWarning, target.Name), StruCadSystemStrings.ClashCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    bInvalidEntityAdded = true;

                }
                else
                {
                    // The code treats the first ancestor as a root node and the last as the item
                    // whose index is recorded. `nodes` always holds the candidate siblings at the
                    // current depth.
                    List<object> ancestors = Entity.FindAncestors(entity, new List<object>());
                    List<UltraTreeNode> nodes = new List<UltraTreeNode>();
                    nodes.AddRange(tempNodes); // populate the collection with the tempNodes
                    UltraTreeNode treeNode = null;
                    for (int i = 0; i < ancestors.Count; i++)
                    {
                        object ancestor = ancestors[i];
                        {
                            Assembly ancestorAssembly = ancestor as Assembly;
                            Entity ancestorEntity = ancestor as Entity;
                            UltraTreeNode ancestorNode = null;
                            if (ancestorEntity != null)
                            {
                                // An Entity ancestor is matched by its node Tag first. An Assembly
                                // ancestor is matched only if no entity match was found.
                                ancestorNode = nodes.Find(node => node.Tag == ancestorEntity);
                            }
                            if (ancestorNode == null && ancestorAssembly != null)
                            {
                                ancestorNode = nodes.Find(node => node.Tag == ancestorAssembly);
                            }
                            if (ancestorNode == null)
                            {
                                string labelText = string.Empty;
                                if (ancestorEntity != null)
                                {
                                    labelText = ClashBusinessLogic.FindEntityLabelText(ancestorEntity);
                                }
                                else
                                {
                                    labelText = ClashBusinessLogic.FindAssemblyLabelText(ancestorAssembly);
                                }
                            
                                // No existing node matches, so a new node is created under the
                                // current parent, or as a root when none exists yet. Each new node
                                // takes the next free numeric key.
                                UltraTreeNode assemblyNode = new UltraTreeNode((maxKey++).ToString(), labelText);
                                if (treeNode == null)
                                {
                                    tempNodes.Add(assemblyNode);
                                }
                                else
                                {
                                    treeNode.Nodes.Add(assemblyNode);
                                }
                                assemblyNode.Tag = ancestorEntity == null ? (object)ancestorAssembly : (object)ancestorEntity;
                                // Only the final ancestor's index is recorded, and only when it is
                                // an Entity and adding was requested. Intermediate nodes just form
                                // the path.
                                if (i == ancestors.Count - 1 && ancestorEntity != null && bAddToSelectionSet)
                                {
                                    selectionSet.EntityIndexes.Add(entity.ParentModel.Entities.IndexOf(ancestorEntity));
                                }
                                // Everything below a new node is new as well, so there are no
                                // siblings left to match at deeper levels.
                                nodes.Clear();
                                treeNode = assemblyNode;
                            }
                            else
                            {
                                // A matching node exists, so the walk descends into it and its
                                // children become the candidates for the next ancestor.
                                nodes.Clear();
                                foreach (UltraTreeNode node in ancestorNode.Nodes)
                                {
                                    nodes.Add(node);
                                }
                                treeNode = ancestorNode;
                                if (i < ancestors.Count - 1)
                                {
                                    // If an intermediate entity is already in the set, its subtree
                                    // is covered, so the walk stops without adding the deeper
                                    // entity.
                                    if (ancestorEntity != null && bAddToSelectionSet && selectionSet.EntityIndexes.Contains(entity.ParentModel.Entities.IndexOf(ancestorEntity)))
                                        break;
                                }
                                else if (i == ancestors.Count - 1)
                                {
                                    if (ancestorEntity != null && bAddToSelectionSet)
                                    {
                                        // The final entity's index is added once. Its existing
                                        // child nodes are then removed, together with their
                                        // indexes, so the set keeps the parent rather than its
                                        // parts.
                                        if (!selectionSet.EntityIndexes.Contains(entity.ParentModel.Entities.IndexOf(ancestorEntity)))
                                        {
                                            selectionSet.EntityIndexes.Add(entity.ParentModel.Entities.IndexOf(ancestorEntity));
                                        }
                                        // remove any child entity/entities from the selection set
                                        this.RemoveChildSelections(selectionSet, ancestorNode);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Puts the kept roots and any new root nodes back into the tree in one call.
            tree.Nodes.AddRange(tempNodes.ToArray());
        }

        /// <summary>
        /// Clears the stored indexes of every leaf entity node below the given node, at any depth.
        /// It then empties the node's subtree, so the node itself stays.
        /// </summary>
        private void RemoveChildSelections(ClashSelection selectionSet, UltraTreeNode entityAssemblyNode)
        {
            // Remove all child entities from the selectionset
            foreach (UltraTreeNode childNode in entityAssemblyNode.Nodes)
            {
                Entity childEntity = childNode.Tag as Entity;
                // Only leaf entity nodes hold indexes. Entity nodes that have children are treated
                // as grouping nodes here.
                if (childEntity != null && childNode.Nodes.Count == 0)
                {
                    if (selectionSet.EntityIndexes.Contains(childEntity.ParentModel.Entities.IndexOf(childEntity)))
                    {
                        selectionSet.EntityIndexes.Remove(childEntity.ParentModel.Entities.IndexOf(childEntity));
                    }
                }
                // Recurses before Tags are cleared, so the child's Tag is still readable at the
                // deeper level.
                this.RemoveChildSelections(selectionSet, childNode);
                childNode.Tag = null;
            }
            // Clearing once after the loop avoids changing the collection while it is being
            // enumerated.
            entityAssemblyNode.Nodes.Clear();
        }

        /// <summary>
        /// Returns the largest integer key anywhere in the tree. It returns 0 for an empty tree or
        /// when no key parses as an integer, and non-numeric keys are ignored.
        /// </summary>
        private int FindMaxKey(ACUltraTree tree)
        {
            int maxKey = 0;
            foreach (UltraTreeNode node in tree.Nodes)
            {
                int key = 0;
                if (int.TryParse(node.Key, out key) && key > maxKey)
                {
                    maxKey = key;
                }
                if (node.Nodes.Count > 0)
                {
                    this.WalkTreeNodes(node, ref maxKey);
                }
            }
            return maxKey;
        }

        /// <summary>
        /// Recursive part of FindMaxKey. It updates maxKey by reference for every descendant of the
        /// given node.
        /// </summary>
        private void WalkTreeNodes(UltraTreeNode parentNode, ref int maxKey)
        {
            foreach(UltraTreeNode childNode in parentNode.Nodes)
            {
                int key = 0;
                if (int.TryParse(childNode.Key, out key) && key > maxKey)
                {
                    maxKey = key;
                }
                if (childNode.Nodes.Count > 0)
                {
                    this.WalkTreeNodes(childNode, ref maxKey);
                }
            }
        }

        /// <summary>
        /// Finds and returns model based on document record identifier
        /// </summary>
        /// <param name="identifier"></param>
        /// <returns></returns>
        private StruWalkerModel ModelFromIdentifier(string identifier)
        {
            // Returns null for a null or empty identifier, or when no document model has that
            // identifier. Otherwise it returns the first match.
            StruWalkerModel selectionModel = null;
            if (!string.IsNullOrEmpty(identifier))
            {
                selectionModel = StruWalkerControl.StruWalkerDocument.Models.FirstOrDefault(modelsearch => modelsearch.Identifier == identifier);
            }
            return selectionModel;
        }

        /// <summary>
        /// Enter or exit the clash result on mouse enter
        /// </summary>
        /// <param name="row"></param>
        /// <param name="bEnter"></param>
        private void EnterExitClashResult(UltraGridRow row, bool bEnter)
        {
            // Only rows bound to a ClashResult react. Either side of the clash may be null and is
            // then skipped.
            ClashResult clashResult = row.ListObject as ClashResult;
            if (clashResult != null)
            {
                if (clashResult.ObjectA != null)
                {
                    clashResult.ObjectA.Highlighted = bEnter;
                }
                if (clashResult.ObjectB != null)
                {
                    clashResult.ObjectB.Highlighted = bEnter;
                }
            
                // Repaints so the highlight change shows at once.
                StruWalkerControl.View3DControl.Invalidate();
            }
        }

        /// <summary>
        /// Enter or exit the selection group on mouse enter
        /// </summary>
        /// <param name="row"></param>
        /// <param name="bEnter"></param>
        private void EnterExitSelectionGroup(UltraGridRow row, bool bEnter)
        {
            ClashGroup selectionGroup = row.Tag as ClashGroup;
            // Rows whose group has no model identifier, or whose Tag is not a ClashGroup, are
            // ignored.
            if (selectionGroup != null && !string.IsNullOrEmpty(selectionGroup.ModelIdentifier))
            {
                StruWalkerModel model = ModelFromIdentifier(selectionGroup.ModelIdentifier);
                {
                    if (model != null)
                    {
                        switch (selectionGroup.GroupType)
                        {
                            // Highlights every entity in the model.
                            case ClashGroup.SelectionGroupType.AllEntities:
                                // nothing special about all entities.
                                foreach (Entity entity in model.Entities)
                                {
                                    entity.Highlighted = bEnter;
                                }
                                break;
                            // Highlights only entities that are not hidden at the moment of the
                            // mouse event.
                            case ClashGroup.SelectionGroupType.VisibleEntities:
                                // can set visibility.
                                foreach (Entity entity in model.Entities)
                                {
                                    if (!entity.Hidden)
                                    {
                                        entity.Highlighted = bEnter;
                                    }
                                }
                                break;
                            // For this type, SelectionKey holds the attribute name and
                            // SelectionValue the value. An entity matches when its own attributes
                            // or its body's attributes hold that string value.
                            case ClashGroup.SelectionGroupType.AttributeValue:
                                // lookup attribute name & value
                                AttributeDefinition attributeDefinition = model.AttributeDefinitions.FirstOrDefault(def => def.Name == selectionGroup.SelectionKey);
                                if (attributeDefinition != null)
                                {
                                    // lookup field value matching
                                    foreach (Entity entity in model.Entities)
                                    {
                                        if (entity.Attributes.HasStringValue(attributeDefinition, selectionGroup.SelectionValue) || entity.Body.Attributes.HasStringValue(attributeDefinition, selectionGroup.SelectionValue))
                                        {
                                            entity.Highlighted = bEnter;
                                        }
                                    }
                                }

                                break;
                            // For this type, SelectionKey holds the selection set name. That is
                            // the name CreateNewSelectionSet stores in the group.
                            case ClashGroup.SelectionGroupType.SelectionSet:
                                // run query to see findo the selection set entities.
                                ClashSelection selectionSet = StruWalkerControl.StruWalkerDocument.ClashSelectionSets.Find(selection => selection.Name == selectionGroup.SelectionKey);
                                if (selectionSet != null && selectionSet.EntityIndexes.Count > 0)
                                {
                                    // Indexes are matched against the group's model, not against
                                    // the set's own ModelIdentifier. Each matched entity's
                                    // descendants are highlighted along with it.
                                    IEnumerable<Entity> entities = from entity in model.Entities where selectionSet.EntityIndexes.Contains(model.Entities.IndexOf(entity)) select entity;
                                    foreach (Entity entity in entities)
                                    {
                                        // highlight children as well.
                                        foreach (Entity childEntity in entity.GetChildEntities(true))
                                        {
                                            childEntity.Highlighted = bEnter;
                                        }
                                        entity.Highlighted = bEnter;
                                    }
                                }
                                break;
                        }
                        // Repaints once after the whole group is updated, even when nothing
                        // matched.
                        StruWalkerControl.View3DControl.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Enter or exit a selection set item on mouse enter
        /// </summary>
        /// <param name="node"></param>
        /// <param name="bEnter"></param>
        private static bool EnterExitSelectionSetItem(UltraTreeNode node, bool bEnter)
        {
            // Only leaf entity nodes are highlighted, together with all their descendants. The
            // return value tells the caller whether the node was handled.
            bool bProcessed = false;
            Entity entity = node.Tag as Entity;
            if (entity != null && !node.HasNodes)
            {
                foreach (Entity childEntity in entity.GetChildEntities(true))
                {
                    childEntity.Highlighted = bEnter;
                }
                entity.Highlighted = bEnter;
                bProcessed = true;
            }
            return bProcessed;
        }

        /// <summary>
        /// Displays the context popup menu and records the mouse position
        /// </summary>
        internal void DisplayClashResultMenu()
        {
            // The popup is found by its tool key in the toolbars manager. The cursor position is
            // saved for later use by the menu's actions.
            mClashToolbarsManager.ShowPopup("ClashResultPopupMenu");
            mMousePosition = Cursor.Position;
        }
    }
}
