// Stand-in for the maker's TALLENEX.Shared.Geometry: a point with double coordinates, convertible to Vector3.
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

		public static implicit operator Vector3(Point3d p) { return new Vector3(p.X, p.Y, p.Z); }
		public static implicit operator Point3d(Vector3 v) { return new Point3d(v.X, v.Y, v.Z); }
	}
}
