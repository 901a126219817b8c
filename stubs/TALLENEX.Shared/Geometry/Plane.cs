// Stand-in for the maker's TALLENEX.Shared.Geometry: an infinite plane given by a unit normal and a point on it.
// It sits in the root namespace TALLENEX because callers reach it both through TALLENEX.Shared.Geometry and through
// TALLENEX.Shared.Geometry.SolidModel alone (PickPlaneEventArgs), and some import both: from the root every caller finds this one type.
using System;
using TALLENEX.Shared.Geometry;

namespace TALLENEX
{
	[Serializable]
	public class Plane
	{
		public Vector3 Normal { get; private set; }
		public Vector3 Point { get; private set; }

		public Plane(Vector3 normal, Vector3 point)
		{
			Normal = normal.GetNormalizedCopy();
			Point = point;
		}

		/// <summary>Signed distance, positive on the side the normal points to.</summary>
		public double DistanceToPoint(Vector3 point) { return (point - Point) % Normal; }

		public Vector3 ProjectPoint(Vector3 point) { return point - DistanceToPoint(point) * Normal; }

		/// <summary>Where the ray's line meets the plane; distance is the parameter along the ray direction
		/// (negative when the point is behind the ray's position). False when the ray runs parallel to the plane.</summary>
		public bool GetIntersection(Ray ray, out Vector3 point, out double distance)
		{
			double denominator = ray.Direction % Normal;
			if (Math.Abs(denominator) < 1e-12)
			{
				point = ray.Position;
				distance = 0;
				return false;
			}
			distance = ((Point - ray.Position) % Normal) / denominator;
			point = ray.GetPoint(distance);
			return true;
		}

		public static Plane operator *(Matrix4 transform, Plane plane)
		{
			// Normals go through the inverse transpose so non-uniform scale keeps them at right angles.
			Vector3 normal = transform.Matrix3.Inverse().Transpose() * plane.Normal;
			return new Plane(normal, transform * plane.Point);
		}
	}
}
