using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Graphics3D;

namespace TALLENEX.Applications.StruWalker.Controls.MarkUps
{
	/// <summary>
	/// The figure of a red line. Its points are window pixels measured from the bottom-left corner
	/// of the view as it was when the line was drawn; a window modifier (the view's size now over
	/// its size then, per axis) scales them to the view as it is.
	/// </summary>
	[Serializable]
	public abstract class Markup_Shape
	{
		protected Markup_Shape()
		{
			MousePoints = new List<Point>();
			LineWidth = 2;
			EditTool = new Markup_EditTool(this);
		}

		public List<Point> MousePoints { get; private set; }
		public float LineWidth { get; set; }
		public Markup_EditTool EditTool { get; private set; }

		/// <summary>Drops repeated points (a click that did not move adds the same point twice).</summary>
		public virtual void Validate()
		{
			for (int i = MousePoints.Count - 1; i > 0; i--)
				if (MousePoints[i] == MousePoints[i - 1])
					MousePoints.RemoveAt(i);
		}

		/// <summary>The straight lines the figure is made of.</summary>
		public abstract IEnumerable<Tuple<Point, Point>> GetLineList();

		public virtual void Draw(View3DControl view, Vector2 modifier, Color colour)
		{
			Render.Impl.Begin2D();
			Render.Impl.SetColor(colour);
			Render.Impl.SetLineWidth(LineWidth);
			Render.Impl.BeginPrimitive(RenderConst.PrimitiveType.Lines);
			foreach (Tuple<Point, Point> line in GetLineList())
			{
				Render.Impl.Vertex3(ToScreen(line.Item1, view, modifier));
				Render.Impl.Vertex3(ToScreen(line.Item2, view, modifier));
			}
			Render.Impl.EndPrimitive();
			Render.Impl.SetLineWidth(1);
			Render.Impl.End2D();
		}

		/// <summary>Draws the lines for a 2D pick, in the same bottom-left pixels as the pick point.</summary>
		public virtual void DrawPickShape(Vector2 modifier)
		{
			Render.Impl.Begin2D();
			Render.Impl.BeginPrimitive(RenderConst.PrimitiveType.Lines);
			foreach (Tuple<Point, Point> line in GetLineList())
			{
				Render.Impl.Vertex3(line.Item1.X * modifier.X, line.Item1.Y * modifier.Y, 0);
				Render.Impl.Vertex3(line.Item2.X * modifier.X, line.Item2.Y * modifier.Y, 0);
			}
			Render.Impl.EndPrimitive();
			Render.Impl.End2D();
		}

		/// <summary>The points the edit tool shows as handles that can be dragged.</summary>
		internal virtual IList<Point> Handles
		{
			get { return MousePoints; }
		}

		internal virtual void MoveHandle(int index, Point point)
		{
			MousePoints[index] = point;
		}

		internal virtual void Translate(int dx, int dy)
		{
			for (int i = 0; i < MousePoints.Count; i++)
				MousePoints[i] = new Point(MousePoints[i].X + dx, MousePoints[i].Y + dy);
		}

		/// <summary>The area the figure covers, in its own pixels.</summary>
		internal virtual Rectangle Bounds
		{
			get
			{
				List<Point> points = GetLineList().SelectMany(line => new[] { line.Item1, line.Item2 }).Concat(Handles).ToList();
				if (points.Count == 0)
					return Rectangle.Empty;
				return Rectangle.FromLTRB(points.Min(p => p.X), points.Min(p => p.Y), points.Max(p => p.X), points.Max(p => p.Y));
			}
		}

		/// <summary>A figure point as a window pixel from the top-left corner of the view.</summary>
		internal static Vector3 ToScreen(Point point, View3DControl view, Vector2 modifier)
		{
			return new Vector3(point.X * modifier.X, view.ClientSize.Height - point.Y * modifier.Y, 0);
		}

		protected IEnumerable<Tuple<Point, Point>> Polyline(IList<Point> points, bool closed)
		{
			for (int i = 0; i + 1 < points.Count; i++)
				yield return Tuple.Create(points[i], points[i + 1]);
			if (closed && points.Count > 2)
				yield return Tuple.Create(points[points.Count - 1], points[0]);
		}
	}

	[Serializable]
	public class Markup_LineShape : Markup_Shape
	{
		/// <summary>A line keeps both its points: the tool sets the press point twice and then moves the second.</summary>
		public override void Validate()
		{
		}

		public override IEnumerable<Tuple<Point, Point>> GetLineList()
		{
			return Polyline(MousePoints.Take(2).ToList(), false);
		}
	}

	/// <summary>A line with an arrow head at its second point.</summary>
	[Serializable]
	public class Markup_ArrowedLineShape : Markup_LineShape
	{
		private const double HeadLength = 14;
		private const double HeadAngle = Math.PI / 7;

		public override IEnumerable<Tuple<Point, Point>> GetLineList()
		{
			foreach (Tuple<Point, Point> line in base.GetLineList())
			{
				yield return line;
				double angle = Math.Atan2(line.Item1.Y - line.Item2.Y, line.Item1.X - line.Item2.X);
				foreach (double side in new[] { -HeadAngle, HeadAngle })
					yield return Tuple.Create(line.Item2, new Point(line.Item2.X + (int)Math.Round(HeadLength * Math.Cos(angle + side)), line.Item2.Y + (int)Math.Round(HeadLength * Math.Sin(angle + side))));
			}
		}
	}

	[Serializable]
	public class Markup_RectangleShape : Markup_Shape
	{
		public override IEnumerable<Tuple<Point, Point>> GetLineList()
		{
			return Polyline(MousePoints, true);
		}
	}

	[Serializable]
	public class Markup_TriangleShape : Markup_Shape
	{
		public override IEnumerable<Tuple<Point, Point>> GetLineList()
		{
			return Polyline(MousePoints, true);
		}
	}

	[Serializable]
	public class Markup_FreeHandShape : Markup_Shape
	{
		public Markup_FreeHandShape(int lineWidth)
		{
			LineWidth = lineWidth;
		}

		public override IEnumerable<Tuple<Point, Point>> GetLineList()
		{
			return Polyline(MousePoints, false);
		}

		/// <summary>A stroke has too many points to drag one by one; it is only moved whole.</summary>
		internal override IList<Point> Handles
		{
			get { return new Point[0]; }
		}
	}

	/// <summary>
	/// A revision cloud: a polygon clicked point by point, drawn as a chain of arcs. It stays open
	/// until the drawing is finished.
	/// </summary>
	[Serializable]
	public class Markup_CloudShape : Markup_Shape
	{
		private const double ArcLength = 18;
		private const int ArcSegments = 6;

		public bool FinishedDrawing { get; set; }

		public override IEnumerable<Tuple<Point, Point>> GetLineList()
		{
			foreach (Tuple<Point, Point> edge in Polyline(MousePoints, FinishedDrawing))
			{
				double dx = edge.Item2.X - edge.Item1.X, dy = edge.Item2.Y - edge.Item1.Y;
				int arcs = Math.Max(1, (int)Math.Round(Math.Sqrt(dx * dx + dy * dy) / ArcLength));
				for (int arc = 0; arc < arcs; arc++)
				{
					// Each arc is a half circle on its piece of the edge, bulging to the right of
					// the direction of drawing.
					double cx = edge.Item1.X + dx * (arc + 0.5) / arcs, cy = edge.Item1.Y + dy * (arc + 0.5) / arcs;
					double rx = dx / arcs / 2, ry = dy / arcs / 2;
					Point previous = new Point((int)Math.Round(cx - rx), (int)Math.Round(cy - ry));
					for (int i = 1; i <= ArcSegments; i++)
					{
						double a = Math.PI * i / ArcSegments;
						double c = -Math.Cos(a), s = Math.Sin(a);
						Point next = new Point((int)Math.Round(cx + rx * c + ry * s), (int)Math.Round(cy + ry * c - rx * s));
						yield return Tuple.Create(previous, next);
						previous = next;
					}
				}
			}
		}
	}

	[Serializable]
	public class Markup_Circle : Markup_Shape
	{
		private const int Segments = 48;

		public Vector2 Centre { get; set; }
		public double Radius { get; set; }

		public override void Validate()
		{
			Radius = Math.Abs(Radius);
		}

		public override IEnumerable<Tuple<Point, Point>> GetLineList()
		{
			if (Radius <= 0)
				yield break;
			for (int i = 0; i < Segments; i++)
				yield return Tuple.Create(PointAt(i), PointAt(i + 1));
		}

		private Point PointAt(int segment)
		{
			double a = 2 * Math.PI * segment / Segments;
			return new Point((int)Math.Round(Centre.X + Radius * Math.Cos(a)), (int)Math.Round(Centre.Y + Radius * Math.Sin(a)));
		}

		/// <summary>The centre, and the point on the right of the rim that sets the radius.</summary>
		internal override IList<Point> Handles
		{
			get { return new[] { new Point((int)Centre.X, (int)Centre.Y), PointAt(0) }; }
		}

		internal override void MoveHandle(int index, Point point)
		{
			if (index == 0)
				Centre = new Vector2(point.X, point.Y);
			else
				Radius = new Vector2(point.X - Centre.X, point.Y - Centre.Y).Length();
		}

		internal override void Translate(int dx, int dy)
		{
			Centre = new Vector2(Centre.X + dx, Centre.Y + dy);
		}
	}

	/// <summary>A note typed on the view; TextPoints is the top-left corner of the text.</summary>
	[Serializable]
	public class Markup_TextShape : Markup_Shape
	{
		public Markup_TextShape()
		{
			Text = string.Empty;
		}

		public Vector2 TextPoints { get; set; }
		public string Text { get; set; }
		public Font Font { get; set; }

		public override IEnumerable<Tuple<Point, Point>> GetLineList()
		{
			yield break;
		}

		public override void Draw(View3DControl view, Vector2 modifier, Color colour)
		{
			if (Text.Length == 0)
				return;
			Render.Impl.Begin2D();
			Render.Impl.DrawTextWithBox(ToScreen(Corner, view, modifier), Text, FontManager.HorizontalAlignment.Left, FontManager.VerticalAlignment.Top, colour, Color.FromArgb(200, Color.White), colour, true);
			Render.Impl.End2D();
		}

		/// <summary>The text is picked anywhere in its box.</summary>
		public override void DrawPickShape(Vector2 modifier)
		{
			Rectangle box = Bounds;
			Render.Impl.Begin2D();
			Render.Impl.BeginPrimitive(RenderConst.PrimitiveType.QUADS);
			foreach (Point corner in new[] { new Point(box.Left, box.Top), new Point(box.Right, box.Top), new Point(box.Right, box.Bottom), new Point(box.Left, box.Bottom) })
				Render.Impl.Vertex3(corner.X * modifier.X, corner.Y * modifier.Y, 0);
			Render.Impl.EndPrimitive();
			Render.Impl.End2D();
		}

		private Point Corner
		{
			get { return new Point((int)Math.Round(TextPoints.X), (int)Math.Round(TextPoints.Y)); }
		}

		internal override IList<Point> Handles
		{
			get { return new[] { Corner }; }
		}

		internal override void MoveHandle(int index, Point point)
		{
			TextPoints = new Vector2(point.X, point.Y);
		}

		internal override void Translate(int dx, int dy)
		{
			TextPoints = new Vector2(TextPoints.X + dx, TextPoints.Y + dy);
		}

		/// <summary>The text's box; it hangs below its corner (the points count upwards).</summary>
		internal override Rectangle Bounds
		{
			get
			{
				Size size = TextRenderer.MeasureText(Text.Length == 0 ? " " : Text, Font ?? Control.DefaultFont);
				return new Rectangle(Corner.X, Corner.Y - size.Height, size.Width, size.Height);
			}
		}
	}

	/// <summary>
	/// Edits a drawn red line: handles on its points can be dragged, a drag elsewhere on the figure
	/// moves it whole, and the cross beside its top-right corner deletes it. Mouse points are
	/// window pixels from the bottom-left, as the figure's points are.
	/// </summary>
	[Serializable]
	public class Markup_EditTool
	{
		private const int HandleSize = 8;
		private const int Reach = 6;

		private readonly Markup_Shape mShape;
		private int mDragHandle = -1;
		private bool mMoving;
		private bool mMoved;
		private Point mLastPoint;
		[NonSerialized]
		private MarkUpTextControl mTextBox;

		internal Markup_EditTool(Markup_Shape shape)
		{
			mShape = shape;
		}

		public void Draw(Rectangle clientRectangle, View3DControl view, Vector2 modifier)
		{
			Render.Impl.Begin2D();
			Render.Impl.SetColor(Color.RoyalBlue);
			Render.Impl.BeginPrimitive(RenderConst.PrimitiveType.Lines);
			foreach (Point handle in mShape.Handles)
				Square(Markup_Shape.ToScreen(handle, view, modifier), HandleSize / 2);
			Vector3 cross = Markup_Shape.ToScreen(DeletePoint, view, modifier);
			Square(cross, HandleSize / 2);
			Line(cross + new Vector3(-3, -3, 0), cross + new Vector3(3, 3, 0));
			Line(cross + new Vector3(-3, 3, 0), cross + new Vector3(3, -3, 0));
			Render.Impl.EndPrimitive();
			Render.Impl.End2D();
		}

		public void MouseDown(Point point, MouseButtons button, Vector2 modifier)
		{
			Point p = ToShape(point, modifier);
			mMoved = false;
			mDragHandle = -1;
			IList<Point> handles = mShape.Handles;
			for (int i = 0; i < handles.Count && mDragHandle < 0; i++)
				if (Near(handles[i], p))
					mDragHandle = i;
			mMoving = mDragHandle < 0 && OnShape(p);
			mLastPoint = p;
		}

		public void MouseMove(Point point, MouseButtons button, Vector2 modifier)
		{
			Point p = ToShape(point, modifier);
			if (mDragHandle >= 0)
				mShape.MoveHandle(mDragHandle, p);
			else if (mMoving)
				mShape.Translate(p.X - mLastPoint.X, p.Y - mLastPoint.Y);
			else
				return;
			mMoved |= p != mLastPoint;
			mLastPoint = p;
		}

		/// <summary>Deleted after a click on the cross, Deselect after a click away from the figure.</summary>
		public Markup_MouseUsedState MouseUp(Point point, MouseButtons button, Vector2 modifier)
		{
			bool dragged = mMoved;
			mDragHandle = -1;
			mMoving = mMoved = false;
			if (dragged)
				return Markup_MouseUsedState.NotUsed;
			Point p = ToShape(point, modifier);
			if (Near(DeletePoint, p))
				return Markup_MouseUsedState.Deleted;
			return OnShape(p) ? Markup_MouseUsedState.NotUsed : Markup_MouseUsedState.Deselect;
		}

		/// <summary>As the other overload; a click on a text opens the text box to change it.</summary>
		public Markup_MouseUsedState MouseUp(Point point, MouseButtons button, MarkUpTextControl textBox, Rectangle clientRectangle, Vector2 modifier)
		{
			bool dragged = mMoved;
			Markup_MouseUsedState state = MouseUp(point, button, modifier);
			Markup_TextShape text = mShape as Markup_TextShape;
			if (state == Markup_MouseUsedState.NotUsed && !dragged && text != null && button == MouseButtons.Left)
			{
				Vector3 corner = new Vector3(text.TextPoints.X * modifier.X, clientRectangle.Height - text.TextPoints.Y * modifier.Y, 0);
				mTextBox = textBox;
				textBox.MarkUpText = text.Text;
				textBox.Location = new Point((int)corner.X, (int)corner.Y);
				textBox.FinishEditEvent += TextBox_FinishEdit;
				textBox.CancelEditEvent += TextBox_CancelEdit;
				textBox.VisibleChanged += TextBox_VisibleChanged;
				textBox.Visible = true;
				textBox.BringToFront();
			}
			return state;
		}

		private void TextBox_FinishEdit(object sender, EventArgs e)
		{
			if (mTextBox.MarkUpText.Length > 0)
				((Markup_TextShape)mShape).Text = mTextBox.MarkUpText;
			mTextBox.Visible = false;
		}

		private void TextBox_CancelEdit(object sender, EventArgs e)
		{
			mTextBox.Visible = false;
		}

		/// <summary>However the box is hidden, this edit lets go of it.</summary>
		private void TextBox_VisibleChanged(object sender, EventArgs e)
		{
			if (mTextBox.Visible)
				return;
			mTextBox.FinishEditEvent -= TextBox_FinishEdit;
			mTextBox.CancelEditEvent -= TextBox_CancelEdit;
			mTextBox.VisibleChanged -= TextBox_VisibleChanged;
			mTextBox = null;
		}

		private Point DeletePoint
		{
			get
			{
				Rectangle bounds = mShape.Bounds;
				return new Point(bounds.Right + 2 * HandleSize, bounds.Bottom + 2 * HandleSize);
			}
		}

		private bool OnShape(Point p)
		{
			Rectangle bounds = mShape.Bounds;
			bounds.Inflate(Reach, Reach);
			return bounds.Contains(p);
		}

		private static bool Near(Point a, Point b)
		{
			return Math.Abs(a.X - b.X) <= Reach && Math.Abs(a.Y - b.Y) <= Reach;
		}

		private static Point ToShape(Point point, Vector2 modifier)
		{
			return new Point((int)Math.Round(point.X / modifier.X), (int)Math.Round(point.Y / modifier.Y));
		}

		private static void Square(Vector3 centre, double half)
		{
			Vector3 a = centre + new Vector3(-half, -half, 0), b = centre + new Vector3(half, -half, 0);
			Vector3 c = centre + new Vector3(half, half, 0), d = centre + new Vector3(-half, half, 0);
			Line(a, b);
			Line(b, c);
			Line(c, d);
			Line(d, a);
		}

		private static void Line(Vector3 a, Vector3 b)
		{
			Render.Impl.Vertex3(a);
			Render.Impl.Vertex3(b);
		}
	}
}
