using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.StruCad;
using TALLENEX.Shared.Utility;

namespace TALLENEX.Applications.StruWalker.Controls.Clash
{
	/// <summary>
	/// Runs clash jobs and keeps their filters: the boxes of the entities of each pair of
	/// selection groups are tested for overlap and for clearance.
	/// </summary>
	public static class ClashBusinessLogic
	{
		public enum OmitFlags
		{
			None
		}

		/// <summary>Exclude files are text files listing one mark a line.</summary>
		private const string ExcludeFilePattern = "*.exc";
		private const string ModelCatalogFolderName = "Catalog";

		public static string FindResultStatusText(ClashResult.ResultStatus status)
		{
			return SystemStringHandler.GetLocalisedEnumValue(status);
		}

		public static string FindEntityLabelText(Entity entity)
		{
			if (!string.IsNullOrEmpty(entity.Name))
				return entity.Name;
			string mark;
			return entity.GetAttribute("Mark", out mark) && !string.IsNullOrEmpty(mark) ? mark : entity.InstanceID;
		}

		public static string FindAssemblyLabelText(Assembly assembly)
		{
			string mark;
			return assembly.GetAttribute("Mark", out mark) && !string.IsNullOrEmpty(mark) ? mark : assembly.InstanceID;
		}

		/// <summary>
		/// The model catalog folder (where exclude files are kept) beside a model, or an empty
		/// string when there is none.
		/// </summary>
		public static string CheckForModelCatalogFolder(string modelFolder)
		{
			string folder = Path.Combine(modelFolder, ModelCatalogFolderName);
			return Directory.Exists(folder) ? folder : string.Empty;
		}

		public static bool FindClashExcludeFiles(string folder)
		{
			return !string.IsNullOrEmpty(folder) && Directory.Exists(folder) && Directory.GetFiles(folder, ExcludeFilePattern).Length > 0;
		}

		/// <summary>
		/// Reads the marks listed in the exclude files of the job's folder; false when there are
		/// none or they can't be read.
		/// </summary>
		public static bool ReadClashExcludeFiles(ClashJob job)
		{
			job.ExcludedMarks.Clear();
			if (!FindClashExcludeFiles(job.ExclusionFilesFolderPath))
				return false;
			try
			{
				foreach (string file in Directory.GetFiles(job.ExclusionFilesFolderPath, ExcludeFilePattern))
				{
					foreach (string line in File.ReadAllLines(file))
					{
						if (line.Trim().Length > 0)
							job.ExcludedMarks.Add(line.Trim());
					}
				}
				return true;
			}
			catch (IOException)
			{
				return false;
			}
			catch (UnauthorizedAccessException)
			{
				return false;
			}
		}

		/// <summary>Adds filters leaving out dummy parts on both sides, where a model has dummy parts.</summary>
		public static bool CreateDummyFilter(IEnumerable<StruWalkerModel> models, ClashJob job)
		{
			if (!HasAttribute(models, "IsDummy"))
				return false;
			AddBothSides(job, "IsDummy", ClashFilter.SimpleType.Bool, true);
			return true;
		}

		public static bool CreateWeldFilter(IEnumerable<StruWalkerModel> models, ClashJob job)
		{
			if (!HasAttribute(models, "BodyType"))
				return false;
			AddBothSides(job, "BodyType", ClashFilter.SimpleType.BodyType, Body.BodyType.Weld);
			return true;
		}

		/// <summary>
		/// Adds filters leaving out bolts: by body type, and by a "Body Type" or "Family" text
		/// starting with the bolt caption where models have those attributes.
		/// </summary>
		public static bool CreateBoltFilter(IEnumerable<StruWalkerModel> models, ClashJob job)
		{
			bool created = false;
			if (HasAttribute(models, "BodyType"))
			{
				AddBothSides(job, "BodyType", ClashFilter.SimpleType.BodyType, Body.BodyType.Bolt);
				created = true;
			}
			foreach (string key in new[] { "Body Type", "Family" })
			{
				if (HasAttribute(models, key))
				{
					job.Filters.Add(new ClashFilter { AttributeKey = key, Source = StruWalkerModel.ModelSource.Source1Or2, AttributeType = ClashFilter.SimpleType.String,
						Operator = ClashFilter.FilterOperator.StartsWith, FilterValue = StruCadSystemStrings.BoltCaption });
					created = true;
				}
			}
			return created;
		}

		private static bool HasAttribute(IEnumerable<StruWalkerModel> models, string name)
		{
			return models.Any(model => model.AttributeDefinitions.Any(definition => definition.Name == name));
		}

		private static void AddBothSides(ClashJob job, string key, ClashFilter.SimpleType type, object value)
		{
			foreach (StruWalkerModel.ModelSource side in new[] { StruWalkerModel.ModelSource.Source1, StruWalkerModel.ModelSource.Source2 })
			{
				job.Filters.Add(new ClashFilter { AttributeKey = key, Source = side, AttributeType = type, Operator = ClashFilter.FilterOperator.Equal, FilterValue = value });
			}
		}

		/// <summary>The same key for a pair of entities in either order.</summary>
		internal static string PairKey(Entity a, Entity b)
		{
			return string.CompareOrdinal(a.InstanceID, b.InstanceID) < 0 ? a.InstanceID + "|" + b.InstanceID : b.InstanceID + "|" + a.InstanceID;
		}

		#region Running a job

		/// <summary>
		/// Tests every entity of each selection group against every entity of each later group,
		/// and of its own group where the group clashes with itself. Runs on the job's worker
		/// thread and ends early when the job is stopped.
		/// </summary>
		internal static void RunClashJob(ClashJob job, StruWalkerDocument document, List<ClashGroup> groups, List<ClashFilter> filters)
		{
			List<ClashResult> found = new List<ClashResult>();
			bool failed = false;
			try
			{
				List<List<Entity>> groupEntities = new List<List<Entity>>();
				for (int i = 0; i < groups.Count; i++)
				{
					job.ReportProgress(i, groups.Count, ProgressEventArgs.Phases.Initialising);
					groupEntities.Add(FindGroupEntities(document, groups[i]));
				}

				List<Entity> entities = groupEntities.SelectMany(list => list).Distinct().ToList();
				Dictionary<Entity, Box> boxes = new Dictionary<Entity, Box>();
				for (int i = 0; i < entities.Count; i++)
				{
					if (i % 500 == 0)
						job.ReportProgress(i, entities.Count, ProgressEventArgs.Phases.CalculatingObjects);
					Box box = entities[i].WorldBoundingBox;
					// Entities without geometry have an empty box and are not tested.
					if (box.IsDefined && box.MinPoint != box.MaxPoint)
						boxes[entities[i]] = box;
				}

				List<Pair<int, int>> pairs = new List<Pair<int, int>>();
				for (int i = 0; i < groups.Count; i++)
				{
					if (groups[i].SelfClash)
						pairs.Add(new Pair<int, int>(i, i));
					for (int j = i + 1; j < groups.Count; j++)
						pairs.Add(new Pair<int, int>(i, j));
				}

				ProgressEventArgs.Phases phase = job.CheckOverlap ? ProgressEventArgs.Phases.Clashing : ProgressEventArgs.Phases.MinimumDistance;
				HashSet<string> foundPairs = new HashSet<string>();
				int step = 0;
				int steps = pairs.Sum(pair => groupEntities[pair.First].Count);
				foreach (Pair<int, int> pair in pairs)
				{
					List<Entity> sideA = groupEntities[pair.First].Where(entity => boxes.ContainsKey(entity) && !IsExcluded(job, filters, entity, 1)).ToList();
					List<Entity> sideB = groupEntities[pair.Second].Where(entity => boxes.ContainsKey(entity) && !IsExcluded(job, filters, entity, 2)).ToList();
					step += groupEntities[pair.First].Count - sideA.Count;
					foreach (Entity a in sideA)
					{
						if (job.Status != ClashJob.ClashStatus.Running)
						{
							job.Complete(found, false);
							return;
						}
						if (step++ % 100 == 0)
							job.ReportProgress(step, steps, phase);
						foreach (Entity b in sideB)
						{
							ClashResult.ResultType type;
							Vector3 location;
							if (a != b && TestBoxes(job, boxes[a], boxes[b], out type, out location) && foundPairs.Add(PairKey(a, b)))
								found.Add(new ClashResult { ObjectA = a, ObjectB = b, Type = type, Location = location });
						}
					}
				}
			}
			catch (Exception ex)
			{
				EventLog.LogError(job, "Clash job " + job.Name + " failed: " + ex.Message);
				failed = true;
			}
			job.Complete(found, failed);
		}

		/// <summary>
		/// Whether two boxes clash: Heavy when they overlap by more than the job's tolerance in
		/// every direction, Clearance when they are closer than its minimum distance. The location
		/// is the middle of the space between or shared by the boxes.
		/// </summary>
		private static bool TestBoxes(ClashJob job, Box a, Box b, out ClashResult.ResultType type, out Vector3 location)
		{
			double depth = double.MaxValue;
			double gapSquared = 0;
			location = Vector3.Zero;
			for (int axis = 0; axis < 3; axis++)
			{
				double low = Math.Max(a.MinPoint[axis], b.MinPoint[axis]);
				double high = Math.Min(a.MaxPoint[axis], b.MaxPoint[axis]);
				location[axis] = (low + high) / 2;
				depth = Math.Min(depth, high - low);
				if (high < low)
					gapSquared += (low - high) * (low - high);
			}
			if (job.CheckOverlap && depth > (double)job.OverlapTolerance)
			{
				type = ClashResult.ResultType.Heavy;
				return true;
			}
			type = ClashResult.ResultType.Clearance;
			return job.CheckMinimumDistance && Math.Sqrt(gapSquared) < (double)job.MinimumDistance;
		}

		private static List<Entity> FindGroupEntities(StruWalkerDocument document, ClashGroup group)
		{
			StruWalkerModel model = document.Models.FirstOrDefault(m => m.Identifier == group.ModelIdentifier);
			if (model == null)
				return new List<Entity>();
			switch (group.GroupType)
			{
				case ClashGroup.SelectionGroupType.Visible:
					return model.Entities.Where(entity => !entity.Hidden).ToList();
				case ClashGroup.SelectionGroupType.AttributeValue:
					AttributeDefinition definition = model.AttributeDefinitions.FirstOrDefault(def => def.Name == group.SelectionKey);
					if (definition == null)
						return new List<Entity>();
					return model.Entities.Where(entity => entity.Attributes.HasStringValue(definition, group.SelectionValue) || entity.Body.Attributes.HasStringValue(definition, group.SelectionValue)).ToList();
				case ClashGroup.SelectionGroupType.SelectionSet:
					ClashSelection selectionSet = document.ClashSelectionSets.Find(selection => selection.Name == group.SelectionKey);
					if (selectionSet == null)
						return new List<Entity>();
					List<Entity> members = selectionSet.EntityIndexes.Where(index => index >= 0 && index < model.Entities.Count).Select(index => model.Entities[index]).ToList();
					return members.Concat(members.SelectMany(entity => entity.GetChildEntities(true))).Distinct().ToList();
				default:
					return model.Entities.ToList();
			}
		}

		/// <summary>Whether the attributes hold a value of the definition that reads as the text.</summary>
		public static bool HasStringValue(this Dictionary<AttributeDefinition, object> attributes, AttributeDefinition definition, string text)
		{
			object value;
			return attributes.TryGetValue(definition, out value) && value != null && value.ToString() == text;
		}

		#endregion

		#region Filters

		private static bool IsExcluded(ClashJob job, List<ClashFilter> filters, Entity entity, int side)
		{
			if (job.UseStruCadExcludeFiles && job.ExcludedMarks.Count > 0)
			{
				string mark;
				if (job.ExcludedMarks.Contains(entity.Name ?? string.Empty) || entity.GetAttribute("Mark", out mark) && mark != null && job.ExcludedMarks.Contains(mark))
					return true;
			}
			foreach (ClashFilter filter in filters)
			{
				object value;
				if (AppliesTo(filter, entity, side) && TryGetValue(entity, filter.AttributeKey, out value) && Matches(filter, value))
					return true;
			}
			return false;
		}

		private static bool AppliesTo(ClashFilter filter, Entity entity, int side)
		{
			switch (filter.Source)
			{
				case StruWalkerModel.ModelSource.Source1:
					return side == 1;
				case StruWalkerModel.ModelSource.Source2:
					return side == 2;
				case StruWalkerModel.ModelSource.Source1Or2:
					return true;
				default:
					return entity.ParentModel != null && entity.ParentModel.Source == filter.Source;
			}
		}

		/// <summary>The value of the named attribute on the entity, its body or its parents.</summary>
		private static bool TryGetValue(Entity entity, string name, out object value)
		{
			AttributeDefinition definition = entity.ParentModel == null ? null : entity.ParentModel.AttributeDefinitions.FirstOrDefault(def => def.Name == name);
			return entity.GetAttributeRecursive(definition != null ? definition.Key : name, out value) && value != null;
		}

		private static bool Matches(ClashFilter filter, object value)
		{
			if (filter.FilterValue == null)
				return false;
			string text = value.ToString();
			string filterText = filter.FilterValue.ToString();
			switch (filter.Operator)
			{
				case ClashFilter.FilterOperator.Contains:
					return text.IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0;
				case ClashFilter.FilterOperator.StartsWith:
					return text.StartsWith(filterText, StringComparison.OrdinalIgnoreCase);
				case ClashFilter.FilterOperator.EndsWith:
					return text.EndsWith(filterText, StringComparison.OrdinalIgnoreCase);
				case ClashFilter.FilterOperator.Wildcard:
					string pattern = "^" + Regex.Escape(filterText).Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
					return Regex.IsMatch(text, pattern, RegexOptions.IgnoreCase);
				case ClashFilter.FilterOperator.GreaterThan:
					return Compare(value, filter.FilterValue) > 0;
				case ClashFilter.FilterOperator.GreaterThanOrEqual:
					return Compare(value, filter.FilterValue) >= 0;
				case ClashFilter.FilterOperator.LessThan:
					return Compare(value, filter.FilterValue) < 0;
				default:
					return value.Equals(filter.FilterValue) || Compare(value, filter.FilterValue) == 0;
			}
		}

		/// <summary>Compares as numbers where both values are numbers or units, else as text.</summary>
		private static int Compare(object value, object filterValue)
		{
			double number, filterNumber;
			if (TryGetNumber(value, out number) && TryGetNumber(filterValue, out filterNumber))
				return number.CompareTo(filterNumber);
			return string.Compare(value.ToString(), filterValue.ToString(), StringComparison.OrdinalIgnoreCase);
		}

		private static bool TryGetNumber(object value, out double number)
		{
			number = 0;
			if (value is Length) number = (Length)value;
			else if (value is Area) number = (Area)value;
			else if (value is Volume) number = (Volume)value;
			else if (value is Mass) number = (Mass)value;
			else if (value is IConvertible && !(value is string) && !(value is bool))
				number = Convert.ToDouble(value, CultureInfo.InvariantCulture);
			else
				return false;
			return true;
		}

		#endregion
	}
}
