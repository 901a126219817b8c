using System;

using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Utility;

namespace TALLENEX.Applications.StruWalker.Controls.Welding
{
	/// <summary>
	/// The geometry the weld checks and fixes work with: parts are taken as their boxes.
	/// </summary>
	public static class WeldCalculator
	{
		/// <summary>Distance (mm) under which points and parts count as touching.</summary>
		public const double TolerenceDefault = 0.5;

		public static Matrix4 Inverse(Matrix4 matrix)
		{
			Matrix3 inverse = matrix.Matrix3.Inverse();
			return new Matrix4(inverse, -(inverse * matrix.Translation));
		}

		/// <summary>A table cell's length in millimetres (the cell holds a Length or a number).</summary>
		public static double Millimetres(object value)
		{
			return value is Length ? ((Length)value).Millimeters : Convert.ToDouble(value);
		}

		/// <summary>Takes a point of a weld line (model space) to world space.</summary>
		public static Vector3 ToWorld(Weld weld, Vector3 point)
		{
			StruWalkerModel model = weld.ParentModel ?? (weld.MainPart != null ? weld.MainPart.ParentModel : null);
			return model != null ? model.ModelTransform * point : point;
		}

		/// <summary>The gap between the world boxes of two parts; zero where they meet or overlap.</summary>
		public static double Gap(Entity part1, Entity part2)
		{
			Box box1 = part1.WorldBoundingBox, box2 = part2.WorldBoundingBox;
			if (!box1.IsDefined || !box2.IsDefined)
				return double.MaxValue;
			double sum = 0;
			for (int i = 0; i < 3; i++)
			{
				double d = Math.Max(box1.MinPoint[i] - box2.MaxPoint[i], box2.MinPoint[i] - box1.MaxPoint[i]);
				if (d > 0)
					sum += d * d;
			}
			return Math.Sqrt(sum);
		}

		/// <summary>The thinnest side of a part's own box: its plate or flange thickness.</summary>
		public static double Thickness(Entity part)
		{
			Vector3 size = part.BoundingBox.Size;
			return Math.Min(Math.Abs(size.X), Math.Min(Math.Abs(size.Y), Math.Abs(size.Z)));
		}

		/// <summary>Whether a world point lies inside a part's world box (grown by the tolerance).</summary>
		public static bool Inside(Entity part, Vector3 point, double tolerance)
		{
			Box box = new Box(part.WorldBoundingBox);
			box.Inflate(tolerance);
			return box.Contains(point);
		}

		/// <summary>Whether two segments lying on one line share more than a point.</summary>
		public static bool Overlap(Vector3 a1, Vector3 a2, Vector3 b1, Vector3 b2)
		{
			Segment3 a = new Segment3(a1, a2);
			double length = a.Length();
			if (length < TolerenceDefault || a.DistanceToPoint(b1) > TolerenceDefault && a.DistanceToPoint(b2) > TolerenceDefault
				&& new Segment3(b1, b2).DistanceToPoint(a1) > TolerenceDefault)
				return false;
			Vector3 dir = a.Direction / length;
			if (Math.Abs(Math.Abs(dir % (b2 - b1).GetNormalizedCopy()) - 1) > 1e-3)
				return false;
			double t1 = (b1 - a1) % dir, t2 = (b2 - a1) % dir;
			return Math.Max(t1, t2) > TolerenceDefault && Math.Min(t1, t2) < length - TolerenceDefault;
		}
	}
}
