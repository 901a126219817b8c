// Stand-in for the maker's TALLENEX.Shared.Geometry: an infinite line through a point along a direction (pick rays, edges).
using System;

namespace TALLENEX.Shared.Geometry
{
	[Serializable]
	public struct Ray
	{
		public Vector3 Position;
		public Vector3 Direction;

		public Ray(Vector3 position, Vector3 direction)
		{
			Position = position;
			Direction = direction;
		}

		public Vector3 GetPoint(double t) { return Position + Direction * t; }

		/// <summary>The foot of the perpendicular from a point onto the line.</summary>
		public Vector3 GetClosestPointOnRay(Vector3 point)
		{
			double lengthSquared = Direction.LengthSquared();
			if (lengthSquared == 0)
				return Position;
			return GetPoint(((point - Position) % Direction) / lengthSquared);
		}

		/// <summary>The point of this line nearest to another line; false when the two are parallel.</summary>
		public bool GetClosestPointOnRay(Ray other, out Vector3 pointOnRay)
		{
			double t, u;
			if (Functions.LineLineIntersectionFractions(Position, Position + Direction, other.Position, other.Position + other.Direction, out t, out u, 1e-12))
			{
				pointOnRay = GetPoint(t);
				return true;
			}
			pointOnRay = Position;
			return false;
		}
	}
}
