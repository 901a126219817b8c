/*
 * Shows a read-only status tree of a BIM Share project (models with their annotations and
 * measurements, then markups, clashes and viewpoints), each branch marked with an icon for up to
 * date, failed or pending, plus leaf nodes with new, edited, deleted and total counts.
 * PopulateTreeView rebuilds the whole tree from the current document every time; it first records
 * which branches were open and restores that state afterwards. The constructors and the Document
 * setter subscribe to the project's ChangeDetected event, and each event is marshalled onto the UI
 * thread to rebuild the tree. Dispose removes that subscription. The toolbar buttons publish the
 * project or re-import its changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TALLENEX.Applications.StruWalker.Controls.BIMShare;
using TALLENEX.Applications.StruWalker.Controls.BIMShare.Models;
using TALLENEX.Shared.Controls;
using TALLENEX.Shared.Controls.BaseControls;
using TALLENEX.Shared.StruCad;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using TALLENEX.Applications.StruWalker.Controls;
using TALLENEX.Shared.Controls;
using Infragistics.Win.UltraWinToolbars;

namespace TALLENEX.Shared.Controls {
    /// <summary>
    /// Docked panel holding a description label and the share tree, with a toolbar manager docked
    /// to the control's edges.
    /// </summary>
    public class BIMShareControl : BaseControl {

        #region fields

        /// <summary>
        /// Text kept for the Title property; this control does not read it anywhere else.
        /// </summary>
        string mTitle = string.Empty;
        /// <summary>
        /// Bold copy of the control's font, made in both constructors.
        /// </summary>
        Font mTitleFont;
        /// <summary>
        /// Document whose BIM Share project feeds the tree; null leaves the tree empty.
        /// </summary>
        TALLENEX.Applications.StruWalker.Controls.StruWalkerDocument document;

        #endregion //======================================================================== //fields

        #region constructor

        /// <summary>
        /// Parameterless delegate type used only to hand RefreshGridView to Control.Invoke.
        /// </summary>
        private delegate void RefreshGridDelegate();
        /// <summary>
        /// Created once in each constructor so every change event reuses the same instance.
        /// </summary>
        private RefreshGridDelegate RefreshGrid;

        /// <summary>
        /// Builds the tree straight away from the given document, then subscribes to its project's
        /// change event so later changes rebuild it. A document with no BIM Share project gets a
        /// single message node and no subscription.
        /// </summary>
        public BIMShareControl(StruWalkerDocument document){

            InitializeComponent();
            this.mTitleFont = new Font(this.Font, FontStyle.Bold);
            this.document = document;

            PopulateTreeView();

            if (document.BIMShareProject != null) {
                document.BIMShareProject.ChangeDetected += new TALLENEX.Applications.StruWalker.Controls.BIMShare.BIMShareProject.ChangeDetectedDelegate(BIMShareItemChange);
            }

            RefreshGrid = new RefreshGridDelegate(RefreshGridView);
        }

        /// <summary>
        /// Designer-friendly constructor: with no document, PopulateTreeView clears the tree and
        /// returns early, so the control starts empty until Document is set.
        /// </summary>
        public BIMShareControl() {

            InitializeComponent();

            this.mTitleFont = new Font(this.Font, FontStyle.Bold);
            document = null;
            PopulateTreeView();

            RefreshGrid = new RefreshGridDelegate(RefreshGridView);
        }

        #endregion //========================================================================= //constructor

        #region public properties

        /// <summary>
        /// Plain stored value; setting it changes nothing on screen here.
        /// </summary>
        public string Title{
            set { this.mTitle = value; }
            get { return this.mTitle; }
        }

        /// <summary>
        /// Write-only. The value must not be null, because its BIMShareProject is read at once.
        /// Assigning does not rebuild the tree: the tree only updates on the next ChangeDetected
        /// event. Each assignment adds another handler, and a previous document's handler is not
        /// removed here.
        /// </summary>
        public StruWalkerDocument Document {
            set {
                document = value;

                if (document.BIMShareProject != null)
                {
                    document.BIMShareProject.ChangeDetected += new TALLENEX.Applications.StruWalker.Controls.BIMShare.BIMShareProject.ChangeDetectedDelegate(BIMShareItemChange);
                }
            }
        }
        #endregion //================================================================== //public properties

        /// <summary>
        /// ChangeDetected handler. The project may raise it from a worker thread, so Invoke runs
        /// the rebuild on the UI thread and blocks the caller until it finishes. Invoke needs the
        /// control's window handle to exist.
        /// </summary>
        public void BIMShareItemChange(object o) {
            this.Invoke(RefreshGrid);
        }

        #region private functions
       

        /// <summary>
        /// Has no body and is called nowhere in this class.
        /// </summary>
        private void UpdateScrollMinSize(){
            
        }

        #endregion //=========================================================== //private functions

        #region overrides

        /// <summary>
        /// Repaints the whole control after any scroll so the client area is redrawn at its new
        /// offset.
        /// </summary>
        protected override void OnScroll(ScrollEventArgs se) {
            
            base.OnScroll(se);
            Invalidate();
        }

        #endregion //========================================================================= overrides

        /// <summary>
        /// Event-driven entry point; the full rebuild, including keeping which nodes are open,
        /// happens in PopulateTreeView.
        /// </summary>
        public void RefreshGridView() {
            PopulateTreeView();
        }


        #region component designer code

        #region Form Control Events
        /// <summary>
        /// Stretches the tree over the whole control from its top-left corner.
        /// </summary>
        private void AttributeLabelLegend_Resize(object sender, System.EventArgs e)
        {
            this.sharetree.Width = this.Width;
            this.sharetree.Height = this.Height;
            this.sharetree.Location = new Point(0,0);
        }
        #endregion
        #region Component Designer generated code


        /// <summary>
        /// Walks every descendant of the given node depth-first and records Expanded by node key,
        /// but only for nodes that have children, since leaves cannot expand. The starting node is
        /// not recorded itself. Dictionary.Add throws if two such nodes share a key, so branch keys
        /// must be unique across the tree.
        /// </summary>
        private void CreateNodeExpansionList(Dictionary<string, bool> values, UltraTreeNode  node) {
            foreach (UltraTreeNode childnode in node.Nodes) {
                if (childnode.Nodes.Count > 0) {
                    values.Add(childnode.Key, childnode.Expanded);
                    CreateNodeExpansionList(values, childnode);
                }
            }
        }

        /// <summary>
        /// Applies saved expansion state recursively. A branch missing from the saved list, such as
        /// a newly added model or the root (which is never recorded), is expanded. So after the
        /// first build everything is open, and later rebuilds keep branches the user collapsed
        /// collapsed.
        /// </summary>
        private void ExpandTreeFromNodeList(Dictionary<string, bool> nodelist, UltraTreeNode node) {
            if (nodelist.ContainsKey(node.Key))
            {
                node.Expanded = nodelist[node.Key];
            }
            else
            {
                node.Expanded = true;
            }

            foreach (UltraTreeNode childnode in node.Nodes) {
                if (childnode.Nodes.Count > 0) {
                    ExpandTreeFromNodeList(nodelist, childnode);
                }
            }
        }

        /// <summary>
        /// Rebuilds the whole tree rather than updating nodes in place. The order matters:
        /// expansion state is captured before Clear and reapplied only after every node is
        /// re-added, because keys are the only link between the old nodes and the new ones.
        /// </summary>
        private void PopulateTreeView() {

            Dictionary<string, bool> expandNodes = new Dictionary<string, bool>();
            // An empty tree (first build, or a previous null document) has nothing to capture.
            if (this.sharetree.Nodes.Count > 0) {
                this.CreateNodeExpansionList(expandNodes, this.sharetree.Nodes[0]);
            }

            // From here on the old nodes are gone; any early return leaves the tree empty.
            this.sharetree.Nodes.Clear();

            if (document == null) {
                return;
            }

            // Top node. All later lookups go through this key, so the root must stay first in
            // sharetree.Nodes for the expansion save and restore to reach it.
            this.sharetree.Nodes.Add("root", "Share Project");

            if (document.BIMShareProject != null) {
                
                // *** Models ***
                this.sharetree.Nodes["root"].Nodes.Add("Models", "Models");
                // Branch headings are bold; count leaves keep the normal font.
                this.sharetree.Nodes["root"].Nodes["Models"].Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
                // The Models icon follows the project file monitor, not the individual models. Not
                // changed gives a check; changed and failed gives the forbidden icon; changed but
                // not failed gives the refresh icon, meaning an update is pending.
                if (!document.BIMShareProject.ProjectFileMonitor.Changed) {
                    this.sharetree.Nodes["root"].Nodes["Models"].Override.NodeAppearance.Image = StruCadImages.CHECK16;
                } else if (document.BIMShareProject.ProjectFileMonitor.FailedUpdate) {
                    this.sharetree.Nodes["root"].Nodes["Models"].Override.NodeAppearance.Image = StruCadImages.FORBIDDEN24;
                } else {
                    this.sharetree.Nodes["root"].Nodes["Models"].Override.NodeAppearance.Image = StruCadImages.REFRESH16;
                }

                // Iterates the document's models, not the project's controllers, so tree order
                // follows document order.
                foreach (StruWalkerModel model in document.Models) {

                    // Pairs each document model with the first project controller whose ID equals
                    // the model's Identifier; a model with no controller is skipped and gets no
                    // node.
                    BIMShare_ModelController controller = document.BIMShareProject.Models.Where(mod => mod.ID == model.Identifier).FirstOrDefault();
                    if (controller == null) {
                        continue;
                    }
                    // Key is "Models:" plus the identifier and the text is the model's display
                    // name. For identifier A7, the node is "Models:A7" and its children use
                    // "A7¬Annotations", "A7¬Annotations¬New" and so on, so keys stay unique per
                    // model.
                    this.sharetree.Nodes["root"].Nodes["Models"].Nodes.Add("Models:" + model.Identifier, model.Name);

                    this.sharetree.Nodes["root"].Nodes["Models"].Nodes["Models:" + model.Identifier].Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
                    // Same three-way icon rule as the Models branch, driven by this model's own
                    // Changed and UpdateFailed flags.
                    if (!controller.Model.Changed) {
                        this.sharetree.Nodes["root"].Nodes["Models"].Nodes["Models:" + model.Identifier].Override.NodeAppearance.Image = StruCadImages.CHECK16;
                    } else if (controller.Model.UpdateFailed) {
                        this.sharetree.Nodes["root"].Nodes["Models"].Nodes["Models:" + model.Identifier].Override.NodeAppearance.Image = StruCadImages.FORBIDDEN24;
                    } else {
                        this.sharetree.Nodes["root"].Nodes["Models"].Nodes["Models:" + model.Identifier].Override.NodeAppearance.Image = StruCadImages.REFRESH16;
                    }



                    // Annotations sub-branch of this model; its four leaves follow below.
                    this.sharetree.Nodes["root"].Nodes["Models"].Nodes["Models:" + model.Identifier].Nodes.Add(model.Identifier + "¬Annotations", "Annotations");
                    this.sharetree.Nodes["root"].Nodes["Models"].Nodes["Models:" + model.Identifier].Nodes[model.Identifier + "¬Annotations"].Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
                    // The zero-count test comes first, so a collection with nothing new, edited or
                    // deleted shows a check even if FailedUpdate is set. The forbidden icon needs
                    // at least one pending change plus a failed update. For example, New=0,
                    // Edit=2, Delete=0 with FailedUpdate false gives the refresh icon.
                    if (controller.Annotations.ChangedItemsCount == 0 && controller.Annotations.NewItemsCount == 0 && controller.Annotations.DeletedItemsCount == 0) {
                        this.sharetree.Nodes["root"].Nodes["Models"].Nodes["Models:" + model.Identifier].Nodes[model.Identifier + "¬Annotations"].Override.NodeAppearance.Image = StruCadImages.CHECK16;
                    } else if (controller.Annotations.FailedUpdate) {
                        this.sharetree.Nodes["root"].Nodes["Models"].Nodes["Models:" + model.Identifier].Nodes[model.Identifier + "¬Annotations"].Override.NodeAppearance.Image = StruCadImages.FORBIDDEN24;
                    } else {
                        this.sharetree.Nodes["root"].Nodes["Models"].Nodes["Models:" + model.Identifier].Nodes[model.Identifier + "¬Annotations"].Override.NodeAppearance.Image = StruCadImages.REFRESH16;
                    }

                    // Count leaves are always added, even at zero, so the branch layout stays the
                    // same between rebuilds; only a non-zero count is highlighted.
                    this.sharetree.Nodes["root"].Nodes["Models"].Nodes["Models:" + model.Identifier].Nodes[model.Identifier + "¬Annotations"].Nodes.Add(model.Identifier + "¬Annotations¬New", "New: " + controller.Annotations.NewItemsCount.ToString());
                    if (controller.Annotations.NewItemsCount > 0) {
                        HighlightTreeNode(this.sharetree.Nodes["root"].Nodes["Models"].Nodes["Models:" + model.Identifier].Nodes[model.Identifier + "¬Annotations"].Nodes[model.Identifier + "¬Annotations¬New"]);
                    }

                    this.sharetree.Nodes["root"].Nodes["Models"].Nodes["Models:" + model.Identifier].Nodes[model.Identifier + "¬Annotations"].Nodes.Add(model.Identifier + "¬Annotations¬Edit", "Edit: " + controller.Annotations.ChangedItemsCount.ToString());
                    if (controller.Annotations.ChangedItemsCount > 0) {
                        HighlightTreeNode(this.sharetree.Nodes["root"].Nodes["Models"].Nodes["Models:" + model.Identifier].Nodes[model.Identifier + "¬Annotations"].Nodes[model.Identifier + "¬Annotations¬Edit"]);
                    }

                    this.sharetree.Nodes["root"].Nodes["Models"].Nodes["Models:" + model.Identifier].Nodes[model.Identifier + "¬Annotations"].Nodes.Add(model.Identifier + "¬Annotations¬Delete", "Delete: " + controller.Annotations.DeletedItemsCount.ToString());
                    if (controller.Annotations.DeletedItemsCount > 0) {
                        HighlightTreeNode(this.sharetree.Nodes["root"].Nodes["Models"].Nodes["Models:" + model.Identifier].Nodes[model.Identifier + "¬Annotations"].Nodes[model.Identifier + "¬Annotations¬Delete"]);
                    }

                    // Total is shown but never highlighted, since it is not a pending change.
                    this.sharetree.Nodes["root"].Nodes["Models"].Nodes["Models:" + model.Identifier].Nodes[model.Identifier + "¬Annotations"].Nodes.Add(model.Identifier + "¬Annotations¬Total", "Total: " + controller.Annotations.TotalItemsCount.ToString());

                    // Measurements sub-branch, built exactly like Annotations with its own key
                    // suffixes.
                    this.sharetree.Nodes["root"].Nodes["Models"].Nodes["Models:" + model.Identifier].Nodes.Add(model.Identifier + "¬Measurements", "Measurements");
                    this.sharetree.Nodes["root"].Nodes["Models"].Nodes["Models:" + model.Identifier].Nodes[model.Identifier + "¬Measurements"].Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
                    // Same icon precedence as annotations: all zero gives a check before
                    // FailedUpdate is looked at.
                    if (controller.Measurements.ChangedItemsCount == 0 && controller.Measurements.NewItemsCount == 0 && controller.Measurements.DeletedItemsCount == 0) {
                        this.sharetree.Nodes["root"].Nodes["Models"].Nodes["Models:" + model.Identifier].Nodes[model.Identifier + "¬Measurements"].Override.NodeAppearance.Image = StruCadImages.CHECK16;
                    } else if (controller.Measurements.FailedUpdate) {
                        this.sharetree.Nodes["root"].Nodes["Models"].Nodes["Models:" + model.Identifier].Nodes[model.Identifier + "¬Measurements"].Override.NodeAppearance.Image = StruCadImages.FORBIDDEN24;
                    } else {
                        this.sharetree.Nodes["root"].Nodes["Models"].Nodes["Models:" + model.Identifier].Nodes[model.Identifier + "¬Measurements"].Override.NodeAppearance.Image = StruCadImages.REFRESH16;
                    }

                    this.sharetree.Nodes["root"].Nodes["Models"].Nodes["Models:" + model.Identifier].Nodes[model.Identifier + "¬Measurements"].Nodes.Add(model.Identifier + "¬Measurements¬New", "New: " + controller.Measurements.NewItemsCount.ToString());
                    if (controller.Measurements.NewItemsCount > 0) {
                        HighlightTreeNode(this.sharetree.Nodes["root"].Nodes["Models"].Nodes["Models:" + model.Identifier].Nodes[model.Identifier + "¬Measurements"].Nodes[model.Identifier + "¬Measurements¬New"]);
                    }

                    this.sharetree.Nodes["root"].Nodes["Models"].Nodes["Models:" + model.Identifier].Nodes[model.Identifier + "¬Measurements"].Nodes.Add(model.Identifier + "¬Measurements¬Edit", "Edit: " + controller.Measurements.ChangedItemsCount.ToString());
                    if (controller.Measurements.ChangedItemsCount > 0) {
                        HighlightTreeNode(this.sharetree.Nodes["root"].Nodes["Models"].Nodes["Models:" + model.Identifier].Nodes[model.Identifier + "¬Measurements"].Nodes[model.Identifier + "¬Measurements¬Edit"]);
                    }

                    this.sharetree.Nodes["root"].Nodes["Models"].Nodes["Models:" + model.Identifier].Nodes[model.Identifier + "¬Measurements"].Nodes.Add(model.Identifier + "¬Measurements¬Delete", "Delete: " + controller.Measurements.DeletedItemsCount.ToString());
                    if (controller.Measurements.DeletedItemsCount > 0) {
                        HighlightTreeNode(this.sharetree.Nodes["root"].Nodes["Models"].Nodes["Models:" + model.Identifier].Nodes[model.Identifier + "¬Measurements"].Nodes[model.Identifier + "¬Measurements¬Delete"]);
                    }

                    // Last leaf of the model; the loop moves on to the next document model.
                    this.sharetree.Nodes["root"].Nodes["Models"].Nodes["Models:" + model.Identifier].Nodes[model.Identifier + "¬Measurements"].Nodes.Add(model.Identifier + "¬Measurements¬Total", "Total: " + controller.Measurements.TotalItemsCount.ToString());

                }
                // *******************************************************************************************************

                // *******************************************************************************************************
                this.sharetree.Nodes["Root"].Nodes.Add("Markups", "Markups");
                // The Markups heading is added and bolded even when the project has no markups
                // collection; in that case it stays with no icon and no children.
                this.sharetree.Nodes["Root"].Nodes["Markups"].Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
                // The markups collection may be null, so the status icon and count leaves are
                // built only when it exists.
                if (document.BIMShareProject.Markups != null) {
                    // Same check, forbidden, refresh precedence as the per-model collections.
                    if (document.BIMShareProject.Markups.ChangedItemsCount == 0 && document.BIMShareProject.Markups.NewItemsCount == 0 && document.BIMShareProject.Markups.DeletedItemsCount == 0) {
                        this.sharetree.Nodes["Root"].Nodes["Markups"].Override.NodeAppearance.Image = StruCadImages.CHECK16;
                    } else if (document.BIMShareProject.Markups.FailedUpdate) {
                        this.sharetree.Nodes["Root"].Nodes["Markups"].Override.NodeAppearance.Image = StruCadImages.FORBIDDEN24;
                    } else {
                        this.sharetree.Nodes["Root"].Nodes["Markups"].Override.NodeAppearance.Image = StruCadImages.REFRESH16;
                    }

                    // Markup leaves use fixed keys ("markupsnew" and so on) because there is only
                    // one markups collection, and their labels read "New Items:" rather than
                    // "New:".
                    this.sharetree.Nodes["Root"].Nodes["Markups"].Nodes.Add("markupsnew", "New Items: " + document.BIMShareProject.Markups.NewItemsCount.ToString());
                    if (document.BIMShareProject.Markups.NewItemsCount > 0) {
                        HighlightTreeNode(this.sharetree.Nodes["Root"].Nodes["Markups"].Nodes["markupsnew"]);
                    }
                    this.sharetree.Nodes["Root"].Nodes["Markups"].Nodes.Add("markupschanged", "Edited Items: " + document.BIMShareProject.Markups.ChangedItemsCount.ToString());
                    if (document.BIMShareProject.Markups.ChangedItemsCount > 0) {
                        HighlightTreeNode(this.sharetree.Nodes["Root"].Nodes["Markups"].Nodes["markupschanged"]);
                    }
                    // Deleted count leaf, highlighted only when non-zero like the new and edited
                    // leaves.
                    this.sharetree.Nodes["Root"].Nodes["Markups"].Nodes.Add("markupsdeleted", "Deleted Items: " + document.BIMShareProject.Markups.DeletedItemsCount.ToString());
                    if (document.BIMShareProject.Markups.DeletedItemsCount > 0) {
                        HighlightTreeNode(this.sharetree.Nodes["Root"].Nodes["Markups"].Nodes["markupsdeleted"]);
                    }
                    // Total leaf, added without a highlight.
                    this.sharetree.Nodes["Root"].Nodes["Markups"].Nodes.Add("markupstotal", "Total Items: " + document.BIMShareProject.Markups.TotalItemsCount.ToString());

                }
                // *******************************************************************************************************

                // *******************************************************************************************************
                this.sharetree.Nodes["Root"].Nodes.Add("Clashes", "Clashes");
                // Clashes heading, always present; its icon and leaves depend on the collection
                // below.
                this.sharetree.Nodes["Root"].Nodes["Clashes"].Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
                // Clashes may be null; then the heading is left bare.
                if (document.BIMShareProject.Clashes != null) {

                    // Same icon precedence as the other collections.
                    if (document.BIMShareProject.Clashes.ChangedItemsCount == 0 && document.BIMShareProject.Clashes.NewItemsCount == 0 && document.BIMShareProject.Clashes.DeletedItemsCount == 0) {
                        this.sharetree.Nodes["Root"].Nodes["Clashes"].Override.NodeAppearance.Image = StruCadImages.CHECK16;
                    } else if (document.BIMShareProject.Clashes.FailedUpdate) {
                        this.sharetree.Nodes["Root"].Nodes["Clashes"].Override.NodeAppearance.Image = StruCadImages.FORBIDDEN24;
                    } else {
                        this.sharetree.Nodes["Root"].Nodes["Clashes"].Override.NodeAppearance.Image = StruCadImages.REFRESH16;
                    }



                    // Fixed keys prefixed "clashes", unique within the tree.
                    this.sharetree.Nodes["Root"].Nodes["Clashes"].Nodes.Add("clashesnew", "New Items: " + document.BIMShareProject.Clashes.NewItemsCount.ToString());
                    if (document.BIMShareProject.Clashes.NewItemsCount > 0) {
                        HighlightTreeNode(this.sharetree.Nodes["Root"].Nodes["Clashes"].Nodes["clashesnew"]);
                    }
                    this.sharetree.Nodes["Root"].Nodes["Clashes"].Nodes.Add("clasheschanged", "Edited Items: " + document.BIMShareProject.Clashes.ChangedItemsCount.ToString());
                    if (document.BIMShareProject.Clashes.ChangedItemsCount > 0) {
                        HighlightTreeNode(this.sharetree.Nodes["Root"].Nodes["Clashes"].Nodes["clasheschanged"]);
                    }
                    this.sharetree.Nodes["Root"].Nodes["Clashes"].Nodes.Add("clashesdeleted", "Deleted Items: " + document.BIMShareProject.Clashes.DeletedItemsCount.ToString());
                    if (document.BIMShareProject.Clashes.DeletedItemsCount > 0) {
                        HighlightTreeNode(this.sharetree.Nodes["Root"].Nodes["Clashes"].Nodes["clashesdeleted"]);
                    }
                    // Total leaf, not highlighted.
                    this.sharetree.Nodes["Root"].Nodes["Clashes"].Nodes.Add("clashestotal", "Total Items: " + document.BIMShareProject.Clashes.TotalItemsCount.ToString());

                }
                // *******************************************************************************************************

                // *******************************************************************************************************
                this.sharetree.Nodes["Root"].Nodes.Add("Viewpoints", "Viewpoints");
                // Viewpoints heading, always present; its icon and leaves depend on the collection
                // below.
                this.sharetree.Nodes["Root"].Nodes["Viewpoints"].Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
                // Viewpoints may be null; then the heading is left bare.
                if (document.BIMShareProject.Viewpoints != null) {

                    // Same icon precedence as the other collections.
                    if (document.BIMShareProject.Viewpoints.ChangedItemsCount == 0 && document.BIMShareProject.Viewpoints.NewItemsCount == 0 && document.BIMShareProject.Viewpoints.DeletedItemsCount == 0) {
                        this.sharetree.Nodes["Root"].Nodes["Viewpoints"].Override.NodeAppearance.Image = StruCadImages.CHECK16;
                    } else if (document.BIMShareProject.Viewpoints.FailedUpdate) {
                        this.sharetree.Nodes["Root"].Nodes["Viewpoints"].Override.NodeAppearance.Image = StruCadImages.FORBIDDEN24;
                    } else {
                        this.sharetree.Nodes["Root"].Nodes["Viewpoints"].Override.NodeAppearance.Image = StruCadImages.REFRESH16;
                    }



                    // Fixed keys prefixed "viewpoints".
                    this.sharetree.Nodes["Root"].Nodes["Viewpoints"].Nodes.Add("viewpointsnew", "New Items: " + document.BIMShareProject.Viewpoints.NewItemsCount.ToString());
                    if (document.BIMShareProject.Viewpoints.NewItemsCount > 0) {
                        HighlightTreeNode(this.sharetree.Nodes["Root"].Nodes["Viewpoints"].Nodes["viewpointsnew"]);
                    }
                    this.sharetree.Nodes["Root"].Nodes["Viewpoints"].Nodes.Add("viewpointschanged", "Edited Items: " + document.BIMShareProject.Viewpoints.ChangedItemsCount.ToString());
                    if (document.BIMShareProject.Viewpoints.ChangedItemsCount > 0) {
                        HighlightTreeNode(this.sharetree.Nodes["Root"].Nodes["Viewpoints"].Nodes["viewpointschanged"]);
                    }
                    this.sharetree.Nodes["Root"].Nodes["Viewpoints"].Nodes.Add("viewpointsdeleted", "Deleted Items: " + document.BIMShareProject.Viewpoints.DeletedItemsCount.ToString());
                    if (document.BIMShareProject.Viewpoints.DeletedItemsCount > 0) {
                        HighlightTreeNode(this.sharetree.Nodes["Root"].Nodes["Viewpoints"].Nodes["viewpointsdeleted"]);
                    }
                    // Total leaf, not highlighted.
                    this.sharetree.Nodes["Root"].Nodes["Viewpoints"].Nodes.Add("viewpointstotal", "Total Items: " + document.BIMShareProject.Viewpoints.TotalItemsCount.ToString());

                }
                // *******************************************************************************************************
            } else {
                // Document without a BIM Share project: a single explanatory node replaces the
                // whole structure.
                sharetree.Nodes.Add("This is not a BIM Share project");
            }
            // Copies the control's font to the tree after every rebuild, overriding the font set
            // in InitializeComponent.
            sharetree.Font = this.Font;

            // Nodes[0] exists here because one of the branches above always adds a top-level node
            // before this point.
            ExpandTreeFromNodeList(expandNodes, this.sharetree.Nodes[0]);
            
        }

        /// <summary>
        /// Marks a count leaf that has pending items: a horizontal pink-to-white gradient
        /// background, red underlined text, a transparent border and opaque foreground. Only
        /// non-zero new, edited or deleted leaves get it, and the next rebuild resets every node.
        /// </summary>
        private void HighlightTreeNode(UltraTreeNode node) {

            
            // Alpha level applied to the node's appearance.
            node.Override.NodeAppearance.AlphaLevel = 96;
            node.Override.NodeAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            node.Override.NodeAppearance.BackColor = Color.FromArgb(255, 181, 181);
            node.Override.NodeAppearance.BackColor2 = Color.White;
            node.Override.NodeAppearance.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            node.Override.NodeAppearance.FontData.Underline = DefaultableBoolean.True;
            node.Override.NodeAppearance.ForeColor = Color.Red;
            node.Override.NodeAppearance.ForegroundAlpha = Infragistics.Win.Alpha.Opaque;

        }

        /// <summary>
        /// Selection handler; it is not wired to the tree in InitializeComponent.
        /// </summary>
        private void TreeView_AfterSelect(object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e){
            // NewSelections can be empty when the selection is cleared, so it is checked before
            // indexing.
            if (e.NewSelections.Count > 0) {
                e.NewSelections[0].Key.Split(new char[] { ':' });
            }

        }


        /// <summary>
        /// Double-click handler wired in InitializeComponent. It finds the node under the pointer
        /// and acts on that node's key.
        /// </summary>
        private void sharetree_DoubleClick(object sender, EventArgs e)
        {
            // LastElementEntered is the UI element the mouse last moved over; it is null if the
            // pointer never entered one.
            Infragistics.Win.UIElement nodeUIElement = ((UltraTree)sender).UIElement.LastElementEntered;
            if (nodeUIElement == null) {
                return;
            }
            // GetContext walks up from the element to the tree node it belongs to; clicks on empty
            // space or the scroll bar give null and are ignored.
            UltraTreeNode node = nodeUIElement.GetContext(typeof(UltraTreeNode)) as UltraTreeNode;
            if (node == null) {
                return;
            }

            // Only keys listed here trigger an action; every other node ignores the double-click.
            switch (node.Key) {
                case "markupsrefresh":
                    document.BIMShareProject.Markups.ImplementChangesToFile();
                    break;

                case "viewpointsrefresh":
                    document.BIMShareProject.Viewpoints.ImplementChangesToFile();
                    break;

            }
        }
        #endregion

        /// <summary>
        /// Standard dispose pattern: managed clean-up runs only when disposing is true, then the
        /// base class always runs.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // Unsubscribing with a new delegate instance works because delegate equality
                // compares target and method. Without this, the project would keep a reference to
                // this disposed control and keep calling Invoke on it.
                if (document != null && document.BIMShareProject != null)
                {
                    document.BIMShareProject.ChangeDetected -= new TALLENEX.Applications.StruWalker.Controls.BIMShare.BIMShareProject.ChangeDetectedDelegate(BIMShareItemChange);
                }
                // components owns ToolsManager, which was created with this container, so
                // disposing the container also disposes the toolbar manager.
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Tree that PopulateTreeView fills; anchored on all four sides so it grows with the panel.
        /// </summary>
        private ACUltraTree sharetree;
        /// <summary>
        /// Owns the "ShareTools" toolbar; its ToolClick event goes to ToolsManager_ToolClick.
        /// </summary>
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ToolsManager;
        private System.Windows.Forms.Panel BaseControl_Fill_Panel;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _BaseControl_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _BaseControl_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _BaseControl_Toolbars_Dock_Area_Bottom;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _BaseControl_Toolbars_Dock_Area_Top;
        /// <summary>
        /// Fixed "Project Details" heading above the tree.
        /// </summary>
        private Label labeDescription;
        
        
        /// <summary>
        /// Designer layout. It builds the tree, one toolbar holding the ShareSave and ImportChanges
        /// buttons, and four dock areas around a fill panel. The toolbar's button instances and the
        /// root tools in ToolsManager.Tools share keys, and the root tools carry the captions and
        /// images. BeginInit and SuspendLayout are paired with EndInit and ResumeLayout at the end
        /// so the settings apply as one batch.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinTree.Override ov = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinScrollBar.ScrollBarLook sblook = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
            Infragistics.Win.UltraWinToolbars.UltraToolbar AlliGeoTools = new Infragistics.Win.UltraWinToolbars.UltraToolbar("ShareTools");
            Infragistics.Win.UltraWinToolbars.ButtonTool SaveButtonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ShareSave");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ImportChanges");
            Infragistics.Win.UltraWinToolbars.ButtonTool saveButtonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("ShareSave");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BIMShareControl));
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("ImportChanges");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            this.sharetree = new ACUltraTree();
            this.ToolsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.BaseControl_Fill_Panel = new System.Windows.Forms.Panel();
            this.labeDescription = new System.Windows.Forms.Label();
            this._BaseControl_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._BaseControl_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._BaseControl_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._BaseControl_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            ((System.ComponentModel.ISupportInitialize)(this.sharetree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ToolsManager)).BeginInit();
            this.BaseControl_Fill_Panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // sharetree
            // 
            this.sharetree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sharetree.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sharetree.HideSelection = false;
            this.sharetree.Location = new System.Drawing.Point(12, 39);
            this.sharetree.Name = "sharetree";
            appearance1.BackColor = System.Drawing.SystemColors.Highlight;
            ov.SelectedNodeAppearance = appearance1;
            this.sharetree.Override = ov;
            sblook.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2007;
            this.sharetree.ScrollBarLook = sblook;
            this.sharetree.Size = new System.Drawing.Size(221, 377);
            this.sharetree.TabIndex = 1;
            this.sharetree.DoubleClick += new System.EventHandler(this.sharetree_DoubleClick);
            // 
            // ToolsManager
            // 
            this.ToolsManager.DesignerFlags = 1;
            this.ToolsManager.DockWithinContainer = this;
            AlliGeoTools.DockedColumn = 0;
            AlliGeoTools.DockedRow = 0;
            AlliGeoTools.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            SaveButtonTool1,
            buttonTool1});
            AlliGeoTools.Text = "ShareTools";
            this.ToolsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            AlliGeoTools});
            this.ToolsManager.ToolbarSettings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            this.ToolsManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ToolsManager_ToolClick);
            appearance2.Image = ((object)(resources.GetObject("appearance2.Image")));
            saveButtonTool.SharedPropsInternal.AppearancesLarge.Appearance = appearance2;
            appearance3.Image = ((object)(resources.GetObject("appearance3.Image")));
            saveButtonTool.SharedPropsInternal.AppearancesSmall.Appearance = appearance3;
            saveButtonTool.SharedPropsInternal.Caption = "Publish BIM Data";
            appearance4.Image = ((object)(resources.GetObject("appearance4.Image")));
            buttonTool.SharedPropsInternal.AppearancesLarge.Appearance = appearance4;
            appearance5.Image = ((object)(resources.GetObject("appearance5.Image")));
            buttonTool.SharedPropsInternal.AppearancesSmall.Appearance = appearance5;
            buttonTool.SharedPropsInternal.Caption = "Import Changes";
            this.ToolsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            saveButtonTool,
            buttonTool});
            // 
            // BaseControl_Fill_Panel
            // 
            this.BaseControl_Fill_Panel.Controls.Add(this.labeDescription);
            this.BaseControl_Fill_Panel.Controls.Add(this.sharetree);
            this.BaseControl_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.BaseControl_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BaseControl_Fill_Panel.Location = new System.Drawing.Point(0, 52);
            this.BaseControl_Fill_Panel.Name = "BaseControl_Fill_Panel";
            this.BaseControl_Fill_Panel.Size = new System.Drawing.Size(246, 429);
            this.BaseControl_Fill_Panel.TabIndex = 0;
            // 
            // labeDescription
            // 
            this.labeDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labeDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labeDescription.Location = new System.Drawing.Point(12, 10);
            this.labeDescription.Name = "labeDescription";
            this.labeDescription.Size = new System.Drawing.Size(220, 29);
            this.labeDescription.TabIndex = 2;
            this.labeDescription.Text = "Project Details";
            this.labeDescription.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _BaseControl_Toolbars_Dock_Area_Left
            // 
            this._BaseControl_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._BaseControl_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._BaseControl_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._BaseControl_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._BaseControl_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 52);
            this._BaseControl_Toolbars_Dock_Area_Left.Name = "_BaseControl_Toolbars_Dock_Area_Left";
            this._BaseControl_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 429);
            this._BaseControl_Toolbars_Dock_Area_Left.ToolbarsManager = this.ToolsManager;
            // 
            // _BaseControl_Toolbars_Dock_Area_Right
            // 
            this._BaseControl_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._BaseControl_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._BaseControl_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._BaseControl_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._BaseControl_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(246, 52);
            this._BaseControl_Toolbars_Dock_Area_Right.Name = "_BaseControl_Toolbars_Dock_Area_Right";
            this._BaseControl_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 429);
            this._BaseControl_Toolbars_Dock_Area_Right.ToolbarsManager = this.ToolsManager;
            // 
            // _BaseControl_Toolbars_Dock_Area_Top
            // 
            this._BaseControl_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._BaseControl_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._BaseControl_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._BaseControl_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._BaseControl_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._BaseControl_Toolbars_Dock_Area_Top.Name = "_BaseControl_Toolbars_Dock_Area_Top";
            this._BaseControl_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(246, 52);
            this._BaseControl_Toolbars_Dock_Area_Top.ToolbarsManager = this.ToolsManager;
            // 
            // _BaseControl_Toolbars_Dock_Area_Bottom
            // 
            this._BaseControl_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._BaseControl_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._BaseControl_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._BaseControl_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._BaseControl_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 481);
            this._BaseControl_Toolbars_Dock_Area_Bottom.Name = "_BaseControl_Toolbars_Dock_Area_Bottom";
            this._BaseControl_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(246, 0);
            this._BaseControl_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ToolsManager;
            // 
            // BIMShareControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.BaseControl_Fill_Panel);
            this.Controls.Add(this._BaseControl_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._BaseControl_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._BaseControl_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this._BaseControl_Toolbars_Dock_Area_Top);
            this.Name = "BIMShareControl";
            this.Size = new System.Drawing.Size(246, 481);
            ((System.ComponentModel.ISupportInitialize)(this.sharetree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ToolsManager)).EndInit();
            this.BaseControl_Fill_Panel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Toolbar dispatch by tool key; the keys match the ButtonTool keys created in
        /// InitializeComponent. Both actions assume Document has been set to a document that has a
        /// BIM Share project.
        /// </summary>
        private void ToolsManager_ToolClick(object sender, ToolClickEventArgs e){

            switch (e.Tool.Key) {
                case "ShareSave":
                    // Saves the project, then confirms in a message box. If Save throws, no
                    // message is shown.
                    document.BIMShareProject.Save();
                    MessageBox.Show(StruCadSystemStrings.BIMShare_SaveSuccessful, StruCadSystemStrings.BIMShare_SaveSuccessfulTitle, MessageBoxButtons.OK);
                    break;
                case "ImportChanges":
                    // Reloads the project from its source, then confirms. This handler does not
                    // rebuild the tree itself; the tree only changes when the project raises
                    // ChangeDetected.
                    document.BIMShareProject.Reload();
                    MessageBox.Show(StruCadSystemStrings.BIMShare_ImportSuccessful, StruCadSystemStrings.BIMShare_ImportSuccessfulTitle, MessageBoxButtons.OK);
                    break;
            }
        }
    }
}
