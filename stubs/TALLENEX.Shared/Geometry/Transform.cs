// Stand-in for the maker's TALLENEX.Shared.Geometry: a named wrapper of a Matrix4 placement.
using System;

namespace TALLENEX.Shared.Geometry
{
	[Serializable]
	public class Transform
	{
		public Matrix4 Matrix = Matrix4.Identity;
	}
}
