/*
 * Gathers one assembly and every other assembly that carries the same mark (or, failing that, the
 * same assembly number). It then serves the welding editor with part data, part ids that match
 * across instances, a check of parts and welds, and a session's edits. Sizes come from attributes
 * or, when those are absent, from bounding boxes. Each edit runs through Record, which wraps it in
 * a WeldCommand stored in this object's own CommandManager and then raises WeldEvent and
 * InvalidateViewEvent. SetActive(true) must come before GetChangeCommand, which folds the session
 * into one command and may copy the template's welds to the other instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TALLENEX.Applications.StruWalker.Controls.Profiles;
using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.StruCad;
using TALLENEX.Shared.Utility;
using TALLENEX.Shared.Utility.Commands;

namespace TALLENEX.Applications.StruWalker.Controls.Welding
{
	/// <summary>
	/// The welding of one assembly (the template) and of the other instances sharing its mark: the
	/// parts and their data, the consistency of the instances, and the welding session's edits, each
	/// kept in the session's own command manager for undo and redo.
	/// </summary>
	public class AssemblyWelding
	{
		public enum ApplyChangesEnum
		{
			/// <summary>Changes to the template are copied to the other instances when the session closes.</summary>
			UserApplyChanges,
			/// <summary>The other instances keep their welding.</summary>
			NoChanges
		}

		/// <summary>Whether a welding session is open.</summary>
		public static bool _Active;

		/// <summary>The specification new welds are made with.</summary>
		public static WeldInputData _NewWeldInputData = new WeldInputData();

		/// <summary>
		/// The template first, then the matched instances in the order the candidates were found;
		/// AssemblyCount counts this list, so it is at least 1 whenever an assembly was given.
		/// </summary>
		private readonly List<Assembly> mAllInstances = new List<Assembly>();
		private readonly List<AssemblyInstance> mOtherInstances = new List<AssemblyInstance>();
		/// <summary>
		/// Cache filled by IndexParts one whole assembly at a time; an id, once made for a part, is
		/// reused and not recomputed.
		/// </summary>
		private readonly Dictionary<Entity, string> mPartIds = new Dictionary<Entity, string>();
		/// <summary>
		/// Stays null until SetActive(true) creates it over all instances; GetChangeCommand
		/// completes it.
		/// </summary>
		private WeldCommand mSessionCommand;
		/// <summary>
		/// True only while Record stores its own command, so OnCommandEvent does not add a Refresh
		/// event ahead of Record's own event.
		/// </summary>
		private bool mStoring;

		public event EventHandler WeldEvent;
		public event EventHandler InvalidateViewEvent;

		public AssemblyWelding(Assembly assembly)
			: this(assembly, null)
		{
		}

		/// <summary>The other instances are looked for among the top assemblies of the entities (or in the assembly's model).</summary>
		public AssemblyWelding(Assembly assembly, IEnumerable<Entity> entities)
		{
			CurrentAssembly = assembly;
			// Each AssemblyWelding has its own command manager, so undo and redo here reach only
			// this session's steps; the handler turns its notifications into Refresh events.
			CommandManager = new CommandManager();
			CommandManager.CommandEvent += OnCommandEvent;
			InconsistentParts = new Dictionary<Entity, List<Assembly>>();
			InconsistentWelds = new Dictionary<Weld, List<Assembly>>();
			// With no assembly the object stays empty but usable: the lists are empty and the mark
			// is null.
			if (assembly == null)
				return;

			AssemblyMark = GetText(assembly, "Mark") ?? GetText(assembly, "Assembly Number");
			mAllInstances.Add(assembly);
			// Distinct matters because several entities of one assembly yield the same top
			// assembly; the template itself is excluded by the reference check below.
			IEnumerable<Assembly> candidates = entities != null
				? entities.Select(e => e.TopLevelAssembly).Where(a => a != null).Distinct()
				: assembly.ParentModel != null ? assembly.ParentModel.Assemblies : Enumerable.Empty<Assembly>();
			// Without a mark no other instance can be matched, so the template stands alone.
			if (AssemblyMark != null)
			{
				foreach (Assembly other in candidates)
				{
					if (other != assembly && (GetText(other, "Mark") ?? GetText(other, "Assembly Number")) == AssemblyMark)
					{
						mAllInstances.Add(other);
						mOtherInstances.Add(new AssemblyInstance(other));
					}
				}
			}
		}

		#region Assembly data

		public Assembly CurrentAssembly { get; private set; }
		public string AssemblyMark { get; private set; }
		public CommandManager CommandManager { get; private set; }
		public ApplyChangesEnum ApplyChanges { get; set; }

		/// <summary>Whether the session changed anything.</summary>
		public bool RefreshNeeded
		{
			get { return CommandManager.CanUndo; }
		}

		/// <summary>The template and the other instances.</summary>
		public List<Assembly> AllInstances
		{
			get { return mAllInstances; }
		}

		public IEnumerable<AssemblyInstance> OtherInstances
		{
			get { return mOtherInstances; }
		}

		/// <summary>From the last consistency check: parts missing from, or extra in, other instances.</summary>
		public Dictionary<Entity, List<Assembly>> InconsistentParts { get; private set; }

		/// <summary>From the last consistency check: welds with no match in other instances.</summary>
		public Dictionary<Weld, List<Assembly>> InconsistentWelds { get; private set; }

		public int AssemblyCount
		{
			get { return mAllInstances.Count; }
		}

		public Length AssemblyLength
		{
			get { return GetAssemblyDimension("Length", 0); }
		}

		public Length AssemblyWidth
		{
			get { return GetAssemblyDimension("Width", 1); }
		}

		public Length AssemblyHeight
		{
			get { return GetAssemblyDimension("Height", 2); }
		}

		public Mass AssemblyWeight
		{
			get
			{
				Mass weight = new Mass();
				// GetAttribute returns true when the attribute is found; only its absence leads to
				// summing the parts' weights, each of which is zero when neither part nor body has
				// one.
				if (CurrentAssembly == null || CurrentAssembly.GetAttribute("Weight", ref weight))
					return weight;
				return GetAssemblyParts(CurrentAssembly).Sum(p => GetPartWeight(p).Kilograms);
			}
		}

		private Length GetAssemblyDimension(string key, int index)
		{
			Length length = new Length();
			if (CurrentAssembly == null || CurrentAssembly.GetAttribute(key, ref length))
				return length;
			Box box = new Box();
			foreach (Entity part in GetAssemblyParts(CurrentAssembly))
				box.Expand(part.WorldBoundingBox);
			// The box of all parts gives the sizes: the largest is taken as length, the middle as
			// width and the smallest as height; an undefined box (no parts) gives 0.
			return box.IsDefined ? SortedSizes(box.Size)[index] : 0.0;
		}

		/// <summary>
		/// Example: a size of (-200, 50, 1000) becomes [1000, 200, 50]; absolute values are taken
		/// first, so the sign of a box side does not matter.
		/// </summary>
		private static double[] SortedSizes(Vector3 size)
		{
			double[] sizes = { Math.Abs(size.X), Math.Abs(size.Y), Math.Abs(size.Z) };
			Array.Sort(sizes);
			Array.Reverse(sizes);
			return sizes;
		}

		#endregion

		#region Parts

		/// <summary>The assembly's parts (its entities that are not welds).</summary>
		public List<Entity> GetAssemblyParts(Assembly assembly)
		{
			return assembly == null ? new List<Entity>() : assembly.Entities.Where(e => e.Type != Entity.ElementType.WELD).ToList();
		}

		/// <summary>A new list of the template's parts.</summary>
		public List<Entity> GetTemplateAssemblyParts()
		{
			return GetAssemblyParts(CurrentAssembly);
		}

		/// <summary>The heaviest part (by weight, else by box volume).</summary>
		public Entity GetMainPart(Assembly assembly)
		{
			Entity main = null;
			double best = -1;
			foreach (Entity part in GetAssemblyParts(assembly))
			{
				Mass mass = new Mass();
				Vector3 size = part.BoundingBox.Size;
				// A weight in kilograms is scaled by 1e12, so a part with a known weight outranks
				// parts judged by volume alone: 1 kg scores 1e12, while a 1000 × 200 × 50 box
				// scores 1e7.
				double measure = part.GetAttribute("Weight", ref mass) || part.Body.GetAttribute("Weight", ref mass)
					? mass.Kilograms * 1e12 : Math.Abs(size.X * size.Y * size.Z);
				// Strict comparison: on a tie the earlier part stays main; with no parts the
				// result is null.
				if (measure > best)
				{
					best = measure;
					main = part;
				}
			}
			return main;
		}

		/// <summary>
		/// Names a part the same way in every instance: its mark and its place among the parts with
		/// that mark, ordered by position relative to the main part.
		/// </summary>
		public string GetPartId(Entity part)
		{
			if (part == null)
				return null;
			string id;
			if (!mPartIds.TryGetValue(part, out id))
			{
				// The whole parent assembly is indexed at once so its parts are numbered together;
				// a part with no parent assembly, or not among its parts, falls back to its
				// InstanceID.
				IndexParts(part.ParentAssembly);
				if (!mPartIds.TryGetValue(part, out id))
					id = part.InstanceID;
			}
			return id;
		}

		private void IndexParts(Assembly assembly)
		{
			if (assembly == null)
				return;
			Entity main = GetMainPart(assembly);
			// Positions are taken in the main part's frame, so instances placed or rotated
			// differently in the model order their parts the same way.
			Matrix4 toMain = main != null ? WeldCalculator.Inverse(main.EntityTransform) : Matrix4.Identity;
			foreach (IGrouping<string, Entity> group in GetAssemblyParts(assembly).GroupBy(p => GetPartMark(p) ?? string.Empty))
			{
				int index = 1;
				// Example: two parts marked P1 whose centres, relative to the main part, round to
				// X = 120 and X = -40 get P1#2 and P1#1. Rounding to whole units keeps tiny
				// coordinate differences from swapping parts; ties on X fall through to Y, then Z.
				foreach (Entity part in group.OrderBy(p => Math.Round(Local(toMain, p).X)).ThenBy(p => Math.Round(Local(toMain, p).Y)).ThenBy(p => Math.Round(Local(toMain, p).Z)))
					mPartIds[part] = group.Key + "#" + index++;
			}
		}

		private static Vector3 Local(Matrix4 toMain, Entity part)
		{
			// The box centre is in the part's own frame; the entity transform takes it into the
			// model, then toMain into the main part's frame.
			return toMain * (part.EntityTransform * part.BoundingBox.Centre);
		}

		public string GetPartMark(Entity part)
		{
			// The entity's mark wins; the body's mark is read only when the entity has none.
			return GetText(part, "Mark") ?? (part == null ? null : GetText(part.Body, "Mark"));
		}

		public string GetPartProfile(Entity part)
		{
			return part == null ? null : Profile.GetEntityProfile(part).Name;
		}

		public string GetPartSectionType(Entity part)
		{
			return part == null ? null : Profile.GetEntityProfile(part).Shape.ToString();
		}

		public Length GetPartLength(Entity part)
		{
			return GetPartDimension(part, "Length", 0);
		}

		public Length GetPartWidth(Entity part)
		{
			return GetPartDimension(part, "Width", 1);
		}

		public Length GetPartHeight(Entity part)
		{
			return GetPartDimension(part, "Height", 2);
		}

		public Mass GetPartWeight(Entity part)
		{
			Mass mass = new Mass();
			if (part != null && !part.GetAttribute("Weight", ref mass))
				part.Body.GetAttribute("Weight", ref mass);
			return mass;
		}

		private static Length GetPartDimension(Entity part, string key, int index)
		{
			Length length = new Length();
			// Attribute on the part, then on its body, then the sorted sizes of the part's own
			// BoundingBox rather than its world box.
			if (part == null || part.GetAttribute(key, ref length) || part.Body.GetAttribute(key, ref length))
				return length;
			return SortedSizes(part.BoundingBox.Size)[index];
		}

		private static string GetText(AttributeOwner owner, string key)
		{
			object value = null;
			// A missing attribute, a null value and a value whose text has no characters all read
			// as null, so callers can chain alternatives with ??.
			return owner != null && owner.GetAttribute(key, ref value) && value != null && value.ToString().Length > 0 ? value.ToString() : null;
		}

		#endregion

		#region Consistency

		/// <summary>Compares the other instances' parts and welds with the template's.</summary>
		public AssemblyInstance.ConsistencyEnum CheckAssemblyConsistency()
		{
			// Both maps describe only the latest check; each key lists every instance where that
			// part or weld differs.
			InconsistentParts.Clear();
			InconsistentWelds.Clear();
			List<Entity> templateParts = GetTemplateAssemblyParts();
			HashSet<string> templateIds = new HashSet<string>(templateParts.Select(GetPartId));
			List<Weld> templateWelds = CurrentAssembly == null ? new List<Weld>() : CurrentAssembly.Entities.OfType<Weld>().ToList();
			foreach (AssemblyInstance instance in mOtherInstances)
			{
				// WeldMap links each template weld to its match in this instance and is rebuilt on
				// every check.
				instance.WeldMap.Clear();
				List<Entity> parts = GetAssemblyParts(instance.Instance);
				HashSet<string> ids = new HashSet<string>(parts.Select(GetPartId));
				// Ids are compared as sets: template parts whose id the instance lacks are listed
				// as missing, and instance parts whose id the template lacks as extra, both under
				// this instance.
				foreach (Entity part in templateParts.Where(p => !ids.Contains(GetPartId(p))).Concat(parts.Where(p => !templateIds.Contains(GetPartId(p)))))
					AddTo(InconsistentParts, part, instance.Instance);

				List<Weld> welds = instance.Instance.Entities.OfType<Weld>().ToList();
				foreach (Weld templateWeld in templateWelds)
				{
					// Matching is greedy and one-to-one: an instance weld already matched to an
					// earlier template weld is not reused, so two identical template welds need
					// two matching instance welds.
					Weld match = welds.FirstOrDefault(w => !instance.WeldMap.ContainsValue(w) && SameWeld(templateWeld, w));
					if (match != null)
						instance.WeldMap[templateWeld] = match;
					else
						AddTo(InconsistentWelds, templateWeld, instance.Instance);
				}
				// Instance welds left unmatched are extra welds and are reported too.
				foreach (Weld weld in welds.Where(w => !instance.WeldMap.ContainsValue(w)))
					AddTo(InconsistentWelds, weld, instance.Instance);
			}
			// Part differences outrank weld differences in the result, since weld matching relies
			// on part ids.
			if (InconsistentParts.Count > 0)
				return AssemblyInstance.ConsistencyEnum.INCONSISTENT_PARTS;
			return InconsistentWelds.Count > 0 ? AssemblyInstance.ConsistencyEnum.INCONSISTENT_WELDS : AssemblyInstance.ConsistencyEnum.CONSISTENT;
		}

		private static void AddTo<T>(Dictionary<T, List<Assembly>> map, T key, Assembly instance)
		{
			List<Assembly> list;
			if (!map.TryGetValue(key, out list))
				map[key] = list = new List<Assembly>();
			list.Add(instance);
		}

		private bool SameWeld(Weld weld1, Weld weld2)
		{
			// Welds match when they join parts with the same ids in the same roles and both sides
			// agree in type, size and length; where the line points lie is not compared.
			return GetPartId(weld1.MainPart) == GetPartId(weld2.MainPart) && GetPartId(weld1.SecondaryPart) == GetPartId(weld2.SecondaryPart)
				&& SamePath(weld1.AbovePath, weld2.AbovePath) && SamePath(weld1.BelowPath, weld2.BelowPath);
		}

		private static bool SamePath(WeldPath path1, WeldPath path2)
		{
			// Both sides absent counts as the same; only one absent counts as different.
			if (path1 == null || path2 == null)
				return path1 == path2;
			return path1.WeldType == path2.WeldType && Math.Abs(path1.Size - path2.Size) < WeldCalculator.TolerenceDefault
				&& Math.Abs(PathLength(path1) - PathLength(path2)) < WeldCalculator.TolerenceDefault;
		}

		internal static double PathLength(WeldPath path)
		{
			double length = 0;
			// Sum of segment lengths: points (0,0,0), (3,4,0), (3,4,12) give 5 + 12 = 17; fewer
			// than two points give 0.
			for (int i = 1; i < path.Points.Count; i++)
				length += path.Points[i].DistanceToPoint(path.Points[i - 1]);
			return length;
		}

		/// <summary>Gives every other instance the template's welds; the returned command is already done.</summary>
		public ICommand SynchronizeWelding()
		{
			// The command is made over the other instances before they change and completed
			// afterwards, so it spans the copying.
			WeldCommand command = new WeldCommand(StruCadSystemStrings.WeldCaption, mOtherInstances.Select(i => i.Instance));
			foreach (AssemblyInstance instance in mOtherInstances)
				CopyWeldingTo(instance.Instance);
			command.Complete();
			return command;
		}

		private void CopyWeldingTo(Assembly instance)
		{
			Dictionary<string, Entity> parts = new Dictionary<string, Entity>();
			foreach (Entity part in GetAssemblyParts(instance))
			{
				// Only the first part with each id is kept, and copied welds attach to that one.
				if (!parts.ContainsKey(GetPartId(part)))
					parts.Add(GetPartId(part), part);
			}
			// ToList takes a copy so the welds can be removed while iterating.
			foreach (Weld weld in instance.Entities.OfType<Weld>().ToList())
				RemoveWeld(instance, weld);
			foreach (Weld weld in CurrentAssembly.Entities.OfType<Weld>())
			{
				Entity main, secondary;
				// Template welds whose parts have no counterpart by id in the instance are skipped
				// rather than copied.
				if (weld.MainPart == null || weld.SecondaryPart == null || !parts.TryGetValue(GetPartId(weld.MainPart), out main)
					|| !parts.TryGetValue(GetPartId(weld.SecondaryPart), out secondary))
					continue;
				Weld copy = weld.CopyState();
				copy.Name = weld.Name;
				copy.MainPart = main;
				copy.SecondaryPart = secondary;
				// Maps points from the template main part's placement to the instance main part's,
				// so a point fixed to the template part lands at the same place on the instance
				// part.
				Matrix4 transform = main.EntityTransform * WeldCalculator.Inverse(weld.MainPart.EntityTransform);
				foreach (WeldPath path in new[] { copy.AbovePath, copy.BelowPath }.Where(p => p != null))
				{
					for (int i = 0; i < path.Points.Count; i++)
						path.Points[i] = transform * path.Points[i];
				}
				copy.UpdateBody();
				AddWeld(instance, copy);
			}
		}

		#endregion

		#region Welds and the grid

		public static void AddWeld(Assembly assembly, Weld weld)
		{
			// The weld goes into the model first when there is one, then into the assembly;
			// RemoveWeld takes it out in the same order.
			if (assembly.ParentModel != null)
				assembly.ParentModel.AddEntity(weld);
			assembly.AddEntity(weld);
		}

		public static void RemoveWeld(Assembly assembly, Weld weld)
		{
			if (weld.ParentModel != null)
				weld.ParentModel.RemoveEntity(weld);
			assembly.RemoveEntity(weld);
		}

		/// <summary>The weld's cells in the order of the weld grid band's columns.</summary>
		public static object[] GetWeldValues(Weld weld)
		{
			// The nulls fill columns that have no value for a weld; the order must stay in step
			// with the grid band's columns.
			List<object> values = new List<object>
			{
				weld.Status, null, weld.ReferenceText, weld.Standard.ToString(), weld.ShopWeld, weld.ElectrodeClassification,
				weld.Finish, weld.NDTInspection, weld.RootFace, weld.RootOpening
			};
			AddPathValues(values, weld.AbovePath, "Above");
			AddPathValues(values, weld.BelowPath, "Below");
			return values.ToArray();
		}

		private static void AddPathValues(List<object> values, WeldPath path, string label)
		{
			if (path == null)
			{
				// Twelve nulls, the same count written for a present path, so Below cells keep
				// their columns whether or not Above exists; a row always has 10 + 12 + 12 = 34
				// cells.
				values.AddRange(new object[12]);
				return;
			}
			values.AddRange(new object[]
			{
				label, path.WeldType, null, path.Size, path.GrooveAngle, path.Contour, path.EffectiveThroat, null,
				path.StitchLength, path.StitchPitch, null, (Length)PathLength(path)
			});
		}

		/// <summary>The assemblies a weld or part order command changes.</summary>
		public static List<Assembly> GetAffectedAssemblies(ICommand command)
		{
			List<Assembly> assemblies = new List<Assembly>();
			WeldCommand weldCommand = command as WeldCommand;
			if (weldCommand != null)
			{
				assemblies.AddRange(weldCommand.Assemblies);
				// Nested commands are followed recursively, so assemblies changed by inner steps
				// count too; Distinct removes repeats.
				foreach (ICommand inner in weldCommand.CommandList)
					assemblies.AddRange(GetAffectedAssemblies(inner));
			}
			else if (command is PartOrderCommand)
			{
				assemblies.AddRange(((PartOrderCommand)command).Assemblies);
			}
			return assemblies.Distinct().ToList();
		}

		#endregion

		#region Session

		/// <summary>Opens or closes the session; opening records the welding as it is.</summary>
		public void SetActive(bool active)
		{
			// The flag is static and so shared by all AssemblyWelding objects; closing clears it
			// but keeps the session command.
			_Active = active;
			if (active)
				mSessionCommand = new WeldCommand(StruCadSystemStrings.WeldCaption, mAllInstances);
		}

		/// <summary>Detaches the session's listeners.</summary>
		public void Close()
		{
			// Setting the events to null drops every subscriber at once.
			WeldEvent = null;
			InvalidateViewEvent = null;
			CommandManager.CommandEvent -= OnCommandEvent;
		}

		/// <summary>
		/// The session's changes as one command (already done), copied to the other instances unless
		/// the user chose to keep theirs; null when nothing changed.
		/// </summary>
		public WeldCommand GetChangeCommand()
		{
			// Returns null before SetActive(true) or when no step is left to undo; undoing every
			// step also makes CanUndo false.
			if (mSessionCommand == null || !CommandManager.CanUndo)
				return null;
			// Copying happens before Complete so the session command, made over all instances,
			// includes the instances' new welds.
			if (ApplyChanges == ApplyChangesEnum.UserApplyChanges)
			{
				foreach (AssemblyInstance instance in mOtherInstances)
					CopyWeldingTo(instance.Instance);
			}
			return mSessionCommand.Complete() ? mSessionCommand : null;
		}

		public bool CreateWeld(Entity mainPart, Entity secondaryPart, Segment3 segment, WeldInputData inputData)
		{
			// A weld needs two different parts and a template to hold it.
			if (mainPart == null || secondaryPart == null || mainPart == secondaryPart || CurrentAssembly == null)
				return false;
			// The weld is built outside Record, so a weld whose status is not OK is never added
			// and no step is recorded.
			Weld weld = Weld.CreateWeld(CurrentAssembly.ParentModel ?? mainPart.ParentModel, mainPart, secondaryPart, new CoordinateSystem(),
				inputData, new[] { segment.StartPoint, segment.EndPoint }, false);
			if (weld.Status != Weld.WeldStatusEnum.OK)
				return false;
			return Record(WeldEventArgs.ActionEnum.Add, () =>
			{
				AddWeld(CurrentAssembly, weld);
				return new[] { weld };
			});
		}

		/// <summary>Gives a weld of the assembly the input data's specification.</summary>
		public bool ModifyWeld(Weld weld, WeldInputData inputData)
		{
			return Record(WeldEventArgs.ActionEnum.Modify, () =>
			{
				inputData.ApplyTo(weld);
				return new[] { weld };
			});
		}

		public void DeleteWelds(List<Weld> welds)
		{
			// The event reports the welds that were passed in, after they have been removed.
			Record(WeldEventArgs.ActionEnum.Delete, () =>
			{
				foreach (Weld weld in welds)
					RemoveWeld(CurrentAssembly, weld);
				return welds;
			});
		}

		public void DeleteAllWelds()
		{
			DeleteWelds(CurrentAssembly.Entities.OfType<Weld>().ToList());
		}

		public void CheckWelds(WeldChecker checker)
		{
			Record(WeldEventArgs.ActionEnum.Modify, () =>
			{
				// The checker builds a command of its own, but only the step made by Record is
				// stored here; every template weld is reported as modified.
				checker.CheckAssemblies(new List<Assembly> { CurrentAssembly });
				return CurrentAssembly.Entities.OfType<Weld>();
			});
		}

		public void FixWelds(WeldFixer fixer)
		{
			Record(WeldEventArgs.ActionEnum.Modify, () =>
			{
				fixer.FixAssemblies(new List<Assembly> { CurrentAssembly });
				return CurrentAssembly.Entities.OfType<Weld>();
			});
		}

		/// <summary>Makes the change as an undoable step of the session and tells the listeners.</summary>
		private bool Record(WeldEventArgs.ActionEnum action, Func<IEnumerable<Weld>> change)
		{
			// Made before the change runs so the step covers it.
			WeldCommand command = new WeldCommand(action + " " + StruCadSystemStrings.WeldCaption, new[] { CurrentAssembly });
			List<Weld> welds = change().ToList();
			// When Complete fails nothing is stored, no event fires and the caller gets false.
			if (!command.Complete())
				return false;
			mStoring = true;
			try
			{
				// Store can raise CommandEvent; mStoring keeps that from producing a Refresh
				// event, and the finally resets it even if Store throws.
				CommandManager.Store(command);
			}
			finally
			{
				mStoring = false;
			}
			OnWeldEvent(new WeldEventArgs(action, welds));
			return true;
		}

		private void OnCommandEvent(object sender, EventArgs e)
		{
			// Undo and redo reach here with mStoring false and report every template weld, since
			// the welds of the undone step are not known here.
			if (!mStoring && CurrentAssembly != null)
				OnWeldEvent(new WeldEventArgs(WeldEventArgs.ActionEnum.Refresh, CurrentAssembly.Entities.OfType<Weld>()));
		}

		/// <summary>Asks for the view to be redrawn (after the welds' selection changed).</summary>
		public void InvalidateView()
		{
			if (InvalidateViewEvent != null)
				InvalidateViewEvent(this, EventArgs.Empty);
		}

		private void OnWeldEvent(WeldEventArgs e)
		{
			if (WeldEvent != null)
				WeldEvent(this, e);
			// The view is asked to redraw after every weld event, whether or not anyone listens to
			// WeldEvent.
			InvalidateView();
		}

		#endregion
	}
}
