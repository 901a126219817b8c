// Stand-in for the maker's TALLENEX.Shared.Geometry: a straight segment between two points.
using System;

namespace TALLENEX.Shared.Geometry
{
	[Serializable]
	public struct Segment3
	{
		public Vector3 StartPoint;
		public Vector3 EndPoint;

		public Segment3(Vector3 startPoint, Vector3 endPoint)
		{
			StartPoint = startPoint;
			EndPoint = endPoint;
		}

		public Vector3 Direction { get { return EndPoint - StartPoint; } }

		public double Length() { return Direction.Length(); }

		public Vector3 GetPoint(double fraction) { return StartPoint + Direction * fraction; }

		/// <summary>The point of the segment nearest to the given point.</summary>
		public Vector3 GetClosestPoint(Vector3 point)
		{
			double lengthSquared = Direction.LengthSquared();
			if (lengthSquared == 0)
				return StartPoint;
			double t = ((point - StartPoint) % Direction) / lengthSquared;
			return GetPoint(Math.Max(0, Math.Min(1, t)));
		}

		public double DistanceToPoint(Vector3 point) { return GetClosestPoint(point).DistanceToPoint(point); }
	}
}
