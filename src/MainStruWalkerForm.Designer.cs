using System;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using TALLENEX.Applications.StruWalker.Controls;

namespace TALLENEX.Applications.StruWalker
{
    partial class MainStruWalkerForm
    {
        #region Ribbon layout

        /// <summary>
        /// Tool keys by the tool type the code casts them to; every other key is a ButtonTool.
        /// </summary>
        private static readonly string[] StateButtonToolKeys =
        {
            "Annotate", "BIMShareTool", "CameraPath", "CentreView", "ColorGradient", "ColorLegend", "Create Weld", "CrossSelect",
            "Display Entity Placement", "DisplayClashes", "DisplayCoG", "DisplayGroundPlane", "DisplayReflections", "DisplayResultLabels",
            "DisplayShadows", "DisplayTerrain", "Enquire", "Fly", "GraduatedBackground", "HideMeasurements", "HidePlanes", "LabelByAttributeKey",
            "Lights", "MarkUp", "Materials", "MoveModel", "NoGround", "NormalXPlane", "InvertedXPlane", "NormalYPlane", "InvertedYPlane",
            "NormalZPlane", "InvertedZPlane", "Orthographic", "PanView", "Part Order", "PauseErectionSequence", "Perspective",
            "ResultsAlwaysonTop", "RotateView", "SafeMode", "Sectioning", "SelectionEdges", "SelectionEdgesandFaces", "SelectionFaces",
            "SelectionHidden", "ShowDrawingsPanel", "ShowGanttChartPanel", "ShowGridPanel", "ShowWeldPanel", "SkyBoxBackground",
            "SolidBackground", "TexturedBackground", "Viewpoints", "WeldMarking", "WindowSelect", "WindowZoom", "Zoom"
        };

        /// <summary>State buttons of the interactive 3D tools; one of them is checked at a time.</summary>
        private static readonly string[] UserToolsSetKeys =
        {
            "RotateView", "Zoom", "PanView", "CentreView", "WindowZoom", "WindowSelect", "CrossSelect", "Enquire", "Annotate", "MarkUp",
            "MoveModel", "Lights", "CameraPath", "Materials", "Sectioning", "BIMConnect"
        };

        private static readonly string[] PopupGalleryToolKeys = { "BackgroundGallery", "ColorByAttribute", "GridLevel", "Label by Attribute", "Measure", "SequenceAttribute" };

        private static readonly string[] PopupColorPickerToolKeys =
        {
            "AxesColour", "BackgroundColourPicker", "BottomColourPicker", "EdgeColour", "FontColour", "GridColour", "GroundPlaneColour",
            "HighlightColour", "SelectedDisplayColour", "TopColourPicker"
        };

        private static readonly string[] PopupControlContainerToolKeys =
        {
            "AnimationSpeed", "EdgeTransparency", "EnquireAttributes", "EntityEdgeTransparency", "EntityTransparency", "FileAttachments",
            "FindByAttribute", "LinkAttachments", "Transparency", "UserAttributes"
        };

        private static readonly string[] ComboBoxToolKeys = { "ApplyExistingTemplate", "Denominator", "DisplayWeight", "FontSize", "SelectedModel" };

        private static readonly string[] TextBoxToolKeys = { "GroundPlaneElevation", "LabelAttribArrowLength" };

        /// <summary>Popup menus and the keys they hold; SelectAssembly and SelectSimilar are filled by the code.</summary>
        private static readonly string[][] PopupMenus =
        {
            new[] { "Select", "WindowSelect", "CrossSelect", "SelectionMode", "SelectAssembly", "SelectSimilar", "ConfigureSelectSimilar" },
            new[] { "SelectionMode", "PartSelection", "AssemblySelection", "TopAssemblySelection" },
            new[] { "SelectAssembly" },
            new[] { "SelectSimilar" },
            new[] { "Clip", "NormalXPlane", "InvertedXPlane", "NormalYPlane", "InvertedYPlane", "NormalZPlane", "InvertedZPlane", "ResetPlanes", "HidePlanes" },
            new[] { "ViewModeMenu", "Orthographic", "Perspective", "Fly" },
            new[] { "ShowAll", "AllEdges", "AllFaces", "AllEdgesandFaces", "AllHidden" },
            new[] { "DisplayGrid", "GridLevel", "GridColour" },
            new[] { "DisplayAxes", "AxesColour" },
            new[] { "Imperial", "Denominator", "DisplayWeight" },
            new[] { "Clash", "DisplayClashes", "DisplayResultLabels", "ResultsAlwaysonTop" },
            new[] { "RFIMenu", "Send RFI StruWalker", "Send RFI Screenshot" },
            new[] { "Extract", "AllDrawingFiles", "AllCAMFiles" },
            new[] { "Screenshots", "TakeScreenshot", "EmailScreenshot" },
            new[] { "EntityPopupMenu", "AttributeDisplay", "ShowAll", "Transparency", "EdgeTransparency", "ResetView", "HighlightColour",
                "SelectionMode", "EnquireEntities", "Isolate", "FitViewToSelection", "SelectAssembly", "SelectSimilar", "EditAttributes", "FileAttachments", "LinkAttachments",
                "EntityTransparency", "EntityEdgeTransparency", "SelectedDisplayColour", "SelectionEdges", "SelectionFaces",
                "SelectionEdgesandFaces", "SelectionHidden", "ShowDrawings", "ShowShaftDrawings", "ShowFittingDrawings",
                "ShowAssemblyDrawings", "PrintDrawing", "PrintAssembly", "ShowCamFile", "HighlightShopFittings", "ShowCentresOfGravity",
                "DisplayAssemblyCentreofGravity", "Delete Selected" }
        };

        /// <summary>Ribbon tabs: key, caption, then groups as "key:tool|tool|...". Tabs[0] and Tabs[1] are read by index.</summary>
        private static readonly string[][] RibbonLayout =
        {
            new[] { "ViewTools", "View",
                "ViewManipulation:FitView|FitViewToSelection|RotateView|Zoom|PanView|CentreView|WindowZoom|IsoView|Iso2View|Iso3View|Iso4View|PlanView|FrontView|BackView|LeftView|RightView|ViewModeMenu|FullScreen|ResetView",
                "Tools:Select|Measure|Annotate|MarkUp|Sectioning|Clip|MoveModel|CameraPath|Lights|Materials|Viewpoints|Clash|Enquire|TooltipEnquire|EnquireAttributes|Isolate|BIMConnect",
                "Display:DisplayGrid|DisplayAxes|Transparency|EdgeTransparency|HighlightColour|EdgeColour|DisplayCoG|HideMeasurements|Display Entity Placement",
                "Attributes:ColorByAttribute|ColorLegend|ColorGradient|Create Colour By Attribute Template|ApplyExistingTemplate|Label by Attribute|LabelByAttributeKey|LabelAttribArrowLength|SequenceAttribute|PauseErectionSequence|AnimationSpeed|FindByAttribute|AttributeDisplay|EditAttributes|UserAttributes" },
            new[] { "DisplayTools", "Display",
                "Entity:EntityTransparency|EntityEdgeTransparency|SelectedDisplayColour|AllEdges|AllFaces|AllEdgesandFaces|AllHidden|SelectionEdges|SelectionFaces|SelectionEdgesandFaces|SelectionHidden",
                "Scene:BackgroundGallery|SolidBackground|GraduatedBackground|TexturedBackground|SkyBoxBackground|TopColourPicker|BottomColourPicker|BackgroundColourPicker|DisplayGroundPlane|NoGround|GroundPlaneColour|GroundPlaneElevation|GroundPlaneTexture|DisplayTerrain|RegenerateTerrain|DisplayShadows|DisplayReflections|AddLogo|TextureLoad|SafeMode",
                "Misc:FontList|FontSize|FontColour|DefaultFont|Imperial" },
            new[] { "ModelTools", "Model",
                "Model:LoadStruWalkerModel|ImportStruWalkerModel|RemoveSelectedModel|MostRecentList|SaveStruWalkerModelToFile|FixUpCellBeams",
                "Output:PrintPreviewStruWalkerModel|PrintStruWalkerModel|QuickPrintStruWalkerModel|Extract|Screenshots|ExportGoogleEarthModel|ExportSTRUMXDocument|Export IFC file|GenerateEstimate|RFIMenu|RFAfile",
                "Drawings:ShowDrawingsPanel|ShowDrawings|ShowShaftDrawings|ShowFittingDrawings|ShowAssemblyDrawings|PrintDrawing|PrintAssembly|ShowCamFile|HighlightShopFittings|ShowCentresOfGravity|DisplayAssemblyCentreofGravity",
                "Panels:ShowGridPanel|ShowGanttChartPanel|ShowWeldPanel|Assembly Welding|BIMShare|BIMShareTool|ComparisonMode",
                "Application:Options|Help|About|Exit" },
            new[] { "Marking", "Marking", "Marking:Mark|MarkingOptions|WeldMarking" },
            new[] { "Welding", "Welding", "Welding:Create Weld|Check Welding|Fix Welding|Undo Welding|Redo Welding|Part Order|Export AWS|Export Weld Marking|Close Welding" },
            new[] { "Compare", "Compare", "Compare:LoadModel|Compare|CloseComparisonMode" }
        };

        /// <summary>The remaining keys the code looks up or handles, not placed above.</summary>
        private static readonly string[] OtherToolKeys = { "Delete All", "MostRecentList" };

        #endregion

        /// <summary>
        /// Required method for Designer support: builds the 3D control, the dock manager and the ribbon.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mStruWalkerControl = new TALLENEX.Applications.StruWalker.Controls.StruWalkerControl();
            this.mDockManager = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
            this.mErectionSpeedTrackBar = new Infragistics.Win.UltraWinEditors.UltraTrackBar();
            this._BaseRibbonFormUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._BaseRibbonFormUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._BaseRibbonFormUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._BaseRibbonFormUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._BaseRibbonFormAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
            this.folderbrowser = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.mDockManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mToolbarsManager)).BeginInit();
            this.SuspendLayout();
            //
            // mStruWalkerControl
            //
            this.mStruWalkerControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mStruWalkerControl.Name = "mStruWalkerControl";
            this.mStruWalkerControl.ModelChanged += this.StruWalkerControl_ModelChanged;
            this.mStruWalkerControl.ModelLoadFailed += this.StruWalkerControl_ModelLoadFailed;
            this.mStruWalkerControl.ClashResultEdited += this.StruWalkerControl_ClashResultEdited;
            this.mStruWalkerControl.DrawComplete += this.StruWalkerControl_DrawComplete;
            //
            // mDockManager
            //
            this.mDockManager.HostControl = this;
            this.mDockManager.PaneHidden += this.DockManager_PaneHidden;
            this.mDockManager.AfterPaneButtonClick += this.DockManager_AfterPaneButtonClick;
            this.mDockManager.BeforeSplitterDrag += this.DockManager_BeforeSplitterDrag;
            this._BaseRibbonFormUnpinnedTabAreaLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this._BaseRibbonFormUnpinnedTabAreaLeft.Owner = this.mDockManager;
            this._BaseRibbonFormUnpinnedTabAreaRight.Dock = System.Windows.Forms.DockStyle.Right;
            this._BaseRibbonFormUnpinnedTabAreaRight.Owner = this.mDockManager;
            this._BaseRibbonFormUnpinnedTabAreaTop.Dock = System.Windows.Forms.DockStyle.Top;
            this._BaseRibbonFormUnpinnedTabAreaTop.Owner = this.mDockManager;
            this._BaseRibbonFormUnpinnedTabAreaBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._BaseRibbonFormUnpinnedTabAreaBottom.Owner = this.mDockManager;
            this._BaseRibbonFormAutoHideControl.Owner = this.mDockManager;
            //
            // mErectionSpeedTrackBar
            //
            this.mErectionSpeedTrackBar.MinValue = 0;
            this.mErectionSpeedTrackBar.MaxValue = 100;
            this.mErectionSpeedTrackBar.Value = 50;
            this.mErectionSpeedTrackBar.Size = new System.Drawing.Size(150, 30);
            this.mErectionSpeedTrackBar.ValueChanged += this.ErectionSpeedTrackBar_ValueChanged;
            //
            // mToolbarsManager
            //
            CreateRibbonTools();
            this.mToolbarsManager.ToolClick += this.ToolbarsManager_ToolClick;
            //
            // MainStruWalkerForm
            //
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.mStruWalkerControl);
            this.Controls.Add(this._BaseRibbonFormAutoHideControl);
            this.Controls.Add(this._BaseRibbonFormUnpinnedTabAreaTop);
            this.Controls.Add(this._BaseRibbonFormUnpinnedTabAreaBottom);
            this.Controls.Add(this._BaseRibbonFormUnpinnedTabAreaLeft);
            this.Controls.Add(this._BaseRibbonFormUnpinnedTabAreaRight);
            this.Name = "MainStruWalkerForm";
            this.Text = "StruWalker";
            ((System.ComponentModel.ISupportInitialize)(this.mToolbarsManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mDockManager)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Creates every tool the code looks up or handles, with the type it is cast to, then the popup menus,
        /// the ribbon tabs and groups, the quick access toolbar and the entity context menu.
        /// </summary>
        private void CreateRibbonTools()
        {
            var keys = new System.Collections.Generic.List<string>();
            foreach (string[] tab in RibbonLayout)
                for (int i = 2; i < tab.Length; i++)
                    keys.AddRange(tab[i].Substring(tab[i].IndexOf(':') + 1).Split('|'));
            foreach (string[] popup in PopupMenus)
                keys.AddRange(popup);
            keys.AddRange(OtherToolKeys);
            keys.AddRange(StateButtonToolKeys.Concat(PopupGalleryToolKeys).Concat(PopupColorPickerToolKeys).Concat(PopupControlContainerToolKeys).Concat(ComboBoxToolKeys).Concat(TextBoxToolKeys));
            keys.Add("FontList");

            foreach (string key in keys)
            {
                if (this.mToolbarsManager.Tools.Exists(key))
                    continue;
                ToolBase tool = CreateTool(key);
                tool.SharedProps.Caption = CaptionFromKey(key);
                this.mToolbarsManager.Tools.Add(tool);
            }

            // The popups the code also handles as buttons (their own click case and Checked state).
            foreach (string key in new[] { "Select", "SelectAssembly", "Clip", "Clash", "DisplayGrid", "DisplayAxes", "Imperial", "Measure", "ColorByAttribute", "Label by Attribute", "SequenceAttribute" })
                ((PopupToolBase)this.mToolbarsManager.Tools[key]).DropDownArrowStyle = DropDownArrowStyle.Segmented;

            foreach (string[] popup in PopupMenus)
            {
                var menu = (PopupMenuTool)this.mToolbarsManager.Tools[popup[0]];
                for (int i = 1; i < popup.Length; i++)
                    menu.Tools.AddTool(popup[i]);
            }
            ((PopupControlContainerTool)this.mToolbarsManager.Tools["AnimationSpeed"]).Control = this.mErectionSpeedTrackBar;

            foreach (string[] layout in RibbonLayout)
            {
                RibbonTab tab = new RibbonTab(layout[0], layout[1]);
                this.mToolbarsManager.Ribbon.Tabs.Add(tab);
                for (int i = 2; i < layout.Length; i++)
                {
                    string[] parts = layout[i].Split(':');
                    RibbonGroup group = new RibbonGroup(parts[0], CaptionFromKey(parts[0]));
                    tab.Groups.Add(group);
                    foreach (string key in parts[1].Split('|'))
                        group.Tools.AddTool(key);
                }
            }
            this.mToolbarsManager.Ribbon.Tabs["Marking"].Visible = false;
            this.mToolbarsManager.Ribbon.Tabs["Welding"].Visible = false;
            this.mToolbarsManager.Ribbon.Tabs["Compare"].Visible = false;
            this.mToolbarsManager.Ribbon.QuickAccessToolbar.Tools.AddTool("SelectedModel");
            this.mToolbarsManager.Ribbon.Visible = true;
            this.mToolbarsManager.SetContextMenuUltra(this.mStruWalkerControl, "EntityPopupMenu");
        }

        private static ToolBase CreateTool(string key)
        {
            if (Array.IndexOf(UserToolsSetKeys, key) >= 0)
                return new StateButtonTool(key, "UserToolsSet");
            if (key.EndsWith("Background"))
                return new StateButtonTool(key, "BackgroundSet");
            if (key == "NoGround" || key == "DisplayGroundPlane" || key == "DisplayTerrain")
                return new StateButtonTool(key, "GroundSet");
            if (Array.IndexOf(StateButtonToolKeys, key) >= 0)
                return new StateButtonTool(key);
            if (Array.IndexOf(PopupGalleryToolKeys, key) >= 0)
                return new PopupGalleryTool(key);
            if (Array.IndexOf(PopupColorPickerToolKeys, key) >= 0)
                return new PopupColorPickerTool(key);
            if (Array.IndexOf(PopupControlContainerToolKeys, key) >= 0)
                return new PopupControlContainerTool(key);
            if (Array.IndexOf(ComboBoxToolKeys, key) >= 0)
                return new ComboBoxTool(key);
            if (Array.IndexOf(TextBoxToolKeys, key) >= 0)
                return new TextBoxTool(key);
            if (key == "FontList")
                return new FontListTool(key);
            if (key == "MostRecentList")
                return new ListTool(key);
            foreach (string[] popup in PopupMenus)
                if (popup[0] == key)
                    return new PopupMenuTool(key);
            return new ButtonTool(key);
        }

        /// <summary>"FitViewToSelection" reads "Fit View To Selection".</summary>
        private static string CaptionFromKey(string key)
        {
            var caption = new System.Text.StringBuilder();
            for (int i = 0; i < key.Length; i++)
            {
                if (i > 0 && char.IsUpper(key[i]) && char.IsLower(key[i - 1]))
                    caption.Append(' ');
                caption.Append(key[i]);
            }
            return caption.ToString();
        }
    }
}
