using System.Collections.Generic;
using System.Linq;

using TALLENEX.Shared.Utility.Commands;

namespace TALLENEX.Applications.StruWalker.Controls.Welding
{
	/// <summary>
	/// An undoable change to the welds of some assemblies (and to the models' weld standard): the
	/// welds and their states before and after the change, and further commands done with it.
	/// Made before the change, completed after it; the change itself is carried out by its maker.
	/// </summary>
	public class WeldCommand : ICommand
	{
		private class Snapshot
		{
			public readonly Dictionary<Assembly, List<Weld>> Welds = new Dictionary<Assembly, List<Weld>>();
			public readonly Dictionary<Weld, Weld> States = new Dictionary<Weld, Weld>();
			public readonly Dictionary<StruWalkerModel, Weld.WeldStandard> Standards = new Dictionary<StruWalkerModel, Weld.WeldStandard>();
		}

		private readonly List<Assembly> mAssemblies;
		private readonly Snapshot mBefore;
		private Snapshot mAfter;

		public WeldCommand(string caption, IEnumerable<Assembly> assemblies)
		{
			Caption = caption;
			CommandList = new List<ICommand>();
			mAssemblies = assemblies.Where(a => a != null).Distinct().ToList();
			mBefore = Take();
		}

		public string Caption { get; private set; }

		/// <summary>Commands done after this one, redone and undone with it.</summary>
		public List<ICommand> CommandList { get; private set; }

		public IEnumerable<Assembly> Assemblies
		{
			get { return mAssemblies; }
		}

		/// <summary>Records the state after the change; false when nothing changed.</summary>
		public bool Complete()
		{
			mAfter = Take();
			foreach (Assembly assembly in mAssemblies)
			{
				if (!mBefore.Welds[assembly].SequenceEqual(mAfter.Welds[assembly]))
					return true;
			}
			return mBefore.States.Any(s => !mAfter.States.ContainsKey(s.Key) || s.Value.StateSignature() != mAfter.States[s.Key].StateSignature())
				|| mBefore.Standards.Any(s => mAfter.Standards[s.Key] != s.Value);
		}

		public void Execute()
		{
			Apply(mAfter);
			foreach (ICommand command in CommandList)
				command.Execute();
		}

		public void Undo()
		{
			for (int i = CommandList.Count - 1; i >= 0; i--)
				CommandList[i].Undo();
			Apply(mBefore);
		}

		private Snapshot Take()
		{
			Snapshot snapshot = new Snapshot();
			foreach (Assembly assembly in mAssemblies)
			{
				List<Weld> welds = assembly.Entities.OfType<Weld>().ToList();
				snapshot.Welds[assembly] = welds;
				foreach (Weld weld in welds)
					snapshot.States[weld] = weld.CopyState();
				if (assembly.ParentModel != null)
					snapshot.Standards[assembly.ParentModel] = assembly.ParentModel.WeldStandard;
			}
			return snapshot;
		}

		private void Apply(Snapshot snapshot)
		{
			foreach (KeyValuePair<Assembly, List<Weld>> pair in snapshot.Welds)
			{
				Assembly assembly = pair.Key;
				StruWalkerModel model = assembly.ParentModel;
				foreach (Weld weld in assembly.Entities.OfType<Weld>().Except(pair.Value).ToList())
				{
					if (model != null)
						model.RemoveEntity(weld);
					assembly.RemoveEntity(weld);
				}
				foreach (Weld weld in pair.Value.Where(w => !assembly.Entities.Contains(w)))
				{
					if (model != null)
						model.AddEntity(weld);
					assembly.AddEntity(weld);
				}
			}
			foreach (KeyValuePair<Weld, Weld> state in snapshot.States)
				state.Key.CopyStateFrom(state.Value);
			foreach (KeyValuePair<StruWalkerModel, Weld.WeldStandard> standard in snapshot.Standards)
				standard.Key.WeldStandard = standard.Value;
		}
	}
}
