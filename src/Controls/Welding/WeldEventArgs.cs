using System;
using System.Collections.Generic;

namespace TALLENEX.Applications.StruWalker.Controls.Welding
{
	/// <summary>What happened to the welds of the assembly being welded.</summary>
	public class WeldEventArgs : EventArgs
	{
		public enum ActionEnum
		{
			Add,
			Modify,
			Delete,
			/// <summary>The welds were put back by undo or redo.</summary>
			Refresh
		}

		public WeldEventArgs(ActionEnum action, IEnumerable<Weld> welds)
		{
			Action = action;
			Welds = new List<Weld>(welds);
		}

		public ActionEnum Action { get; private set; }
		public List<Weld> Welds { get; private set; }
	}
}
