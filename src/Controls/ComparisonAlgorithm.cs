/*
 * Walks the first document's models, reporting each unmatched one as removed and comparing each
 * matched pair, then reports the second document's unmatched models as added. Within a pair,
 * entities are compared on name, entity and body attributes and world box, and assemblies are
 * compared on their attributes. Each comparison builds a Change whose reasons are combined with
 * bitwise or, and the change is kept only when some reason is set. Every finding also adds a line
 * of text to the change's list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TALLENEX.Shared.Geometry;

namespace TALLENEX.Applications.StruWalker.Controls
{
	/// <summary>
	/// Compares two documents: models are paired by identifier (else by name), and their
	/// entities and assemblies by instance id. Removed and changed parts are those of the first
	/// document, added parts those of the second.
	/// </summary>
	public static class ComparisonAlgorithm
	{
		/// <summary>Box corners closer than this (mm) count as not moved.</summary>
		private const double MoveTolerance = 0.001;

		public static List<Change> CompareTwoModels(StruWalkerDocument document, StruWalkerDocument comparisonDocument)
		{
			List<Change> changes = new List<Change>();
			foreach (StruWalkerModel model in document.Models)
			{
				// A model is paired by identifier first, so a renamed model still matches; the
				// name is tried only if no identifier matches.
				StruWalkerModel other = FindModel(comparisonDocument, model);
				if (other == null)
					changes.Add(new ModelChange(model, ChangeReason.Removed));
				else
					CompareModels(model, other, changes);
			}
			// A second-document model counts as added only when no first-document model matches it
			// by identifier or by name.
			foreach (StruWalkerModel other in comparisonDocument.Models)
			{
				if (FindModel(document, other) == null)
					changes.Add(new ModelChange(other, ChangeReason.Added));
			}
			return changes;
		}

		private static StruWalkerModel FindModel(StruWalkerDocument document, StruWalkerModel model)
		{
			return document.Models.FirstOrDefault(m => m.Identifier == model.Identifier) ?? document.Models.FirstOrDefault(m => m.Name == model.Name);
		}

		private static void CompareModels(StruWalkerModel model, StruWalkerModel other, List<Change> changes)
		{
			// The whole model transform is compared with Equals, with no tolerance, so any
			// difference reports the model as moved.
			if (!model.ModelTransform.Equals(other.ModelTransform))
			{
				ModelChange modelChange = new ModelChange(model, ChangeReason.Moved);
				modelChange.Changes.Add("Model position changed");
				changes.Add(modelChange);
			}

			Dictionary<string, Entity> otherEntities = ById(other.Entities, entity => entity.InstanceID);
			foreach (Entity entity in model.Entities)
			{
				Entity otherEntity;
				if (!otherEntities.TryGetValue(entity.InstanceID, out otherEntity))
				{
					changes.Add(new EntityChange(entity, ChangeReason.Removed));
					continue;
				}
				// A matched entity starts with no reason, so that the checks below can add theirs.
				EntityChange change = new EntityChange(entity, ChangeReason.None);
				if (entity.Name != otherEntity.Name)
					AddChange(change, ChangeReason.Modified, "Name: " + entity.Name + " -> " + otherEntity.Name);
				CompareAttributes(entity, otherEntity, change);
				// Body attributes are compared separately from the entity's own attributes, into
				// the same change.
				CompareAttributes(entity.Body, otherEntity.Body, change);
				CompareBoxes(entity.WorldBoundingBox, otherEntity.WorldBoundingBox, change);
				if (change.ChangeType != ChangeReason.None)
					changes.Add(change);
			}
			// Entities of the second model whose id is not in the first are reported as added.
			Dictionary<string, Entity> entities = ById(model.Entities, entity => entity.InstanceID);
			foreach (Entity otherEntity in other.Entities.Where(e => !entities.ContainsKey(e.InstanceID)))
				changes.Add(new EntityChange(otherEntity, ChangeReason.Added));

			Dictionary<string, Assembly> otherAssemblies = ById(other.Assemblies, assembly => assembly.InstanceID);
			foreach (Assembly assembly in model.Assemblies)
			{
				Assembly otherAssembly;
				if (!otherAssemblies.TryGetValue(assembly.InstanceID, out otherAssembly))
				{
					changes.Add(new AssemblyChange(assembly, ChangeReason.Removed));
					continue;
				}
				AssemblyChange change = new AssemblyChange(assembly, ChangeReason.None);
				CompareAttributes(assembly, otherAssembly, change);
				if (change.ChangeType != ChangeReason.None)
					changes.Add(change);
			}
			Dictionary<string, Assembly> assemblies = ById(model.Assemblies, assembly => assembly.InstanceID);
			foreach (Assembly otherAssembly in other.Assemblies.Where(a => !assemblies.ContainsKey(a.InstanceID)))
				changes.Add(new AssemblyChange(otherAssembly, ChangeReason.Added));
		}

		/// <summary>The items by id; of two items with one id the first is kept.</summary>
		private static Dictionary<string, T> ById<T>(IEnumerable<T> items, Func<T, string> id)
		{
			Dictionary<string, T> map = new Dictionary<string, T>();
			foreach (T item in items)
			{
				// Items with a null id are left out of the map.
				if (id(item) != null && !map.ContainsKey(id(item)))
					map.Add(id(item), item);
			}
			return map;
		}

		private static void AddChange(Change change, ChangeReason reason, string text)
		{
			// Reasons accumulate, so an entity that is renamed and moved ends with both Modified
			// and Moved set.
			change.ChangeType |= reason;
			change.Changes.Add(text);
		}

		/// <summary>Attributes are matched by key; a value that differs, appears or goes is a modification.</summary>
		private static void CompareAttributes(AttributeOwner owner, AttributeOwner other, Change change)
		{
			Dictionary<string, KeyValuePair<AttributeDefinition, object>> values = ByKey(owner);
			Dictionary<string, KeyValuePair<AttributeDefinition, object>> otherValues = ByKey(other);
			// The union of keys covers attributes present on either side, and Equals on the boxed
			// values treats two nulls as equal.
			foreach (string key in values.Keys.Union(otherValues.Keys))
			{
				KeyValuePair<AttributeDefinition, object> value, otherValue;
				bool has = values.TryGetValue(key, out value);
				bool otherHas = otherValues.TryGetValue(key, out otherValue);
				if (has && otherHas && Equals(value.Value, otherValue.Value))
					continue;
				string name = (has ? value.Key : otherValue.Key).Name;
				// Gives text such as "Grade: S275 -> S355", with "(none)" for the side that lacks
				// the attribute.
				AddChange(change, ChangeReason.Modified, name + ": " + (has ? Convert.ToString(value.Value) : "(none)") + " -> " + (otherHas ? Convert.ToString(otherValue.Value) : "(none)"));
			}
		}

		private static Dictionary<string, KeyValuePair<AttributeDefinition, object>> ByKey(AttributeOwner owner)
		{
			Dictionary<string, KeyValuePair<AttributeDefinition, object>> map = new Dictionary<string, KeyValuePair<AttributeDefinition, object>>();
			foreach (KeyValuePair<AttributeDefinition, object> pair in owner.Attributes)
				map[pair.Key.Key ?? pair.Key.Name ?? string.Empty] = pair;
			return map;
		}

		private static void CompareBoxes(Box box, Box otherBox, Change change)
		{
			// When either box is not defined the check is skipped, and no move is reported.
			if (!box.IsDefined || !otherBox.IsDefined)
				return;
			// Each corner is tested on its own: a min corner shifted by 0.0005 on Z with an
			// unchanged max corner is not a move, while a corner shifted by 0.002 is. The reported
			// offset is measured between the box centres.
			if ((otherBox.MinPoint - box.MinPoint).Length() > MoveTolerance || (otherBox.MaxPoint - box.MaxPoint).Length() > MoveTolerance)
			{
				Vector3 offset = otherBox.Centre - box.Centre;
				// string.Format uses the current culture, so the decimal separator follows the
				// user's locale.
				AddChange(change, ChangeReason.Moved, string.Format("Moved by {0:0.###}, {1:0.###}, {2:0.###}", offset.X, offset.Y, offset.Z));
			}
		}
	}
}
