// Stand-in for the maker's TALLENEX.Shared.Geometry: a point with double coordinates.
using System;

namespace TALLENEX.Shared.Geometry
{
	[Serializable]
	public struct Point3d
	{
		public double X;
		public double Y;
		public double Z;

		public Point3d(double x, double y, double z)
		{
			X = x;
			Y = y;
			Z = z;
		}
	}
}
