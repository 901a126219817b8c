// Stand-in for the maker's TALLENEX.Shared.Geometry: a 2D vector (screen points, pick windows).
using System;
using System.Drawing;
using System.Globalization;

namespace TALLENEX.Shared.Geometry
{
	[Serializable]
	public struct Vector2 : IEquatable<Vector2>
	{
		public double X;
		public double Y;

		public Vector2(double x, double y)
		{
			X = x;
			Y = y;
		}

		public Vector2(Point point)
		{
			X = point.X;
			Y = point.Y;
		}

		public static readonly Vector2 Zero = new Vector2(0, 0);

		public double Length() { return Math.Sqrt(X * X + Y * Y); }

		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.X + b.X, a.Y + b.Y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.X - b.X, a.Y - b.Y); }
		public static Vector2 operator *(Vector2 a, double s) { return new Vector2(a.X * s, a.Y * s); }
		public static Vector2 operator /(Vector2 a, double s) { return new Vector2(a.X / s, a.Y / s); }
		public static bool operator ==(Vector2 a, Vector2 b) { return a.X == b.X && a.Y == b.Y; }
		public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }

		public bool Equals(Vector2 other) { return this == other; }
		public override bool Equals(object obj) { return obj is Vector2 && this == (Vector2)obj; }
		public override int GetHashCode() { return X.GetHashCode() ^ (Y.GetHashCode() * 397); }
		public override string ToString() { return string.Format(CultureInfo.CurrentCulture, "({0}, {1})", X, Y); }
	}
}
