// Stand-in for Infragistics Infragistics.Win.UltraWinGanttView: a Gantt view painted with GDI+ (a task grid beside a timeline of bars), its task dialog and its print document.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.Printing;
using Infragistics.Win.UltraWinGanttView.UIElements;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinSchedule;

namespace Infragistics.Win.UltraWinGanttView.UIElements
{
	/// <summary>The timeline part of the view.</summary>
	public class TimelineAreaUIElement : UIElement
	{
		/// <summary>
		/// The Gantt view draws everything itself in PaintGantt, which is used both by OnPaint and
		/// by the print document. Rows flattens the calendar's tasks depth first, parents before
		/// children, keeping those of Project. DateRange starts a day before the earliest task and
		/// ends two days after the latest, and the span is always at least 14 days. Each paint
		/// recomputes the scroll bars and rebuilds the root element's bar elements, so
		/// TaskFromPoint hit-tests against the last paint. BeginUpdate and EndUpdate keep a
		/// counter, and painting is skipped while it is above zero. The task dialog writes its
		/// fields back only on OK and reads predecessors as 1-based row numbers. The print document
		/// resets nextRow in OnBeginPrint. Each page then paints from nextRow and advances it by
		/// the rows drawn, and pages keep coming until every row is printed.
		/// </summary>
		public TimelineAreaUIElement(UIElement parent, Rectangle rect) : base(parent, null, rect)
		{
		}
	}

	/// <summary>A task's bar in the timeline; its context is the task.</summary>
	public class TaskUIElement : UIElement
	{
		public TaskUIElement(UIElement parent, Task task, Rectangle rect) : base(parent, task, rect)
		{
		}
	}
}

namespace Infragistics.Win.UltraWinGanttView
{
	public enum AutoDisplayDefaultContextMenu { None, Timeline }
	public enum AutoDisplayTaskDialog { None, Grid }
	public enum GanttViewHorizontalResizeMode { Default, AutoSize }
	public enum AutoSizeGrid { None, Both }

	public delegate void TaskDialogDisplayingHandler(object sender, TaskDialogDisplayingEventArgs e);
	public delegate void TaskDeletingHandler(object sender, TaskDeletingEventArgs e);
	public delegate void TaskAddedHandler(object sender, TaskAddedEventArgs e);
	public delegate void ActiveTaskChangingHandler(object sender, ActiveTaskChangingEventArgs e);
	public delegate void ActiveTaskChangedHandler(object sender, ActiveTaskChangedEventArgs e);

	public class TaskDialogDisplayingEventArgs : EventArgs
	{
		public TaskDialogDisplayingEventArgs(Form dialog, Task task)
		{
			Dialog = dialog;
			Task = task;
		}

		public Form Dialog { get; private set; }
		public Task Task { get; private set; }
	}

	public class TaskDeletingEventArgs : CancelEventArgs
	{
		public TaskDeletingEventArgs(Task task)
		{
			Task = task;
		}

		public Task Task { get; private set; }
	}

	public class TaskAddedEventArgs : EventArgs
	{
		public TaskAddedEventArgs(Task task)
		{
			Task = task;
		}

		public Task Task { get; private set; }
	}

	public class ActiveTaskChangingEventArgs : CancelEventArgs
	{
		public ActiveTaskChangingEventArgs(Task newActiveTask)
		{
			NewActiveTask = newActiveTask;
		}

		public Task NewActiveTask { get; private set; }
	}

	public class ActiveTaskChangedEventArgs : EventArgs
	{
		public ActiveTaskChangedEventArgs(Task activeTask)
		{
			ActiveTask = activeTask;
		}

		public Task ActiveTask { get; private set; }
	}

	public class GanttColumnSettings
	{
		public int VisiblePosition { get; set; }
	}

	/// <summary>Settings of the grid columns, by column key.</summary>
	public class GanttColumnSettingsCollection
	{
		readonly Dictionary<string, GanttColumnSettings> settings = new Dictionary<string, GanttColumnSettings>();

		public GanttColumnSettings GetValue(string key)
		{
			GanttColumnSettings value;
			if (!settings.TryGetValue(key, out value))
			{
				value = new GanttColumnSettings { VisiblePosition = Array.IndexOf(UltraGanttView.ColumnKeys, key) };
				settings.Add(key, value);
			}
			return value;
		}
	}

	public class GanttGridSettings
	{
		public GanttColumnSettingsCollection ColumnSettings { get; } = new GanttColumnSettingsCollection();
		public Appearance CellAppearance { get; private set; } = new Appearance();
		public Appearance ColumnHeaderAppearance { get; private set; } = new Appearance();
		public Appearance RowSelectorAppearance { get; private set; } = new Appearance();
		public Appearance RowSelectorHeaderAppearance { get; private set; } = new Appearance();

		public void ResetCellAppearance() { CellAppearance = new Appearance(); }
		public void ResetColumnHeaderAppearance() { ColumnHeaderAppearance = new Appearance(); }
		public void ResetRowSelectorAppearance() { RowSelectorAppearance = new Appearance(); }
		public void ResetRowSelectorHeaderAppearance() { RowSelectorHeaderAppearance = new Appearance(); }
	}

	public class GanttToolTipSettings
	{
		public Appearance Appearance { get; } = new Appearance();
	}

	public class GanttTimelineSettings
	{
		public Appearance ColumnHeaderAppearance { get; private set; } = new Appearance();
		public Appearance NonWorkingHourAppearance { get; private set; } = new Appearance();
		public GanttToolTipSettings ToolTipSettings { get; } = new GanttToolTipSettings();
		public GanttToolTipSettings ToolTipSettingsDeadline { get; } = new GanttToolTipSettings();
		public GanttToolTipSettings ToolTipSettingsMilestone { get; } = new GanttToolTipSettings();
		public GanttToolTipSettings ToolTipSettingsPercentComplete { get; } = new GanttToolTipSettings();
		public GanttToolTipSettings ToolTipSettingsSummary { get; } = new GanttToolTipSettings();
		public GanttToolTipSettings ToolTipSettingsTaskDependency { get; } = new GanttToolTipSettings();

		public void ResetColumnHeaderAppearance() { ColumnHeaderAppearance = new Appearance(); }
		public void ResetNonWorkingHourAppearance() { NonWorkingHourAppearance = new Appearance(); }
	}

	public class GanttTaskSettings
	{
		public DefaultableBoolean AllowAddNew { get; set; }
	}

	/// <summary>
	/// The Gantt view: the tasks of the view's project, one row each (children indented under
	/// their summary), with their fields on the left and their bars on a day timeline on the
	/// right. Click a row to make its task active, double-click it for the task dialog, Delete
	/// removes the active task, Insert adds one (when AllowAddNew is True). Drag the line between
	/// grid and timeline to resize the grid.
	/// </summary>
	public class UltraGanttView : Control, ISupportInitialize
	{
		internal static readonly string[] ColumnKeys = { "Name", "Duration", "StartDateTime", "EndDateTime", "Dependencies", "Resources", "Constraint", "ConstraintDateTime", "Deadline", "Milestone", "Notes", "PercentComplete", "RowNumber" };
		static readonly string[] ColumnCaptions = { "Task Name", "Duration", "Start", "Finish", "Predecessors", "Resources", "Constraint", "Constraint Date", "Deadline", "Milestone", "Notes", "% Complete", "#" };
		// Columns this calendar has no data for are left out of the grid.
		static readonly string[] UnshownColumns = { "Resources", "Constraint", "ConstraintDateTime" };
		const float DayWidth = 22f;

		readonly HScrollBar horizontalScroll = new HScrollBar { Dock = DockStyle.Bottom };
		readonly VScrollBar verticalScroll = new VScrollBar { Dock = DockStyle.Right };
		readonly UIElement rootElement;
		UltraCalendarInfo calendarInfo;
		Task activeTask;
		int updating;
		bool overTimeline;
		bool resizingGrid;

		public UltraGanttView()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
			rootElement = new UIElement(null) { Control = this };
			horizontalScroll.ValueChanged += (sender, e) => Invalidate();
			verticalScroll.ValueChanged += (sender, e) => Invalidate();
			Controls.Add(horizontalScroll);
			Controls.Add(verticalScroll);
			GridAreaWidth = 300;
			BackColor = SystemColors.Window;
		}

		public UltraCalendarInfo CalendarInfo
		{
			get { return calendarInfo; }
			set
			{
				if (calendarInfo != null)
					calendarInfo.CalendarInfoChanged -= CalendarInfo_CalendarInfoChanged;
				calendarInfo = value;
				if (calendarInfo != null)
					calendarInfo.CalendarInfoChanged += CalendarInfo_CalendarInfoChanged;
				activeTask = null;
				Invalidate();
			}
		}

		public UltraCalendarLook CalendarLook { get; set; }
		public Project Project { get; set; }
		public int GridAreaWidth { get; set; }
		public int VerticalSplitterMinimumResizeWidth { get; set; }
		public GanttViewHorizontalResizeMode HorizontalResizeMode { get; set; }
		public AutoDisplayDefaultContextMenu AutoDisplayDefaultContextMenu { get; set; }
		public AutoDisplayTaskDialog AutoDisplayTaskDialog { get; set; }
		public GanttGridSettings GridSettings { get; } = new GanttGridSettings();
		public GanttTimelineSettings TimelineSettings { get; } = new GanttTimelineSettings();
		public GanttTaskSettings TaskSettings { get; } = new GanttTaskSettings();
		/// <summary>The key of the grid column being edited; null for none.</summary>
		public string ActiveField { get; set; }

		public event TaskDialogDisplayingHandler TaskDialogDisplaying;
		public event TaskDeletingHandler TaskDeleting;
		public event TaskAddedHandler TaskAdded;
		public event ActiveTaskChangingHandler ActiveTaskChanging;
		public event ActiveTaskChangedHandler ActiveTaskChanged;
		public event UIElementEventHandler MouseEnterElement;
		public event UIElementEventHandler MouseLeaveElement;

		public Task ActiveTask
		{
			get { return activeTask; }
			set
			{
				if (activeTask == value)
					return;
				ActiveTaskChangingEventArgs changing = new ActiveTaskChangingEventArgs(value);
				if (ActiveTaskChanging != null)
					ActiveTaskChanging(this, changing);
				if (changing.Cancel)
					return;
				activeTask = value;
				if (ActiveTaskChanged != null)
					ActiveTaskChanged(this, new ActiveTaskChangedEventArgs(value));
				Invalidate();
			}
		}

		public void BeginUpdate()
		{
			updating++;
		}

		public void EndUpdate()
		{
			updating = Math.Max(0, updating - 1);
			Invalidate();
		}

		void ISupportInitialize.BeginInit()
		{
			BeginUpdate();
		}

		void ISupportInitialize.EndInit()
		{
			EndUpdate();
		}

		void CalendarInfo_CalendarInfoChanged(object sender, CalendarInfoChangedEventArgs e)
		{
			if (activeTask != null && !Rows().Contains(activeTask))
				ActiveTask = null;
			Invalidate();
		}

		/// <summary>The tasks shown, one a row: those of the project (all when no project is set), parents before children.</summary>
		internal List<Task> Rows()
		{
			List<Task> rows = new List<Task>();
			if (calendarInfo != null)
				foreach (Task task in calendarInfo.Tasks)
					if (Project == null || task.Project == Project)
						AddRows(rows, task);
			return rows;
		}

		static void AddRows(List<Task> rows, Task task)
		{
			rows.Add(task);
			foreach (Task child in task.Tasks)
				AddRows(rows, child);
		}

		/// <summary>The first and the day after the last day of the timeline.</summary>
		internal void DateRange(List<Task> rows, out DateTime first, out DateTime last)
		{
			first = Project != null ? Project.StartDate.Date : DateTime.Today;
			last = first;
			foreach (Task task in rows)
			{
				if (task.StartDateTime < first)
					first = task.StartDateTime.Date;
				if (task.EndDateTime > last)
					last = task.EndDateTime.Date;
			}
			first = first.AddDays(-1);
			last = last.AddDays(2);
			if ((last - first).TotalDays < 14)
				last = first.AddDays(14);
		}

		internal int RowHeight
		{
			get
			{
				Font font = GridSettings.CellAppearance.FontData.Apply(Font);
				int height = font.Height + 6;
				if (font != Font)
					font.Dispose();
				return height;
			}
		}

		Rectangle ViewBounds
		{
			get { return new Rectangle(0, 0, ClientSize.Width - verticalScroll.Width, ClientSize.Height - horizontalScroll.Height); }
		}

		void UpdateScrollBars(List<Task> rows, DateTime first, DateTime last)
		{
			int visibleRows = Math.Max(1, (ViewBounds.Height - 2 * RowHeight) / RowHeight);
			verticalScroll.Maximum = Math.Max(0, rows.Count - 1);
			verticalScroll.LargeChange = visibleRows;
			verticalScroll.Enabled = rows.Count > visibleRows;
			int visibleDays = Math.Max(1, (int)((ViewBounds.Width - GridAreaWidth) / DayWidth));
			horizontalScroll.Maximum = Math.Max(0, (int)(last - first).TotalDays - 1);
			horizontalScroll.LargeChange = visibleDays;
			horizontalScroll.Enabled = (last - first).TotalDays > visibleDays;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (updating > 0)
				return;
			List<Task> rows = Rows();
			DateTime first, last;
			DateRange(rows, out first, out last);
			UpdateScrollBars(rows, first, last);
			Font font = GridSettings.CellAppearance.FontData.Apply(Font);
			PaintGantt(e.Graphics, font, ViewBounds, GridAreaWidth, rows, verticalScroll.Value, first.AddDays(horizontalScroll.Value), DayWidth, false);
			if (font != Font)
				font.Dispose();
		}

		/// <summary>Paints the headers, then the rows from firstRow that fit, into bounds (used for screen and print).</summary>
		internal int PaintGantt(Graphics g, Font font, Rectangle bounds, int gridWidth, List<Task> rows, int firstRow, DateTime firstDay, float dayWidth, bool monochrome)
		{
			int rowHeight = font.Height + 6;
			int headerHeight = 2 * rowHeight;
			int timelineLeft = bounds.Left + gridWidth;
			Color headerBack = monochrome || GridSettings.ColumnHeaderAppearance.BackColor.IsEmpty ? SystemColors.Control : GridSettings.ColumnHeaderAppearance.BackColor;
			Color headerFore = GridSettings.ColumnHeaderAppearance.ForeColor.IsEmpty ? SystemColors.ControlText : GridSettings.ColumnHeaderAppearance.ForeColor;
			Color timelineHeaderBack = monochrome || TimelineSettings.ColumnHeaderAppearance.BackColor.IsEmpty ? headerBack : TimelineSettings.ColumnHeaderAppearance.BackColor;
			Color nonWorking = monochrome ? Color.WhiteSmoke : TimelineSettings.NonWorkingHourAppearance.BackColor.IsEmpty ? Color.Gainsboro : TimelineSettings.NonWorkingHourAppearance.BackColor;
			Color activeDayBack = CalendarLook == null || CalendarLook.ActiveDayAppearance.BackColor.IsEmpty ? Color.Yellow : CalendarLook.ActiveDayAppearance.BackColor;
			int rowCount = Math.Max(0, Math.Min(rows.Count - firstRow, (bounds.Height - headerHeight) / rowHeight));
			int days = (int)Math.Ceiling((bounds.Right - timelineLeft) / dayWidth);
			GraphicsState state = g.Save();
			Rectangle gridArea = new Rectangle(bounds.Left, bounds.Top, gridWidth, bounds.Height);
			Rectangle timelineArea = Rectangle.FromLTRB(timelineLeft, bounds.Top, bounds.Right, bounds.Bottom);
			using (Pen gridPen = new Pen(Color.LightGray))
			using (Brush textBrush = new SolidBrush(headerFore))
			using (StringFormat format = new StringFormat { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap })
			{
				// Grid header.
				g.SetClip(gridArea);
				using (Brush brush = new SolidBrush(headerBack))
					g.FillRectangle(brush, bounds.Left, bounds.Top, gridWidth, headerHeight);
				int x = bounds.Left;
				foreach (int column in VisibleColumns())
				{
					int width = ColumnWidth(column);
					g.DrawString(ColumnCaptions[column], font, textBrush, new RectangleF(x + 2, bounds.Top + rowHeight, width - 4, rowHeight), format);
					g.DrawLine(gridPen, x + width, bounds.Top, x + width, bounds.Top + headerHeight + rowCount * rowHeight);
					x += width;
				}

				// Timeline header (months over days) and day columns.
				g.SetClip(timelineArea);
				using (Brush brush = new SolidBrush(timelineHeaderBack))
					g.FillRectangle(brush, timelineLeft, bounds.Top, bounds.Right - timelineLeft, headerHeight);
				for (int day = 0; day < days; day++)
				{
					DateTime date = firstDay.AddDays(day);
					float dayX = timelineLeft + day * dayWidth;
					Rectangle column = new Rectangle((int)dayX, bounds.Top + headerHeight, (int)Math.Ceiling(dayWidth), rowCount * rowHeight);
					if (calendarInfo != null && calendarInfo.ActiveDay.Date == date && !monochrome)
						using (Brush brush = new SolidBrush(activeDayBack))
							g.FillRectangle(brush, column);
					else if (!IsWorkDay(date))
						using (Brush brush = new SolidBrush(nonWorking))
							g.FillRectangle(brush, column);
					if (day == 0 || date.Day == 1)
						g.DrawString(date.ToString("MMM yyyy"), font, textBrush, new RectangleF(dayX + 2, bounds.Top, 120, rowHeight), format);
					if (dayWidth >= font.Size * 1.8f)
						g.DrawString(date.Day.ToString(), font, textBrush, new RectangleF(dayX, bounds.Top + rowHeight, dayWidth, rowHeight), new StringFormat(format) { Alignment = StringAlignment.Center });
					g.DrawLine(gridPen, dayX, bounds.Top + (date.Day == 1 ? 0 : rowHeight), dayX, bounds.Top + headerHeight);
				}
				g.ResetClip();
				g.DrawLine(Pens.Gray, bounds.Left, bounds.Top + headerHeight, bounds.Right, bounds.Top + headerHeight);

				// Rows.
				rootElement.ChildElements.Clear();
				for (int i = 0; i < rowCount; i++)
				{
					Task task = rows[firstRow + i];
					int y = bounds.Top + headerHeight + i * rowHeight;
					g.SetClip(gridArea);
					Color rowBack = task == activeTask && !monochrome ? SystemColors.Highlight : task.GridSettings.RowAppearance.BackColor;
					if (!rowBack.IsEmpty)
						using (Brush brush = new SolidBrush(rowBack))
							g.FillRectangle(brush, bounds.Left, y, gridWidth, rowHeight);
					using (Brush cellBrush = new SolidBrush(task == activeTask && !monochrome ? SystemColors.HighlightText : GridSettings.CellAppearance.ForeColor.IsEmpty ? SystemColors.WindowText : GridSettings.CellAppearance.ForeColor))
					using (Font rowFont = task.IsSummary ? new Font(font, FontStyle.Bold) : null)
					{
						x = bounds.Left;
						foreach (int column in VisibleColumns())
						{
							int width = ColumnWidth(column);
							int indent = column == 0 ? 12 * Depth(task) : 0;
							g.DrawString(CellText(task, column, rows), rowFont ?? font, cellBrush, new RectangleF(x + 2 + indent, y, width - 4 - indent, rowHeight), format);
							x += width;
						}
					}
					g.DrawLine(gridPen, bounds.Left, y + rowHeight, timelineLeft, y + rowHeight);
					g.SetClip(timelineArea);
					Rectangle bar = BarBounds(task, y, rowHeight, timelineLeft, firstDay, dayWidth);
					DrawBar(g, task, bar, monochrome);
					rootElement.ChildElements.Add(new TaskUIElement(rootElement, task, bar));
				}

				// Dependencies: from the end of each predecessor's bar to the start of the task's.
				g.SetClip(timelineArea);
				for (int i = 0; i < rowCount; i++)
				{
					Task task = rows[firstRow + i];
					foreach (Task predecessor in task.Dependencies)
					{
						int index = rows.IndexOf(predecessor);
						if (index < 0)
							continue;
						float fromX = timelineLeft + (float)(predecessor.EndDateTime - firstDay).TotalDays * dayWidth;
						float toX = timelineLeft + (float)(task.StartDateTime - firstDay).TotalDays * dayWidth;
						float fromY = bounds.Top + headerHeight + (index - firstRow) * rowHeight + rowHeight / 2f;
						float toY = bounds.Top + headerHeight + i * rowHeight + rowHeight / 2f;
						g.DrawLines(Pens.Black, new[] { new PointF(fromX, fromY), new PointF(fromX + 6, fromY), new PointF(fromX + 6, toY), new PointF(toX, toY) });
					}
				}
				g.DrawLine(Pens.Gray, timelineLeft, bounds.Top, timelineLeft, bounds.Bottom);
			}
			g.Restore(state);
			return rowCount;
		}

		bool IsWorkDay(DateTime date)
		{
			if (calendarInfo == null)
				return date.DayOfWeek != System.DayOfWeek.Saturday && date.DayOfWeek != System.DayOfWeek.Sunday;
			UltraWinSchedule.DayOfWeek day = calendarInfo.DaysOfWeek.FirstOrDefault(d => d.DayOfTheWeek == date.DayOfWeek);
			return day == null || day.IsWorkDay;
		}

		static Rectangle BarBounds(Task task, int y, int rowHeight, int timelineLeft, DateTime firstDay, float dayWidth)
		{
			float left = timelineLeft + (float)(task.StartDateTime - firstDay).TotalDays * dayWidth;
			float right = timelineLeft + (float)(task.EndDateTime - firstDay).TotalDays * dayWidth;
			if (task.Milestone)
				return new Rectangle((int)left - rowHeight / 3, y + rowHeight / 6, 2 * (rowHeight / 3), 2 * (rowHeight / 3));
			int inset = task.IsSummary ? rowHeight / 3 : rowHeight / 5;
			return new Rectangle((int)left, y + inset, Math.Max(2, (int)(right - left)), rowHeight - 2 * inset);
		}

		static void DrawBar(Graphics g, Task task, Rectangle bar, bool monochrome)
		{
			if (task.Milestone)
			{
				Point[] diamond = { new Point(bar.Left + bar.Width / 2, bar.Top), new Point(bar.Right, bar.Top + bar.Height / 2), new Point(bar.Left + bar.Width / 2, bar.Bottom), new Point(bar.Left, bar.Top + bar.Height / 2) };
				g.FillPolygon(Brushes.Black, diamond);
				return;
			}
			Appearance appearance = task.IsSummary ? task.TimelineSettings.BarSettingsSummary.BarAppearance : task.TimelineSettings.BarSettings.BarAppearance;
			Color back = monochrome ? Color.White : !appearance.BackColor.IsEmpty ? appearance.BackColor : task.IsSummary ? Color.Black : Color.SteelBlue;
			Color back2 = monochrome ? Color.LightGray : !appearance.BackColor2.IsEmpty ? appearance.BackColor2 : back;
			using (Brush brush = new LinearGradientBrush(new Rectangle(bar.X, bar.Y, bar.Width, bar.Height + 1), back, back2, LinearGradientMode.Vertical))
				g.FillRectangle(brush, bar);
			g.DrawRectangle(Pens.Black, bar);
			// The done part is a line through the bar.
			int done = (int)(bar.Width * task.PercentComplete / 100f);
			if (done > 0)
				g.FillRectangle(Brushes.Black, bar.Left, bar.Top + bar.Height / 2 - 1, done, 3);
		}

		IEnumerable<int> VisibleColumns()
		{
			return Enumerable.Range(0, ColumnKeys.Length)
				.Where(i => !UnshownColumns.Contains(ColumnKeys[i]))
				.OrderBy(i => GridSettings.ColumnSettings.GetValue(ColumnKeys[i]).VisiblePosition);
		}

		static int ColumnWidth(int column)
		{
			switch (ColumnKeys[column])
			{
				case "Name": return 170;
				case "Notes": return 140;
				case "RowNumber": return 30;
				default: return 80;
			}
		}

		static int Depth(Task task)
		{
			int depth = 0;
			for (Task parent = task.Parent; parent != null; parent = parent.Parent)
				depth++;
			return depth;
		}

		static string CellText(Task task, int column, List<Task> rows)
		{
			switch (ColumnKeys[column])
			{
				case "Name": return task.Name;
				case "Duration": return task.Duration.TotalDays.ToString("0.##") + " days";
				case "StartDateTime": return task.StartDateTime.ToShortDateString();
				case "EndDateTime": return task.EndDateTime.ToShortDateString();
				case "Dependencies": return string.Join(",", task.Dependencies.Select(t => rows.IndexOf(t) + 1));
				case "Deadline": return task.Deadline.HasValue ? task.Deadline.Value.ToShortDateString() : string.Empty;
				case "Milestone": return task.Milestone ? "Yes" : "No";
				case "Notes": return task.Notes;
				case "PercentComplete": return task.PercentComplete.ToString("0") + "%";
				case "RowNumber": return (rows.IndexOf(task) + 1).ToString();
				default: return string.Empty;
			}
		}

		int RowAt(Point point)
		{
			int row = (point.Y - 2 * RowHeight) / RowHeight;
			if (point.Y < 2 * RowHeight || !ViewBounds.Contains(point))
				return -1;
			row += verticalScroll.Value;
			return row < Rows().Count ? row : -1;
		}

		/// <summary>The bar (taskElement) and the timeline row (rowElement) at the point, or null.</summary>
		public void TaskFromPoint(Point point, out TaskUIElement taskElement, out RowUIElement rowElement)
		{
			taskElement = rootElement.ChildElements.OfType<TaskUIElement>().FirstOrDefault(element => element.Rect.Contains(point));
			rowElement = null;
			int row = RowAt(point);
			if (row >= 0)
				rowElement = new RowUIElement(rootElement, Rows()[row], new Rectangle(0, 2 * RowHeight + (row - verticalScroll.Value) * RowHeight, ViewBounds.Width, RowHeight));
		}

		public void EnsureTaskInView(Task task, bool activate)
		{
			int row = Rows().IndexOf(task);
			if (row < 0)
				return;
			if (row < verticalScroll.Value)
				verticalScroll.Value = row;
			else if (row >= verticalScroll.Value + verticalScroll.LargeChange)
				verticalScroll.Value = Math.Min(verticalScroll.Maximum, row - verticalScroll.LargeChange + 1);
			if (activate)
				ActiveTask = task;
			Invalidate();
		}

		public void EnsureDateTimeVisible(DateTime dateTime, bool scrollToLeft)
		{
			List<Task> rows = Rows();
			DateTime first, last;
			DateRange(rows, out first, out last);
			UpdateScrollBars(rows, first, last);
			int day = Math.Max(0, Math.Min(horizontalScroll.Maximum, (int)(dateTime.Date - first).TotalDays));
			if (scrollToLeft || day < horizontalScroll.Value)
				horizontalScroll.Value = day;
			else if (day >= horizontalScroll.Value + horizontalScroll.LargeChange)
				horizontalScroll.Value = Math.Max(0, day - horizontalScroll.LargeChange + 1);
			Invalidate();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			if (Math.Abs(e.X - GridAreaWidth) <= 3)
			{
				resizingGrid = true;
				return;
			}
			int row = RowAt(e.Location);
			if (row >= 0 && e.Button == MouseButtons.Left)
				ActiveTask = Rows()[row];
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			resizingGrid = false;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (resizingGrid)
			{
				GridAreaWidth = Math.Max(VerticalSplitterMinimumResizeWidth, Math.Min(e.X, ViewBounds.Width - VerticalSplitterMinimumResizeWidth));
				Invalidate();
				return;
			}
			Cursor = Math.Abs(e.X - GridAreaWidth) <= 3 ? Cursors.VSplit : Cursors.Default;
			bool inTimeline = e.X > GridAreaWidth && ViewBounds.Contains(e.Location);
			if (inTimeline != overTimeline)
				SetOverTimeline(inTimeline);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			if (overTimeline)
				SetOverTimeline(false);
		}

		void SetOverTimeline(bool over)
		{
			overTimeline = over;
			Rectangle bounds = ViewBounds;
			UIElement element = new TimelineAreaUIElement(rootElement, new Rectangle(GridAreaWidth, 0, bounds.Width - GridAreaWidth, bounds.Height));
			rootElement.LastElementEntered = over ? element : rootElement;
			UIElementEventHandler handler = over ? MouseEnterElement : MouseLeaveElement;
			if (handler != null)
				handler(this, new UIElementEventArgs(element));
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			int row = RowAt(e.Location);
			if (row >= 0 && e.X < GridAreaWidth && AutoDisplayTaskDialog != AutoDisplayTaskDialog.None)
				DisplayTaskDialog(Rows()[row], FindForm());
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			verticalScroll.Value = Math.Max(0, Math.Min(verticalScroll.Maximum, verticalScroll.Value - Math.Sign(e.Delta) * 3));
		}

		protected override bool IsInputKey(Keys keyData)
		{
			return keyData == Keys.Up || keyData == Keys.Down || base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			List<Task> rows = Rows();
			int index = activeTask == null ? -1 : rows.IndexOf(activeTask);
			switch (e.KeyCode)
			{
				case Keys.Up:
					if (index > 0)
						EnsureTaskInView(rows[index - 1], true);
					break;
				case Keys.Down:
					if (index < rows.Count - 1)
						EnsureTaskInView(rows[index + 1], true);
					break;
				case Keys.Enter:
					if (activeTask != null)
						DisplayTaskDialog(activeTask, FindForm());
					break;
				case Keys.Delete:
					if (activeTask != null)
						DeleteTask(activeTask);
					break;
				case Keys.Insert:
					if (calendarInfo != null && TaskSettings.AllowAddNew == DefaultableBoolean.True)
					{
						Task task = calendarInfo.Tasks.Add(Project != null ? Project.StartDate : DateTime.Today, TimeSpan.FromDays(1), string.Empty);
						task.Project = Project;
						if (TaskAdded != null)
							TaskAdded(this, new TaskAddedEventArgs(task));
						EnsureTaskInView(task, true);
					}
					break;
			}
		}

		void DeleteTask(Task task)
		{
			TaskDeletingEventArgs deleting = new TaskDeletingEventArgs(task);
			if (TaskDeleting != null)
				TaskDeleting(this, deleting);
			if (deleting.Cancel)
				return;
			ActiveTask = null;
			if (task.Parent != null)
				task.Parent.Tasks.Remove(task);
			else if (calendarInfo != null)
				calendarInfo.Tasks.Remove(task);
		}

		/// <summary>Shows the task's fields in a dialog and applies them on OK.</summary>
		public void DisplayTaskDialog(Task task, IWin32Window owner)
		{
			if (task == null)
				return;
			List<Task> rows = Rows();
			using (Form dialog = new Form())
			{
				dialog.Text = string.IsNullOrEmpty(task.Name) ? "Task" : task.Name;
				dialog.StartPosition = FormStartPosition.CenterParent;
				dialog.MinimizeBox = false;
				dialog.MaximizeBox = false;
				dialog.ShowInTaskbar = false;
				dialog.ClientSize = new Size(360, 300);
				TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
				TextBox name = new TextBox { Text = task.Name, Dock = DockStyle.Fill };
				UltraCalendarCombo start = new UltraCalendarCombo { Value = task.StartDateTime, Enabled = !task.IsSummary, Dock = DockStyle.Fill };
				NumericUpDown duration = new NumericUpDown { DecimalPlaces = 2, Maximum = 100000, Value = (decimal)task.Duration.TotalDays, Enabled = !task.IsSummary, Dock = DockStyle.Fill };
				NumericUpDown percent = new NumericUpDown { Maximum = 100, Value = (decimal)task.PercentComplete, Enabled = !task.IsSummary, Dock = DockStyle.Fill };
				UltraCalendarCombo deadline = new UltraCalendarCombo { ShowCheckBox = true, Dock = DockStyle.Fill };
				deadline.Value = task.Deadline ?? task.EndDateTime;
				deadline.Checked = task.Deadline.HasValue;
				CheckBox milestone = new CheckBox { Checked = task.Milestone };
				TextBox predecessors = new TextBox { Text = CellText(task, Array.IndexOf(ColumnKeys, "Dependencies"), rows), Dock = DockStyle.Fill };
				TextBox notes = new TextBox { Text = task.Notes, Multiline = true, Height = 60, Dock = DockStyle.Fill };
				AddField(table, "Name", name);
				AddField(table, "Start", start);
				AddField(table, "Duration (days)", duration);
				AddField(table, "% Complete", percent);
				AddField(table, "Deadline", deadline);
				AddField(table, "Milestone", milestone);
				AddField(table, "Predecessors (row numbers)", predecessors);
				AddField(table, "Notes", notes);
				FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
				Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
				Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
				buttons.Controls.Add(cancel);
				buttons.Controls.Add(ok);
				dialog.Controls.Add(table);
				dialog.Controls.Add(buttons);
				dialog.AcceptButton = ok;
				dialog.CancelButton = cancel;

				if (TaskDialogDisplaying != null)
					TaskDialogDisplaying(this, new TaskDialogDisplayingEventArgs(dialog, task));
				if (dialog.ShowDialog(owner) != DialogResult.OK)
					return;

				task.Name = name.Text;
				task.Notes = notes.Text;
				task.Milestone = milestone.Checked;
				task.Deadline = deadline.Checked ? deadline.Value : (DateTime?)null;
				if (!task.IsSummary)
				{
					task.StartDateTime = start.Value;
					task.Duration = TimeSpan.FromDays((double)duration.Value);
					task.PercentComplete = (float)percent.Value;
				}
				task.Dependencies.Clear();
				foreach (string number in predecessors.Text.Split(new[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries))
				{
					int row;
					if (int.TryParse(number, out row) && row >= 1 && row <= rows.Count)
						task.Dependencies.Add(rows[row - 1]);
				}
			}
		}

		static void AddField(TableLayoutPanel table, string caption, Control control)
		{
			table.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left });
			table.Controls.Add(control);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				CalendarInfo = null;
			base.Dispose(disposing);
		}
	}

	public class GanttLegendSettings
	{
		public PageHeaderFooter DetailsAreaSettings { get; } = new PageHeaderFooter();
	}

	/// <summary>Prints the view's rows page by page, with the legend texts under each page.</summary>
	public class UltraGanttViewPrintDocument : UltraPrintDocument
	{
		int nextRow;

		public UltraGanttViewPrintDocument()
		{
		}

		public UltraGanttViewPrintDocument(IContainer container) : base(container)
		{
		}

		public UltraGanttView GanttView { get; set; }
		/// <summary>Both: the grid keeps its width and the timeline is fitted to the page width.</summary>
		public AutoSizeGrid AutoSizeGrid { get; set; }
		public ColorRenderMode PrintColorStyle { get; set; }
		public GanttLegendSettings LegendSettings { get; } = new GanttLegendSettings();

		protected override void OnBeginPrint(PrintEventArgs e)
		{
			base.OnBeginPrint(e);
			nextRow = 0;
		}

		protected override void OnPrintPage(PrintPageEventArgs e)
		{
			Rectangle margins = e.MarginBounds;
			List<Task> rows = GanttView == null ? new List<Task>() : GanttView.Rows();
			using (Font font = new Font(FontFamily.GenericSansSerif, 8f))
			{
				int rowHeight = font.Height + 6;
				int legendHeight = font.Height + 4;
				Rectangle body = new Rectangle(margins.Left, margins.Top, margins.Width, margins.Height - legendHeight);
				int rowsPerPage = Math.Max(1, (body.Height - 2 * rowHeight) / rowHeight);
				TotalPages = Math.Max(1, (rows.Count + rowsPerPage - 1) / rowsPerPage);
				base.OnPrintPage(e);
				if (GanttView != null)
				{
					DateTime first, last;
					GanttView.DateRange(rows, out first, out last);
					int gridWidth = Math.Min(GanttView.GridAreaWidth, body.Width / 2);
					float dayWidth = AutoSizeGrid == AutoSizeGrid.Both ? (body.Width - gridWidth) / (float)(last - first).TotalDays : 22f;
					nextRow += GanttView.PaintGantt(e.Graphics, font, body, gridWidth, rows, nextRow, first, dayWidth, PrintColorStyle == ColorRenderMode.BlackAndWhite || PrintColorStyle == ColorRenderMode.GrayScale);
				}
				DrawTexts(e.Graphics, font, LegendSettings.DetailsAreaSettings, new Rectangle(margins.Left, margins.Bottom - legendHeight + 2, margins.Width, legendHeight));
			}
			e.HasMorePages = nextRow < rows.Count;
		}
	}
}
