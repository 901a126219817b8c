/*
 * Edits the Gantt charts stored on the selected model and links them to the 3D walker. When a
 * chart document is loaded, its stored DataSet is copied into mGanttDataSet, bound to
 * mCalendarInfo and shown in mGanttView. Each task add, delete or property change copies that
 * DataSet back into mCurrentChart and sets StruWalkerControl.ChangesMade. Toolbar clicks all go
 * through ToolbarsManager_ToolClick, which creates, imports, deletes or switches charts, inserts
 * or shifts tasks, drives the erection-sequence animation and moves the control into or out of a
 * floating window. Importing reads a project XML file into a blank chart DataSet and converts
 * constraint types and week days through the static tables.
 */
using TALLENEX.Shared.Controls;
using TALLENEX.Shared.Controls.Forms;
using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Graphics3D;
using TALLENEX.Shared.StruCad;
using TALLENEX.Shared.Utility;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGanttView;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinToolbars;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace TALLENEX.Applications.StruWalker.Controls
{
    public partial class GanttChartControl : BaseToolControl
    {
        /// <summary>
        /// Set to true while UnloadChart, ResetChart and each chart load are running, and set back
        /// to false when they finish.
        /// </summary>
        private bool mUpdating;
        /// <summary>
        /// True while the pointer is inside the timeline area, tracked by the MouseEnterElement and
        /// MouseLeaveElement handlers. GanttView_MouseClick clears the active task only while this
        /// is true.
        /// </summary>
        private bool mOverTimeline;
        /// <summary>
        /// Chart document bound to the view, or null when none is loaded. Whenever tasks change,
        /// and again when the chart is unloaded, it receives a fresh copy of mGanttDataSet.
        /// </summary>
        private GanttChartDocument mCurrentChart;
        /// <summary>
        /// Model whose GanttCharts dictionary fills the AvailableCharts combo. It is null after
        /// SelectedModelChanged(null), and several handlers read it without a null check, so they
        /// depend on a model being selected.
        /// </summary>
        private StruWalkerModel mSelectedModel;
        /// <summary>
        /// True only while a dialog or message box opened by a toolbar command is on screen.
        /// </summary>
        private bool mChildFormOpen;
        private bool mFullScreen;
        /// <summary>
        /// Top-level window that hosts this control in full-screen mode. It is null at all other
        /// times.
        /// </summary>
        private Form mFullScreenForm;
        /// <summary>
        /// Container that held this control before it moved into mFullScreenForm.
        /// FullScreenFormClosing puts the control back into it.
        /// </summary>
        private Control mPreviousParent;

        public GanttChartControl()
        {
            // InitializeComponent must run first, because every following call touches mGanttView
            // or toolbar tools that it creates.
            InitializeComponent();
            UpdateAppearance();
            // Tools start disabled, apart from NewChart, ImportChart and AvailableCharts, until
            // the combo holds a selected chart.
            EnableTools(false);

            (mToolbarsManager.Tools["AvailableCharts"] as ComboBoxTool).ToolValueChanged += new ToolEventHandler(AvailableChartsCombo_ToolValueChanged);
            // Just before the percent popup opens, the track bar is set from the active task so
            // that dragging starts at the task's current percentage.
            mToolbarsManager.Tools["PercentComplete"].BeforeToolDropdown += new BeforeToolDropdownEventHandler(TrackbarPopup_BeforeToolDropdown);

            // Subscription to a static event. Dispose removes it, so the static event does not
            // keep a disposed control reachable.
            Office2007ColorTable.ColorSchemeChanged += new EventHandler(Office2007ColorTable_ColorSchemeChanged);

            // The five active-task tools stay hidden until GanttView_ActiveTaskChanged receives a
            // non-null task.
            ActiveTaskToolVisibility(false);
        }

        /// <summary>
        /// Lets the host see whether one of this control's modal dialogs is open.
        /// </summary>
        public bool ChildFormOpen
        {
            get { return mChildFormOpen; }
        }

        /// <summary>
        /// Changed only by SetFullScreen and FullScreenFormClosing. The FullScreen tool reads it to
        /// decide which way to toggle.
        /// </summary>
        public bool FullScreen
        {
            get { return mFullScreen; }
            set { mFullScreen = value; }
        }

        /// <summary>
        /// Reloads the control after the model changes or a chart is deleted.
        /// PopulateChartFromDocument does work only when mCurrentChart is set, and both callers run
        /// UnloadChart first. The combo refill below therefore decides which chart is selected and
        /// which tools are enabled.
        /// </summary>
        private void ResetChart()
        {
            mUpdating = true;

            if(mSelectedModel.GanttCharts.Count > 0)
            {
                PopulateChartFromDocument();
            }
            else
            {
                mCurrentChart = null;
                // With no charts, a new calendar info replaces the old one, with the same
                // working-hour mode and change handler that the designer gives it.
                mCalendarInfo = new UltraCalendarInfo();
                mCalendarInfo.TaskWorkingHourMode = TaskWorkingHourMode.Scheduled;
                mCalendarInfo.CalendarInfoChanged += new CalendarInfoChangedEventHandler(CalendarInfo_CalendarInfoChanged);
            }

            PopulateAvailableChartsCombo();

            mUpdating = false;
        }

        /// <summary>
        /// Each combo item stores the GanttChartDocument as its value and the attribute name as its
        /// display text. The item whose text equals the current chart's attribute name becomes
        /// selected. The handler is not detached here, so the callers that have already loaded a
        /// chart detach AvailableChartsCombo_ToolValueChanged around this call.
        /// </summary>
        private void PopulateAvailableChartsCombo()
        {
            ComboBoxTool availableChartsTool = mToolbarsManager.Tools["AvailableCharts"] as ComboBoxTool;

            availableChartsTool.ValueList.ValueListItems.Clear();

            foreach(KeyValuePair<AttributeDefinition, GanttChartDocument> ganttChart in mSelectedModel.GanttCharts)
            {
                ValueListItem item = availableChartsTool.ValueList.ValueListItems.Add(ganttChart.Value, ganttChart.Key.Name);

                if(mCurrentChart != null && item.DisplayText == mCurrentChart.BaseAttribute.Name)
                {
                    availableChartsTool.SelectedItem = item;
                }
            }

            // Enabling depends only on whether an item ended up selected. With no current chart,
            // nothing is selected and the chart tools are disabled.
            EnableTools(availableChartsTool.SelectedIndex > -1);
        }

        /// <summary>
        /// Called by the host when the model selection changes. The current chart is always written
        /// back and unloaded first, including when the new model is null.
        /// </summary>
        public void SelectedModelChanged(StruWalkerModel model)
        {
            UnloadChart();

            if(model == null)
            {
                mSelectedModel = null;
            }
            else
            {
                mSelectedModel = model;
                ResetChart();
            }
        }

        /// <summary>
        /// Writes the live DataSet back to the document and leaves the control with no chart.
        /// DataSet.Copy copies both schema and rows, so later edits to mGanttDataSet no longer
        /// reach the stored snapshot.
        /// </summary>
        private void UnloadChart()
        {
            mUpdating = true;

            if(mCurrentChart != null)
            {
                mCurrentChart.GanttSource = mGanttDataSet.Copy();
                StruWalkerControl.ChangesMade = true;
                mCurrentChart = null;
            }

            // These collections belong to the instance that mGanttView is still bound to, so the
            // grid and timeline go empty. The view gets the new instance only when
            // PopulateChartFromDocument assigns mCalendarInfo to it.
            mCalendarInfo.Projects.Clear();
            mCalendarInfo.Tasks.Clear();
            // The new calendar info gets the same scheduled working-hour mode and change handler
            // as the designer-created one, so later task edits are still written back.
            mCalendarInfo = new UltraCalendarInfo();
            mCalendarInfo.TaskWorkingHourMode = TaskWorkingHourMode.Scheduled;
            mCalendarInfo.CalendarInfoChanged += new CalendarInfoChangedEventHandler(CalendarInfo_CalendarInfoChanged);
            mCurrentChart = null;

            mUpdating = false;
        }

        /// <summary>
        /// Binds mCurrentChart to the view in a fixed order. It clears the calendar, replaces
        /// mGanttDataSet with a copy of the document's GanttSource, maps the table columns onto the
        /// calendar's binding members and applies the chart's week days. Only then does it give the
        /// calendar to mGanttView and select the project. Nothing happens when mCurrentChart is
        /// null.
        /// </summary>
        private void PopulateChartFromDocument()
        {
            if(mCurrentChart != null)
            {
                mCalendarInfo.Tasks.Clear();
                mCalendarInfo.Projects.Clear();
                mCalendarInfo.Reset();

                SetupDataSet();
                // This copy replaces the tables SetupDataSet has just built, so the bound columns
                // come from the document's own schema, which must contain the column names used
                // below.
                mGanttDataSet = mCurrentChart.GanttSource.Copy();

                // Both binding sets use this control's BindingContext, so projects and tasks share
                // one currency manager context for mGanttDataSet.
                mCalendarInfo.DataBindingsForProjects.BindingContextControl = this;
                mCalendarInfo.DataBindingsForTasks.BindingContextControl = this;

                // Projects are bound before tasks, because each task finds its project through
                // ProjectKey.
                mCalendarInfo.DataBindingsForProjects.SetDataBinding(mGanttDataSet, "Projects");
                mCalendarInfo.DataBindingsForProjects.IdMember = "ProjectID";
                mCalendarInfo.DataBindingsForProjects.KeyMember = "ProjectKey";
                mCalendarInfo.DataBindingsForProjects.NameMember = "ProjectName";
                mCalendarInfo.DataBindingsForProjects.StartDateMember = "ProjectStartTime";

                mCalendarInfo.DataBindingsForTasks.SetDataBinding(mGanttDataSet, "Tasks");
                mCalendarInfo.DataBindingsForTasks.IdMember = "TaskID";
                mCalendarInfo.DataBindingsForTasks.ProjectKeyMember = "ProjectKey";
                mCalendarInfo.DataBindingsForTasks.NameMember = "TaskName";
                mCalendarInfo.DataBindingsForTasks.NotesMember = "TaskNotes";
                mCalendarInfo.DataBindingsForTasks.StartDateTimeMember = "TaskStartTime";
                mCalendarInfo.DataBindingsForTasks.DurationMember = "TaskDuration";
                mCalendarInfo.DataBindingsForTasks.ParentTaskIdMember = "ParentTaskID";
                mCalendarInfo.DataBindingsForTasks.PercentCompleteMember = "TaskPercentComplete";
                mCalendarInfo.DataBindingsForTasks.ConstraintMember = "TaskConstraint";
                mCalendarInfo.DataBindingsForTasks.ConstraintDateTimeMember = "TaskConstraintDateTime";
                mCalendarInfo.DataBindingsForTasks.DeadlineMember = "TaskDeadline";
                mCalendarInfo.DataBindingsForTasks.MilestoneMember = "TaskMilestone";
                mCalendarInfo.DataBindingsForTasks.Tag = "TaskTag";
                mCalendarInfo.DataBindingsForTasks.AllPropertiesMember = "AllProperties";
                mCalendarInfo.TaskWorkingHourMode = TaskWorkingHourMode.Scheduled;

                UpdateWorkingDays();

                // The view is given the calendar only after all bindings and working days are set,
                // so it first renders a fully configured calendar.
                mGanttView.CalendarInfo = mCalendarInfo;
                // Projects are looked up by key. On import the key column holds the project name,
                // so a chart whose attribute is named after the project finds its project here.
                mGanttView.Project = mCalendarInfo.Projects[mCurrentChart.BaseAttribute.Name];
            }
        }

        /// <summary>
        /// Builds an empty DataSet with Projects and Tasks tables. Columns added without a type
        /// hold strings; the others are typed as DateTime, TimeSpan or byte[]. It uses the same
        /// case-sensitive, binary-remoting settings as the designer-created DataSet.
        /// </summary>
        private void SetupDataSet()
        {
            mGanttDataSet.Clear();
            mGanttDataSet = new DataSet("GanttDataSet");
            mGanttDataSet.CaseSensitive = true;
            mGanttDataSet.RemotingFormat = SerializationFormat.Binary;

            DataTable projects = mGanttDataSet.Tables.Add("Projects");

            projects.Columns.Add("ProjectID");
            projects.Columns.Add("ProjectKey");
            projects.Columns.Add("ProjectName");
            projects.Columns.Add("ProjectStartTime", typeof(DateTime));

            DataTable tasks = mGanttDataSet.Tables.Add("Tasks");

            tasks.Columns.Add("TaskID");
            tasks.Columns.Add("ProjectKey");
            tasks.Columns.Add("TaskName");
            tasks.Columns.Add("TaskNotes");
            tasks.Columns.Add("TaskStartTime", typeof(DateTime));
            tasks.Columns.Add("TaskDuration", typeof(TimeSpan));
            tasks.Columns.Add("ParentTaskID");
            tasks.Columns.Add("TaskPercentComplete");
            tasks.Columns.Add("TaskConstraint");
            tasks.Columns.Add("TaskConstraintDateTime", typeof(DateTime));
            tasks.Columns.Add("TaskDeadline", typeof(DateTime));
            tasks.Columns.Add("TaskMilestone");
            tasks.Columns.Add("TaskTag");
            tasks.Columns.Add("AllProperties", typeof(byte[]));
        }

        /// <summary>
        /// Removes the orange highlight from every task bar by recursing into each task's subtasks,
        /// so nested outline levels of any depth are cleared.
        /// </summary>
        private void ResetTimelineBarAppearance(TasksCollection tasks)
        {
            foreach(Task task in tasks)
            {
                task.TimelineSettings.BarSettings.BarAppearance.ResetBackColor();
                task.TimelineSettings.BarSettings.BarAppearance.ResetBackColor2();
                ResetTimelineBarAppearance(task.Tasks);
            }
        }

        /// <summary>
        /// Copies the work-day flag, visibility, description and working hours of each calendar
        /// weekday from the chart's WeekDays entry with the same DayOfTheWeek. An empty WeekDays
        /// list leaves the calendar's defaults in place. A non-empty list is expected to hold all
        /// seven days, because the result of Find is read directly.
        /// </summary>
        private void UpdateWorkingDays()
        {
            foreach(Infragistics.Win.UltraWinSchedule.DayOfWeek calendarWeekday in mCalendarInfo.DaysOfWeek)
            {
                if(mCurrentChart.WeekDays.Count > 0)
                {
                    Infragistics.Win.UltraWinSchedule.DayOfWeek weekday = mCurrentChart.WeekDays.Find(x => x.DayOfTheWeek == calendarWeekday.DayOfTheWeek);

                    calendarWeekday.IsWorkDay = weekday.IsWorkDay;
                    calendarWeekday.Visible = weekday.Visible;
                    calendarWeekday.LongDescription = weekday.LongDescription;
                    calendarWeekday.WorkDayStartTime = weekday.WorkDayStartTime;
                    calendarWeekday.WorkDayEndTime = weekday.WorkDayEndTime;
                }
            }
        }
        /// <summary>
        /// The TaskUpdated subscription is made only when StruWalkerControl exists at load time.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if(StruWalkerControl != null)
            {
                // Keeps the grid and timeline scrolled to whichever task the walker reports as
                // updated.
                StruWalkerControl.TaskUpdated += new EventHandler<TaskEventArgs>(StruWalkerControl_TaskUpdated);
            }
        }

        /// <summary>
        /// Only unchecks the PlaySequence state button, for callers outside this control.
        /// </summary>
        public void StopGanttSequenceAnimation()
        {
            (mToolbarsManager.Tools["PlaySequence"] as StateButtonTool).Checked = false;
        }

        /// <summary>
        /// Maps the track bar position to an exponential speed factor, speed = e^((value − 50) /
        /// 25). Position 50 gives 1.0, the default 40 gives about 0.67, the maximum 80 gives about
        /// 3.32 and 0 gives about 0.14. Every step of 25 multiplies the speed by e.
        /// </summary>
        private void SetAnimationSpeed(UltraTrackBar trackbar)
        {
            double speed = Math.Exp((trackbar.Value - 50) / 25.0);
            StruWalkerControl.SetErectionSequenceSpeed(speed);
        }

        /// <summary>
        /// NewChart, ImportChart and AvailableCharts are always left alone, so a chart can always
        /// be created, imported or picked. PauseSequence can be disabled here but is never enabled
        /// here; only starting playback enables it.
        /// </summary>
        private void EnableTools(bool enable)
        {
            foreach(ToolBase tool in mToolbarsManager.Tools)
            {
                if(tool.Key != "NewChart" && tool.Key != "ImportChart" && tool.Key != "AvailableCharts")
                {
                    if(!enable || tool.Key != "PauseSequence")
                    {
                        tool.SharedProps.Enabled = enable;
                    }
                }
            }

            // Disabling the view as well stops task editing while no chart is selected.
            mGanttView.Enabled = enable;
        }

        /// <summary>
        /// Applies header colours, fonts and non-working-hour shading that match the current color
        /// scheme. Previous values are reset first, so switching schemes leaves nothing from the
        /// old one. Silver and Blue get light blue headers with black text, Black gets grey headers
        /// with white text, and any other scheme gets light grey headers with black text.
        /// BeginUpdate and EndUpdate bracket all changes so the view repaints once.
        /// </summary>
        private void UpdateAppearance()
        {
            mGanttView.BeginUpdate();

            mGanttView.GridSettings.ResetCellAppearance();
            mGanttView.GridSettings.ResetColumnHeaderAppearance();
            mGanttView.GridSettings.ResetRowSelectorAppearance();
            mGanttView.GridSettings.ResetRowSelectorHeaderAppearance();
            mGanttView.TimelineSettings.ResetColumnHeaderAppearance();
            mGanttView.TimelineSettings.ResetNonWorkingHourAppearance();

            var YellowScheme = Color.FromArgb(248, 205, 78);
            var SpecialYellow = Color.FromArgb(255, 246, 117);

            Color[] schemeColour;
            // This Font is used only to read its name and point size for the FontData properties
            // below.
            Font normalFont = new Font("Segoe UI", (float)8.25, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            if(Office2007ColorTable.ColorScheme == Office2007ColorScheme.Silver || Office2007ColorTable.ColorScheme == Office2007ColorScheme.Blue)
            {
                schemeColour = new Color[4] { SpecialYellow, Color.FromArgb(157, 196, 242), Color.FromArgb(157, 196, 242), Color.FromArgb(157, 196, 242) };
                mGanttView.GridSettings.ColumnHeaderAppearance.ForeColor = Color.Black;
                mGanttView.GridSettings.ColumnHeaderAppearance.ThemedElementAlpha = Alpha.Opaque;
                mGanttView.GridSettings.RowSelectorAppearance.ForeColor = Color.Black;
                mGanttView.GridSettings.RowSelectorHeaderAppearance.ForeColor = Color.Black;
                mGanttView.TimelineSettings.ColumnHeaderAppearance.ForeColor = Color.Black;
            }
            else if(Office2007ColorTable.ColorScheme == Office2007ColorScheme.Black)
            {
                schemeColour = new Color[4] { YellowScheme, Color.FromArgb(106, 106, 106), Color.FromArgb(106, 106, 106), Color.FromArgb(106, 106, 106) };
                mGanttView.GridSettings.ColumnHeaderAppearance.ForeColor = Color.White;
                mGanttView.GridSettings.ColumnHeaderAppearance.ThemedElementAlpha = Alpha.Opaque;
                mGanttView.GridSettings.RowSelectorAppearance.ForeColor = Color.White;
                mGanttView.GridSettings.RowSelectorHeaderAppearance.ForeColor = Color.White;
                mGanttView.TimelineSettings.ColumnHeaderAppearance.ForeColor = Color.White;
            }
            else
            {
                schemeColour = new Color[4] { YellowScheme, Color.FromArgb(208, 212, 221), Color.FromArgb(208, 212, 221), Color.FromArgb(208, 212, 221) };
                mGanttView.GridSettings.ColumnHeaderAppearance.ForeColor = Color.Black;
                mGanttView.GridSettings.ColumnHeaderAppearance.ThemedElementAlpha = Alpha.Opaque;
                mGanttView.GridSettings.RowSelectorAppearance.ForeColor = Color.Black;
                mGanttView.GridSettings.RowSelectorHeaderAppearance.ForeColor = Color.Black;
                mGanttView.TimelineSettings.ColumnHeaderAppearance.ForeColor = Color.Black;
            }

            // Column headers, row selectors and timeline headers all take their back colour from
            // the same scheme colour.
            mGanttView.GridSettings.ColumnHeaderAppearance.BackColor = schemeColour[1];
            mGanttView.GridSettings.RowSelectorAppearance.BackColor = schemeColour[2];
            mGanttView.GridSettings.RowSelectorHeaderAppearance.BackColor = schemeColour[2];
            mGanttView.TimelineSettings.ColumnHeaderAppearance.BackColor = schemeColour[3];

            // Cells, headers, row selectors and every timeline tooltip type share one 8.25-point
            // Segoe UI font.
            mGanttView.GridSettings.CellAppearance.FontData.Name = normalFont.Name;
            mGanttView.GridSettings.CellAppearance.FontData.SizeInPoints = normalFont.SizeInPoints;
            mGanttView.GridSettings.ColumnHeaderAppearance.FontData.Name = normalFont.Name;
            mGanttView.GridSettings.ColumnHeaderAppearance.FontData.SizeInPoints = normalFont.SizeInPoints;
            mGanttView.GridSettings.RowSelectorAppearance.FontData.Name = normalFont.Name;
            mGanttView.GridSettings.RowSelectorAppearance.FontData.SizeInPoints = normalFont.SizeInPoints;
            mGanttView.TimelineSettings.ToolTipSettings.Appearance.FontData.Name = normalFont.Name;
            mGanttView.TimelineSettings.ToolTipSettings.Appearance.FontData.SizeInPoints = normalFont.SizeInPoints;
            mGanttView.TimelineSettings.ToolTipSettingsDeadline.Appearance.FontData.Name = normalFont.Name;
            mGanttView.TimelineSettings.ToolTipSettingsDeadline.Appearance.FontData.SizeInPoints = normalFont.SizeInPoints;
            mGanttView.TimelineSettings.ToolTipSettingsMilestone.Appearance.FontData.Name = normalFont.Name;
            mGanttView.TimelineSettings.ToolTipSettingsMilestone.Appearance.FontData.SizeInPoints = normalFont.SizeInPoints;
            mGanttView.TimelineSettings.ToolTipSettingsPercentComplete.Appearance.FontData.Name = normalFont.Name;
            mGanttView.TimelineSettings.ToolTipSettingsPercentComplete.Appearance.FontData.SizeInPoints = normalFont.SizeInPoints;
            mGanttView.TimelineSettings.ToolTipSettingsSummary.Appearance.FontData.Name = normalFont.Name;
            mGanttView.TimelineSettings.ToolTipSettingsSummary.Appearance.FontData.SizeInPoints = normalFont.SizeInPoints;
            mGanttView.TimelineSettings.ToolTipSettingsTaskDependency.Appearance.FontData.Name = normalFont.Name;
            mGanttView.TimelineSettings.ToolTipSettingsTaskDependency.Appearance.FontData.SizeInPoints = normalFont.SizeInPoints;

            mGanttView.TimelineSettings.NonWorkingHourAppearance.BackColor = Color.FromArgb(224, 224, 224);
    
            mGanttView.EndUpdate();
        }

        /// <summary>
        /// Runs UpdateAppearance again once the control is created, on top of the call made in the
        /// constructor.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            UpdateAppearance();
        }

        /// <summary>
        /// Adds an unnamed seven-day task at the end of the root task list. It is assigned to the
        /// project shown in the view and starts on that project's start date. A project must be
        /// loaded, because mGanttView.Project is dereferenced.
        /// </summary>
        private void InsertTaskAtEnd()
        {
            Task task = mCalendarInfo.Tasks.Add(TimeSpan.FromDays(7), "");
            task.Project = mGanttView.Project;
            task.StartDateTime = mGanttView.Project.StartDate;
        }

        /// <summary>
        /// Shows or hides the five tools in ActiveTaskTools. InsertTaskAtEnd is not in that list,
        /// so it stays visible without an active task.
        /// </summary>
        private void ActiveTaskToolVisibility(bool visible)
        {
            foreach(string activeTaskTool in ActiveTaskTools)
            {
                mToolbarsManager.Tools[activeTaskTool].SharedProps.Visible = visible;
            }
        }

        /// <summary>
        /// Walks the control tree depth-first and sets NullDateLabel on every UltraCalendarCombo,
        /// however deeply it is nested in panels or tabs.
        /// </summary>
        private void ChangeNullDateLabel(Control.ControlCollection controls, string value)
        {
            foreach(Control control in controls)
            {
                UltraCalendarCombo combo = control as UltraCalendarCombo;

                if(combo != null)
                {
                    combo.NullDateLabel = value;
                }

                if(control.HasChildren)
                {
                    ChangeNullDateLabel(control.Controls, value);
                }
            }
        }

        /// <summary>
        /// Lets the user pick an XML file and turns it into a new chart on the model. If the file
        /// yields no chart, nothing changes. Otherwise the chart is added to the model, any current
        /// chart is written back and unloaded, the imported chart is loaded directly, and the combo
        /// is refilled with its handler detached so that selecting the new item does not load it a
        /// second time.
        /// </summary>
        private void ImportGanttChart()
        {
            using(OpenFileDialog dialog = new OpenFileDialog())
            {
                // Both filter entries match *.xml. The first is labelled with the shared all-files
                // caption.
                dialog.Filter = StruCadSystemStrings.AllFilesCaption + " (*.xml)|*.xml|Microsoft Project XML files (*.xml)|*.xml";

                // The dialog is owned by the walker's parent form, not by this control.
                if(dialog.ShowDialog(StruWalkerControl.ParentForm) == DialogResult.OK)
                {
                    GanttChartDocument ganttChartDocument = ReadGanttChart(dialog.FileName);

                    if(ganttChartDocument != null)
                    {
                        mSelectedModel.GanttCharts.Add(ganttChartDocument.BaseAttribute, ganttChartDocument);

                        if(mCurrentChart != null)
                        {
                            UnloadChart();
                        }

                        mUpdating = true;

                        mCurrentChart = ganttChartDocument;
                        PopulateChartFromDocument();
                        mGanttView.Refresh();

                        (mToolbarsManager.Tools["AvailableCharts"] as ComboBoxTool).ToolValueChanged -= new ToolEventHandler(AvailableChartsCombo_ToolValueChanged);
                        PopulateAvailableChartsCombo();
                        (mToolbarsManager.Tools["AvailableCharts"] as ComboBoxTool).ToolValueChanged += new ToolEventHandler(AvailableChartsCombo_ToolValueChanged);

                        mUpdating = false;
                    }
                }
            }
        }

        /// <summary>
        /// Reads a project XML file into a new GanttChartDocument, or returns null when the file
        /// does not exist or its Tasks element has no Task children. Malformed XML or an
        /// unparseable StartDate throws out of this method. The project name has any extension
        /// stripped, so "Tower.mpp" becomes "Tower". It is used as both project key and name, as
        /// the project key of each task row, and as the name of the new string attribute that keys
        /// the chart.
        /// </summary>
        private GanttChartDocument ReadGanttChart(string filePath)
        {
            if(File.Exists(filePath))
            {
                DataSet importedChartData = GanttChartDocument.CreateBlankDataSource();

                XElement projectElement = XElement.Load(filePath);

                string nameElementName = ProjectXMLNamespace + "Name";
                string projectName = projectElement.Element(nameElementName) != null ? projectElement.Element(nameElementName).Value : null;
                if(!string.IsNullOrEmpty(projectName))
                {
                    projectName = Path.GetFileNameWithoutExtension(projectName);
                }

                // Today's date is used when the file gives no StartDate.
                DateTime startDate = DateTime.Today;
                string startElementName = ProjectXMLNamespace + "StartDate";
                string startValue = projectElement.Element(startElementName) != null ? projectElement.Element(startElementName).Value : null;
                if(!string.IsNullOrEmpty(startValue))
                {
                    startDate = DateTime.Parse(startValue);
                }

                Guid projectKey = new System.Guid();
                // The values follow the column order of the Projects table: ID, key, name, start
                // time.
                importedChartData.Tables["Projects"].Rows.Add(new object[] { projectKey.ToString(), projectName, projectName, startDate });

                string tasksElementName = ProjectXMLNamespace + "Tasks";
                XElement tasksElement = projectElement.Element(tasksElementName);
                string taskElementName = ProjectXMLNamespace + "Task";
                // Descendants counts Task elements at any depth below Tasks, and a single one is
                // enough to build a chart.
                if(tasksElement != null && tasksElement.Descendants(taskElementName).Count() > 0)
                {
                    ReadTasks(tasksElement, importedChartData, projectName);

                    string calendarsElementName = ProjectXMLNamespace + "Calendars";

                    // Working days are read only when tasks exist. A missing Calendars element
                    // gives an empty map.
                    Dictionary<string, Pair<bool, List<DateTime>>> weekDays = GetWorkingDays(projectElement.Element(calendarsElementName));

                    return new GanttChartDocument(mSelectedModel.AddAttributeDefinition(projectName, typeof(string)), mSelectedModel, importedChartData, new Dictionary<object, List<Entity>>(), weekDays);
                }
            }

            return null;
        }

        /// <summary>
        /// Converts each Task element into a Tasks row with a new Guid key. Tasks are skipped when
        /// their ID is 0 or missing (Convert.ToInt32 returns 0 for null), when they have no name,
        /// or when their Start does not parse. outlineMap records each task's outline number
        /// against its key so that later children can find their parent.
        /// </summary>
        private void ReadTasks(XElement tasksElement, DataSet importedChartData, string projectName)
        {
            Dictionary<string, string> outlineMap = new Dictionary<string, string>();
            string taskElementName = ProjectXMLNamespace + "Task";

            foreach(XElement taskElement in tasksElement.Descendants(taskElementName))
            {
                string idElementName = ProjectXMLNamespace + "ID";
                string idValue = taskElement.Element(idElementName) != null ? taskElement.Element(idElementName).Value : null;
                int id = Convert.ToInt32(idValue);
                if(id != 0)
                {
                    string nameElementName = ProjectXMLNamespace + "Name";
                    string name = taskElement.Element(nameElementName) != null ? taskElement.Element(nameElementName).Value : null;
                    if(!string.IsNullOrEmpty(name))
                    {
                        string taskKey = Guid.NewGuid().ToString();

                        string notesElementName = ProjectXMLNamespace + "Notes";
                        string notes = taskElement.Element(notesElementName) != null ? taskElement.Element(notesElementName).Value : null;

                        string startElementName = ProjectXMLNamespace + "Start";
                        string startValue = taskElement.Element(startElementName) != null ? taskElement.Element(startElementName).Value : null;
                        DateTime start = new DateTime();
                        if(DateTime.TryParse(startValue, out start))
                        {
                            string durationElementName = ProjectXMLNamespace + "Duration";
                            // XmlConvert.ToTimeSpan reads ISO 8601 durations such as PT16H0M0S.
                            // The Duration element must be present, because a null value cannot be
                            // converted.
                            TimeSpan duration = System.Xml.XmlConvert.ToTimeSpan(taskElement.Element(durationElementName) != null ? taskElement.Element(durationElementName).Value : null);
                            string durationFormatElementName = ProjectXMLNamespace + "DurationFormat";
                            string durationFormatValue = taskElement.Element(durationFormatElementName) != null ? taskElement.Element(durationFormatElementName).Value : null;
                            int durationFormat = 0;
                            // When DurationFormat does not parse, TryParse leaves durationFormat
                            // at 0. When it does parse, the else branch below converts working
                            // hours to days.
                            if(!int.TryParse(durationFormatValue, out durationFormat))
                            {
                                if(durationFormat == DefaultDurationFormat && durationFormat == NullDurationFormat)
                                {
                                    duration = TimeSpan.FromDays(duration.TotalHours / HoursInWorkingDay);
                                }
                                else if(durationFormat == WeekDurationFormat)
                                {
                                    int convertedDays = 1;
                                    int i = 0;
                                    convertedDays = 1;
                                    while(i < duration.TotalDays)
                                    {
                                        i += 7;
                                        convertedDays++;
                                    }

                                    duration = TimeSpan.FromDays(convertedDays * 7);
                                }
                            }
                            else
                            {
                                // Each HoursInWorkingDay hours of the duration become one calendar
                                // day. PT16H0M0S is 16 hours, so 16 / 8 = 2 days, and PT40H0M0S
                                // gives 5 days.
                                duration = TimeSpan.FromDays(duration.TotalHours / HoursInWorkingDay);
                            }

                            string outlineNumberElementName = ProjectXMLNamespace + "OutlineNumber";
                            string outlineNumber = taskElement.Element(outlineNumberElementName) != null ? taskElement.Element(outlineNumberElementName).Value : null;

                            string parentTaskKey = null;
                            // A dotted outline number marks a subtask. For "1.2.3" the loop joins
                            // every part but the last into "1.2" and uses that task's key as the
                            // parent. A parent must therefore come before its children in the
                            // file, or the dictionary lookup throws KeyNotFoundException. Numbers
                            // without a dot, such as "3", get a null parent.
                            if(outlineNumber.Contains('.'))
                            {
                                string parentTaskOutlineNumber = null;
                                string[] taskNumberSplit = outlineNumber.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                                for(int i = 0; i < taskNumberSplit.Length - 1; ++i)
                                {
                                    if(i == 0)
                                    {
                                        parentTaskOutlineNumber = taskNumberSplit[i];
                                    }
                                    else
                                    {
                                        parentTaskOutlineNumber += "." + taskNumberSplit[i];
                                    }
                                }

                                parentTaskKey = outlineMap[parentTaskOutlineNumber];
                            }

                            // Add throws when the same outline number appears twice.
                            outlineMap.Add(outlineNumber, taskKey);

                            string percentCompleteElementName = ProjectXMLNamespace + "PercentComplete";
                            string percentValue = taskElement.Element(percentCompleteElementName) != null ? taskElement.Element(percentCompleteElementName).Value : null;
                            int percent = 0;
                            // A missing or non-integer value, for example "50.5", gives 0 percent.
                            if(!int.TryParse(percentValue, out percent))
                            {
                                percent = 0;
                            }

                            string constraintElementName = ProjectXMLNamespace + "ConstraintType";
                            string constraintValue = taskElement.Element(constraintElementName) != null ? taskElement.Element(constraintElementName).Value : null;
                            int constraint = 0;
                            if(!int.TryParse(constraintValue, out constraint))
                            {
                                // A missing constraint type counts as 4, which the map turns into
                                // 6.
                                constraint = DefaultProjectConstraintType;
                            }
                            // Translates the file's constraint code through the pair table: for
                            // example 2 becomes 5 and 4 becomes 6. Codes outside 0–7 have no pair,
                            // so Single throws InvalidOperationException. Code 0 maps to 1, the
                            // ASAP value, which is then replaced by 6, so codes 0 and 4 both end
                            // up as 6.
                            constraint = ProjectInfragisticsConstraintTypeMap.Where(constraint2 => constraint2.First == constraint).Select(constraint2 => constraint2.Second).Single();
                            if(constraint == InfragisticsAsapConstraintType)
                            {
                                constraint = DefaultInfragisticsConstraintType;
                            }

                            Nullable<DateTime> constraintDate = new Nullable<DateTime>();
                            DateTime constraintDateTime;
                            // Only constraint types other than 0 and 1 take a date, read from the
                            // task's Start element. Tasks without one store their start as the
                            // constraint date when the row is added.
                            if(constraint != 0 && constraint != 1)
                            {
                                string constraintDateElementName = ProjectXMLNamespace + "Start";
                                string constraintDateValue = taskElement.Element(constraintDateElementName) != null ? taskElement.Element(constraintDateElementName).Value : null;
                                if(!DateTime.TryParse(constraintDateValue, out constraintDateTime))
                                {
                                    continue;
                                }

                                constraintDate = constraintDateTime;
                            }

                            Nullable<DateTime> deadline = new Nullable<DateTime>();
                            string deadlineElementName = ProjectXMLNamespace + "Deadline";
                            string deadlineValue = taskElement.Element(deadlineElementName) != null ? taskElement.Element(deadlineElementName).Value : null;
                            // constraintDateTime is reused here as scratch output. A missing or
                            // unparseable deadline passes null, which the DataRow stores as
                            // DBNull.
                            if(DateTime.TryParse(deadlineValue, out constraintDateTime))
                            {
                                deadline = constraintDateTime;
                            }

                            string milestoneElementName = ProjectXMLNamespace + "Milestone";
                            // XmlConvert.ToBoolean accepts "true", "false", "1" and "0", and the
                            // Milestone element is expected to be present.
                            bool milestone = System.Xml.XmlConvert.ToBoolean(taskElement.Element(milestoneElementName) != null ? taskElement.Element(milestoneElementName).Value : null);

                            DataRowCollection taskRows = importedChartData.Tables["Tasks"].Rows;
                            // The values follow the Tasks column order: key, project key, name,
                            // notes, start, duration, parent key, percent as float, constraint,
                            // constraint date, deadline, milestone. Any columns after these are
                            // left unset.
                            taskRows.Add(new object[] { taskKey, projectName, name, notes, start, duration, parentTaskKey, (float)percent, constraint, constraintDate.HasValue ? constraintDate.Value : start, deadline.HasValue ? (object)deadline.Value : null, milestone });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a map from day name to a working flag and a flat list of working-period times.
        /// Only the calendar named "Standard" is read, and a missing Standard calendar or WeekDays
        /// element gives an empty map. DayType 1 to 7 indexes ProjectInfragisticsDayMap, so 1
        /// becomes "Sunday" and 7 "Saturday". DayType 0, or a missing value, is skipped.
        /// </summary>
        private Dictionary<string, Pair<bool, List<DateTime>>> GetWorkingDays(XElement calendarsElement)
        {
            string nameElementName = ProjectXMLNamespace + "Name";
            string calendarElementName = ProjectXMLNamespace + "Calendar";
            Dictionary<string, Pair<bool, List<DateTime>>> dayMap = new Dictionary<string, Pair<bool, List<DateTime>>>();

            if(calendarsElement != null && calendarsElement.Descendants(calendarElementName).Count() > 0)
            {
                // Every Calendar element needs a Name child, since its Value is read unchecked.
                // SingleOrDefault throws when two calendars are named "Standard".
                XElement standardCalendar = calendarsElement.Descendants(calendarElementName).Where(calendar => calendar.Element(nameElementName).Value == "Standard").SingleOrDefault();
                if(standardCalendar != null)
                {
                    string weekDaysElementName = ProjectXMLNamespace + "WeekDays";
                    string weekDayElementName = ProjectXMLNamespace + "WeekDay";
                    XElement weekDaysElement = standardCalendar.Element(weekDaysElementName);
                    if(weekDaysElement != null && weekDaysElement.Descendants(weekDayElementName).Count() > 0)
                    {
                        foreach(XElement weekdayElement in weekDaysElement.Descendants(weekDayElementName))
                        {
                            string dayTypeElementName = ProjectXMLNamespace + "DayType";
                            string dayType = weekdayElement.Element(dayTypeElementName) != null ? weekdayElement.Element(dayTypeElementName).Value : null;
                            int day = Convert.ToInt32(dayType);
                            if(day != 0)
                            {
                                string dayWorkingElementName = ProjectXMLNamespace + "DayWorking";
                                bool dayWorking = System.Xml.XmlConvert.ToBoolean(weekdayElement.Element(dayWorkingElementName) != null ? weekdayElement.Element(dayWorkingElementName).Value : null);
                                List<DateTime> times = new List<DateTime>();

                                // Times are stored as consecutive pairs: a day with 08:00–12:00
                                // and 13:00–17:00 gives [08:00, 12:00, 13:00, 17:00]. A period is
                                // kept only when both of its times parse. Non-working days get an
                                // empty list.
                                if(dayWorking)
                                {
                                    string workingTimesElementName = ProjectXMLNamespace + "WorkingTimes";
                                    string workingTimeElementName = ProjectXMLNamespace + "WorkingTime";
                                    string fromTimeElementName = ProjectXMLNamespace + "FromTime";
                                    string toTimeElementName = ProjectXMLNamespace + "ToTime";
                                    XElement workingTimes = weekdayElement.Element(workingTimesElementName);
                                    if(workingTimes != null && workingTimes.Descendants(workingTimeElementName).Count() > 0)
                                    {
                                        foreach(XElement workingTime in workingTimes.Descendants(workingTimeElementName))
                                        {
                                            string fromTimeValue = workingTime.Element(fromTimeElementName) != null ? workingTime.Element(fromTimeElementName).Value : null;
                                            DateTime fromTime = new DateTime();
                                            if(DateTime.TryParse(fromTimeValue, out fromTime))
                                            {
                                                string toTimeValue = workingTime.Element(toTimeElementName) != null ? workingTime.Element(toTimeElementName).Value : null;
                                                DateTime toTime = new DateTime();
                                                if(DateTime.TryParse(toTimeValue, out toTime))
                                                {
                                                    times.Add(fromTime);
                                                    times.Add(toTime);
                                                }
                                            }
                                        }
                                    }
                                }

                                // Add throws when the Standard calendar repeats a DayType.
                                dayMap.Add(ProjectInfragisticsDayMap[day], new Pair<bool, List<DateTime>>(dayWorking, times));
                            }
                        }
                    }
                }
            }

            return dayMap;
        }

        /// <summary>
        /// Handles every toolbar command, dispatched on the tool key. Whichever key is clicked,
        /// StruWalkerControl.ChangesMade is set at the end, including for commands that only view,
        /// such as ChartSummary or Print_Preview.
        /// </summary>
        private void ToolbarsManager_ToolClick(object sender, ToolClickEventArgs e)
        {
            string toolKey = e.Tool.Key;
            switch(toolKey)
            {
                case "NewChart":
                    // The summary form in creation mode asks for the attribute and metadata. Any
                    // result other than Cancel goes ahead.
                    if(mSelectedModel != null)
                    {
                        using(GanttChartSummaryForm createGanttChartForm = new GanttChartSummaryForm(mSelectedModel))
                        {
                            mChildFormOpen = true;

                            if(createGanttChartForm.ShowDialog(this) != DialogResult.Cancel)
                            {
                                // The old chart is written back before mCurrentChart is replaced,
                                // so its edits reach its own document.
                                UnloadChart();

                                mCurrentChart = new GanttChartDocument(createGanttChartForm.SelectedAttribute, mSelectedModel, createGanttChartForm.CreatedBy, createGanttChartForm.Description, createGanttChartForm.Notes, DateTime.Today);

                                // Any chart already stored under the chosen attribute is replaced
                                // by the new one.
                                if(mSelectedModel.GanttCharts.ContainsKey(createGanttChartForm.SelectedAttribute))
                                {
                                    mSelectedModel.GanttCharts.Remove(createGanttChartForm.SelectedAttribute);
                                }

                                mSelectedModel.GanttCharts.Add(createGanttChartForm.SelectedAttribute, mCurrentChart);

                                // CreateBasicChart must fill GanttSource before
                                // PopulateChartFromDocument copies it into the view.
                                mCurrentChart.CreateBasicChart();
                                PopulateChartFromDocument();
                                mGanttView.Refresh();
                                (mToolbarsManager.Tools["AvailableCharts"] as ComboBoxTool).ToolValueChanged -= new ToolEventHandler(AvailableChartsCombo_ToolValueChanged);
                                PopulateAvailableChartsCombo();
                                (mToolbarsManager.Tools["AvailableCharts"] as ComboBoxTool).ToolValueChanged += new ToolEventHandler(AvailableChartsCombo_ToolValueChanged);
                            }

                            mChildFormOpen = false;
                        }
                    }

                    break;

                case "ImportChart":
                    ImportGanttChart();

                    break;

                case "ChartSummary":
                    if(mCurrentChart != null)
                    {
                        mChildFormOpen = true;

                        // The summary form is given the current document, so it shows that chart's
                        // details.
                        using(GanttChartSummaryForm chartSummaryForm = new GanttChartSummaryForm(mCurrentChart))
                        {
                            chartSummaryForm.ShowDialog(this);
                        }

                        mChildFormOpen = false;
                    }

                    break;

                case "DeleteChart":
                    if(mSelectedModel != null && mCurrentChart != null)
                    {
                        mChildFormOpen = true;

                        // mChildFormOpen is already false again once the prompt closes, before the
                        // deletion itself runs.
                        DialogResult response = MessageBox.Show(StruCadSystemStrings.DeleteGanttChartPromptCaption, StruCadSystemStrings.DeleteGanttChartCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        mChildFormOpen = false;

                        if(response == DialogResult.Yes)
                        {
                            // The attribute key is saved first, because UnloadChart sets
                            // mCurrentChart to null. UnloadChart also writes the data back before
                            // the dictionary entry is removed.
                            AttributeDefinition chartToDelete = mCurrentChart.BaseAttribute;

                            UnloadChart();
                            mSelectedModel.GanttCharts.Remove(chartToDelete);

                            // ResetChart refills the combo. Since no chart is current, nothing is
                            // selected and the chart tools are disabled.
                            ResetChart();
                        }
                    }

                    break;

                case "DisplayTaskInformation":
                    mChildFormOpen = true;

                    if(mCurrentChart != null)
                    {
                        // mGanttView.ActiveTask is passed as it is, even when no task is active.
                        mGanttView.DisplayTaskDialog(mGanttView.ActiveTask, ParentForm);
                    }

                    mChildFormOpen = false;

                    break;

                case "InsertTaskBeforeActiveRow":
                    // Inserts a seven-day unnamed task at the active task's index, which pushes
                    // the active task down one place. If the active task sits at index 2, the new
                    // task takes index 2 and the active task moves to 3. Only root-level inserts
                    // get the view's project assigned here. With no active task, the new task goes
                    // to the end.
                    if(mGanttView.ActiveTask != null)
                    {
                        int index = -1;
                        if(mGanttView.ActiveTask.Parent != null)
                        {
                            index = mGanttView.ActiveTask.Parent.Tasks.IndexOf(mGanttView.ActiveTask);
                            mGanttView.ActiveTask.Parent.Tasks.Insert(index, mGanttView.ActiveTask.StartDateTime, TimeSpan.FromDays(7), "");
                        }
                        else
                        {
                            index = mCalendarInfo.Tasks.IndexOf(mGanttView.ActiveTask);
                            Task insertedParent = mCalendarInfo.Tasks.Insert(index, mGanttView.ActiveTask.StartDateTime, TimeSpan.FromDays(7), "");
                            insertedParent.Project = mGanttView.Project;
                        }
                    }
                    else
                    {
                        InsertTaskAtEnd();
                    }

                    break;

                case "InsertTaskAfterActiveRow":
                    if(mGanttView.ActiveTask != null)
                    {
                        int index = -1;
                        if(mGanttView.ActiveTask.Parent != null)
                        {
                            // Inserting at index + 1 places the new task right after the active
                            // one. When the active task is last at index n − 1, the new task goes
                            // to n, the end of the list.
                            index = mGanttView.ActiveTask.Parent.Tasks.IndexOf(mGanttView.ActiveTask) + 1;
                            mGanttView.ActiveTask.Parent.Tasks.Insert(index, mGanttView.ActiveTask.StartDateTime, TimeSpan.FromDays(7), "");
                        }
                        else
                        {
                            index = mCalendarInfo.Tasks.IndexOf(mGanttView.ActiveTask) + 1;
                            Task insertedParent = mCalendarInfo.Tasks.Insert(index, mGanttView.ActiveTask.StartDateTime, TimeSpan.FromDays(7), "");
                            insertedParent.Project = mGanttView.Project;
                        }
                    }
                    else
                    {
                        InsertTaskAtEnd();
                    }

                    break;

                case "InsertTaskAtEnd":
                    InsertTaskAtEnd();

                    break;

                case "DayForwards":
                    // Each shift tool moves only the start date of the active task. The duration
                    // is unchanged, so the end date moves by the same amount.
                    if(mGanttView.ActiveTask != null)
                    {
                        mGanttView.ActiveTask.StartDateTime = mGanttView.ActiveTask.StartDateTime.AddDays(1);
                    }

                    break;

                case "WeekForwards":
                    if(mGanttView.ActiveTask != null)
                    {
                        mGanttView.ActiveTask.StartDateTime = mGanttView.ActiveTask.StartDateTime.AddDays(7);
                    }

                    break;

                case "MonthForwards":
                    if(mGanttView.ActiveTask != null)
                    {
                        // A "month" here is a fixed 28 days, not a calendar month.
                        mGanttView.ActiveTask.StartDateTime = mGanttView.ActiveTask.StartDateTime.AddDays(28);
                    }

                    break;

                case "DayBackwards":
                    if(mGanttView.ActiveTask != null)
                    {
                        mGanttView.ActiveTask.StartDateTime = mGanttView.ActiveTask.StartDateTime.Subtract(TimeSpan.FromDays(1));
                    }

                    break;

                case "WeekBackwards":
                    if(mGanttView.ActiveTask != null)
                    {
                        mGanttView.ActiveTask.StartDateTime = mGanttView.ActiveTask.StartDateTime.Subtract(TimeSpan.FromDays(7));
                    }

                    break;

                case "MonthBackwards":
                    if(mGanttView.ActiveTask != null)
                    {
                        mGanttView.ActiveTask.StartDateTime = mGanttView.ActiveTask.StartDateTime.Subtract(TimeSpan.FromDays(28));
                    }

                    break;

                case "DisplayWorkingDays":
                    if(mCurrentChart != null)
                    {
                        mChildFormOpen = true;

                        using(WorkingDaysForm workingDaysForm = new WorkingDaysForm(mCurrentChart.WeekDays))
                        {
                            // Week days are changed only when the dialog returns OK. They are then
                            // applied to the calendar at once through UpdateWorkingDays.
                            if(workingDaysForm.ShowDialog(this) == DialogResult.OK)
                            {
                                mCurrentChart.WeekDays = workingDaysForm.DaysOfTheWeek;
                                UpdateWorkingDays();
                            }
                        }

                        mChildFormOpen = false;
                    }

                    break;

                case "PlaySequence":
                    if(mCurrentChart != null)
                    {
                        // Checked already holds the state the click has just set: true starts
                        // playback and false stops it.
                        if((e.Tool as StateButtonTool).Checked)
                        {
                            // When the walker's animator is the erection sequence animator, the
                            // parent form's attribute sequence animation is stopped before the
                            // Gantt sequence starts.
                            if(StruWalkerControl.SequenceAnimator is ErectionSequenceAnimator)
                            {
                                IStruWalkerFormInterface parentForm = ParentForm as IStruWalkerFormInterface;
                                if(parentForm != null)
                                {
                                    parentForm.StopAttributeSequenceAnimation();
                                }
                            }

                            mGanttView.ActiveTask = null;

                            // The sequence is built from the current chart and mCalendarInfo. The
                            // speed from mSpeedTrackbar is applied before the animation starts.
                            StruWalkerControl.GenerateErectionSequenceFromGanttChart(mCurrentChart, mCalendarInfo);
                            SetAnimationSpeed(mSpeedTrackbar);
                            StruWalkerControl.StartErectionSequenceAnimation();

                            mToolbarsManager.Tools["PauseSequence"].SharedProps.Enabled = true;
                        }
                        else
                        {
                            (mToolbarsManager.Tools["PauseSequence"] as StateButtonTool).Checked = false;

                            mToolbarsManager.Tools["PauseSequence"].SharedProps.Enabled = false;

                            StruWalkerControl.StopErectionSequenceAnimation();
                        }
                    }

                    break;

                case "PauseSequence":
                    // Checking Pause while Play is checked pauses the animation. Unchecking Pause
                    // while Play is checked resumes it through StartErectionSequenceAnimation.
                    // When Play is unchecked, clicking Pause does nothing.
                    if((e.Tool as StateButtonTool).Checked && (mToolbarsManager.Tools["PlaySequence"] as StateButtonTool).Checked)
                    {
                        StruWalkerControl.PauseErectionSequenceAnimation();
                    }
                    else if((mToolbarsManager.Tools["PlaySequence"] as StateButtonTool).Checked)
                    {
                        StruWalkerControl.StartErectionSequenceAnimation();
                    }

                    break;

                case "Print_Preview":
                    {
                        // A print document is created here only when mGridPrintDocument is null,
                        // so the designer-created instance is normally reused and its settings are
                        // overwritten on every preview.
                        if(mGridPrintDocument == null)
                        {
                            mGridPrintDocument = new UltraGanttViewPrintDocument(components);
                        }

                        mGridPrintDocument.GanttView = mGanttView;
                        mGridPrintDocument.AutoSizeGrid = AutoSizeGrid.Both;
                        mGridPrintDocument.PrintColorStyle = ColorRenderMode.BlackAndWhite;
                        mGridPrintDocument.Header.TextCenter = "BIMReview";
                        // The page header shows the selected model's name on the left and today's
                        // short date on the right.
                        mGridPrintDocument.Header.TextLeft = GetSelectedModel().Name;
                        mGridPrintDocument.Header.TextRight = DateTime.Now.ToShortDateString();
                        mGridPrintDocument.LegendSettings.DetailsAreaSettings.TextLeft = "Page [Page #] Of [Total Pages]";

                        BaseRibbonForm mainForm = ParentForm as BaseRibbonForm;
                        if(mainForm != null)
                        {
                            IShellInterface shellForm = mainForm.ShellForm as IShellInterface;
                            if(shellForm != null)
                            {
                                // Any failure from the preview interface is caught and reported as
                                // a possible missing printer. The preview is shown only when the
                                // parent form is a BaseRibbonForm whose ShellForm implements
                                // IShellInterface.
                                try
                                {
                                    shellForm.GetApplicationInterface<IPrintPreviewInterface>().ShowPrintPreview(mGridPrintDocument);
                                }
                                catch
                                {
                                    MessageBox.Show("Print Preview Failed, Please Check A Printer Is Installed On This Machine", "Print Preview!", MessageBoxButtons.OK);
                                    shellForm = null;
                                    mainForm = null;
                                }
                            }
                        }
                    }

                    break;
                case "addselecteditems":
                    // Counts the selected entities for which AddEntityToTask returned true, and
                    // reports that count or a failure message. An active task is required; without
                    // one only a message is shown.
                    int nocountloaded = 0;

                    if(mGanttView.ActiveTask != null)
                    {
                        foreach(Entity entity in StruWalkerControl.GetSelectedEntities())
                        {
                            if(mCurrentChart.AddEntityToTask(mGanttView.ActiveTask, entity))
                                nocountloaded++;
                        }

                        if(nocountloaded == 0)
                        {
                            MessageBox.Show("Please select some new items to add to the task", "Failed", MessageBoxButtons.OK);
                        }
                        else
                        {
                            MessageBox.Show(nocountloaded.ToString() + " items added to the task selection");
                        }
                    }
                    else
                    {
                        MessageBox.Show("Please select a task before trying to add items", "Failed", MessageBoxButtons.OK);
                    }

                    break;

                case "FullScreen":
                    if(!FullScreen)
                    {
                        (StruWalkerControl.ParentForm as MainStruWalkerForm).UndockToolPanel(DockedLocation.DockedBottom, "GanttChart");
                        SetFullScreen(true);
                    }
                    else
                    {
                        SetFullScreen(false);
                    }
                    break;
            }

            StruWalkerControl.ChangesMade = true;
        }

        /// <summary>
        /// Switching on creates a sizable top-level window at the top-level control's location and
        /// sized 640×480. It remembers the current parent and moves this control into the window
        /// with Dock set to Fill, with layout suspended during the move. Switching off restores
        /// parent and docking first, then closes and disposes the window. Close raises FormClosing,
        /// which calls FullScreenFormClosing again with the same stored parent.
        /// </summary>
        private void SetFullScreen(bool fullScreen)
        {
            if(fullScreen)
            {
                mFullScreenForm = new Form();
                mFullScreenForm.FormClosing += new FormClosingEventHandler(FullScreenForm_FormClosing);
                mFullScreenForm.ShowInTaskbar = true;
                mFullScreenForm.Text = "Gantt Chart";
                mFullScreenForm.Icon = StruCadImages.BIMREVIEW;

                Point point = TopLevelControl.Location;
                Size size = new Size(640, 480);

                mFullScreenForm.FormBorderStyle = FormBorderStyle.Sizable;

                mPreviousParent = Parent;

                SuspendLayout();

                // Dock is cleared before the parent changes and set to Fill only after the control
                // sits inside the new form.
                this.Dock = DockStyle.None;

                this.Parent = mFullScreenForm;
                this.Dock = DockStyle.Fill;

                mFullScreenForm.Show();
                mFullScreenForm.Location = point;
                mFullScreenForm.Size = size;

                ResumeLayout();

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
        /// Closing the window with its own close box also returns the control to the docked panel.
        /// </summary>
        private void FullScreenForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            FullScreenFormClosing();
        }

        /// <summary>
        /// Unchecks the FullScreen tool, puts the control back into its previous parent docked at
        /// the bottom, and registers it again as the GanttChart tool panel.
        /// StruWalkerControl.ParentForm must be a MainStruWalkerForm, because the cast result is
        /// used directly.
        /// </summary>
        private void FullScreenFormClosing()
        {
            (mToolbarsManager.Tools["FullScreen"] as StateButtonTool).Checked = false;

            this.Parent = mPreviousParent;
            this.Dock = DockStyle.Bottom;

            (StruWalkerControl.ParentForm as MainStruWalkerForm).DockToolPanel(this, DockedLocation.DockedBottom, "GanttChart", StruCadSystemStrings.GanttChartCaption);

            FullScreen = false;
        }

        /// <summary>
        /// Loads the chart the user picked. A running Gantt animation is stopped first, Pause is
        /// disabled, and the previous chart is written back and unloaded before the new document is
        /// bound. Tools are then enabled according to whether an item is selected, even when the
        /// value is null.
        /// </summary>
        private void AvailableChartsCombo_ToolValueChanged(object sender, ToolEventArgs e)
        {
            ComboBoxTool availableCharts = mToolbarsManager.Tools["AvailableCharts"] as ComboBoxTool;

            if(availableCharts.Value != null)
            {
                // Stops the animation only when the animator is enabled and Play is checked at the
                // same time.
                if(StruWalkerControl.SequenceAnimator.Enabled && (mToolbarsManager.Tools["PlaySequence"] as StateButtonTool).Checked)
                {
                    (mToolbarsManager.Tools["PlaySequence"] as StateButtonTool).Checked = false;

                    StruWalkerControl.StopErectionSequenceAnimation();
                }

                mToolbarsManager.Tools["PauseSequence"].SharedProps.Enabled = false;

                UnloadChart();

                mUpdating = true;

                mCurrentChart = (GanttChartDocument)availableCharts.Value;
                PopulateChartFromDocument();
                mGanttView.Refresh();

                mUpdating = false;
            }

            EnableTools(availableCharts.SelectedIndex > -1);
        }

        /// <summary>
        /// Each added task causes a snapshot of the bound DataSet into the document, the same
        /// write-back that CalendarInfo_CalendarInfoChanged does for property changes.
        /// </summary>
        private void GanttView_TaskAdded(object sender, TaskAddedEventArgs e)
        {
            if(mCurrentChart != null)
            {
                mCurrentChart.GanttSource = mGanttDataSet.Copy();
                StruWalkerControl.ChangesMade = true;
            }
        }

        /// <summary>
        /// Clears the 3D entity selection and every bar highlight before a different task becomes
        /// active, so only the new task's entities and bar remain marked.
        /// </summary>
        private void GanttView_ActiveTaskChanging(object sender, ActiveTaskChangingEventArgs e)
        {
            mSelectedModel.ParentDocument.DeselectAllEntities();
            ResetTimelineBarAppearance(mCalendarInfo.Tasks);
        }

        /// <summary>
        /// Highlights the new active task's bar with an orange to orange-red gradient and selects
        /// the model entities linked to its Id. The camera is framed on their bounding box only
        /// when that box is defined, so a task with no linked entities leaves the view where it is.
        /// The walker is then repainted and the active-task tools are shown.
        /// </summary>
        private void GanttView_ActiveTaskChanged(object sender, ActiveTaskChangedEventArgs e)
        {
            if(e.ActiveTask != null)
            {
                e.ActiveTask.TimelineSettings.BarSettings.BarAppearance.BackColor = Color.Orange;
                e.ActiveTask.TimelineSettings.BarSettings.BarAppearance.BackColor2 = Color.OrangeRed;

                mCurrentChart.SelectTaskEntities(e.ActiveTask.Id);

                Box selectedItemsBoundingBox = StruWalkerControl.GetSelectedBoundingBox();
                if(selectedItemsBoundingBox.IsDefined)
                {
                    StruWalkerControl.View3DControl.Camera.FitBox(selectedItemsBoundingBox, StruWalkerControl.AnimateViews);
                }

                StruWalkerControl.Invalidate(true);

                ActiveTaskToolVisibility(true);
            }
            else
            {
                ActiveTaskToolVisibility(false);
            }
        }

        /// <summary>
        /// Each delete also snapshots the bound DataSet into the document and marks the walker as
        /// changed.
        /// </summary>
        private void GanttView_TaskDeleting(object sender, TaskDeletingEventArgs e)
        {
            if(mCurrentChart != null)
            {
                mCurrentChart.GanttSource = mGanttDataSet.Copy();
                StruWalkerControl.ChangesMade = true;
            }
        }

        private void GanttView_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Copies the 0–100 track bar value to the active task as a float percentage, so position
        /// 40 becomes 40.0. Setting the track bar in TrackbarPopup_BeforeToolDropdown also raises
        /// this event and writes the same value back.
        /// </summary>
        private void PercentTrackBar_ValueChanged(object sender, EventArgs e)
        {
            if(mGanttView.ActiveTask != null)
            {
                UltraTrackBar trackBar = sender as UltraTrackBar;
                mGanttView.ActiveTask.PercentComplete = Convert.ToSingle(trackBar.Value);
            }
        }

        private void TrackbarPopup_BeforeToolDropdown(object sender, BeforeToolDropdownEventArgs e)
        {
            if(mGanttView.ActiveTask != null)
            {
                PopupControlContainerTool popupControlContainerTool = e.Tool as PopupControlContainerTool;
                if(popupControlContainerTool != null)
                {
                    UltraTrackBar trackBar = popupControlContainerTool.Control as UltraTrackBar;
                    if(trackBar != null)
                    {
                        // Convert.ToInt32 rounds to the nearest integer, with halves going to the
                        // even number: 62.5 becomes 62 and 63.5 becomes 64.
                        trackBar.Value = Convert.ToInt32(mGanttView.ActiveTask.PercentComplete);
                    }
                }
            }
        }

        private void GanttView_MouseEnterElement(object sender, UIElementEventArgs e)
        {
            if(e.Element is Infragistics.Win.UltraWinGanttView.UIElements.TimelineAreaUIElement)
            {
                mOverTimeline = true;
            }
        }

        /// <summary>
        /// Clicking empty timeline space, with no task bar and no row under the pointer, clears the
        /// bar highlight, the active field and the active task. It also hides the active-task
        /// tools, deselects all entities and repaints the 3D view. A click on a row's empty part
        /// keeps the task active, because rowElement is not null.
        /// </summary>
        private void GanttView_MouseClick(object sender, MouseEventArgs e)
        {
            if(mOverTimeline)
            {
                Infragistics.Win.UltraWinGanttView.UIElements.TaskUIElement taskElement = null;
                RowUIElement rowElement = null;

                mGanttView.TaskFromPoint(e.Location, out taskElement, out rowElement);

                if(taskElement == null && rowElement == null && mGanttView.ActiveTask != null)
                {
                    mGanttView.ActiveTask.TimelineSettings.BarSettings.BarAppearance.ResetBackColor();
                    mGanttView.ActiveTask.TimelineSettings.BarSettings.BarAppearance.ResetBackColor2();
                    mGanttView.ActiveField = null;
                    mGanttView.ActiveTask = null;
                    ActiveTaskToolVisibility(false);
                    mSelectedModel.ParentDocument.DeselectAllEntities();
                    StruWalkerControl.View3DControl.Invalidate();
                }
            }
        }

        private void GanttView_MouseLeaveElement(object sender, UIElementEventArgs e)
        {
            if(e.Element is Infragistics.Win.UltraWinGanttView.UIElements.TimelineAreaUIElement)
            {
                mOverTimeline = false;
            }
        }
        /// <summary>
        /// Scrolls the grid to the reported task and the timeline to its end date, so the bar stays
        /// visible while the sequence advances.
        /// </summary>
        private void StruWalkerControl_TaskUpdated(object sender, TaskEventArgs e)
        {
            if(e.Task != null)
            {
                mGanttView.EnsureTaskInView(e.Task, false);
                mGanttView.EnsureDateTimeVisible(e.Task.EndDateTime, false);
            }
        }

        private void SpeedTrackbar_ValueChanged(object sender, EventArgs e)
        {
            UltraTrackBar trackbar = (UltraTrackBar)sender;
            SetAnimationSpeed(trackbar);
        }

        /// <summary>
        /// Writes the DataSet back only when the change that started the notification is a task
        /// property and a chart is loaded. Project-level and other changes do not cause a snapshot.
        /// </summary>
        private void CalendarInfo_CalendarInfoChanged(object sender, CalendarInfoChangedEventArgs e)
        {
            PropChangeInfo propChangeInfo = e.PropChangeInfo.FindTrigger(null);
            if(propChangeInfo != null && propChangeInfo.PropId is TaskPropertyIds && mCurrentChart != null)
            {
                mCurrentChart.GanttSource = mGanttDataSet.Copy();
                StruWalkerControl.ChangesMade = true;
            }
        }

        /// <summary>
        /// Gives the built-in task dialog this control's back colour, a fixed border, the Gantt
        /// icon and a taskbar entry. It then sets the null-date caption on every calendar combo
        /// inside the dialog.
        /// </summary>
        private void GanttView_TaskDialogDisplaying(object sender, TaskDialogDisplayingEventArgs e)
        {
            e.Dialog.ShowIcon = true;
            e.Dialog.ShowInTaskbar = true;
            e.Dialog.Icon = StruCadImages.GANTTCHART;
        
            e.Dialog.BackColor = this.BackColor;
            e.Dialog.FormBorderStyle = FormBorderStyle.FixedSingle;

            //Fix Calendar Display to show correct Null Date
            ChangeNullDateLabel(e.Dialog.Controls, StruCadSystemStrings.NullLabelCaption);
        }


        /// <summary>
        /// Raised by the static color-table event and rebuilds all scheme-dependent colours and
        /// fonts of the view.
        /// </summary>
        private void Office2007ColorTable_ColorSchemeChanged(object sender, EventArgs e)
        {
            UpdateAppearance();
        }
    }
}
