using System.Collections.Generic;
using System.Linq;

using TALLENEX.Shared.Geometry;

namespace TALLENEX.Applications.StruWalker.Controls.AWS
{
	/// <summary>
	/// Measures an assembly for the welding rules.
	/// </summary>
	public class WeldingRulesHelper
	{
		private readonly Assembly mAssembly;

		public WeldingRulesHelper(Assembly assembly)
		{
			mAssembly = assembly;
		}

		/// <summary>
		/// The longest side, in millimetres, of the box round the assembly's parts whose GUID
		/// (design or manufacturing) is in the list, or round all its parts when the list is empty.
		/// </summary>
		public double AssemblyLength(List<string> partGuids)
		{
			Box box = new Box();
			foreach (Entity entity in mAssembly.Entities)
			{
				string guid = null;
				if (partGuids == null || partGuids.Count == 0 ||
					(entity.GetAttribute("GUID", ref guid) || entity.GetAttribute("Manufacturing GUID", ref guid)) && partGuids.Contains(guid))
				{
					box.Expand(entity.WorldBoundingBox);
				}
			}
			if (!box.IsDefined)
				return 0;
			Vector3 size = box.Size;
			return new[] { size.X, size.Y, size.Z }.Max();
		}
	}
}
