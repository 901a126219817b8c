// Stand-in for the maker's TALLENEX.Shared.Geometry: a local frame (origin and axes), world by default.
using System;

namespace TALLENEX.Shared.Geometry
{
	[Serializable]
	public class CoordinateSystem
	{
		public Vector3 Origin = Vector3.Zero;

		/// <summary>Columns are the local X, Y and Z axes in world terms.</summary>
		public Matrix3 Axes = Matrix3.Identity;

		public Vector3 XAxis { get { return Axes.GetColumn(0); } }
		public Vector3 YAxis { get { return Axes.GetColumn(1); } }
		public Vector3 ZAxis { get { return Axes.GetColumn(2); } }
	}
}
