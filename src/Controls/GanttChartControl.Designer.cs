using TALLENEX.Shared.Utility;
using Infragistics.Win.Printing;
using Infragistics.Win.UltraWinGanttView;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinToolbars;
using System.Collections.Generic;
using System.Windows.Forms;
using InfragisticsWin = Infragistics.Win;

namespace TALLENEX.Applications.StruWalker.Controls
{
    partial class GanttChartControl
    {
        #region Private Constant Variables

        private static readonly List<string> ActiveTaskTools =
            new List<string>(new string[] { "InsertTaskBeforeActiveRow", 
                                            "InsertTaskAfterActiveRow", 
                                            "MoveTask", 
                                            "PercentComplete",
                                            "DisplayTaskInformation" });

        private static readonly string ProjectXMLNamespace = "{http://schemas.microsoft.com/project}";

        private static readonly double HoursInWorkingDay = 8;
        private static readonly int DefaultDurationFormat = 7;
        private static readonly int WeekDurationFormat = 9;
        private static readonly int NullDurationFormat = 21;

        private static readonly int DefaultProjectConstraintType = 4;
        private static readonly int InfragisticsAsapConstraintType = 1;
        private static readonly int DefaultInfragisticsConstraintType = 6;

        private static readonly List<Pair<int, int>> ProjectInfragisticsConstraintTypeMap =
            new List<Pair<int, int>>(new Pair<int, int>[] { new Pair<int, int>(0, 1), 
                                                            new Pair<int, int>(1, 0),
                                                            new Pair<int, int>(2, 5),
                                                            new Pair<int, int>(3, 4),
                                                            new Pair<int, int>(4, 6),
                                                            new Pair<int, int>(5, 7),
                                                            new Pair<int, int>(6, 2),
                                                            new Pair<int, int>(7, 3) });

        private static readonly List<string> ProjectInfragisticsDayMap =
            new List<string>(new string[] { "Exception",
                                            "Sunday",
                                            "Monday",
                                            "Tuesday",
                                            "Wednesday",
                                            "Thursday",
                                            "Friday",
                                            "Saturday" });
        #endregion

        private System.ComponentModel.IContainer components;

        private UltraToolbarsManager mToolbarsManager;
        private Panel BaseControl_Fill_Panel;
        private UltraGanttView mGanttView;
        private UltraToolbarsDockArea _BaseControl_Toolbars_Dock_Area_Left;
        private UltraToolbarsDockArea _BaseControl_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _BaseControl_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _BaseControl_Toolbars_Dock_Area_Bottom;
        private UltraCalendarInfo mCalendarInfo;
        private UltraCalendarLook mCalendarLook;
        private InfragisticsWin.UltraWinEditors.UltraTrackBar mPercentTrackBar;
        private InfragisticsWin.UltraWinEditors.UltraTrackBar mSpeedTrackbar;
        private System.Data.DataSet mGanttDataSet;
        private UltraGanttViewPrintDocument mGridPrintDocument;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                Infragistics.Win.Office2007ColorTable.ColorSchemeChanged -= Office2007ColorTable_ColorSchemeChanged;
            }
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("mGanttChartToolbar");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewChart");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool29 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ImportChart");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool1 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("AvailableCharts");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ChartSummary");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DeleteChart");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Task");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool3 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("MoveTask");
            Infragistics.Win.UltraWinToolbars.PopupControlContainerTool popupControlContainerTool1 = new Infragistics.Win.UltraWinToolbars.PopupControlContainerTool("PercentComplete");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DisplayTaskInformation");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool27 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DisplayWorkingDays");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool5 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ChartSequence");
            Infragistics.Win.UltraWinToolbars.PopupControlContainerTool popupControlContainerTool3 = new Infragistics.Win.UltraWinToolbars.PopupControlContainerTool("AnimationSpeed");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool35 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Print_Preview");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool34 = new Infragistics.Win.UltraWinToolbars.ButtonTool("addselecteditems");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool5 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("FullScreen", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewChart");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool2 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("AvailableCharts");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ChartSummary");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DisplayTaskInformation");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DeleteChart");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Task");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("InsertTaskBeforeActiveRow");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("InsertTaskAfterActiveRow");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("InsertTaskAtEnd");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11_1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("InsertTaskBeforeActiveRow");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("InsertTaskAfterActiveRow");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("InsertTaskAtEnd");
            Infragistics.Win.UltraWinToolbars.PopupControlContainerTool popupControlContainerTool2 = new Infragistics.Win.UltraWinToolbars.PopupControlContainerTool("PercentComplete");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool4 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("MoveTask");
            Infragistics.Win.UltraWinToolbars.LabelTool labelTool1 = new Infragistics.Win.UltraWinToolbars.LabelTool("Forwards");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool15 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DayForwards");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool16 = new Infragistics.Win.UltraWinToolbars.ButtonTool("WeekForwards");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool17 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MonthForwards");
            Infragistics.Win.UltraWinToolbars.LabelTool labelTool2 = new Infragistics.Win.UltraWinToolbars.LabelTool("Backwards");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool21 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DayBackwards");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool22 = new Infragistics.Win.UltraWinToolbars.ButtonTool("WeekBackwards");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool23 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MonthBackwards");
            Infragistics.Win.UltraWinToolbars.LabelTool labelTool3 = new Infragistics.Win.UltraWinToolbars.LabelTool("Forwards");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool18 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DayForwards");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool19 = new Infragistics.Win.UltraWinToolbars.ButtonTool("WeekForwards");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool20 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MonthForwards");
            Infragistics.Win.UltraWinToolbars.LabelTool labelTool7 = new Infragistics.Win.UltraWinToolbars.LabelTool("Backwards");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool24 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DayBackwards");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool25 = new Infragistics.Win.UltraWinToolbars.ButtonTool("WeekBackwards");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool26 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MonthBackwards");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool28 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DisplayWorkingDays");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool6 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ChartSequence");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool3 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("PlaySequence", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool4 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("PauseSequence", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool playSequenceStateButton = new Infragistics.Win.UltraWinToolbars.StateButtonTool("PlaySequence", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool pauseSequenceStateButton = new Infragistics.Win.UltraWinToolbars.StateButtonTool("PauseSequence", "");
            Infragistics.Win.UltraWinToolbars.PopupControlContainerTool popupControlContainerTool4 = new Infragistics.Win.UltraWinToolbars.PopupControlContainerTool("AnimationSpeed");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool30 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ImportChart");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool32 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Print Preview");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool36 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Print_Preview");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool33 = new Infragistics.Win.UltraWinToolbars.ButtonTool("addselecteditems");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool6 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("FullScreen", "");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GanttChartControl));

            this.mToolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);

            this.BaseControl_Fill_Panel = new System.Windows.Forms.Panel();
            this.mSpeedTrackbar = new Infragistics.Win.UltraWinEditors.UltraTrackBar();
            this.mPercentTrackBar = new Infragistics.Win.UltraWinEditors.UltraTrackBar();
            this.mGanttView = new Infragistics.Win.UltraWinGanttView.UltraGanttView();
            this.mCalendarInfo = new Infragistics.Win.UltraWinSchedule.UltraCalendarInfo(this.components);
            this.mCalendarLook = new Infragistics.Win.UltraWinSchedule.UltraCalendarLook(this.components);
            this._BaseControl_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._BaseControl_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._BaseControl_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._BaseControl_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.mGanttDataSet = new System.Data.DataSet();
            this.mGridPrintDocument = new Infragistics.Win.UltraWinGanttView.UltraGanttViewPrintDocument(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.mToolbarsManager)).BeginInit();
            this.BaseControl_Fill_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSpeedTrackbar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPercentTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGanttView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGanttDataSet)).BeginInit();
            this.SuspendLayout();
            // 
            // mToolbarsManager
            // 
            this.mToolbarsManager.DesignerFlags = 1;
            this.mToolbarsManager.DockWithinContainer = this;
            this.mToolbarsManager.ShowFullMenusDelay = 500;
            this.mToolbarsManager.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2007;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.FloatingLocation = new System.Drawing.Point(450, 273);
            ultraToolbar1.FloatingSize = new System.Drawing.Size(472, 146);
            popupMenuTool1.InstanceProps.IsFirstInGroup = true;
            popupMenuTool5.InstanceProps.IsFirstInGroup = true;
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool29,
            comboBoxTool1,
            buttonTool3,
            buttonTool7,
            popupMenuTool1,
            popupMenuTool3,
            popupControlContainerTool1,
            buttonTool5,
            buttonTool27,
            popupMenuTool5,
            popupControlContainerTool3,
            buttonTool35,
            buttonTool34,
            stateButtonTool5});
            resources.ApplyResources(ultraToolbar1, "ultraToolbar1");
            this.mToolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            this.mToolbarsManager.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.mToolbarsManager.ToolbarSettings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            this.mToolbarsManager.ToolbarSettings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            this.mToolbarsManager.ToolbarSettings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            this.mToolbarsManager.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            this.mToolbarsManager.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            this.mToolbarsManager.ToolbarSettings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            this.mToolbarsManager.ToolbarSettings.GrabHandleStyle = Infragistics.Win.UltraWinToolbars.GrabHandleStyle.Hidden;
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            appearance2.Image = resources.GetObject("appearance2.Image");
            buttonTool2.SharedPropsInternal.AppearancesLarge.Appearance = appearance2;
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            appearance3.Image = resources.GetObject("appearance3.Image");
            buttonTool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance3;
            resources.ApplyResources(buttonTool2.SharedPropsInternal, "buttonTool2.SharedPropsInternal");
            buttonTool2.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool2.ForceApplyResources = "SharedPropsInternal";
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            appearance4.Image = resources.GetObject("appearance4.Image");
            comboBoxTool2.SharedPropsInternal.AppearancesLarge.Appearance = appearance4;
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            appearance5.Image = resources.GetObject("appearance5.Image");
            comboBoxTool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance5;
            resources.ApplyResources(comboBoxTool2.SharedPropsInternal, "comboBoxTool2.SharedPropsInternal");
            comboBoxTool2.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            Infragistics.Win.ValueList valueList1 = new Infragistics.Win.ValueList(0);
            comboBoxTool2.ValueList = valueList1;
            comboBoxTool2.ForceApplyResources = "SharedPropsInternal";
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            appearance6.Image = resources.GetObject("appearance6.Image");
            buttonTool4.SharedPropsInternal.AppearancesLarge.Appearance = appearance6;
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            appearance7.Image = resources.GetObject("appearance7.Image");
            buttonTool4.SharedPropsInternal.AppearancesSmall.Appearance = appearance7;
            resources.ApplyResources(buttonTool4.SharedPropsInternal, "buttonTool4.SharedPropsInternal");
            buttonTool4.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool4.ForceApplyResources = "SharedPropsInternal";
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            appearance8.Image = resources.GetObject("appearance8.Image");
            buttonTool6.SharedPropsInternal.AppearancesLarge.Appearance = appearance8;
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            appearance9.Image = resources.GetObject("appearance9.Image");
            buttonTool6.SharedPropsInternal.AppearancesSmall.Appearance = appearance9;
            resources.ApplyResources(buttonTool6.SharedPropsInternal, "buttonTool6.SharedPropsInternal");
            buttonTool6.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool6.ForceApplyResources = "SharedPropsInternal";
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            appearance10.Image = resources.GetObject("appearance10.Image");
            buttonTool8.SharedPropsInternal.AppearancesLarge.Appearance = appearance10;
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            appearance11.Image = resources.GetObject("appearance11.Image");
            buttonTool8.SharedPropsInternal.AppearancesSmall.Appearance = appearance11;
            resources.ApplyResources(buttonTool8.SharedPropsInternal, "buttonTool8.SharedPropsInternal");
            buttonTool8.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool8.ForceApplyResources = "SharedPropsInternal";
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            appearance12.Image = resources.GetObject("appearance12.Image");
            popupMenuTool2.SharedPropsInternal.AppearancesLarge.Appearance = appearance12;
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            appearance13.Image = resources.GetObject("appearance13.Image");
            popupMenuTool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance13;
            resources.ApplyResources(popupMenuTool2.SharedPropsInternal, "popupMenuTool2.SharedPropsInternal");
            popupMenuTool2.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            popupMenuTool2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool9,
            buttonTool10,
            buttonTool11});
            popupMenuTool2.ForceApplyResources = "SharedPropsInternal";
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            appearance14.Image = resources.GetObject("appearance14.Image");
            buttonTool11_1.SharedPropsInternal.AppearancesLarge.Appearance = appearance14;
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            appearance15.Image = resources.GetObject("appearance15.Image");
            buttonTool11_1.SharedPropsInternal.AppearancesSmall.Appearance = appearance15;
            resources.ApplyResources(buttonTool11_1.SharedPropsInternal, "buttonTool11.SharedPropsInternal");
            buttonTool11_1.ForceApplyResources = "SharedPropsInternal";
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            appearance16.Image = resources.GetObject("appearance16.Image");
            buttonTool12.SharedPropsInternal.AppearancesLarge.Appearance = appearance16;
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            appearance17.Image = resources.GetObject("appearance17.Image");
            buttonTool12.SharedPropsInternal.AppearancesSmall.Appearance = appearance17;
            resources.ApplyResources(buttonTool12.SharedPropsInternal, "buttonTool12.SharedPropsInternal");
            buttonTool12.ForceApplyResources = "SharedPropsInternal";
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            appearance18.Image = resources.GetObject("appearance18.Image");
            buttonTool14.SharedPropsInternal.AppearancesLarge.Appearance = appearance18;
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            appearance19.Image = resources.GetObject("appearance19.Image");
            buttonTool14.SharedPropsInternal.AppearancesSmall.Appearance = appearance19;
            resources.ApplyResources(buttonTool14.SharedPropsInternal, "buttonTool14.SharedPropsInternal");
            buttonTool14.ForceApplyResources = "SharedPropsInternal";
            popupControlContainerTool2.ControlName = "mPercentTrackBar";
            popupControlContainerTool2.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.Large;
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            appearance20.Image = resources.GetObject("appearance20.Image");
            popupControlContainerTool2.SharedPropsInternal.AppearancesLarge.Appearance = appearance20;
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            appearance21.Image = resources.GetObject("appearance21.Image");
            popupControlContainerTool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance21;
            resources.ApplyResources(popupControlContainerTool2.SharedPropsInternal, "popupControlContainerTool2.SharedPropsInternal");
            popupControlContainerTool2.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            popupControlContainerTool2.ForceApplyResources = "SharedPropsInternal";
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            appearance22.Image = resources.GetObject("appearance22.Image");
            popupMenuTool4.SharedPropsInternal.AppearancesLarge.Appearance = appearance22;
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            appearance23.Image = resources.GetObject("appearance23.Image");
            popupMenuTool4.SharedPropsInternal.AppearancesSmall.Appearance = appearance23;
            resources.ApplyResources(popupMenuTool4.SharedPropsInternal, "popupMenuTool4.SharedPropsInternal");
            popupMenuTool4.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool15.InstanceProps.IsFirstInGroup = true;
            labelTool2.InstanceProps.IsFirstInGroup = true;
            buttonTool21.InstanceProps.IsFirstInGroup = true;
            popupMenuTool4.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            labelTool1,
            buttonTool15,
            buttonTool16,
            buttonTool17,
            labelTool2,
            buttonTool21,
            buttonTool22,
            buttonTool23});
            popupMenuTool4.ForceApplyResources = "SharedPropsInternal";
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            appearance24.Image = resources.GetObject("appearance24.Image");
            labelTool3.SharedPropsInternal.AppearancesLarge.Appearance = appearance24;
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            appearance25.Image = resources.GetObject("appearance25.Image");
            labelTool3.SharedPropsInternal.AppearancesSmall.Appearance = appearance25;
            resources.ApplyResources(labelTool3.SharedPropsInternal, "labelTool3.SharedPropsInternal");
            labelTool3.ForceApplyResources = "SharedPropsInternal";
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            appearance26.Image = resources.GetObject("appearance26.Image");
            buttonTool18.SharedPropsInternal.AppearancesLarge.Appearance = appearance26;
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            appearance27.Image = resources.GetObject("appearance27.Image");
            buttonTool18.SharedPropsInternal.AppearancesSmall.Appearance = appearance27;
            resources.ApplyResources(buttonTool18.SharedPropsInternal, "buttonTool18.SharedPropsInternal");
            buttonTool18.ForceApplyResources = "SharedPropsInternal";
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            appearance28.Image = resources.GetObject("appearance28.Image");
            buttonTool19.SharedPropsInternal.AppearancesLarge.Appearance = appearance28;
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            appearance29.Image = resources.GetObject("appearance29.Image");
            buttonTool19.SharedPropsInternal.AppearancesSmall.Appearance = appearance29;
            resources.ApplyResources(buttonTool19.SharedPropsInternal, "buttonTool19.SharedPropsInternal");
            buttonTool19.ForceApplyResources = "SharedPropsInternal";
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            appearance30.Image = resources.GetObject("appearance30.Image");
            buttonTool20.SharedPropsInternal.AppearancesLarge.Appearance = appearance30;
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            appearance31.Image = resources.GetObject("appearance31.Image");
            buttonTool20.SharedPropsInternal.AppearancesSmall.Appearance = appearance31;
            resources.ApplyResources(buttonTool20.SharedPropsInternal, "buttonTool20.SharedPropsInternal");
            buttonTool20.ForceApplyResources = "SharedPropsInternal";
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            appearance32.Image = resources.GetObject("appearance32.Image");
            labelTool7.SharedPropsInternal.AppearancesLarge.Appearance = appearance32;
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            appearance33.Image = resources.GetObject("appearance33.Image");
            labelTool7.SharedPropsInternal.AppearancesSmall.Appearance = appearance33;
            resources.ApplyResources(labelTool7.SharedPropsInternal, "labelTool7.SharedPropsInternal");
            labelTool7.ForceApplyResources = "SharedPropsInternal";
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            appearance34.Image = resources.GetObject("appearance34.Image");
            buttonTool24.SharedPropsInternal.AppearancesLarge.Appearance = appearance34;
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            appearance35.Image = resources.GetObject("appearance35.Image");
            buttonTool24.SharedPropsInternal.AppearancesSmall.Appearance = appearance35;
            resources.ApplyResources(buttonTool24.SharedPropsInternal, "buttonTool24.SharedPropsInternal");
            buttonTool24.ForceApplyResources = "SharedPropsInternal";
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            appearance36.Image = resources.GetObject("appearance36.Image");
            buttonTool25.SharedPropsInternal.AppearancesLarge.Appearance = appearance36;
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            appearance37.Image = resources.GetObject("appearance37.Image");
            buttonTool25.SharedPropsInternal.AppearancesSmall.Appearance = appearance37;
            resources.ApplyResources(buttonTool25.SharedPropsInternal, "buttonTool25.SharedPropsInternal");
            buttonTool25.ForceApplyResources = "SharedPropsInternal";
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            appearance38.Image = resources.GetObject("appearance38.Image");
            buttonTool26.SharedPropsInternal.AppearancesLarge.Appearance = appearance38;
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            appearance39.Image = resources.GetObject("appearance39.Image");
            buttonTool26.SharedPropsInternal.AppearancesSmall.Appearance = appearance39;
            resources.ApplyResources(buttonTool26.SharedPropsInternal, "buttonTool26.SharedPropsInternal");
            buttonTool26.ForceApplyResources = "SharedPropsInternal";
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            appearance40.Image = resources.GetObject("appearance40.Image");
            buttonTool28.SharedPropsInternal.AppearancesLarge.Appearance = appearance40;
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            appearance41.Image = resources.GetObject("appearance41.Image");
            buttonTool28.SharedPropsInternal.AppearancesSmall.Appearance = appearance41;
            resources.ApplyResources(buttonTool28.SharedPropsInternal, "buttonTool28.SharedPropsInternal");
            buttonTool28.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool28.ForceApplyResources = "SharedPropsInternal";
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            appearance42.Image = resources.GetObject("appearance42.Image");
            popupMenuTool6.SharedPropsInternal.AppearancesLarge.Appearance = appearance42;
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            appearance43.Image = resources.GetObject("appearance43.Image");
            popupMenuTool6.SharedPropsInternal.AppearancesSmall.Appearance = appearance43;
            resources.ApplyResources(popupMenuTool6.SharedPropsInternal, "popupMenuTool6.SharedPropsInternal");
            popupMenuTool6.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            popupMenuTool6.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            stateButtonTool3,
            stateButtonTool4});
            popupMenuTool6.ForceApplyResources = "SharedPropsInternal";
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            appearance44.Image = resources.GetObject("appearance44.Image");
            playSequenceStateButton.SharedPropsInternal.AppearancesLarge.Appearance = appearance44;
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            appearance45.Image = resources.GetObject("appearance45.Image");
            playSequenceStateButton.SharedPropsInternal.AppearancesSmall.Appearance = appearance45;
            resources.ApplyResources(playSequenceStateButton.SharedPropsInternal, "stateButtonTool3.SharedPropsInternal");
            playSequenceStateButton.ForceApplyResources = "SharedPropsInternal";
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            appearance46.Image = resources.GetObject("appearance46.Image");
            pauseSequenceStateButton.SharedPropsInternal.AppearancesLarge.Appearance = appearance46;
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            appearance47.Image = resources.GetObject("appearance47.Image");
            pauseSequenceStateButton.SharedPropsInternal.AppearancesSmall.Appearance = appearance47;
            resources.ApplyResources(pauseSequenceStateButton.SharedPropsInternal, "stateButtonTool4.SharedPropsInternal");
            pauseSequenceStateButton.SharedPropsInternal.Enabled = false;
            pauseSequenceStateButton.ForceApplyResources = "SharedPropsInternal";
            popupControlContainerTool4.ControlName = "mSpeedTrackbar";
            popupControlContainerTool4.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.Large;
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            appearance48.Image = resources.GetObject("appearance48.Image");
            popupControlContainerTool4.SharedPropsInternal.AppearancesLarge.Appearance = appearance48;
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            appearance49.Image = resources.GetObject("appearance49.Image");
            popupControlContainerTool4.SharedPropsInternal.AppearancesSmall.Appearance = appearance49;
            resources.ApplyResources(popupControlContainerTool4.SharedPropsInternal, "popupControlContainerTool4.SharedPropsInternal");
            popupControlContainerTool4.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            popupControlContainerTool4.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool30.SharedPropsInternal, "buttonTool30.SharedPropsInternal");
            buttonTool30.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool30.ForceApplyResources = "SharedPropsInternal";
            resources.ApplyResources(buttonTool32.SharedPropsInternal, "buttonTool32.SharedPropsInternal");
            buttonTool32.ForceApplyResources = "SharedPropsInternal";
            Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
            appearance50.Image = resources.GetObject("appearance50.Image");
            buttonTool36.SharedPropsInternal.AppearancesSmall.Appearance = appearance50;
            resources.ApplyResources(buttonTool36.SharedPropsInternal, "buttonTool36.SharedPropsInternal");
            buttonTool36.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool36.ForceApplyResources = "SharedPropsInternal";
            Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
            appearance51.Image = resources.GetObject("appearance51.Image");
            buttonTool33.SharedPropsInternal.AppearancesLarge.Appearance = appearance51;
            Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
            appearance52.Image = resources.GetObject("appearance52.Image");
            buttonTool33.SharedPropsInternal.AppearancesSmall.Appearance = appearance52;
            resources.ApplyResources(buttonTool33.SharedPropsInternal, "buttonTool33.SharedPropsInternal");
            buttonTool33.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool33.ForceApplyResources = "SharedPropsInternal";
            Infragistics.Win.Appearance appearance53 = new Infragistics.Win.Appearance();
            appearance53.Image = resources.GetObject("appearance53.Image");
            stateButtonTool6.SharedPropsInternal.AppearancesLarge.Appearance = appearance53;
            Infragistics.Win.Appearance appearance54 = new Infragistics.Win.Appearance();
            appearance54.Image = resources.GetObject("appearance54.Image");
            stateButtonTool6.SharedPropsInternal.AppearancesSmall.Appearance = appearance54;
            resources.ApplyResources(stateButtonTool6.SharedPropsInternal, "stateButtonTool6.SharedPropsInternal");
            stateButtonTool6.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            stateButtonTool6.ForceApplyResources = "SharedPropsInternal";
            this.mToolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool2,
            comboBoxTool2,
            buttonTool4,
            buttonTool6,
            buttonTool8,
            popupMenuTool2,
            buttonTool11_1,
            buttonTool12,
            buttonTool14,
            popupControlContainerTool2,
            popupMenuTool4,
            labelTool3,
            buttonTool18,
            buttonTool19,
            buttonTool20,
            labelTool7,
            buttonTool24,
            buttonTool25,
            buttonTool26,
            buttonTool28,
            popupMenuTool6,
            playSequenceStateButton,
            pauseSequenceStateButton,
            popupControlContainerTool4,
            buttonTool30,
            buttonTool32,
            buttonTool36,
            buttonTool33,
            stateButtonTool6});
            this.mToolbarsManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ToolbarsManager_ToolClick);
            // 
            // BaseControl_Fill_Panel
            // 
            resources.ApplyResources(this.BaseControl_Fill_Panel, "BaseControl_Fill_Panel");
            this.BaseControl_Fill_Panel.Controls.Add(this.mSpeedTrackbar);
            this.BaseControl_Fill_Panel.Controls.Add(this.mPercentTrackBar);
            this.BaseControl_Fill_Panel.Controls.Add(this.mGanttView);
            this.BaseControl_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.BaseControl_Fill_Panel.Name = "BaseControl_Fill_Panel";
            // 
            // mSpeedTrackbar
            // 
            this.mSpeedTrackbar.ButtonSettings.ShowIncrementButtons = Infragistics.Win.DefaultableBoolean.True;
            this.mSpeedTrackbar.ButtonSettings.ShowMinMaxButtons = Infragistics.Win.DefaultableBoolean.True;
            this.mSpeedTrackbar.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            this.mSpeedTrackbar.LargeChange = 8;
            resources.ApplyResources(this.mSpeedTrackbar, "mSpeedTrackbar");
            this.mSpeedTrackbar.MaxValue = 80;
            this.mSpeedTrackbar.Name = "mSpeedTrackbar";
            this.mSpeedTrackbar.SmallChange = 4;
            this.mSpeedTrackbar.TickmarkSettingsMajor.Frequency = 8;
            this.mSpeedTrackbar.TickmarkSettingsMajor.Visible = Infragistics.Win.DefaultableBoolean.True;
            this.mSpeedTrackbar.TrackClickAction = Infragistics.Win.UltraWinEditors.TrackClickAction.Page;
            this.mSpeedTrackbar.Value = 40;
            this.mSpeedTrackbar.ValueObject = 40;
            this.mSpeedTrackbar.ViewStyle = Infragistics.Win.UltraWinEditors.TrackBarViewStyle.Office2007;
            this.mSpeedTrackbar.ValueChanged += new System.EventHandler(this.SpeedTrackbar_ValueChanged);
            // 
            // mPercentTrackBar
            // 
            this.mPercentTrackBar.ButtonSettings.ShowIncrementButtons = Infragistics.Win.DefaultableBoolean.True;
            this.mPercentTrackBar.ButtonSettings.ShowMinMaxButtons = Infragistics.Win.DefaultableBoolean.True;
            this.mPercentTrackBar.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            resources.ApplyResources(this.mPercentTrackBar, "mPercentTrackBar");
            this.mPercentTrackBar.MaxValue = 100;
            this.mPercentTrackBar.Name = "mPercentTrackBar";
            this.mPercentTrackBar.TickmarkSettingsMajor.Frequency = 10;
            this.mPercentTrackBar.TickmarkSettingsMajor.Visible = Infragistics.Win.DefaultableBoolean.True;
            this.mPercentTrackBar.ViewStyle = Infragistics.Win.UltraWinEditors.TrackBarViewStyle.Office2007;
            this.mPercentTrackBar.ValueChanged += new System.EventHandler(this.PercentTrackBar_ValueChanged);
            // 
            // mGanttView
            // 
            this.mGanttView.AutoDisplayDefaultContextMenu = Infragistics.Win.UltraWinGanttView.AutoDisplayDefaultContextMenu.Timeline;
            this.mGanttView.AutoDisplayTaskDialog = Infragistics.Win.UltraWinGanttView.AutoDisplayTaskDialog.Grid;
            this.mGanttView.CalendarInfo = this.mCalendarInfo;
            this.mGanttView.CalendarLook = this.mCalendarLook;
            resources.ApplyResources(this.mGanttView, "mGanttView");
            this.mGanttView.GridAreaWidth = 480;
            this.mGanttView.GridSettings.ColumnSettings.GetValue("Constraint").VisiblePosition = 6;
            this.mGanttView.GridSettings.ColumnSettings.GetValue("ConstraintDateTime").VisiblePosition = 7;
            this.mGanttView.GridSettings.ColumnSettings.GetValue("Dependencies").VisiblePosition = 4;
            this.mGanttView.GridSettings.ColumnSettings.GetValue("Deadline").VisiblePosition = 8;
            this.mGanttView.GridSettings.ColumnSettings.GetValue("Duration").VisiblePosition = 1;
            this.mGanttView.GridSettings.ColumnSettings.GetValue("EndDateTime").VisiblePosition = 3;
            this.mGanttView.GridSettings.ColumnSettings.GetValue("Milestone").VisiblePosition = 9;
            this.mGanttView.GridSettings.ColumnSettings.GetValue("Name").VisiblePosition = 0;
            this.mGanttView.GridSettings.ColumnSettings.GetValue("Notes").VisiblePosition = 10;
            this.mGanttView.GridSettings.ColumnSettings.GetValue("PercentComplete").VisiblePosition = 11;
            this.mGanttView.GridSettings.ColumnSettings.GetValue("Resources").VisiblePosition = 5;
            this.mGanttView.GridSettings.ColumnSettings.GetValue("StartDateTime").VisiblePosition = 2;
            this.mGanttView.GridSettings.ColumnSettings.GetValue("RowNumber").VisiblePosition = 12;
            this.mGanttView.HorizontalResizeMode = Infragistics.Win.UltraWinGanttView.GanttViewHorizontalResizeMode.AutoSize;
            this.mGanttView.Name = "mGanttView";
            this.mGanttView.TaskSettings.AllowAddNew = Infragistics.Win.DefaultableBoolean.True;
            this.mGanttView.VerticalSplitterMinimumResizeWidth = 10;
            this.mGanttView.TaskDialogDisplaying += new Infragistics.Win.UltraWinGanttView.TaskDialogDisplayingHandler(this.GanttView_TaskDialogDisplaying);
            this.mGanttView.TaskDeleting += new Infragistics.Win.UltraWinGanttView.TaskDeletingHandler(this.GanttView_TaskDeleting);
            this.mGanttView.TaskAdded += new Infragistics.Win.UltraWinGanttView.TaskAddedHandler(this.GanttView_TaskAdded);
            this.mGanttView.ActiveTaskChanging += new Infragistics.Win.UltraWinGanttView.ActiveTaskChangingHandler(this.GanttView_ActiveTaskChanging);
            this.mGanttView.ActiveTaskChanged += new Infragistics.Win.UltraWinGanttView.ActiveTaskChangedHandler(this.GanttView_ActiveTaskChanged);
            this.mGanttView.MouseEnterElement += new Infragistics.Win.UIElementEventHandler(this.GanttView_MouseEnterElement);
            this.mGanttView.MouseLeaveElement += new Infragistics.Win.UIElementEventHandler(this.GanttView_MouseLeaveElement);
            this.mGanttView.Leave += new System.EventHandler(this.GanttView_Leave);
            this.mGanttView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.GanttView_MouseClick);
            // 
            // mCalendarInfo
            // 
            this.mCalendarInfo.TaskWorkingHourMode = Infragistics.Win.UltraWinSchedule.TaskWorkingHourMode.Scheduled;
            this.mCalendarInfo.CalendarInfoChanged += new CalendarInfoChangedEventHandler(this.CalendarInfo_CalendarInfoChanged);
            // 
            // mCalendarLook
            // 
            this.mCalendarLook.ActiveDayAppearance.BackColor = System.Drawing.Color.Yellow;
            // Scrollbar Appearance
            Infragistics.Win.UltraWinScrollBar.ScrollBarLook ScrollbarLook = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
            ScrollbarLook.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2007;
            this.mCalendarLook.ScrollBarLook = ScrollbarLook;
            this.mCalendarLook.ViewStyle = Infragistics.Win.UltraWinSchedule.ViewStyle.Office2007;
            // 
            // _BaseControl_Toolbars_Dock_Area_Left
            // 
            this._BaseControl_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._BaseControl_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._BaseControl_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._BaseControl_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._BaseControl_Toolbars_Dock_Area_Left, "_BaseControl_Toolbars_Dock_Area_Left");
            this._BaseControl_Toolbars_Dock_Area_Left.Name = "_BaseControl_Toolbars_Dock_Area_Left";
            this._BaseControl_Toolbars_Dock_Area_Left.ToolbarsManager = this.mToolbarsManager;
            // 
            // _BaseControl_Toolbars_Dock_Area_Right
            // 
            this._BaseControl_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._BaseControl_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._BaseControl_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._BaseControl_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._BaseControl_Toolbars_Dock_Area_Right, "_BaseControl_Toolbars_Dock_Area_Right");
            this._BaseControl_Toolbars_Dock_Area_Right.Name = "_BaseControl_Toolbars_Dock_Area_Right";
            this._BaseControl_Toolbars_Dock_Area_Right.ToolbarsManager = this.mToolbarsManager;
            // 
            // _BaseControl_Toolbars_Dock_Area_Top
            // 
            this._BaseControl_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._BaseControl_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._BaseControl_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._BaseControl_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._BaseControl_Toolbars_Dock_Area_Top, "_BaseControl_Toolbars_Dock_Area_Top");
            this._BaseControl_Toolbars_Dock_Area_Top.Name = "_BaseControl_Toolbars_Dock_Area_Top";
            this._BaseControl_Toolbars_Dock_Area_Top.ToolbarsManager = this.mToolbarsManager;
            // 
            // _BaseControl_Toolbars_Dock_Area_Bottom
            // 
            this._BaseControl_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._BaseControl_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._BaseControl_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._BaseControl_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._BaseControl_Toolbars_Dock_Area_Bottom, "_BaseControl_Toolbars_Dock_Area_Bottom");
            this._BaseControl_Toolbars_Dock_Area_Bottom.Name = "_BaseControl_Toolbars_Dock_Area_Bottom";
            this._BaseControl_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.mToolbarsManager;
            // 
            // mGanttDataSet
            // 
            this.mGanttDataSet.CaseSensitive = true;
            this.mGanttDataSet.DataSetName = "GanttDataSet";
            this.mGanttDataSet.RemotingFormat = System.Data.SerializationFormat.Binary;
            // 
            // GanttChartControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.BaseControl_Fill_Panel);
            this.Controls.Add(this._BaseControl_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._BaseControl_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._BaseControl_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this._BaseControl_Toolbars_Dock_Area_Top);
            this.Name = "GanttChartControl";
            ((System.ComponentModel.ISupportInitialize)(this.mToolbarsManager)).EndInit();
            this.BaseControl_Fill_Panel.ResumeLayout(false);
            this.BaseControl_Fill_Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSpeedTrackbar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPercentTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGanttView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGanttDataSet)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
