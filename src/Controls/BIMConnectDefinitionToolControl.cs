/*
 * Hosts a three-tab wizard (template selection, validation, final step) that walks a BIMConnection
 * through choosing a connection template. StartDefinition stores the connection and shows the
 * control, and UpdateStep rebuilds whatever the active tab shows before refreshing the prompt text
 * and the button states. The template tree is rebuilt from the BIMConnectManager whenever the
 * model selection, the secondary-beam radio buttons or the tab changes back to selection. Finish,
 * Cancel and Next on the selection tab all raise EndDefinitionEvent. EndDefinition then runs
 * validation, hands back the connection or null, clears the stored connection and hides the
 * control.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using BIMConnect;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinGrid;
using TALLENEX.Applications.StruWalker.Controls.UserTools;

namespace TALLENEX.Applications.StruWalker.Controls
{
    public class BIMConnectDefinitionToolControl : BaseToolControl
    {
        public delegate void BIMConnectEndDefinitionEventHandler(object sender);

        /// <summary>
        /// Raised with this control as sender when the user finishes, cancels, or presses Next on
        /// the selection tab; the outcome is read afterwards through EndDefinition.
        /// </summary>
        public event BIMConnectEndDefinitionEventHandler EndDefinitionEvent;

        /// <summary>
        /// These keys must match the Key values given to the three tabs in InitializeComponent,
        /// because every switch on ActiveTab.Key compares against them.
        /// </summary>
        private const string SELECTION_TAB = "SelectionTab";
        private const string VALIDATION_TAB = "ValidationTab";
        private const string FINAL_STEP_TAB = "FinalStep";

        /// <summary>
        /// Connection under definition: set by StartDefinition, cleared by Cancel and by
        /// EndDefinition; most steps return early or disable navigation while it is null.
        /// </summary>
        private BIMConnection mConnection = null;
        private BIMConnectManager mBIMConnectManager = null;

        private System.ComponentModel.IContainer components = null;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl mUltraTabControl;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private System.Windows.Forms.TextBox txtPrompt;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl mUltraTabPageControl;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.Misc.UltraPanel ultraPanelSecondaryBeams;
        private System.Windows.Forms.GroupBox grpBoxNumberOfBeams;
        private System.Windows.Forms.RadioButton rbtnRightBeam;
        private System.Windows.Forms.RadioButton rbtnLeftBeam;
        private System.Windows.Forms.RadioButton rbtnTwoBeams;
        private Infragistics.Win.UltraWinTree.UltraTree ulvTemplatesTree;
        private Infragistics.Win.Misc.UltraPanel ultraPanel1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnPrevious;

        private BIMConnectionTool UserTool
        {
            // The "as" cast yields null when the active 3D tool is of another kind, and
            // UpdateButtonState then disables navigation.
            get { return StruWalkerControl.View3DControl.CurrentUserTool as BIMConnectionTool; }
        }
        
        private BIMConnectManager BIMConnectManager
        {
            get
            {
                // Created lazily from the selected model only when no manager was passed to the
                // constructor; StartDefinition checks the field, not this property, so it does not
                // trigger this creation.
                if (mBIMConnectManager == null)
                    mBIMConnectManager = new BIMConnectManager(GetSelectedModel());
                return mBIMConnectManager;
            }
        }
        public BIMConnectDefinitionToolControl(BIMConnectManager manager)
        {
            InitializeComponent();
            mBIMConnectManager = manager;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private BIMConnectionTopology SelectedTemplate
        {
            get
            {

                // On the selection tab the template comes from the tree; on later tabs the tree is
                // not consulted and the template already stored on the connection is used.
                if (mUltraTabControl.ActiveTab.Key == SELECTION_TAB)
                {
                    if (ulvTemplatesTree.SelectedNodes.Count <= 0)
                        return null;
                    // A selected child node is a member row, so its parent's Tag holds the
                    // template; e.g. picking a member line under "Template 2" still returns the
                    // Template 2 topology.
                    return (BIMConnectionTopology)(ulvTemplatesTree.SelectedNodes[0].Parent == null ? ulvTemplatesTree.SelectedNodes[0].Tag : ulvTemplatesTree.SelectedNodes[0].Parent.Tag);
                }
                else
                    return mConnection.Template;
            }
        }

        private void BIMConnectDefinitionToolControl_Load(object sender, EventArgs e)
        {
            if (!this.DesignMode)
            {
                // Starts hidden; StartDefinition shows it. The selection handler is hooked once
                // here and ignores events while the control is hidden.
                this.Hide();
                StruWalkerControl.SelectionChangedEvent += StruWalkerControl_SelectionChanged;
                ultraPanelSecondaryBeams.Visible = true;
            }
        }

        private void UpdatePrompt()
        {
            if (mConnection == null)
                return;

            string strPrompt = "";
            switch (mUltraTabControl.ActiveTab.Key)
            {
                case SELECTION_TAB:
                    // Relies on UpdateStep having rebuilt the tree first, so the "select template"
                    // hint appears only when templates were actually found.
                    if (ulvTemplatesTree.Nodes.Count > 0)
                        strPrompt = "Select template from the list below to continue or \r\n";
                    switch (mConnection.ConnectionTemplateType)
                    {
                        case BIMConnection.CON_TEMPLATE_TYPE.COLUMNS:
                            strPrompt += "Select column entity to define connection template.";
                            break;
                        case BIMConnection.CON_TEMPLATE_TYPE.COLUMN_ABOVE_BELOW:
                            strPrompt += "Select column entities to define connection template.";
                            break;
                        case BIMConnection.CON_TEMPLATE_TYPE.NORMAL:
                            strPrompt += "Select beam entities to define connection template.";
                            break;
                        case BIMConnection.CON_TEMPLATE_TYPE.COLUMN_LEFT_RIGHT:
                            strPrompt += "Select primary beam entity and secondary beam entities to define connection template.";
                            break;
                        case BIMConnection.CON_TEMPLATE_TYPE.BEAM_LEFT_RIGHT:
                            strPrompt += "Select primary column entity and secondary beam entities to define connection template.";
                            break;
                        default:
                            // Plain assignment here replaces any template hint added above, so
                            // only this message is shown.
                            strPrompt = "Unknown type of connection!!! Can not be defined...";
                            break;
                    }
                    break;
                case VALIDATION_TAB:
                    // Any status other than FAILED counts as passing.
                    if (mConnection.Status != BIMConnection.CHECK_STATUS.FAILED)
                        strPrompt = "All checks OK...continue with connection definition!";
                    else
                        strPrompt = "Connection can not be defined!\r\nSolve problems below to continue or select another template.";
                    break;
                case FINAL_STEP_TAB:
                    strPrompt = "Finish connection definition to start BIMConnect application!";
                    break;
                default:
                    break;
            }
            txtPrompt.Text = strPrompt;
        }

        private void UpdateButtonState()
        {
            btnCancel.Enabled = true;
            // Next always carries the "Finish" label, whichever tab is active.
            btnNext.Text = "Finish";
            // With no tool, manager, connection or a defined template type, navigation is shut off
            // and Previous is hidden; Cancel stays enabled in every case.
            if (UserTool == null || BIMConnectManager == null || mConnection == null || mConnection.ConnectionTemplateType == BIMConnection.CON_TEMPLATE_TYPE.UNDEFINED)
            {
                btnNext.Enabled = btnPrevious.Enabled = false;
                btnPrevious.Visible = false;
                return;
            }
            // The first tab has index 0, so Previous only appears from the validation tab onward.
            btnPrevious.Enabled = mUltraTabControl.ActiveTab.Index > 0;
            btnPrevious.Visible = mUltraTabControl.ActiveTab.Index > 0;
            switch (mUltraTabControl.ActiveTab.Key)
            {
                case SELECTION_TAB:
                    btnNext.Enabled = (SelectedTemplate != null);
                    break;
                case VALIDATION_TAB:
                    btnNext.Enabled = (mConnection.Status != BIMConnection.CHECK_STATUS.FAILED);
                    break;
                case FINAL_STEP_TAB:
                    btnNext.Enabled = true;
                    break;
                default:
                    break;
            }
        }

        private void UpdateStep()
        {
            // Per-tab work runs before UpdatePrompt and UpdateButtonState because those read the
            // freshly built tree, SelectedTemplate and the validation Status.
            switch (mUltraTabControl.ActiveTab.Key)
            {
                case SELECTION_TAB:
                    PopulateTemplatesTree();
                    break;
                case VALIDATION_TAB:
                    CheckReport();
                    break;
                default:
                    break;
            }
            UpdatePrompt();
            UpdateButtonState();
        }

        private void PopulateTemplatesTree()
        {
            // Clearing first also removes the placeholder nodes loaded by InitializeComponent and
            // any earlier selection.
            ulvTemplatesTree.Nodes.Clear();
            if (mConnection == null)
                return;

            // Reset on each rebuild; only the left/right connection types enable the group box, so
            // other types keep UNDEFINED.
            mConnection.SecondaryBeams = BIMConnection.SECONDARY_BEAMS.UNDEFINED;
            if (grpBoxNumberOfBeams.Enabled)
            {
                if (rbtnTwoBeams.Checked)
                    mConnection.SecondaryBeams = BIMConnection.SECONDARY_BEAMS.BOTH_BEAMS;
                else if (rbtnLeftBeam.Checked)
                    mConnection.SecondaryBeams = BIMConnection.SECONDARY_BEAMS.LEFT_BEAM;
                else if (rbtnRightBeam.Checked)
                    mConnection.SecondaryBeams = BIMConnection.SECONDARY_BEAMS.RIGHT_BEAM;
            }

            // The manager filters templates for the connection using the SecondaryBeams value just
            // set, so changing a radio button changes the list.
            List<BIMConnectionTopology> templates = BIMConnectManager.ExtractTemplatesFromSelected(mConnection);
            if (templates == null || templates.Count == 0)
                return;
            // Node keys run across templates and members without restarting; two templates with
            // two members each give Node1, Node2, Node3, then Node4, Node5, Node6.
            int nodeIndex = 1;
            for (int j = 0; j < templates.Count; ++j)
            {
                BIMConnectionTopology current = templates[j];
                // The visible caption uses the 1-based template position, e.g. j = 0 shows
                // "Template 1".
                UltraTreeNode templateNode = ulvTemplatesTree.Nodes.Add("Node" + (nodeIndex++), ("Template " + (j + 1)));
                templateNode.Tag = current;
                foreach (BIMConnectionMember member in current)
                {
                    String strNodetext = "";
                    // Member type codes 1 to 6 pick a format string; any other code hits
                    // "continue", which skips to the next member without adding a node.
                    switch (member.Type)
                    {
                        case 1:
                            strNodetext = BIMConnectionStrings.BIMConnectionColumnProp;
                            break;
                        case 2:
                            strNodetext = BIMConnectionStrings.BIMConnectionColBelowProp;
                            break;
                        case 3:
                            strNodetext = BIMConnectionStrings.BIMConnectionColAboveProp;
                            break;
                        case 4:
                            strNodetext = BIMConnectionStrings.BIMConnectionLeftBeamProp;
                            break;
                        case 5:
                            strNodetext = BIMConnectionStrings.BIMConnectionRightBeamProp;
                            break;
                        case 6:
                            strNodetext = BIMConnectionStrings.BIMConnectionPrimaryBeamProp;
                            break;
                        default:
                            continue;
                    }
                    // The format string receives section, grade, angle and Y offset as arguments
                    // {0} to {3}.
                    strNodetext = String.Format(strNodetext, member.OriginalSection, member.Grade, member.Angle, member.YOffset);
                    templateNode.Nodes.Add("Node" + (nodeIndex++), strNodetext).Tag = member;
                }
                templateNode.ExpandAll();
            }
            if (ulvTemplatesTree.Nodes.Count > 0)
            {
                ulvTemplatesTree.Focus();
                ulvTemplatesTree.PerformAction(UltraTreeAction.ActivateNode, false, false);
            }
        }
        
        private bool CheckReport()
        {
            // Validation writes its result into mConnection.Status; the return value is true only
            // when a connection exists and that status is not FAILED.
            BIMConnectManager.ConnectionValidationReport(mConnection);
            return (mConnection != null && mConnection.Status != BIMConnection.CHECK_STATUS.FAILED);
        }

        private void rbtnSecondaryBeams_CheckedChanged(object sender, EventArgs e)
        {
            // Switching radio buttons raises CheckedChanged on both the button losing and the one
            // gaining the check; reacting only to the checked one rebuilds the list once.
            if ((sender is RadioButton) && !((sender as RadioButton).Checked))
                return;
            UpdateStep();
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            // Returning to the selection tab rebuilds the tree, so the earlier tree selection is
            // not kept, though mConnection.Template still holds the last pick.
            mUltraTabControl.PerformAction(UltraTabControlAction.SelectPreviousTab);
            UpdateStep();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (mUltraTabControl.ActiveTab.Key == FINAL_STEP_TAB)
            {
                if (EndDefinitionEvent != null)
                    EndDefinitionEvent(this);
            }
            else
            {
                switch (mUltraTabControl.ActiveTab.Key)
                {
                    // Next on the selection tab ends the definition directly instead of advancing;
                    // only the validation tab (and any unknown key) advances to the next tab.
                    case SELECTION_TAB:
                        if (EndDefinitionEvent != null)
                            EndDefinitionEvent(this);
                        break;
                    case VALIDATION_TAB:
                    default:
                        mUltraTabControl.PerformAction(UltraTabControlAction.SelectNextTab);
                        UpdateStep();
                        break;
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Clearing the connection before raising the event leaves EndDefinition nothing to
            // return.
            mConnection = null;
            if (EndDefinitionEvent != null)
                EndDefinitionEvent(this);
        }

        private void StruWalkerControl_SelectionChanged(object sender, EventArgs e)
        {
            // The handler stays subscribed while hidden, so this check avoids rebuilding the tree
            // for selections made outside the wizard.
            if (!Visible)
                return;

            if (mUltraTabControl.ActiveTab.Key == SELECTION_TAB)
                UpdateStep();
        }
        
        public void DrawAfter(object sender, EventArgs e)
        {
        }

        private void ulvTemplatesTree_AfterSelect(object sender, SelectEventArgs e)
        {
            // Stores the template as soon as a node is picked; selecting a member row stores its
            // parent template.
            mConnection.Template = SelectedTemplate;
            btnNext.Enabled = (SelectedTemplate != null);
        }

        public bool StartDefinition(BIMConnection conn)
        {
            // Assigned before the null checks, so a false return caused by a missing manager still
            // leaves the connection stored.
            mConnection = conn;
            if (mBIMConnectManager == null || mConnection == null)
                return false;

            // Only the two left/right types offer the one-or-two secondary beams choice; for them
            // "two beams" is preselected.
            bool isCase = (mConnection.ConnectionTemplateType == BIMConnection.CON_TEMPLATE_TYPE.BEAM_LEFT_RIGHT || mConnection.ConnectionTemplateType == BIMConnection.CON_TEMPLATE_TYPE.COLUMN_LEFT_RIGHT);
            grpBoxNumberOfBeams.Enabled = rbtnTwoBeams.Enabled = rbtnLeftBeam.Enabled = rbtnRightBeam.Enabled = isCase;
            // Setting Checked can raise CheckedChanged and run UpdateStep early; the explicit
            // first-tab selection and UpdateStep below then rebuild with the final radio state.
            rbtnTwoBeams.Checked = isCase;
            rbtnLeftBeam.Checked = rbtnRightBeam.Checked = false;
            ultraPanelSecondaryBeams.Visible = isCase;
            mUltraTabControl.PerformAction(UltraTabControlAction.SelectFirstTab);
            UpdateStep();
            this.Show();
            BringToFront();
            return true;
        }

        public BIMConnection EndDefinition()
        {
            BIMConnection conn = mConnection;
            // Validation runs again here, so a connection that fails at this point is returned as
            // null even if the user reached Finish.
            if (!CheckReport())
                conn = null;
            mConnection = null;
            // Only hides and brings the parent forward when the control is hosted in a parent.
            if (this.Parent != null)
            {
                this.Hide();
                this.Parent.BringToFront();
            }
            return conn;
        }

        /// <summary>
        /// Builds the wizard-style tab control with tabs keyed "SelectionTab", "ValidationTab" and
        /// "FinalStep", places the button panel and prompt box on the shared page so they show on
        /// every tab, loads placeholder tree nodes and layout from resources, and wires the tree,
        /// radio button, button and Load handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BIMConnectDefinitionToolControl));
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode11 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode12 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode13 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode14 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode15 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode16 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode17 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode18 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode19 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode20 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ulvTemplatesTree = new Infragistics.Win.UltraWinTree.UltraTree();
            this.ultraPanelSecondaryBeams = new Infragistics.Win.Misc.UltraPanel();
            this.grpBoxNumberOfBeams = new System.Windows.Forms.GroupBox();
            this.rbtnRightBeam = new System.Windows.Forms.RadioButton();
            this.rbtnLeftBeam = new System.Windows.Forms.RadioButton();
            this.rbtnTwoBeams = new System.Windows.Forms.RadioButton();
            this.ultraPanel1 = new Infragistics.Win.Misc.UltraPanel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.txtPrompt = new System.Windows.Forms.TextBox();
            this.mUltraTabPageControl = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.mUltraTabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ulvTemplatesTree)).BeginInit();
            this.ultraPanelSecondaryBeams.ClientArea.SuspendLayout();
            this.ultraPanelSecondaryBeams.SuspendLayout();
            this.grpBoxNumberOfBeams.SuspendLayout();
            this.ultraPanel1.ClientArea.SuspendLayout();
            this.ultraPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mUltraTabControl)).BeginInit();
            this.mUltraTabControl.SuspendLayout();
            this.ultraTabSharedControlsPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.ulvTemplatesTree);
            this.ultraTabPageControl1.Controls.Add(this.ultraPanelSecondaryBeams);
            this.ultraTabPageControl1.Controls.Add(this.ultraPanel1);
            this.ultraTabPageControl1.Controls.Add(this.txtPrompt);
            resources.ApplyResources(this.ultraTabPageControl1, "ultraTabPageControl1");
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            // 
            // ulvTemplatesTree
            // 
            this.ulvTemplatesTree.DisplayStyle = Infragistics.Win.UltraWinTree.UltraTreeDisplayStyle.WindowsVista;
            resources.ApplyResources(this.ulvTemplatesTree, "ulvTemplatesTree");
            this.ulvTemplatesTree.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ulvTemplatesTree.Name = "ulvTemplatesTree";
            this.ulvTemplatesTree.NodeConnectorColor = System.Drawing.SystemColors.ControlDark;
            resources.ApplyResources(ultraTreeNode12, "ultraTreeNode12");
            ultraTreeNode12.ForceApplyResources = "";
            resources.ApplyResources(ultraTreeNode13, "ultraTreeNode13");
            ultraTreeNode13.ForceApplyResources = "";
            ultraTreeNode11.Nodes.AddRange(new Infragistics.Win.UltraWinTree.UltraTreeNode[] {
            ultraTreeNode12,
            ultraTreeNode13});
            resources.ApplyResources(ultraTreeNode11, "ultraTreeNode11");
            ultraTreeNode11.ForceApplyResources = "";
            resources.ApplyResources(ultraTreeNode15, "ultraTreeNode15");
            ultraTreeNode15.ForceApplyResources = "";
            resources.ApplyResources(ultraTreeNode16, "ultraTreeNode16");
            ultraTreeNode16.ForceApplyResources = "";
            ultraTreeNode14.Nodes.AddRange(new Infragistics.Win.UltraWinTree.UltraTreeNode[] {
            ultraTreeNode15,
            ultraTreeNode16});
            resources.ApplyResources(ultraTreeNode14, "ultraTreeNode14");
            ultraTreeNode14.ForceApplyResources = "";
            resources.ApplyResources(ultraTreeNode18, "ultraTreeNode18");
            ultraTreeNode18.ForceApplyResources = "";
            resources.ApplyResources(ultraTreeNode19, "ultraTreeNode19");
            ultraTreeNode19.ForceApplyResources = "";
            resources.ApplyResources(ultraTreeNode20, "ultraTreeNode20");
            ultraTreeNode20.ForceApplyResources = "";
            ultraTreeNode17.Nodes.AddRange(new Infragistics.Win.UltraWinTree.UltraTreeNode[] {
            ultraTreeNode18,
            ultraTreeNode19,
            ultraTreeNode20});
            resources.ApplyResources(ultraTreeNode17, "ultraTreeNode17");
            ultraTreeNode17.ForceApplyResources = "";
            this.ulvTemplatesTree.Nodes.AddRange(new Infragistics.Win.UltraWinTree.UltraTreeNode[] {
            ultraTreeNode11,
            ultraTreeNode14,
            ultraTreeNode17});
            this.ulvTemplatesTree.ShowRootLines = false;
            this.ulvTemplatesTree.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.ulvTemplatesTree_AfterSelect);
            // 
            // ultraPanelSecondaryBeams
            // 
            this.ultraPanelSecondaryBeams.ClientArea.Controls.Add(this.grpBoxNumberOfBeams);
            resources.ApplyResources(this.ultraPanelSecondaryBeams, "ultraPanelSecondaryBeams");
            this.ultraPanelSecondaryBeams.Name = "ultraPanelSecondaryBeams";
            // 
            // grpBoxNumberOfBeams
            // 
            this.grpBoxNumberOfBeams.Controls.Add(this.rbtnRightBeam);
            this.grpBoxNumberOfBeams.Controls.Add(this.rbtnLeftBeam);
            this.grpBoxNumberOfBeams.Controls.Add(this.rbtnTwoBeams);
            resources.ApplyResources(this.grpBoxNumberOfBeams, "grpBoxNumberOfBeams");
            this.grpBoxNumberOfBeams.Name = "grpBoxNumberOfBeams";
            this.grpBoxNumberOfBeams.TabStop = false;
            // 
            // rbtnRightBeam
            // 
            resources.ApplyResources(this.rbtnRightBeam, "rbtnRightBeam");
            this.rbtnRightBeam.Name = "rbtnRightBeam";
            this.rbtnRightBeam.UseVisualStyleBackColor = true;
            this.rbtnRightBeam.CheckedChanged += new System.EventHandler(this.rbtnSecondaryBeams_CheckedChanged);
            // 
            // rbtnLeftBeam
            // 
            resources.ApplyResources(this.rbtnLeftBeam, "rbtnLeftBeam");
            this.rbtnLeftBeam.Name = "rbtnLeftBeam";
            this.rbtnLeftBeam.UseVisualStyleBackColor = true;
            this.rbtnLeftBeam.CheckedChanged += new System.EventHandler(this.rbtnSecondaryBeams_CheckedChanged);
            // 
            // rbtnTwoBeams
            // 
            resources.ApplyResources(this.rbtnTwoBeams, "rbtnTwoBeams");
            this.rbtnTwoBeams.Checked = true;
            this.rbtnTwoBeams.Name = "rbtnTwoBeams";
            this.rbtnTwoBeams.TabStop = true;
            this.rbtnTwoBeams.UseVisualStyleBackColor = true;
            this.rbtnTwoBeams.CheckedChanged += new System.EventHandler(this.rbtnSecondaryBeams_CheckedChanged);
            // 
            // ultraPanel1
            // 
            this.ultraPanel1.ClientArea.Controls.Add(this.btnCancel);
            this.ultraPanel1.ClientArea.Controls.Add(this.btnNext);
            this.ultraPanel1.ClientArea.Controls.Add(this.btnPrevious);
            resources.ApplyResources(this.ultraPanel1, "ultraPanel1");
            this.ultraPanel1.Name = "ultraPanel1";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnNext
            // 
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.Name = "btnNext";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPrevious
            // 
            resources.ApplyResources(this.btnPrevious, "btnPrevious");
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.UseVisualStyleBackColor = true;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // txtPrompt
            // 
            resources.ApplyResources(this.txtPrompt, "txtPrompt");
            this.txtPrompt.Name = "txtPrompt";
            // 
            // mUltraTabPageControl
            // 
            resources.ApplyResources(this.mUltraTabPageControl, "mUltraTabPageControl");
            this.mUltraTabPageControl.Name = "mUltraTabPageControl";
            // 
            // ultraTabPageControl2
            // 
            resources.ApplyResources(this.ultraTabPageControl2, "ultraTabPageControl2");
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            // 
            // mUltraTabControl
            // 
            this.mUltraTabControl.Controls.Add(this.ultraTabSharedControlsPage1);
            this.mUltraTabControl.Controls.Add(this.ultraTabPageControl1);
            this.mUltraTabControl.Controls.Add(this.mUltraTabPageControl);
            this.mUltraTabControl.Controls.Add(this.ultraTabPageControl2);
            resources.ApplyResources(this.mUltraTabControl, "mUltraTabControl");
            this.mUltraTabControl.Name = "mUltraTabControl";
            this.mUltraTabControl.SharedControls.AddRange(new System.Windows.Forms.Control[] {
            this.ultraPanel1,
            this.txtPrompt});
            this.mUltraTabControl.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.mUltraTabControl.ShowButtonSeparators = true;
            this.mUltraTabControl.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
            ultraTab1.Key = "SelectionTab";
            ultraTab1.TabPage = this.ultraTabPageControl1;
            resources.ApplyResources(ultraTab1, "ultraTab1");
            ultraTab1.ForceApplyResources = "";
            ultraTab2.Key = "ValidationTab";
            ultraTab2.TabPage = this.mUltraTabPageControl;
            resources.ApplyResources(ultraTab2, "ultraTab2");
            ultraTab2.ForceApplyResources = "";
            ultraTab3.Key = "FinalStep";
            ultraTab3.TabPage = this.ultraTabPageControl2;
            resources.ApplyResources(ultraTab3, "ultraTab3");
            ultraTab3.ForceApplyResources = "";
            this.mUltraTabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3});
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Controls.Add(this.ultraPanel1);
            this.ultraTabSharedControlsPage1.Controls.Add(this.txtPrompt);
            resources.ApplyResources(this.ultraTabSharedControlsPage1, "ultraTabSharedControlsPage1");
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            // 
            // BIMConnectDefinitionToolControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mUltraTabControl);
            this.Name = "BIMConnectDefinitionToolControl";
            this.Load += new System.EventHandler(this.BIMConnectDefinitionToolControl_Load);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.ultraTabPageControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ulvTemplatesTree)).EndInit();
            this.ultraPanelSecondaryBeams.ClientArea.ResumeLayout(false);
            this.ultraPanelSecondaryBeams.ResumeLayout(false);
            this.grpBoxNumberOfBeams.ResumeLayout(false);
            this.grpBoxNumberOfBeams.PerformLayout();
            this.ultraPanel1.ClientArea.ResumeLayout(false);
            this.ultraPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mUltraTabControl)).EndInit();
            this.mUltraTabControl.ResumeLayout(false);
            this.ultraTabSharedControlsPage1.ResumeLayout(false);
            this.ultraTabSharedControlsPage1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
