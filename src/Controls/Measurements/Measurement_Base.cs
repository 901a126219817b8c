using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;

using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Graphics3D;
using TALLENEX.Shared.Utility;

namespace TALLENEX.Applications.StruWalker.Controls.Measurements
{
	/// <summary>How a finished measurement is drawn: thick when selected, thin otherwise.</summary>
	public enum MeasurementDrawState
	{
		Selected,
		Available
	}

	/// <summary>
	/// One measurement between picked points (world millimetres): what it measures follows its
	/// type. Calculate works out its lines and values; Draw draws them in world space with the
	/// values as labels in the given units.
	/// </summary>
	[Serializable]
	public class Measurement_Base
	{
		public enum MeasurementType
		{
			/// <summary>The length between points, drawn as a dimension offset by the display range.</summary>
			LineLength,
			/// <summary>The angle at each inner point of the picked chain; with two points, the slope of the line.</summary>
			Angle,
			/// <summary>Pairs of points, each measured along the X, Y and Z axes and directly.</summary>
			AxisSnap,
			/// <summary>The third point measured along the axis from the first point through the second.</summary>
			ValueAlongAxis,
			/// <summary>The length and slope of the line from the first point to the second.</summary>
			TargetAngle,
			/// <summary>The measure tool's mode for selecting measurements; not a kind of measurement.</summary>
			MeasurementSelection,
			Point,
			Line,
			CumulativeLine,
			Polygon
		}

		private const int ArcSegments = 16;

		/// <summary>The ids of the entities the points were picked on.</summary>
		private readonly List<string> mEntityIDs = new List<string>();
		private Vector3 mDisplayDirection;
		private readonly List<Vector3[]> mLines = new List<Vector3[]>();
		private readonly List<Tuple<Vector3, double, bool>> mLabels = new List<Tuple<Vector3, double, bool>>();

		public Measurement_Base(MeasurementType type, CameraSetup camera)
		{
			MeasureType = type;
			CameraSettings = camera;
			Points = new List<Vector3>();
			Colour = Color.Red;
			Visible = true;
		}

		public MeasurementType MeasureType { get; set; }
		public List<Vector3> Points { get; private set; }
		/// <summary>The view the measurement was taken in, restored when it is selected.</summary>
		public CameraSetup CameraSettings { get; set; }
		/// <summary>How far the dimension lines stand off the points, or the radius of angle arcs.</summary>
		public double DisplayRange { get; set; }
		public Color Colour { get; set; }
		public bool Selected { get; set; }
		public bool Visible { get; set; }

		public Box GetBoundingBox
		{
			get
			{
				Calculate();
				Box box = new Box();
				foreach (Vector3 point in Points.Concat(mLines.SelectMany(line => line)))
					box.Expand(point);
				box.Inflate(Math.Max(box.Size.Length() * 0.1, 100));
				return box;
			}
		}

		public void AddPoint(Vector3 point)
		{
			Points.Add(point);
		}

		public void DeletePoint(int index)
		{
			if (index >= 0 && index < Points.Count)
				Points.RemoveAt(index);
		}

		public void AddEntityIDToList(string entityID)
		{
			mEntityIDs.Add(entityID ?? string.Empty);
		}

		/// <summary>
		/// Places the dimension at a point: the display range becomes its distance from the first
		/// measured line (from the corner point for angles), in its direction.
		/// </summary>
		public void SetDisplayRange(Vector3 position, View3DControl view)
		{
			if (Points.Count == 0)
				return;
			Vector3 from = Points[0];
			if (MeasureType == MeasurementType.Angle)
				from = Points[Points.Count >= 3 ? 1 : 0];
			else if (Points.Count > 1)
				from = new Segment3(Points[0], Points[1]).GetClosestPoint(position);
			Vector3 offset = position - from;
			DisplayRange = offset.Length();
			mDisplayDirection = DisplayRange > 0 ? offset / DisplayRange : Vector3.Zero;
		}

		/// <summary>Works out the lines to draw and the values with where their labels go.</summary>
		public void Calculate()
		{
			mLines.Clear();
			mLabels.Clear();
			switch (MeasureType)
			{
				case MeasurementType.Angle:
					if (Points.Count == 2)
						AddSlope(Points[0], Points[1]);
					else
						AddChainAngles();
					break;
				case MeasurementType.TargetAngle:
					if (Points.Count >= 2)
					{
						AddDimension(Points[0], Points[1], Points[0].DistanceToPoint(Points[1]));
						AddSlope(Points[0], Points[1]);
					}
					break;
				case MeasurementType.AxisSnap:
					for (int i = 0; i + 1 < Points.Count; i += 2)
						AddAxisLegs(Points[i], Points[i + 1]);
					break;
				case MeasurementType.ValueAlongAxis:
					AddValueAlongAxis();
					break;
				case MeasurementType.Point:
					foreach (Vector3 point in Points)
						mLabels.Add(Tuple.Create(point, double.NaN, false));
					break;
				default:
					double total = 0;
					int count = MeasureType == MeasurementType.Polygon && Points.Count > 2 ? Points.Count : Points.Count - 1;
					for (int i = 0; i < count; i++)
					{
						Vector3 a = Points[i], b = Points[(i + 1) % Points.Count];
						double length = a.DistanceToPoint(b);
						total += length;
						AddDimension(a, b, MeasureType == MeasurementType.CumulativeLine ? total : length);
					}
					break;
			}
		}

		/// <summary>
		/// Shows only this measurement among the document's saved ones, or, when others stay shown,
		/// just makes it visible.
		/// </summary>
		public void IsolateMeasurement(StruWalkerDocument document, bool hideOthers)
		{
			if (hideOthers)
				Measurement_Group.SetAllVisible(document, false);
			Visible = true;
		}

		/// <summary>Draws in the measurement's own colour with lines of the given width (pixels).</summary>
		public void Draw(int lineWidth, UnitsOfMeasurement units, int imperialPrecision)
		{
			Draw(Colour, lineWidth, units, imperialPrecision);
		}

		public void Draw(MeasurementDrawState state, Color colour, UnitsOfMeasurement units, int imperialPrecision)
		{
			Draw(colour, state == MeasurementDrawState.Selected ? 3 : 1, units, imperialPrecision);
		}

		public void Draw(MeasurementDrawState state, UnitsOfMeasurement units, int imperialPrecision)
		{
			Draw(state, Colour, units, imperialPrecision);
		}

		private void Draw(Color colour, float lineWidth, UnitsOfMeasurement units, int imperialPrecision)
		{
			Calculate();
			Render.Impl.SetColor(colour);
			Render.Impl.SetLineWidth(lineWidth);
			foreach (Vector3[] line in mLines)
				Render.Impl.DrawLine3d(line[0], line[1]);
			foreach (Vector3 point in Points)
				Render.Impl.DrawPoint(point);
			Render.Impl.SetLineWidth(1);
			foreach (Tuple<Vector3, double, bool> label in mLabels)
				Render.Impl.DrawTextWithBox(label.Item1, Format(label, units, imperialPrecision), FontManager.HorizontalAlignment.Centre, FontManager.VerticalAlignment.Centre, Color.Black, Color.White, colour, false);
		}

		private static string Format(Tuple<Vector3, double, bool> label, UnitsOfMeasurement units, int imperialPrecision)
		{
			if (label.Item3)
				return label.Item2.ToString("0.##", CultureInfo.CurrentCulture) + "°";
			if (!double.IsNaN(label.Item2))
				return new Length(label.Item2).ToString(units, imperialPrecision);
			Vector3 p = label.Item1;
			return string.Join(", ", new Length(p.X).ToString(units, imperialPrecision), new Length(p.Y).ToString(units, imperialPrecision), new Length(p.Z).ToString(units, imperialPrecision));
		}

		/// <summary>The offset of dimension lines: along the direction placed with SetDisplayRange, or square to the line.</summary>
		private Vector3 DisplayOffset(Vector3 a, Vector3 b)
		{
			if (DisplayRange <= 0)
				return Vector3.Zero;
			Vector3 direction = mDisplayDirection;
			if (direction.LengthSquared() == 0)
			{
				direction = (b - a).Cross(Vector3.ZAxis);
				if (direction.Normalize() == 0)
					direction = Vector3.XAxis;
			}
			return direction * DisplayRange;
		}

		/// <summary>A length between two points: the line, and offset extension and dimension lines with the value.</summary>
		private void AddDimension(Vector3 a, Vector3 b, double value)
		{
			Vector3 offset = DisplayOffset(a, b);
			AddLine(a, b);
			if (offset.LengthSquared() > 0)
			{
				AddLine(a, a + offset);
				AddLine(b, b + offset);
				AddLine(a + offset, b + offset);
			}
			mLabels.Add(Tuple.Create((a + b) / 2 + offset, value, false));
		}

		/// <summary>The slope of a line: its angle above the horizontal plane, with the horizontal drawn for reference.</summary>
		private void AddSlope(Vector3 a, Vector3 b)
		{
			Vector3 line = b - a;
			Vector3 plan = new Vector3(line.X, line.Y, 0);
			if (plan.LengthSquared() == 0)
				plan = Vector3.XAxis * line.Length();
			AddLine(a, b);
			AddLine(a, a + plan);
			AddArc(a, plan, line, Math.Atan2(line.Z, new Vector3(line.X, line.Y, 0).Length()) * 180 / Math.PI);
		}

		/// <summary>The angle at each inner point of the chain of points.</summary>
		private void AddChainAngles()
		{
			for (int i = 0; i + 1 < Points.Count; i++)
				AddLine(Points[i], Points[i + 1]);
			for (int i = 1; i + 1 < Points.Count; i++)
			{
				Vector3 u = Points[i - 1] - Points[i], v = Points[i + 1] - Points[i];
				double lu = u.Length(), lv = v.Length();
				if (lu == 0 || lv == 0)
					continue;
				double cos = Math.Max(-1, Math.Min(1, u % v / (lu * lv)));
				AddArc(Points[i], u, v, Math.Acos(cos) * 180 / Math.PI);
			}
		}

		/// <summary>An arc at a corner from one direction to another, labelled with the angle.</summary>
		private void AddArc(Vector3 corner, Vector3 from, Vector3 to, double degrees)
		{
			double radius = DisplayRange > 0 ? DisplayRange : 0.3 * Math.Min(from.Length(), to.Length());
			Vector3 u = from.GetNormalizedCopy(), v = to.GetNormalizedCopy();
			Vector3 w = v - u * (u % v);
			double angle = Math.Acos(Math.Max(-1, Math.Min(1, u % v)));
			if (w.Normalize() == 0 || radius <= 0)
			{
				mLabels.Add(Tuple.Create(corner, degrees, true));
				return;
			}
			Vector3 previous = corner + u * radius;
			for (int i = 1; i <= ArcSegments; i++)
			{
				double t = angle * i / ArcSegments;
				Vector3 next = corner + (u * Math.Cos(t) + w * Math.Sin(t)) * radius;
				AddLine(previous, next);
				previous = next;
			}
			mLabels.Add(Tuple.Create(corner + (u * Math.Cos(angle / 2) + w * Math.Sin(angle / 2)) * radius * 1.15, degrees, true));
		}

		/// <summary>From one point to another along X, then Y, then Z, each leg with its length, and the direct length.</summary>
		private void AddAxisLegs(Vector3 a, Vector3 b)
		{
			Vector3 x = new Vector3(b.X, a.Y, a.Z), y = new Vector3(b.X, b.Y, a.Z);
			foreach (Vector3[] leg in new[] { new[] { a, x }, new[] { x, y }, new[] { y, b } })
			{
				double length = leg[0].DistanceToPoint(leg[1]);
				if (length > 0)
				{
					AddLine(leg[0], leg[1]);
					mLabels.Add(Tuple.Create((leg[0] + leg[1]) / 2, length, false));
				}
			}
			AddDimension(a, b, a.DistanceToPoint(b));
		}

		/// <summary>
		/// The axis runs from the first point through the second, drawn at least the display range
		/// long; the third point is dropped square onto it and its distance along the axis is shown
		/// at the foot, its distance off the axis beside the drop.
		/// </summary>
		private void AddValueAlongAxis()
		{
			if (Points.Count < 2)
				return;
			Vector3 origin = Points[0], axis = Points[1] - Points[0];
			double axisLength = axis.Normalize();
			if (axisLength == 0)
				return;
			if (Points.Count < 3)
			{
				AddDimension(origin, Points[1], axisLength);
				return;
			}
			double along = (Points[2] - origin) % axis;
			Vector3 foot = origin + axis * along;
			AddLine(origin - axis * Math.Max(0, -along), origin + axis * Math.Max(Math.Max(along, axisLength), DisplayRange));
			AddLine(Points[2], foot);
			mLabels.Add(Tuple.Create(foot, along, false));
			double off = Points[2].DistanceToPoint(foot);
			if (off > 0)
				mLabels.Add(Tuple.Create((Points[2] + foot) / 2, off, false));
		}

		private void AddLine(Vector3 a, Vector3 b)
		{
			mLines.Add(new[] { a, b });
		}
	}
}
