/*
 * Lists the measurement groups of every model in a document as a tree. Each group becomes a
 * top-level node keyed by its ID string, and each of its measurements becomes a child keyed
 * "groupId:index" and labelled by measurement type. The tree is rebuilt on construction, on
 * RefreshGrid, and whenever the attached measure tool raises its groups-changed event. Setting
 * Document alone does not rebuild it, so RefreshGrid has to follow. Selecting a node splits its
 * key apart again and raises OnItemSelect with the group ID and the measurement index, or -1 for a
 * group node.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Resources;
using Infragistics.Win.UltraWinGrid;
using System.Linq;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win;

namespace TALLENEX.Shared.Controls {

    public class MeasurementLegend : TALLENEX.Shared.Controls.BaseControls.BaseControl {
        #region Attributes

        private System.Drawing.Font mTitleFont;
        private TALLENEX.Applications.StruWalker.Controls.StruWalkerDocument document;
        /// <summary>
        /// Nothing in this class adds colours. Callers fill the list through KeyColours, and
        /// GetColourForKey reads it by position.
        /// </summary>
        private List<Color> keyscolours;
        private TALLENEX.Applications.StruWalker.Controls.MeasureTool measuretool;
        private string mTitle = string.Empty;

        #endregion
        #region Constructor

        public MeasurementLegend(TALLENEX.Applications.StruWalker.Controls.StruWalkerDocument document) {
            InitializeComponent();
            mTitleFont = new System.Drawing.Font(this.Font,System.Drawing.FontStyle.Bold);
            this.document = document;

            keyscolours = new List<Color>();
            PopulateTreeView();
        }
        public MeasurementLegend() {
            InitializeComponent();
            mTitleFont = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
            document = null;
            keyscolours = new List<System.Drawing.Color>();
            // Document is still null here, so this call only clears the tree.
            PopulateTreeView();
        }

        #endregion
        #region Methods

        public string Title {
            get { return mTitle; }
            set { mTitle = value; }
        }

        public delegate void OnClickDelegate(string groupid,int measurementid);

        public List<Color> KeyColours {
            get { return keyscolours; }
        }

        public TALLENEX.Applications.StruWalker.Controls.StruWalkerDocument Document {
            // Only stores the reference; the tree keeps its old contents until RefreshGrid or a
            // measure tool change rebuilds it.
            set { document = value; }
        }
        public TALLENEX.Applications.StruWalker.Controls.MeasureTool MeasureTool {
            set {
                measuretool = value;
                if (measuretool != null) {
                    // Each assignment adds another handler, so assigning the same tool twice makes
                    // every change rebuild the tree twice. A tool replaced by a later one stays
                    // subscribed.
                    measuretool.MeasureGroupsChanged += new TALLENEX.Applications.StruWalker.Controls.MeasureGroupsChangedHandler(MeasureTool_Changed);
                }
            }
        }


        private void UpdateScrollMinSize() {

        }
        protected override void OnScroll(ScrollEventArgs se) {
            base.OnScroll(se);
            // Repaints the whole control after each scroll step.
            Invalidate();
        }


        public void RefreshGrid() {
            PopulateTreeView();
        }
        private void AttributeLabelLegend_Resize(object sender, EventArgs e) {
            // Makes the tree fill the control from its top-left corner, overriding the designer's
            // 3,3 offset and fixed size.
            TreeView.Width = this.Width;
            TreeView.Height = this.Height;
            TreeView.Location = new Point(0, 0);
        }
        private void MeasureTool_Changed(object o) {
            RefreshGrid();
        }

        private void PopulateTreeView() {
            TreeView.Nodes.Clear();
            if (document == null) {
                return;
            }
            // Distinct drops a group that more than one model shares, judged by the group type's
            // own equality, so it gets one node.
            foreach (var m in document.Models.SelectMany(model => model.MeasurementGroups).Distinct()) {
                TreeView.Nodes.Add(new Infragistics.Win.UltraWinTree.UltraTreeNode(m.IDAsString, m.GroupName));
                // The index counts every measurement in the group, including types with no case
                // below. Child keys therefore match list positions: the third measurement is keyed
                // "G:2" even if an earlier one added no node.
                int id = 0;
                foreach (var m2 in m.Measurements) {

                    switch (m2.MeasureType) {
                        case TALLENEX.Applications.StruWalker.Controls.Measurements.Measurement_Base.MeasurementType.Point:
                            TreeView.Nodes[m.IDAsString].Nodes.Add(m.IDAsString + ":" + id.ToString(), "Multipoint Measurement");
                            break;
                        case TALLENEX.Applications.StruWalker.Controls.Measurements.Measurement_Base.MeasurementType.LineLength:
                        case TALLENEX.Applications.StruWalker.Controls.Measurements.Measurement_Base.MeasurementType.Line:
                            TreeView.Nodes[m.IDAsString].Nodes.Add(m.IDAsString + ":" + id.ToString(), "Line Measurement");
                            break;
                        case TALLENEX.Applications.StruWalker.Controls.Measurements.Measurement_Base.MeasurementType.CumulativeLine:
                            TreeView.Nodes[m.IDAsString].Nodes.Add(m.IDAsString + ":" + id.ToString(), "Accumulative Measurement");
                            break;
                        case TALLENEX.Applications.StruWalker.Controls.Measurements.Measurement_Base.MeasurementType.Polygon:
                            TreeView.Nodes[m.IDAsString].Nodes.Add(m.IDAsString + ":" + id.ToString(), "Polygon Measurement");
                            break;
                        case TALLENEX.Applications.StruWalker.Controls.Measurements.Measurement_Base.MeasurementType.Angle:
                            TreeView.Nodes[m.IDAsString].Nodes.Add(m.IDAsString + ":" + id.ToString(), "Angle Measurement");
                            break;
                    }
                    id += 1;
                }

            }
            // Resets the tree font to the control's font, replacing the designer's fixed font.
            TreeView.Font = this.Font;
        }
        public Color GetColourForKey(string key) {
            // The key must parse as a whole number, or Convert.ToInt32 throws. With two colours,
            // "1" returns the second colour and "2" returns Black. A negative key would throw on
            // the list lookup.
            int index = Convert.ToInt32(key);
            if (index < keyscolours.Count) return keyscolours[index];
            return Color.Black;
        }
        #endregion

        public event OnClickDelegate OnItemSelect;
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.TreeView = new ACUltraTree();
            ((System.ComponentModel.ISupportInitialize)(this.TreeView)).BeginInit();
            this.SuspendLayout();
            // 
            // TreeView
            // 
            this.TreeView.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.TreeView.HideSelection = false;
            this.TreeView.Location = new System.Drawing.Point(3, 3);
            this.TreeView.Name = "TreeView";
            Infragistics.Win.Appearance selectedNodeAppearance1 = new Infragistics.Win.Appearance();
            selectedNodeAppearance1.BackColor = System.Drawing.SystemColors.Highlight;
            this.TreeView.Override.SelectedNodeAppearance = selectedNodeAppearance1;
            this.TreeView.ScrollBarLook.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2007;
            this.TreeView.Size = new System.Drawing.Size(114, 125);
            this.TreeView.TabIndex = 0;
            this.TreeView.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.TreeView_AfterSelect);
            // 
            // MeasurementLegend
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TreeView);
            this.Name = "MeasurementLegend";
            this.Resize += new System.EventHandler(this.AttributeLabelLegend_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.TreeView)).EndInit();
            this.ResumeLayout(false);

        }
        private System.ComponentModel.IContainer components;
        private ACUltraTree TreeView;

        private void TreeView_AfterSelect(object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e) {
            if (e.NewSelections.Count > 0) {
                // A child key such as "7:3" splits into "7" and "3", giving group "7" and
                // measurement 3.
                var key = e.NewSelections[0].Key.Split(':');
                if (OnItemSelect != null) {
                    // A key with any other number of parts, as from a group ID containing ':',
                    // raises no event.
                    switch (key.Count()) {
                        case 1:
                            OnItemSelect.Invoke(key[0],-1);
                            break;
                        case 2:
                            OnItemSelect.Invoke(key[0],Convert.ToInt32(key[1]));
                            break;
                    }
                }
            }
        }
    }
}
