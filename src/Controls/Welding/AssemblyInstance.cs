using System.Collections.Generic;

namespace TALLENEX.Applications.StruWalker.Controls.Welding
{
	/// <summary>Another instance of the assembly being welded, and its welds matched to the template's.</summary>
	public class AssemblyInstance
	{
		public enum ConsistencyEnum
		{
			CONSISTENT,
			INCONSISTENT_WELDS,
			INCONSISTENT_PARTS,
			weldingNotConsistent = INCONSISTENT_WELDS,
			onlyAssemblyParts = INCONSISTENT_PARTS
		}

		public AssemblyInstance(Assembly instance)
		{
			Instance = instance;
			WeldMap = new Dictionary<Weld, Weld>();
		}

		public Assembly Instance { get; private set; }

		/// <summary>Each template weld and its matching weld in this instance.</summary>
		public Dictionary<Weld, Weld> WeldMap { get; private set; }
	}
}
