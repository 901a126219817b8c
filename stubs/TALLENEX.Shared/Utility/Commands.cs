// Stand-in for the maker's TALLENEX.Shared.Utility.Commands: undoable commands and a manager holding the undo and redo lists.
using System;
using System.Collections.Generic;

namespace TALLENEX.Shared.Utility.Commands
{
	public interface ICommand
	{
		/// <summary>What the command does, shown as the undo/redo tooltip.</summary>
		string Caption { get; }
		void Execute();
		void Undo();
	}

	public class CommandManager
	{
		private readonly List<ICommand> mUndoCommands = new List<ICommand>();
		private readonly List<ICommand> mRedoCommands = new List<ICommand>();

		/// <summary>Raised whenever the undo or redo list changes.</summary>
		public event EventHandler CommandEvent;

		/// <summary>Done commands, oldest first: the last one is undone next.</summary>
		public IList<ICommand> UndoCommandList { get { return mUndoCommands.AsReadOnly(); } }

		public bool CanUndo { get { return mUndoCommands.Count > 0; } }
		public bool CanRedo { get { return mRedoCommands.Count > 0; } }

		public string UndoCaption { get { return CanUndo ? mUndoCommands[mUndoCommands.Count - 1].Caption : string.Empty; } }
		public string RedoCaption { get { return CanRedo ? mRedoCommands[mRedoCommands.Count - 1].Caption : string.Empty; } }

		/// <summary>Records a command that has already been carried out; a new command clears the redo list.</summary>
		public void Store(ICommand command)
		{
			mUndoCommands.Add(command);
			mRedoCommands.Clear();
			OnCommandEvent();
		}

		public void StoreAndExecute(ICommand command)
		{
			command.Execute();
			Store(command);
		}

		public void Undo()
		{
			if (!CanUndo)
				return;
			ICommand command = mUndoCommands[mUndoCommands.Count - 1];
			mUndoCommands.RemoveAt(mUndoCommands.Count - 1);
			command.Undo();
			mRedoCommands.Add(command);
			OnCommandEvent();
		}

		public void Redo()
		{
			if (!CanRedo)
				return;
			ICommand command = mRedoCommands[mRedoCommands.Count - 1];
			mRedoCommands.RemoveAt(mRedoCommands.Count - 1);
			command.Execute();
			mUndoCommands.Add(command);
			OnCommandEvent();
		}

		public void Clear()
		{
			mUndoCommands.Clear();
			mRedoCommands.Clear();
			OnCommandEvent();
		}

		private void OnCommandEvent()
		{
			CommandEvent?.Invoke(this, EventArgs.Empty);
		}
	}
}
