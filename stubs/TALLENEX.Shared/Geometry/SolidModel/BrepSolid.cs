// Stand-in for the maker's TALLENEX.Shared.Geometry.SolidModel: a boundary representation with planar polygon faces.
using System;
using System.Collections.Generic;
using System.Linq;

namespace TALLENEX.Shared.Geometry.SolidModel
{
	/// <summary>A planar face: an outer loop and any inner loops (openings), all lying on Surface.</summary>
	[Serializable]
	public class Face
	{
		public Face(List<Vector3> outerLoop, List<List<Vector3>> innerLoops = null, bool linesHole = false)
		{
			OuterLoop = outerLoop;
			InnerLoops = innerLoops ?? new List<List<Vector3>>();
			LinesHole = linesHole;
			UpdateSurface();
		}

		public List<Vector3> OuterLoop { get; private set; }
		public List<List<Vector3>> InnerLoops { get; private set; }

		/// <summary>True for a face that lines a hole through the solid (bolt hole, slot).</summary>
		public bool LinesHole { get; private set; }

		/// <summary>The face's plane, its normal following the outer loop's winding (Newell's method).</summary>
		public object Surface { get; private set; }

		public Plane Plane { get { return (Plane)Surface; } }

		internal void UpdateSurface()
		{
			Vector3 normal = Vector3.Zero, centre = Vector3.Zero;
			for (int i = 0; i < OuterLoop.Count; i++)
			{
				Vector3 a = OuterLoop[i], b = OuterLoop[(i + 1) % OuterLoop.Count];
				normal += new Vector3((a.Y - b.Y) * (a.Z + b.Z), (a.Z - b.Z) * (a.X + b.X), (a.X - b.X) * (a.Y + b.Y));
				centre += a;
			}
			Surface = new Plane(normal, OuterLoop.Count > 0 ? centre / OuterLoop.Count : centre);
		}

		internal void Transform(Matrix4 transform)
		{
			OuterLoop = OuterLoop.Select(p => transform * p).ToList();
			InnerLoops = InnerLoops.Select(loop => loop.Select(p => transform * p).ToList()).ToList();
			UpdateSurface();
		}

		internal Face Clone()
		{
			return new Face(new List<Vector3>(OuterLoop), InnerLoops.Select(loop => new List<Vector3>(loop)).ToList(), LinesHole);
		}

		/// <summary>Whether a point on the face's plane lies inside the outer loop and outside every inner loop.</summary>
		public bool Contains(Vector3 point)
		{
			return InLoop(OuterLoop, point) && !InnerLoops.Any(loop => InLoop(loop, point));
		}

		/// <summary>Shortest distance from a point to the face area.</summary>
		public double DistanceToPoint(Vector3 point)
		{
			Vector3 projected = Plane.ProjectPoint(point);
			if (Contains(projected))
				return Math.Abs(Plane.DistanceToPoint(point));
			double best = double.MaxValue;
			foreach (List<Vector3> loop in new[] { OuterLoop }.Concat(InnerLoops))
			{
				for (int i = 0; i < loop.Count; i++)
					best = Math.Min(best, new Segment3(loop[i], loop[(i + 1) % loop.Count]).DistanceToPoint(point));
			}
			return best;
		}

		/// <summary>Even-odd test in the plane, done in the two axes the normal is least aligned with.</summary>
		private bool InLoop(List<Vector3> loop, Vector3 point)
		{
			Vector3 n = Plane.Normal;
			int drop = Math.Abs(n.X) > Math.Abs(n.Y) ? (Math.Abs(n.X) > Math.Abs(n.Z) ? 0 : 2) : (Math.Abs(n.Y) > Math.Abs(n.Z) ? 1 : 2);
			int u = drop == 0 ? 1 : 0, v = drop == 2 ? 1 : 2;
			bool inside = false;
			for (int i = 0, j = loop.Count - 1; i < loop.Count; j = i++)
			{
				double ui = loop[i][u], vi = loop[i][v], uj = loop[j][u], vj = loop[j][v];
				if ((vi > point[v]) != (vj > point[v]) && point[u] < (uj - ui) * (point[v] - vi) / (vj - vi) + ui)
					inside = !inside;
			}
			return inside;
		}
	}

	[Serializable]
	public class BrepSolid
	{
		public BrepSolid(IEnumerable<Face> faces)
		{
			Faces = faces.ToList();
		}

		public List<Face> Faces { get; private set; }

		/// <summary>The six outward-facing faces of a box.</summary>
		public static BrepSolid FromBox(Box box)
		{
			Vector3[] c = box.GetCorners();
			int[][] quads =
			{
				new[] { 0, 3, 2, 1 }, new[] { 4, 5, 6, 7 }, new[] { 0, 1, 5, 4 },
				new[] { 1, 2, 6, 5 }, new[] { 2, 3, 7, 6 }, new[] { 3, 0, 4, 7 },
			};
			return new BrepSolid(quads.Select(q => new Face(q.Select(i => c[i]).ToList())));
		}

		public void Transform(Matrix4 transform)
		{
			foreach (Face face in Faces)
				face.Transform(transform);
		}

		public BrepSolid Clone()
		{
			return new BrepSolid(Faces.Select(face => face.Clone()));
		}

		/// <summary>Drops the faces lining holes; with fillFaces the openings left in the other faces are closed too.</summary>
		public void RemoveHoles(bool fillFaces)
		{
			Faces.RemoveAll(face => face.LinesHole);
			if (fillFaces)
			{
				foreach (Face face in Faces)
					face.InnerLoops.Clear();
			}
		}

		/// <summary>The first face the ray meets in front of its position, or null.</summary>
		public Face FindFace(Ray ray)
		{
			Face nearest = null;
			double nearestDistance = double.MaxValue;
			foreach (Face face in Faces)
			{
				Vector3 point;
				double distance;
				if (face.Plane.GetIntersection(ray, out point, out distance) && distance >= 0 && distance < nearestDistance && face.Contains(point))
				{
					nearest = face;
					nearestDistance = distance;
				}
			}
			return nearest;
		}

		/// <summary>Whether a point is inside the closed solid, or within tolerance of its surface.</summary>
		public bool Contains(Vector3 point, double tolerance)
		{
			if (Faces.Any(face => face.DistanceToPoint(point) <= tolerance))
				return true;
			// Even-odd count of the faces crossed by a ray in a direction unlikely to graze an edge.
			Ray ray = new Ray(point, new Vector3(0.5773, 0.5774, 0.5775));
			int crossings = 0;
			foreach (Face face in Faces)
			{
				Vector3 hit;
				double distance;
				if (face.Plane.GetIntersection(ray, out hit, out distance) && distance > 0 && face.Contains(hit))
					crossings++;
			}
			return crossings % 2 == 1;
		}
	}
}
