using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Infragistics.Win.UltraWinSchedule;

using TALLENEX.Shared.Utility;

using ScheduleDay = Infragistics.Win.UltraWinSchedule.DayOfWeek;

namespace TALLENEX.Applications.StruWalker.Controls
{
	/// <summary>
	/// A Gantt chart of a model: its project and tasks as the Projects/Tasks tables the chart
	/// control binds, the model parts linked to each task, and the working week. The chart is
	/// keyed by an attribute; a part linked to a task carries the task's name in that attribute.
	/// </summary>
	public class GanttChartDocument
	{
		private readonly StruWalkerModel mModel;
		private readonly Dictionary<Guid, List<Entity>> mTaskEntities = new Dictionary<Guid, List<Entity>>();

		public GanttChartDocument(AttributeDefinition baseAttribute, StruWalkerModel model, string createdBy, string description, string notes, DateTime created)
		{
			BaseAttribute = baseAttribute;
			mModel = model;
			CreatedBy = createdBy;
			Description = description;
			Notes = notes;
			Created = created;
			GanttSource = CreateBlankDataSource();
			WeekDays = new List<ScheduleDay>();
		}

		/// <summary>
		/// A chart read from elsewhere (an imported project): its tables, the parts of each task
		/// (keyed by task id) and the working week by day name (work day, then from/to time pairs).
		/// </summary>
		public GanttChartDocument(AttributeDefinition baseAttribute, StruWalkerModel model, DataSet source, Dictionary<object, List<Entity>> taskEntities, Dictionary<string, Pair<bool, List<DateTime>>> weekDays)
			: this(baseAttribute, model, Environment.UserName, string.Empty, string.Empty, DateTime.Today)
		{
			GanttSource = source;
			foreach (KeyValuePair<object, List<Entity>> pair in taskEntities)
			{
				Guid id;
				if (Guid.TryParse(Convert.ToString(pair.Key), out id))
					mTaskEntities[id] = new List<Entity>(pair.Value);
			}
			foreach (KeyValuePair<string, Pair<bool, List<DateTime>>> day in weekDays)
			{
				System.DayOfWeek dayOfWeek;
				if (!Enum.TryParse(day.Key, true, out dayOfWeek))
					continue;
				ScheduleDay weekDay = new ScheduleDay(dayOfWeek) { IsWorkDay = day.Value.First };
				List<DateTime> times = day.Value.Second;
				if (times != null && times.Count >= 2)
				{
					weekDay.WorkDayStartTime = DateTime.MinValue + times[0].TimeOfDay;
					weekDay.WorkDayEndTime = DateTime.MinValue + times[times.Count - 1].TimeOfDay;
				}
				WeekDays.Add(weekDay);
			}
			// The chart control needs every day once the week is given at all.
			if (WeekDays.Count > 0)
			{
				foreach (System.DayOfWeek dayOfWeek in Enum.GetValues(typeof(System.DayOfWeek)))
				{
					if (!WeekDays.Any(d => d.DayOfTheWeek == dayOfWeek))
						WeekDays.Add(new ScheduleDay(dayOfWeek) { IsWorkDay = false });
				}
			}
		}

		public AttributeDefinition BaseAttribute { get; private set; }
		public string CreatedBy { get; set; }
		public string Description { get; set; }
		public string Notes { get; set; }
		public DateTime Created { get; set; }
		public DataSet GanttSource { get; set; }
		public List<ScheduleDay> WeekDays { get; set; }

		/// <summary>
		/// An empty data source with the Projects and Tasks tables, laid out by the column names
		/// the chart control binds.
		/// </summary>
		public static DataSet CreateBlankDataSource()
		{
			DataSet dataSet = new DataSet("GanttDataSet") { CaseSensitive = true, RemotingFormat = SerializationFormat.Binary };

			DataTable projects = dataSet.Tables.Add("Projects");
			projects.Columns.Add("ProjectID");
			projects.Columns.Add("ProjectKey");
			projects.Columns.Add("ProjectName");
			projects.Columns.Add("ProjectStartTime", typeof(DateTime));

			DataTable tasks = dataSet.Tables.Add("Tasks");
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
			return dataSet;
		}

		/// <summary>
		/// Fills a new chart: one project named after the attribute, and one day-long task for each
		/// value the model's parts hold in it, one after the other from the chart's date. Each
		/// task is linked to the parts with its value.
		/// </summary>
		public void CreateBasicChart()
		{
			GanttSource = CreateBlankDataSource();
			mTaskEntities.Clear();
			string projectKey = BaseAttribute.Name;
			GanttSource.Tables["Projects"].Rows.Add(Guid.NewGuid().ToString(), projectKey, projectKey, Created);

			var groups = mModel.Entities
				.Select(entity => new { Entity = entity, Value = GetValue(entity) })
				.Where(item => !string.IsNullOrEmpty(item.Value))
				.GroupBy(item => item.Value)
				.OrderBy(group => group.Key, StringComparer.CurrentCultureIgnoreCase);
			DateTime start = Created;
			foreach (var group in groups)
			{
				Guid id = Guid.NewGuid();
				GanttSource.Tables["Tasks"].Rows.Add(id.ToString(), projectKey, group.Key, null, start, TimeSpan.FromDays(1), null, "0", null, null, null, "False", null, null);
				mTaskEntities[id] = group.Select(item => item.Entity).ToList();
				start = start.AddDays(1);
			}
		}

		/// <summary>
		/// Links a part to the task (taking it off any other task) and writes the task's name into
		/// the chart's attribute. False when the part was on the task already.
		/// </summary>
		public bool AddEntityToTask(Task task, Entity entity)
		{
			List<Entity> entities;
			if (mTaskEntities.TryGetValue(task.Id, out entities) && entities.Contains(entity))
				return false;
			foreach (List<Entity> others in mTaskEntities.Values)
				others.Remove(entity);
			if (entities == null)
				mTaskEntities[task.Id] = entities = new List<Entity>();
			entities.Add(entity);
			entity.SetAttribute(BaseAttribute, task.Name);
			return true;
		}

		/// <summary>
		/// The parts of the task; for Guid.Empty, the model's parts on no task.
		/// </summary>
		public List<Entity> RetrieveEntities(Guid taskId)
		{
			if (taskId == Guid.Empty)
			{
				HashSet<Entity> linked = new HashSet<Entity>(mTaskEntities.Values.SelectMany(entities => entities));
				return mModel.Entities.Where(entity => !linked.Contains(entity)).ToList();
			}
			List<Entity> taskEntities;
			return mTaskEntities.TryGetValue(taskId, out taskEntities) ? new List<Entity>(taskEntities) : new List<Entity>();
		}

		/// <summary>
		/// Selects the parts of the task.
		/// </summary>
		public void SelectTaskEntities(Guid taskId)
		{
			foreach (Entity entity in RetrieveEntities(taskId))
			{
				if (!entity.Hidden)
					entity.Selected = true;
			}
		}

		private string GetValue(Entity entity)
		{
			object value;
			return entity.GetAttributeRecursive(BaseAttribute, out value) && value != null ? Convert.ToString(value) : null;
		}
	}
}
