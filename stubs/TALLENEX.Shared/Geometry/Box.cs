// Stand-in for the maker's TALLENEX.Shared.Geometry: an axis-aligned bounding box, empty (undefined) until expanded.
using System;

namespace TALLENEX.Shared.Geometry
{
	[Serializable]
	public class Box
	{
		public Vector3 MinPoint { get; private set; }
		public Vector3 MaxPoint { get; private set; }
		public bool IsDefined { get; private set; }

		public Box()
		{
		}

		/// <summary>The box spanning two corners, given in any order.</summary>
		public Box(Vector3 corner1, Vector3 corner2)
		{
			Expand(corner1);
			Expand(corner2);
		}

		public Box(Box other)
		{
			MinPoint = other.MinPoint;
			MaxPoint = other.MaxPoint;
			IsDefined = other.IsDefined;
		}

		public Vector3 Centre { get { return (MinPoint + MaxPoint) / 2; } }

		public Vector3 Size { get { return MaxPoint - MinPoint; } }

		public void Expand(Vector3 point)
		{
			if (!IsDefined)
			{
				MinPoint = point;
				MaxPoint = point;
				IsDefined = true;
				return;
			}
			MinPoint = new Vector3(Math.Min(MinPoint.X, point.X), Math.Min(MinPoint.Y, point.Y), Math.Min(MinPoint.Z, point.Z));
			MaxPoint = new Vector3(Math.Max(MaxPoint.X, point.X), Math.Max(MaxPoint.Y, point.Y), Math.Max(MaxPoint.Z, point.Z));
		}

		public void Expand(Box box)
		{
			if (box == null || !box.IsDefined)
				return;
			Expand(box.MinPoint);
			Expand(box.MaxPoint);
		}

		/// <summary>Grows the box by the given amount on every side.</summary>
		public void Inflate(double amount)
		{
			if (!IsDefined)
				return;
			Vector3 delta = new Vector3(amount, amount, amount);
			MinPoint -= delta;
			MaxPoint += delta;
		}

		public bool Contains(Vector3 point)
		{
			return IsDefined
				&& point.X >= MinPoint.X && point.X <= MaxPoint.X
				&& point.Y >= MinPoint.Y && point.Y <= MaxPoint.Y
				&& point.Z >= MinPoint.Z && point.Z <= MaxPoint.Z;
		}

		/// <summary>The eight corners.</summary>
		public Vector3[] GetCorners()
		{
			Vector3 a = MinPoint, b = MaxPoint;
			return new[]
			{
				new Vector3(a.X, a.Y, a.Z), new Vector3(b.X, a.Y, a.Z), new Vector3(b.X, b.Y, a.Z), new Vector3(a.X, b.Y, a.Z),
				new Vector3(a.X, a.Y, b.Z), new Vector3(b.X, a.Y, b.Z), new Vector3(b.X, b.Y, b.Z), new Vector3(a.X, b.Y, b.Z),
			};
		}

		/// <summary>The axis-aligned box around this box's corners after the transform.</summary>
		public Box GetTransformedBox(Matrix4 transform)
		{
			Box result = new Box();
			if (IsDefined)
			{
				foreach (Vector3 corner in GetCorners())
					result.Expand(transform * corner);
			}
			return result;
		}
	}
}
