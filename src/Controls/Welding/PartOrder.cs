using System.Collections.Generic;
using System.Linq;

using TALLENEX.Shared.StruCad;
using TALLENEX.Shared.Utility.Commands;

namespace TALLENEX.Applications.StruWalker.Controls.Welding
{
	/// <summary>
	/// The order in which an assembly's parts are fitted, kept on each part as the "Part Order"
	/// attribute (1 = the main part). Changes are gathered here and carried out by the command.
	/// </summary>
	public class PartOrder
	{
		public const string AttributeKey = "Part Order";

		private readonly Dictionary<Entity, int?> mNewValues = new Dictionary<Entity, int?>();
		private readonly List<Assembly> mModifiedAssemblies = new List<Assembly>();

		public IEnumerable<Assembly> ModifiedAssemblies
		{
			get { return mModifiedAssemblies; }
		}

		public static int? GetOrder(Entity part)
		{
			int order = 0;
			return part.GetAttribute(AttributeKey, ref order) ? order : (int?)null;
		}

		/// <summary>
		/// Empty when no part order was ever given; OK when every part has one and each part after the
		/// main part is welded to a part fitted before it; otherwise "needs review".
		/// </summary>
		public string GetPartOrderStatus(AssemblyWelding assemblyWelding)
		{
			List<Entity> parts = assemblyWelding.GetTemplateAssemblyParts();
			if (!parts.Any(p => GetOrder(p).HasValue))
				return string.Empty;
			if (parts.Any(p => !GetOrder(p).HasValue))
				return StruCadSystemStrings.NeedsReviewCaption;
			List<Weld> welds = assemblyWelding.CurrentAssembly.Entities.OfType<Weld>().ToList();
			foreach (Entity part in parts)
			{
				int order = GetOrder(part).Value;
				if (order > 1 && !welds.Any(w => w.MainPart == part && w.SecondaryPart != null && GetOrder(w.SecondaryPart) < order
					|| w.SecondaryPart == part && w.MainPart != null && GetOrder(w.MainPart) < order))
					return StruCadSystemStrings.NeedsReviewCaption;
			}
			return StruCadSystemStrings.OKCaption;
		}

		/// <summary>
		/// Orders each assembly's parts from its main part outwards along the welds; parts welded to
		/// nothing come last.
		/// </summary>
		public void CalculatePartOrder(List<Assembly> assemblies)
		{
			foreach (Assembly assembly in assemblies)
			{
				AssemblyWelding welding = new AssemblyWelding(assembly);
				List<Entity> parts = welding.GetAssemblyParts(assembly);
				List<Weld> welds = assembly.Entities.OfType<Weld>().ToList();
				List<Entity> ordered = new List<Entity>();
				Entity main = welding.GetMainPart(assembly);
				if (main != null)
					ordered.Add(main);
				for (int i = 0; i < ordered.Count; i++)
				{
					foreach (Weld weld in welds)
					{
						Entity other = weld.MainPart == ordered[i] ? weld.SecondaryPart : weld.SecondaryPart == ordered[i] ? weld.MainPart : null;
						if (other != null && parts.Contains(other) && !ordered.Contains(other))
							ordered.Add(other);
					}
				}
				ordered.AddRange(parts.Where(p => !ordered.Contains(p)));
				SetOrder(assembly, ordered);
			}
		}

		/// <summary>Gives the parts the orders 1, 2, 3... in the list's order.</summary>
		public void SetOrder(Assembly assembly, IList<Entity> orderedParts)
		{
			for (int i = 0; i < orderedParts.Count; i++)
				Change(assembly, orderedParts[i], i + 1);
		}

		/// <summary>Removes the part order from every instance of the assembly.</summary>
		public void ClearAllAttributes(AssemblyWelding assemblyWelding)
		{
			foreach (Assembly instance in assemblyWelding.AllInstances)
			{
				foreach (Entity part in assemblyWelding.GetAssemblyParts(instance))
					Change(instance, part, null);
			}
		}

		/// <summary>The command that carries out the gathered changes; null when there are none.</summary>
		public ICommand CreateCommand(string caption)
		{
			return mNewValues.Count == 0 ? null : new PartOrderCommand(caption, mNewValues, mModifiedAssemblies);
		}

		private void Change(Assembly assembly, Entity part, int? order)
		{
			if (GetOrder(part) == order)
				return;
			mNewValues[part] = order;
			if (!mModifiedAssemblies.Contains(assembly))
				mModifiedAssemblies.Add(assembly);
		}
	}

	/// <summary>Sets (or removes) the "Part Order" attribute of parts, and puts the old values back on undo.</summary>
	public class PartOrderCommand : ICommand
	{
		private readonly Dictionary<Entity, int?> mNewValues;
		private readonly Dictionary<Entity, int?> mOldValues;

		public PartOrderCommand(string caption, Dictionary<Entity, int?> newValues, IEnumerable<Assembly> assemblies)
		{
			Caption = caption;
			mNewValues = new Dictionary<Entity, int?>(newValues);
			mOldValues = newValues.Keys.ToDictionary(p => p, p => PartOrder.GetOrder(p));
			Assemblies = assemblies.ToList();
		}

		/// <summary>One command doing what the (already done) commands did, in their order.</summary>
		public static PartOrderCommand Combine(string caption, IList<PartOrderCommand> commands)
		{
			PartOrderCommand combined = new PartOrderCommand(caption, new Dictionary<Entity, int?>(), commands.SelectMany(c => c.Assemblies).Distinct());
			foreach (PartOrderCommand command in commands)
			{
				foreach (KeyValuePair<Entity, int?> pair in command.mNewValues)
				{
					if (!combined.mOldValues.ContainsKey(pair.Key))
						combined.mOldValues[pair.Key] = command.mOldValues[pair.Key];
					combined.mNewValues[pair.Key] = pair.Value;
				}
			}
			return combined;
		}

		public string Caption { get; private set; }
		public List<Assembly> Assemblies { get; private set; }

		public void Execute()
		{
			Set(mNewValues);
		}

		public void Undo()
		{
			Set(mOldValues);
		}

		private static void Set(Dictionary<Entity, int?> values)
		{
			foreach (KeyValuePair<Entity, int?> pair in values)
			{
				if (pair.Value.HasValue)
					pair.Key.SetAttribute(PartOrder.AttributeKey, pair.Value.Value);
				else
					pair.Key.RemoveAttribute(PartOrder.AttributeKey);
			}
		}
	}
}
