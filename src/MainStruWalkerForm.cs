/*
 * Builds the main ribbon window of the structural walkthrough application around a central
 * StruWalkerControl, with a dock manager hosting the tool panes. The protected constructor creates
 * the designer components, runs Initialise to hook ribbon tools and the dock manager, and then
 * disables the ribbon until a model is available. The licence-key constructors chain through it to
 * unlock the control and set developer and lite modes. The single-argument constructor also loads
 * the settings file. Public properties mostly forward to the StruWalker control, so the form and
 * control keep the same licence state and mode.
 */
namespace TALLENEX.Applications.StruWalker
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Timers;
    using System.Windows.Forms;
    using TALLENEX.Applications.Cam;
    using TALLENEX.Applications.StruWalker.Controls;
    using TALLENEX.Applications.StruWalker.Controls.Welding;
    using TALLENEX.Applications.StruWalker.Forms;
    using TALLENEX.Shared.Controls;
    using TALLENEX.Shared.Controls.Forms;
    using TALLENEX.Shared.DatabaseAccess;
    using TALLENEX.Shared.Geometry;
    using TALLENEX.Shared.Graphics3D;
    using TALLENEX.Shared.ModelObjects;
    using TALLENEX.Shared.StruCad;
    using TALLENEX.Shared.Utility;
    using TALLENEX.Shared.Utility.Commands;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinDock;
    using Infragistics.Win.UltraWinEditors;
    using Infragistics.Win.UltraWinExplorerBar;
    using Infragistics.Win.UltraWinListView;
    using Infragistics.Win.UltraWinToolbars;

    /// <summary>
    /// The main form of the structural walkthrough application.
    /// </summary>
    public partial class MainStruWalkerForm : BaseRibbonForm, IStruWalkerFormInterface
    {
        #region Private Members

        private TALLENEX.Shared.DatabaseAccess.ConnectionContext mConnectionContext;
        /// <summary>
        /// Six clip plane names, a normal and an inverted plane for each of the X, Y and Z axes.
        /// </summary>
        private List<string> mClipPlaneNames = new List<string>() { "NormalXPlane", "InvertedXPlane", "NormalYPlane", "InvertedYPlane", "NormalZPlane", "InvertedZPlane" };
        /// <summary>
        /// Starts as Demo and changes only through the LicenseState setter, which the licence
        /// constructor calls when it receives a non-empty key.
        /// </summary>
        private TALLENEX.Applications.StruWalker.Controls.LicenseChecker.LicenseState mLicenseState = TALLENEX.Applications.StruWalker.Controls.LicenseChecker.LicenseState.Demo;
        private UltraListView mEnquireAttributesListView = new UltraListView();
        private bool mUserToolChanging;
        private SceneSettings mPreviousScene;
        private bool mDisplayMiniToolbar = true;
        private bool mMatchingFileAttributes;
        private bool mFileControlUpdating;
        private bool mMatchingLinkAttributes;
        private bool mLinkControlUpdating;
        /// <summary>
        /// Defaults to "Mark" and can be replaced through the MarkAttributeKey property.
        /// </summary>
        private string mMarkAttributeKey = "Mark";
        private int comparisonToolCounter = 1;
        protected bool mAttributeColourCheckHandled = false;
        protected Color attributelabelcolour = System.Drawing.Color.Black;
        private List<StruWalkerDocument> mComparisonDocumentList = new List<StruWalkerDocument>();
        protected bool mFromContractView = false;
        /// <summary>
        /// Stays false unless the single-argument constructor finds the settings file and Read
        /// returns true.
        /// </summary>
        private bool mSettingsInitialised = false;
        /// <summary>
        /// Only the single-argument constructor creates this, so forms built through the other
        /// constructors keep it null.
        /// </summary>
        protected SettingsFile mSettings = null;
        private TALLENEX.Shared.Utility.Commands.CommandManager mCommandManager = new TALLENEX.Shared.Utility.Commands.CommandManager();

        #endregion

        /// <summary>
        /// Define the member variables.
        /// </summary>
        #region protected Members

        private ColorAttributeSettingsForm colorattributesettingsform;
        protected AnnotationToolControl mAnnotationToolControl;

        protected MarkUpToolControl mMarkUpToolControl;

        protected MeasureToolControl mMeasureToolControl;

        protected MoveToolControl mMoveToolControl;

        protected SectioningToolControl mSectioningToolControl;

        protected ClipPlaneToolControl mClipPlaneToolControl;

        protected LightsToolControl mLightsToolControl;

        protected MaterialsToolControl mMaterialsToolControl;

        protected CameraPathToolControl mCameraPathToolControl;

        protected ViewPointControl mViewPointTool;

        protected UserAttributeControl mUserAttributeControl;

        protected DrawingsControl mDrawingsControl;

        protected ModelDataControl mModelDataControl;

        protected GanttChartControl mGanttChartControl;

        protected ClashToolControl mClashTool;

        protected FileAttributeControl mFileAttributeControl;

        protected LinkAttributeControl mLinkAttributeControl;

        protected AttributeColorLegendList mAttributeColorLegend;

        protected FindByAttributeControl mFindByAttributeControl;

        protected BIMConnectToolControl mBIMConnectToolControl;

        protected AttributeLabelLegend mAttributeLabelLegend;

        protected MeasurementLegend mMeasurementLegend;

        protected BIMShareControl mBIMShareControl;

        private System.Timers.Timer blinktimer;
        private StateButtonTool blinktool;
        private int blinkimageindex;
        private IContainer components;

        #endregion

        #region Protected Members

        /// <summary>
        /// The central control; LicenseState, CurrentMode and the selection, units and model-change
        /// events all go through it.
        /// </summary>
        protected TALLENEX.Applications.StruWalker.Controls.StruWalkerControl mStruWalkerControl;
        protected Infragistics.Win.UltraWinDock.UltraDockManager mDockManager;
        private Infragistics.Win.UltraWinEditors.UltraTrackBar mErectionSpeedTrackBar;

        protected Infragistics.Win.UltraWinDock.UnpinnedTabArea _BaseRibbonFormUnpinnedTabAreaRight;

        protected Infragistics.Win.UltraWinDock.UnpinnedTabArea _BaseRibbonFormUnpinnedTabAreaLeft;

        protected Infragistics.Win.UltraWinDock.UnpinnedTabArea _BaseRibbonFormUnpinnedTabAreaBottom;

        protected Infragistics.Win.UltraWinDock.UnpinnedTabArea _BaseRibbonFormUnpinnedTabAreaTop;

        protected Infragistics.Win.UltraWinDock.AutoHideControl _BaseRibbonFormAutoHideControl;
        private FolderBrowserDialog folderbrowser;
        private bool mCompareModeOpen;
        private ComparisonModeControl mComparisonModeControl;
        private WeldGridControl mWeldGridControl;
        protected WeldControl mWeldControl;
        private AssemblyWeldGridControl mAssemblyWeldGridControl;
        private PartOrderControl mPartOrderControl;
        private AssemblyWelding mAssemblyWelding;
        private bool mShowModelGrid;
        private bool mShowAssemblyWeldGrid;

        #endregion

        #region Constructor

        /// <summary>
        /// Intialisation of the form
        /// </summary>
        protected MainStruWalkerForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Initialise uses the toolbar tools, the StruWalker control and the dock manager, so
            // it has to run after InitializeComponent.
            Initialise();

            // Subscribed here rather than in Initialise, after all ribbon and list view setup has
            // finished.
            mStruWalkerControl.SelectionChangedEvent += StruWalkerControl_SelectionChangedEvent;

            // The ribbon starts with its tools disabled, before any model is loaded.
            EnableRibbonTools(false);

            // Both the large and the small appearance of the RFI menu get an image, so the tool
            // has an icon at either ribbon size.
            mToolbarsManager.Tools["RFIMenu"].SharedProps.AppearancesLarge.Appearance.Image = StruCadImages.RFIACK24;
            mToolbarsManager.Tools["RFIMenu"].SharedProps.AppearancesSmall.Appearance.Image = StruCadImages.RFIACK16;

            // Hidden by default; the licence constructor may show it again.
            mToolbarsManager.Tools["RFAfile"].SharedProps.Visible = false;
        }

        /// <summary>
        /// Runs the protected constructor first, then applies the licence and the mode flags to the
        /// form, the 3D view and the StruWalker control.
        /// </summary>
        public MainStruWalkerForm(string licenseKey, bool liteMode, bool developerMode)
            : this()
        {
            // With a null or empty key the licence stays Demo and the control's licence state is
            // not set here.
            if (!string.IsNullOrEmpty(licenseKey))
            {
                // Uses the property setter rather than the field, so the unlocked state also
                // reaches the control.
                LicenseState = mStruWalkerControl.UnlockStruWalker(licenseKey);
            }

            DeveloperMode = developerMode;
            View3DControl.DeveloperMode = developerMode;
            StruWalkerControl.DeveloperMode = developerMode;
            mStruWalkerControl.LiteMode = liteMode;

            // Looks for the exporter library in the folder of the running executable.
            string revitExportersPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "TALLENEX.Applications.StruWalker.RevitExporters.dll");
            // The RFA tool is shown only when the exporter library exists and developer mode is
            // on; either condition alone keeps it hidden.
            mToolbarsManager.Tools["RFAfile"].SharedProps.Visible = File.Exists(revitExportersPath) && DeveloperMode;
        }

        /// <summary>
        /// Chains to the licence constructor with lite and developer modes off, then loads the
        /// saved settings.
        /// </summary>
        public MainStruWalkerForm(string licenseKey)
            : this(licenseKey, false, false)
        {
            // The settings object is created even when no file exists yet, so mSettings is never
            // null after this constructor.
            mSettings = new SettingsFile(SettingsFilePath);
            if (File.Exists(SettingsFilePath))
            {
                // Records whether the read succeeded; if the file is missing the flag keeps its
                // false default.
                mSettingsInitialised = mSettings.Read();
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The current licence state.
        /// </summary>
        public TALLENEX.Applications.StruWalker.Controls.LicenseChecker.LicenseState LicenseState
        {
            get
            {
                return mLicenseState;
            }

            // Internal so that only this assembly can change the licence. Every assignment updates
            // both the field and the control.
            internal set
            {
                mLicenseState = value;
                mStruWalkerControl.LicenseState = value;
            }
        }

        /// <summary>
        /// Reference to the current StruWalker control.
        /// </summary>
        public StruWalkerControl StruWalkerControl
        {
            get
            {
                return mStruWalkerControl;
            }
        }

        /// <summary>
        /// Whether the mini toolbar is shown automatically.
        /// </summary>
        public bool DisplayMiniToolbar
        {
            get
            {
                return mDisplayMiniToolbar;
            }

            set
            {
                mDisplayMiniToolbar = value;
                // true maps to EditingTools and false to None, so the mini toolbar appears
                // automatically only while editing tools are in use.
                mToolbarsManager.MiniToolbar.AutoShow = value == true ? MiniToolbarAutoShow.EditingTools : MiniToolbarAutoShow.None;
            }
        }

        /// <summary>
        /// Reference to the current StruWalker mode.
        /// </summary>
        public StruWalkerControl.StruWalkerMode CurrentMode
        {
            get
            {
                return StruWalkerControl.Mode;
            }
            // The control's mode is set first, so CheckCurrentMode runs against the mode already
            // applied.
            set
            {
                StruWalkerControl.Mode = value;
                CheckCurrentMode(value);
            }
        }

        /// <summary>
        /// The attribute key used for marks.
        /// </summary>
        public string MarkAttributeKey
        {
            get
            {
                return mMarkAttributeKey;
            }
            set
            {
                mMarkAttributeKey = value;
            }
        }

        #endregion

        #region Public Events

        /// <summary>
        /// Event triggered when the selected model is changed
        /// </summary>
        public event EventHandler SelectedModelChanged;

        public event EventHandler BeforePrintPreviewOpen;
        public event AttributeChangeDelegate AttributeTemplateListChanged;

        #endregion

        #region Public Methods

        /// <summary>
        /// Brings forward the dock pane that holds the model data control.
        /// </summary>
        public void FocusModelDataControl()
        {
            mDockManager.PaneFromControl(mModelDataControl).Activate();
        }
        #endregion

        #region Initialisation

        /// <summary>
        /// Intialisation of the form
        /// </summary>
        private void Initialise()
        {
            // Batches all ribbon changes until the EndUpdate call near the end of this method.
            mToolbarsManager.BeginUpdate();

            // Set the window titles
            string windowTitle = StruCadSystemStrings.StruWalkerEvolutionApplicationCaption;

            // When product data is available, every occurrence of "bim-review" in the caption is
            // replaced by the product name, ignoring case; otherwise the stock caption is kept.
            if (ProductData.Initialised)
            {
                windowTitle = windowTitle.Replace("bim-review", ProductData.ProductName, StringComparison.InvariantCultureIgnoreCase);
            }
            mContextTabCaption = windowTitle;

            InitialiseRibbonTools();
            InitialiseContextSensitiveMenu();

            // The entity popup menu has handlers for before drop-down, after drop-down and after
            // close-up, so each stage of the menu's life can be handled.
            mToolbarsManager.Tools["EntityPopupMenu"].BeforeToolDropdown += new BeforeToolDropdownEventHandler(EntityPopupMenu_BeforeToolDropdown);
            mToolbarsManager.Tools["EntityPopupMenu"].AfterToolDropdown += new ToolDropdownEventHandler(EntityPopupMenu_AfterToolDropdown);
            mToolbarsManager.Tools["EntityPopupMenu"].AfterToolCloseup += new ToolDropdownEventHandler(EntityPopupMenu_AfterToolCloseup);

            // Gives the clip drop-down a chance to prepare before it opens.
            mToolbarsManager.Tools["Clip"].BeforeToolDropdown += new BeforeToolDropdownEventHandler(Clip_BeforeToolDropdown);

            mToolbarsManager.Tools["FindByAttribute"].BeforeToolDropdown += new BeforeToolDropdownEventHandler(FindByAttribute_BeforeToolDropdown);

            ((PopupGalleryTool)mToolbarsManager.Tools["SequenceAttribute"]).GalleryToolItemClick += new GalleryToolItemEventHandler(SequenceAttribute_GalleryToolItemClick);
            ((PopupGalleryTool)mToolbarsManager.Tools["ColorByAttribute"]).GalleryToolItemClick += new GalleryToolItemEventHandler(ColorByAttribute_GalleryToolItemClick);
            ((PopupGalleryTool)mToolbarsManager.Tools["Label by Attribute"]).GalleryToolItemClick += new GalleryToolItemEventHandler(LabelByAttribute_GalleryToolItemClick);

            // Keeps the form in step when the control changes units or switches the current model.
            mStruWalkerControl.UnitsChanged += new EventHandler(StruWalkerControl_UnitsChanged);
            mStruWalkerControl.CurrentModelChanged += new EventHandler(StruWalkerControl_CurrentModelChanged);

            // Sets up the list view as a single-column, checkbox-only list with zero-sized images.
            // At 200 by 400 pixels it is then hosted as the drop-down of the EnquireAttributes
            // tool.
            mEnquireAttributesListView.View = UltraListViewStyle.List;
            mEnquireAttributesListView.ViewSettingsList.CheckBoxStyle = CheckBoxStyle.CheckBox;
            mEnquireAttributesListView.ViewSettingsList.ImageSize = new Size(0, 0);
            mEnquireAttributesListView.ViewSettingsList.MultiColumn = false;
            // Checking or unchecking an attribute in the drop-down raises ItemCheckStateChanged,
            // which this handler receives.
            mEnquireAttributesListView.ItemCheckStateChanged += new ItemCheckStateChangedEventHandler(EnquireAttributesListView_ItemCheckStateChanged);
            mEnquireAttributesListView.Size = new Size(200, 400);
            ((PopupControlContainerTool)mToolbarsManager.Tools["EnquireAttributes"]).Control = mEnquireAttributesListView;

            // Sets the initial enabled states of the colour-by-attribute and animation-sequence
            // tools once their handlers are attached.
            this.UpdateColorByAttributeEnableStates();
            this.UpdateAnimationSequenceEnableStates();

            AssignButtonIcons();

            // Both welding tools are visible only with a Production licence that also has assembly
            // welding enabled.
            mToolbarsManager.Tools["ShowWeldPanel"].SharedProps.Visible = LicenseChecker.CurrentLicenseState == LicenseChecker.LicenseState.Production && LicenseChecker.AssemblyWeldingEnabled;
            mToolbarsManager.Tools["Assembly Welding"].SharedProps.Visible = LicenseChecker.CurrentLicenseState == LicenseChecker.LicenseState.Production && LicenseChecker.AssemblyWeldingEnabled;
            // The Marking tab needs a Production licence with weld and layout marking enabled.
            mToolbarsManager.Ribbon.Tabs["Marking"].Visible = LicenseChecker.CurrentLicenseState == LicenseChecker.LicenseState.Production && LicenseChecker.WeldAndLayoutMarkingEnabled;
            ((StateButtonTool)mToolbarsManager.Tools["SafeMode"]).Checked = Render.SafeRenderingMode;

            // The submenus are built inside the update batch, so the ribbon redraws once when
            // EndUpdate runs.
            this.InitialiseSelectAssemblySubMenuItems();
            this.InitialiseSelectSimilarSubMenuItems();
            mToolbarsManager.EndUpdate();
            // Batches the dock manager's appearance change on its own, after the toolbar batch has
            // ended.
            mDockManager.BeginUpdate();

            // Picks the unpinned tab area colour from the Office 2007 colour scheme; Blue and any
            // unlisted scheme share the blue footer colour.
            switch (Office2007ColorTable.ColorScheme)
            {
                case Office2007ColorScheme.Black:
                    {
                        mDockManager.UnpinnedTabAreaAppearance.BackColor = Constants.UserInterface.DefaultBlackFooterColour;
                        break;
                    }
                case Office2007ColorScheme.Silver:
                    {
                        mDockManager.UnpinnedTabAreaAppearance.BackColor = Constants.UserInterface.DefaultSilverFooterColour;
                        break;
                    }
                case Office2007ColorScheme.Blue:
                default:
                    {
                        mDockManager.UnpinnedTabAreaAppearance.BackColor = Constants.UserInterface.DefaultBlueFooterColour;
                        break;
                    }
            }
            // Ends the dock manager batch opened just before the colour scheme switch.
            mDockManager.EndUpdate();
        }

        #endregion
    }
}
