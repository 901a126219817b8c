// Stand-in for the maker's TALLENEX.Shared.Geometry.SolidModel: clipping of segments to solids.
using System;
using System.Collections.Generic;
using System.Linq;

namespace TALLENEX.Shared.Geometry.SolidModel
{
	public static class SolidHelper
	{
		/// <summary>
		/// The longest part of the segment that lies inside the solid or on its surface (within tolerance),
		/// or null when no part does.
		/// </summary>
		public static Segment3? TrimToSolid(Segment3 segment, BrepSolid solid, double tolerance)
		{
			double length = segment.Length();
			if (length == 0)
				return solid.Contains(segment.StartPoint, tolerance) ? segment : (Segment3?)null;

			// Break the segment where it crosses a face's plane or, running in a face's plane, crosses a face edge.
			List<double> breaks = new List<double> { 0, 1 };
			Vector3 direction = segment.Direction;
			foreach (Face face in solid.Faces)
			{
				Plane plane = face.Plane;
				double along = direction % plane.Normal;
				if (Math.Abs(along) > 1e-12)
				{
					breaks.Add(-plane.DistanceToPoint(segment.StartPoint) / along);
					continue;
				}
				if (Math.Abs(plane.DistanceToPoint(segment.StartPoint)) > tolerance)
					continue;
				foreach (List<Vector3> loop in new[] { face.OuterLoop }.Concat(face.InnerLoops))
				{
					for (int i = 0; i < loop.Count; i++)
					{
						Vector3 a = loop[i], b = loop[(i + 1) % loop.Count];
						double t, s;
						if (Functions.LineLineIntersectionFractions(segment.StartPoint, segment.EndPoint, a, b, out t, out s, 1e-9) && s >= 0 && s <= 1)
							breaks.Add(t);
					}
				}
			}
			List<double> cuts = breaks.Where(t => t >= 0 && t <= 1).Distinct().OrderBy(t => t).ToList();

			// Join the pieces whose middles are inside and keep the longest run.
			double bestStart = 0, bestEnd = -1, runStart = -1;
			for (int i = 0; i + 1 < cuts.Count; i++)
			{
				bool inside = solid.Contains(segment.GetPoint((cuts[i] + cuts[i + 1]) / 2), tolerance);
				if (inside && runStart < 0)
					runStart = cuts[i];
				bool runEnds = runStart >= 0 && (!inside || i + 2 == cuts.Count);
				if (runEnds)
				{
					double runEnd = inside ? cuts[i + 1] : cuts[i];
					if (runEnd - runStart > bestEnd - bestStart)
					{
						bestStart = runStart;
						bestEnd = runEnd;
					}
					runStart = -1;
				}
			}
			if (bestEnd < bestStart || (bestEnd - bestStart) * length <= tolerance)
				return null;
			return new Segment3(segment.GetPoint(bestStart), segment.GetPoint(bestEnd));
		}
	}
}
