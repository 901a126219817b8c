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
			WeldMap = new WeldDictionary();
		}

		public Assembly Instance { get; private set; }

		/// <summary>Each template weld and its matching weld in this instance.</summary>
		public WeldDictionary WeldMap { get; private set; }

		/// <summary>A weld map in which a null key (a picked part that is no weld) is simply not found.</summary>
		public class WeldDictionary : Dictionary<Weld, Weld>
		{
			public new bool TryGetValue(Weld key, out Weld value)
			{
				value = null;
				return key != null && base.TryGetValue(key, out value);
			}
		}
	}
}
