// Stand-in for Infragistics Infragistics.Win.UltraWinSchedule: a calendar of projects and tasks (read from and written back to bound DataTables), working days and the look settings.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Imitates the schedule types with plain lists. SetDataBinding only marks the calendar for
	/// loading; the first read of Projects or of the calendar's Tasks fills them from the bound
	/// tables, linking parents and predecessors by id. After that, every task change, addition or
	/// removal is written straight into the task's DataRow and raises CalendarInfoChanged. Summary
	/// tasks take their start, end and percent complete from their children.
	/// </summary>
	public enum TaskWorkingHourMode { Default, Scheduled }
	public enum ViewStyle { Standard, Office2007 }
	public enum TaskPropertyIds { Name, Notes, StartDateTime, Duration, PercentComplete, Milestone, Deadline, Project, Dependencies, Tasks }

	public delegate void CalendarInfoChangedEventHandler(object sender, CalendarInfoChangedEventArgs e);

	public class CalendarInfoChangedEventArgs : EventArgs
	{
		public CalendarInfoChangedEventArgs(PropChangeInfo propChangeInfo)
		{
			PropChangeInfo = propChangeInfo;
		}

		public PropChangeInfo PropChangeInfo { get; private set; }
	}

	public class Project
	{
		public string Id { get; set; }
		public string Key { get; set; }
		public string Name { get; set; }
		public DateTime StartDate { get; set; }
	}

	public class ProjectsCollection : IEnumerable<Project>
	{
		readonly UltraCalendarInfo calendar;
		readonly List<Project> projects = new List<Project>();

		internal ProjectsCollection(UltraCalendarInfo calendar)
		{
			this.calendar = calendar;
		}

		internal List<Project> List
		{
			get { return projects; }
		}

		public int Count
		{
			get { calendar.EnsureLoaded(); return projects.Count; }
		}

		/// <summary>The project with the key (case-insensitive), or null.</summary>
		public Project this[string key]
		{
			get
			{
				calendar.EnsureLoaded();
				return projects.FirstOrDefault(p => string.Equals(p.Key, key, StringComparison.OrdinalIgnoreCase));
			}
		}

		public void Clear()
		{
			projects.Clear();
		}

		public IEnumerator<Project> GetEnumerator()
		{
			calendar.EnsureLoaded();
			return projects.ToList().GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	public class TaskBarSettings
	{
		public Appearance BarAppearance { get; } = new Appearance();
	}

	public class TaskTimelineSettings
	{
		public TaskBarSettings BarSettings { get; } = new TaskBarSettings();
		public TaskBarSettings BarSettingsSummary { get; } = new TaskBarSettings();
	}

	public class TaskGridSettings
	{
		public Appearance RowAppearance { get; private set; } = new Appearance();

		public void ResetRowAppearance()
		{
			RowAppearance = new Appearance();
		}
	}

	/// <summary>The tasks that must finish before a task starts.</summary>
	public class TaskDependenciesCollection : IEnumerable<Task>
	{
		readonly Task task;
		readonly List<Task> predecessors = new List<Task>();

		internal TaskDependenciesCollection(Task task)
		{
			this.task = task;
		}

		internal List<Task> List
		{
			get { return predecessors; }
		}

		public int Count
		{
			get { return predecessors.Count; }
		}

		public void Add(Task predecessor)
		{
			if (predecessor == task || predecessors.Contains(predecessor))
				return;
			predecessors.Add(predecessor);
			task.Changed(TaskPropertyIds.Dependencies);
		}

		public void Clear()
		{
			predecessors.Clear();
			task.Changed(TaskPropertyIds.Dependencies);
		}

		public IEnumerator<Task> GetEnumerator()
		{
			return predecessors.ToList().GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	/// <summary>A task. A task with child tasks is a summary: it spans its children.</summary>
	public class Task
	{
		string name = string.Empty;
		string notes;
		DateTime start = DateTime.Today;
		TimeSpan duration = TimeSpan.FromDays(1);
		float percentComplete;
		bool milestone;
		DateTime? deadline;
		Project project;

		public Task()
		{
			Id = Guid.NewGuid();
			Tasks = new TasksCollection(null, this);
			Dependencies = new TaskDependenciesCollection(this);
		}

		internal UltraCalendarInfo Calendar { get; set; }

		public Guid Id { get; internal set; }
		public Task Parent { get; internal set; }
		public TasksCollection Tasks { get; private set; }
		public TaskDependenciesCollection Dependencies { get; private set; }
		/// <summary>The DataRow the task is read from and written to, when the calendar is bound.</summary>
		public object BindingListObject { get; internal set; }
		public object Tag { get; set; }
		public TaskTimelineSettings TimelineSettings { get; } = new TaskTimelineSettings();
		public TaskGridSettings GridSettings { get; } = new TaskGridSettings();

		public bool IsSummary
		{
			get { return Tasks.Count > 0; }
		}

		public string Name
		{
			get { return name; }
			set { name = value ?? string.Empty; Changed(TaskPropertyIds.Name); }
		}

		public string Notes
		{
			get { return notes; }
			set { notes = value; Changed(TaskPropertyIds.Notes); }
		}

		public DateTime StartDateTime
		{
			get { return IsSummary ? Tasks.Min(t => t.StartDateTime) : start; }
			set
			{
				if (IsSummary)
				{
					// Moving a summary moves its children with it.
					TimeSpan shift = value - StartDateTime;
					foreach (Task child in Tasks)
						child.StartDateTime += shift;
					return;
				}
				start = value;
				Changed(TaskPropertyIds.StartDateTime);
			}
		}

		public TimeSpan Duration
		{
			get { return IsSummary ? EndDateTime - StartDateTime : duration; }
			set
			{
				duration = value < TimeSpan.Zero ? TimeSpan.Zero : value;
				Changed(TaskPropertyIds.Duration);
			}
		}

		public DateTime EndDateTime
		{
			// The end is the start plus the duration in clock time. TaskWorkingHourMode and the
			// working days and hours in DaysOfWeek are never consulted here, whereas the library
			// counts a scheduled task's duration in working time.
			get { return IsSummary ? Tasks.Max(t => t.EndDateTime) : start + duration; }
			set { Duration = value - StartDateTime; }
		}

		public float PercentComplete
		{
			get { return IsSummary ? Tasks.Average(t => t.PercentComplete) : percentComplete; }
			set
			{
				percentComplete = Math.Max(0, Math.Min(100, value));
				Changed(TaskPropertyIds.PercentComplete);
			}
		}

		public bool Milestone
		{
			get { return milestone; }
			set { milestone = value; Changed(TaskPropertyIds.Milestone); }
		}

		public DateTime? Deadline
		{
			get { return deadline; }
			set { deadline = value; Changed(TaskPropertyIds.Deadline); }
		}

		public Project Project
		{
			get { return project ?? (Parent != null ? Parent.Project : null); }
			set { project = value; Changed(TaskPropertyIds.Project); }
		}

		/// <summary>Writes the task into its bound row and tells the calendar.</summary>
		internal void Changed(TaskPropertyIds propertyId)
		{
			if (Calendar != null)
				Calendar.OnTaskChanged(this, propertyId);
		}

		internal void Init(DateTime startDateTime, TimeSpan duration, string name, Project project)
		{
			start = startDateTime;
			this.duration = duration;
			this.name = name ?? string.Empty;
			this.project = project;
		}

		internal void Load(DataRow row, TaskDataBinding binding, Project project)
		{
			this.project = project;
			BindingListObject = row;
			name = Convert.ToString(binding.Read(row, binding.NameMember)) ?? string.Empty;
			notes = binding.Read(row, binding.NotesMember) as string;
			object value = binding.Read(row, binding.StartDateTimeMember);
			if (value != null)
				start = Convert.ToDateTime(value);
			value = binding.Read(row, binding.DurationMember);
			if (value != null)
				duration = value is TimeSpan ? (TimeSpan)value : TimeSpan.Parse(value.ToString());
			value = binding.Read(row, binding.PercentCompleteMember);
			if (value != null)
				percentComplete = Convert.ToSingle(value);
			value = binding.Read(row, binding.MilestoneMember);
			if (value != null)
				milestone = Convert.ToBoolean(value);
			value = binding.Read(row, binding.DeadlineMember);
			deadline = value == null ? (DateTime?)null : Convert.ToDateTime(value);
		}

		internal void Save(DataRow row, TaskDataBinding binding)
		{
			binding.Write(row, binding.IdMember, Id.ToString());
			binding.Write(row, binding.ProjectKeyMember, Project == null ? null : Project.Key);
			binding.Write(row, binding.ParentTaskIdMember, Parent == null ? null : Parent.Id.ToString());
			binding.Write(row, binding.NameMember, name);
			binding.Write(row, binding.NotesMember, notes);
			binding.Write(row, binding.StartDateTimeMember, start);
			binding.Write(row, binding.DurationMember, duration);
			binding.Write(row, binding.PercentCompleteMember, percentComplete);
			binding.Write(row, binding.MilestoneMember, milestone);
			binding.Write(row, binding.DeadlineMember, deadline);
			// The properties without a column of their own: the predecessors' ids.
			string predecessors = string.Join(",", Dependencies.Select(t => t.Id.ToString()));
			binding.Write(row, binding.AllPropertiesMember, Encoding.UTF8.GetBytes(predecessors));
		}
	}

	/// <summary>The tasks of the calendar (top level) or the child tasks of a task.</summary>
	public class TasksCollection : IEnumerable<Task>
	{
		readonly UltraCalendarInfo calendar;
		readonly Task parent;
		readonly List<Task> tasks = new List<Task>();

		internal TasksCollection(UltraCalendarInfo calendar, Task parent)
		{
			this.calendar = calendar;
			this.parent = parent;
		}

		UltraCalendarInfo Calendar
		{
			get { return calendar ?? (parent == null ? null : parent.Calendar); }
		}

		internal List<Task> List
		{
			get { return tasks; }
		}

		public int Count
		{
			get { EnsureLoaded(); return tasks.Count; }
		}

		public Task this[int index]
		{
			get { EnsureLoaded(); return tasks[index]; }
		}

		public int IndexOf(Task task)
		{
			EnsureLoaded();
			return tasks.IndexOf(task);
		}

		public Task Add(TimeSpan duration, string name)
		{
			return Insert(Count, DateTime.Today, duration, name);
		}

		public Task Add(DateTime startDateTime, TimeSpan duration, string name)
		{
			return Insert(Count, startDateTime, duration, name);
		}

		public Task Insert(int index, DateTime startDateTime, TimeSpan duration, string name)
		{
			EnsureLoaded();
			Task task = new Task();
			task.Init(startDateTime, duration, name, null);
			tasks.Insert(index, task);
			task.Parent = parent;
			if (Calendar != null)
				Calendar.OnTaskAdded(task);
			return task;
		}

		public void Remove(Task task)
		{
			EnsureLoaded();
			if (!tasks.Remove(task))
				return;
			if (Calendar != null)
				Calendar.OnTaskRemoved(task);
		}

		/// <summary>Empties the collection; rows of a bound table stay in their table.</summary>
		public void Clear()
		{
			tasks.Clear();
		}

		void EnsureLoaded()
		{
			if (calendar != null)
				calendar.EnsureLoaded();
		}

		public IEnumerator<Task> GetEnumerator()
		{
			EnsureLoaded();
			return tasks.ToList().GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	/// <summary>Column names of a bound table; empty members are not read or written.</summary>
	public abstract class CalendarDataBinding
	{
		public Control BindingContextControl { get; set; }
		public object Tag { get; set; }
		public string IdMember { get; set; }
		public string NameMember { get; set; }
		internal DataTable Table { get; private set; }
		internal UltraCalendarInfo Calendar { get; set; }

		public void SetDataBinding(object dataSource, string dataMember)
		{
			DataSet dataSet = dataSource as DataSet;
			Table = dataSet != null ? dataSet.Tables[dataMember] : dataSource as DataTable;
			if (Calendar != null)
				Calendar.BindingChanged();
		}

		internal object Read(DataRow row, string member)
		{
			if (string.IsNullOrEmpty(member) || !row.Table.Columns.Contains(member) || row.IsNull(member))
				return null;
			return row[member];
		}

		internal void Write(DataRow row, string member, object value)
		{
			if (string.IsNullOrEmpty(member) || !row.Table.Columns.Contains(member))
				return;
			object newValue = value ?? DBNull.Value;
			if (!Equals(row[member], newValue) && !(newValue is byte[] && row[member] is byte[] && ((byte[])newValue).SequenceEqual((byte[])row[member])))
				row[member] = newValue;
		}
	}

	public class ProjectDataBinding : CalendarDataBinding
	{
		public string KeyMember { get; set; }
		public string StartDateMember { get; set; }
	}

	public class TaskDataBinding : CalendarDataBinding
	{
		public string ProjectKeyMember { get; set; }
		public string NotesMember { get; set; }
		public string StartDateTimeMember { get; set; }
		public string DurationMember { get; set; }
		public string ParentTaskIdMember { get; set; }
		public string PercentCompleteMember { get; set; }
		/// <summary>
		/// The constraint members are never read or written, so this stub keeps no task
		/// constraints, whereas the library stores them in these columns.
		/// </summary>
		public string ConstraintMember { get; set; }
		public string ConstraintDateTimeMember { get; set; }
		public string DeadlineMember { get; set; }
		public string MilestoneMember { get; set; }
		public string AllPropertiesMember { get; set; }
	}

	public class DayOfWeek
	{
		public DayOfWeek(System.DayOfWeek day)
		{
			DayOfTheWeek = day;
			IsWorkDay = day != System.DayOfWeek.Saturday && day != System.DayOfWeek.Sunday;
			Visible = true;
			LongDescription = day.ToString();
			WorkDayStartTime = DateTime.MinValue.AddHours(8);
			WorkDayEndTime = DateTime.MinValue.AddHours(17);
		}

		public System.DayOfWeek DayOfTheWeek { get; private set; }
		public bool IsWorkDay { get; set; }
		public bool Visible { get; set; }
		public string LongDescription { get; set; }
		public DateTime WorkDayStartTime { get; set; }
		public DateTime WorkDayEndTime { get; set; }
	}

	public class Day
	{
		readonly UltraCalendarInfo calendar;

		internal Day(UltraCalendarInfo calendar, DateTime date)
		{
			this.calendar = calendar;
			Date = date.Date;
		}

		public DateTime Date { get; private set; }

		/// <summary>When this is the active day, today becomes the active day again.</summary>
		public void Reset()
		{
			if (calendar.ActiveDay == this)
				calendar.ActiveDay = calendar.GetDay(DateTime.Today, true);
		}
	}

	/// <summary>
	/// The calendar. When bound, its projects and tasks are read from the tables on first use,
	/// and every task change is written back into the task's row.
	/// </summary>
	public class UltraCalendarInfo : Component
	{
		readonly Dictionary<DateTime, Day> days = new Dictionary<DateTime, Day>();
		Day activeDay;
		bool loadPending;
		bool loading;

		public UltraCalendarInfo()
		{
			Projects = new ProjectsCollection(this);
			Tasks = new TasksCollection(this, null);
			Reset();
		}

		public UltraCalendarInfo(IContainer container) : this()
		{
			container.Add(this);
		}

		public ProjectsCollection Projects { get; private set; }
		public TasksCollection Tasks { get; private set; }
		public ProjectDataBinding DataBindingsForProjects { get; private set; }
		public TaskDataBinding DataBindingsForTasks { get; private set; }
		public List<DayOfWeek> DaysOfWeek { get; private set; }
		public TaskWorkingHourMode TaskWorkingHourMode { get; set; }

		public event CalendarInfoChangedEventHandler CalendarInfoChanged;

		public Day ActiveDay
		{
			get { return activeDay ?? (activeDay = GetDay(DateTime.Today, true)); }
			set
			{
				activeDay = value;
				RaiseChanged(this, "ActiveDay");
			}
		}

		public Day GetDay(DateTime date, bool create)
		{
			Day day;
			if (!days.TryGetValue(date.Date, out day) && create)
			{
				day = new Day(this, date);
				days.Add(date.Date, day);
			}
			return day;
		}

		/// <summary>Drops the tasks, projects, bindings and day settings.</summary>
		public void Reset()
		{
			Tasks.Clear();
			Projects.Clear();
			DataBindingsForProjects = new ProjectDataBinding { Calendar = this };
			DataBindingsForTasks = new TaskDataBinding { Calendar = this };
			DaysOfWeek = Enum.GetValues(typeof(System.DayOfWeek)).Cast<System.DayOfWeek>().Select(d => new DayOfWeek(d)).ToList();
			days.Clear();
			activeDay = null;
			loadPending = false;
		}

		/// <summary>All tasks, parents before their children.</summary>
		internal IEnumerable<Task> AllTasks(IEnumerable<Task> tasks)
		{
			foreach (Task task in tasks)
			{
				yield return task;
				foreach (Task child in AllTasks(task.Tasks.List))
					yield return child;
			}
		}

		internal void BindingChanged()
		{
			loadPending = true;
		}

		internal void EnsureLoaded()
		{
			if (!loadPending || loading)
				return;
			loadPending = false;
			loading = true;
			try
			{
				Load();
			}
			finally
			{
				loading = false;
			}
		}

		void Load()
		{
			Tasks.List.Clear();
			Projects.List.Clear();
			ProjectDataBinding projectBinding = DataBindingsForProjects;
			if (projectBinding.Table != null)
			{
				foreach (DataRow row in projectBinding.Table.Rows)
				{
					if (row.RowState == DataRowState.Deleted)
						continue;
					object start = projectBinding.Read(row, projectBinding.StartDateMember);
					Projects.List.Add(new Project
					{
						Id = Convert.ToString(projectBinding.Read(row, projectBinding.IdMember)),
						Key = Convert.ToString(projectBinding.Read(row, projectBinding.KeyMember)),
						Name = Convert.ToString(projectBinding.Read(row, projectBinding.NameMember)),
						StartDate = start == null ? DateTime.Today : Convert.ToDateTime(start)
					});
				}
			}

			TaskDataBinding binding = DataBindingsForTasks;
			if (binding.Table == null)
				return;
			Dictionary<string, Task> byId = new Dictionary<string, Task>();
			List<KeyValuePair<Task, DataRow>> loaded = new List<KeyValuePair<Task, DataRow>>();
			foreach (DataRow row in binding.Table.Rows)
			{
				if (row.RowState == DataRowState.Deleted)
					continue;
				Task task = new Task { Calendar = this };
				string id = Convert.ToString(binding.Read(row, binding.IdMember));
				Guid guid;
				if (Guid.TryParse(id, out guid))
					task.Id = guid;
				string projectKey = Convert.ToString(binding.Read(row, binding.ProjectKeyMember));
				task.Load(row, binding, Projects.List.FirstOrDefault(p => string.Equals(p.Key, projectKey, StringComparison.OrdinalIgnoreCase)));
				if (id != null && !byId.ContainsKey(id))
					byId.Add(id, task);
				loaded.Add(new KeyValuePair<Task, DataRow>(task, row));
			}
			foreach (KeyValuePair<Task, DataRow> pair in loaded)
			{
				Task parent;
				string parentId = Convert.ToString(binding.Read(pair.Value, binding.ParentTaskIdMember));
				if (!string.IsNullOrEmpty(parentId) && byId.TryGetValue(parentId, out parent) && parent != pair.Key)
				{
					pair.Key.Parent = parent;
					parent.Tasks.List.Add(pair.Key);
				}
				else
					Tasks.List.Add(pair.Key);

				byte[] allProperties = binding.Read(pair.Value, binding.AllPropertiesMember) as byte[];
				if (allProperties != null)
				{
					foreach (string predecessorId in Encoding.UTF8.GetString(allProperties).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
					{
						Task predecessor;
						if (byId.TryGetValue(predecessorId, out predecessor))
							pair.Key.Dependencies.List.Add(predecessor);
					}
				}
			}
		}

		internal void OnTaskAdded(Task task)
		{
			foreach (Task added in AllTasks(new[] { task }))
				added.Calendar = this;
			TaskDataBinding binding = DataBindingsForTasks;
			if (binding.Table != null)
			{
				// The new row goes before the row of the task that follows it, so the table keeps the tasks' order.
				List<Task> all = AllTasks(Tasks.List).ToList();
				DataRow next = all.Skip(all.IndexOf(task) + 1).Select(t => t.BindingListObject as DataRow).FirstOrDefault(r => r != null);
				DataRow row = binding.Table.NewRow();
				task.BindingListObject = row;
				task.Save(row, binding);
				if (next == null)
					binding.Table.Rows.Add(row);
				else
					binding.Table.Rows.InsertAt(row, binding.Table.Rows.IndexOf(next));
			}
			RaiseChanged(task, TaskPropertyIds.Tasks);
		}

		internal void OnTaskRemoved(Task task)
		{
			foreach (Task removed in AllTasks(new[] { task }).ToList())
			{
				DataRow row = removed.BindingListObject as DataRow;
				if (row != null && row.RowState != DataRowState.Detached)
					row.Table.Rows.Remove(row);
				removed.BindingListObject = null;
				removed.Calendar = null;
				foreach (Task other in AllTasks(Tasks.List))
					if (other.Dependencies.List.Remove(removed))
						other.Changed(TaskPropertyIds.Dependencies);
			}
			RaiseChanged(task, TaskPropertyIds.Tasks);
		}

		internal void OnTaskChanged(Task task, TaskPropertyIds propertyId)
		{
			if (loading)
				return;
			DataRow row = task.BindingListObject as DataRow;
			if (row != null && row.RowState != DataRowState.Detached && row.RowState != DataRowState.Deleted)
				task.Save(row, DataBindingsForTasks);
			RaiseChanged(task, propertyId);
		}

		void RaiseChanged(object source, object propertyId)
		{
			if (CalendarInfoChanged != null)
				CalendarInfoChanged(this, new CalendarInfoChangedEventArgs(new PropChangeInfo(source, propertyId, null)));
		}
	}

	public class UltraCalendarLook : Component
	{
		public UltraCalendarLook()
		{
		}

		public UltraCalendarLook(IContainer container) : this()
		{
			container.Add(this);
		}

		public Appearance ActiveDayAppearance { get; } = new Appearance();
		/// <summary>
		/// These settings are only stored; nothing in this stub draws with them, whereas the
		/// library's schedule controls take their look from them.
		/// </summary>
		public ScrollBarLook ScrollBarLook { get; set; } = new ScrollBarLook();
		public ViewStyle ViewStyle { get; set; }
	}

	/// <summary>A date picker; with its check box cleared (no date) it shows NullDateLabel.</summary>
	public class UltraCalendarCombo : DateTimePicker
	{
		/// <summary>
		/// Whether the label shows depends here on the check box of the underlying DateTimePicker,
		/// whereas the library's combo shows NullDateLabel when its Value is null.
		/// </summary>
		string nullDateLabel;

		public string NullDateLabel
		{
			get { return nullDateLabel; }
			set
			{
				nullDateLabel = value;
				ShowNullDateLabel();
			}
		}

		protected override void OnValueChanged(EventArgs eventargs)
		{
			ShowNullDateLabel();
			base.OnValueChanged(eventargs);
		}

		void ShowNullDateLabel()
		{
			bool empty = ShowCheckBox && !Checked && !string.IsNullOrEmpty(nullDateLabel);
			Format = empty ? DateTimePickerFormat.Custom : DateTimePickerFormat.Short;
			CustomFormat = empty ? "'" + nullDateLabel.Replace("'", string.Empty) + "'" : null;
		}
	}
}
