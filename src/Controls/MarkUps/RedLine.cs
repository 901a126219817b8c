using System;
using System.Collections.Generic;
using System.Drawing;

using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Graphics3D;

namespace TALLENEX.Applications.StruWalker.Controls.MarkUps
{
	/// <summary>
	/// One figure drawn on a markup: its kind, its shape, and the size of the view it was drawn
	/// on, so it can be drawn to scale when the view has another size.
	/// </summary>
	[Serializable]
	public class RedLine
	{
		private readonly Rectangle mWindow;

		public RedLine(Shapes shape, Rectangle window)
		{
			RedLineShape = shape;
			mWindow = window;
			MousePoints = new List<Point>();
			switch (shape)
			{
				case Shapes.Cloud:
					Shape = new Markup_CloudShape();
					break;
				case Shapes.Text:
					Shape = new Markup_TextShape();
					break;
				case Shapes.Circle:
					Shape = new Markup_Circle();
					break;
				case Shapes.Line:
					Shape = new Markup_LineShape();
					break;
				case Shapes.ArrowedLine:
					Shape = new Markup_ArrowedLineShape();
					break;
				case Shapes.Rectangle:
					Shape = new Markup_RectangleShape();
					break;
				case Shapes.Triangle:
					Shape = new Markup_TriangleShape();
					break;
				default:
					Shape = new Markup_FreeHandShape(2);
					break;
			}
		}

		public Shapes RedLineShape { get; private set; }
		public Markup_Shape Shape { get; set; }
		/// <summary>Where the mouse was pressed to start the figure (window pixels from the bottom-left).</summary>
		public List<Point> MousePoints { get; private set; }
		public bool Editing { get; set; }
		public bool Creating { get; set; }

		/// <summary>The view's size now over its size when the figure was drawn, per axis.</summary>
		public Vector2 GetWindowModifier(View3DControl view)
		{
			if (mWindow.Width <= 0 || mWindow.Height <= 0)
				return new Vector2(1, 1);
			return new Vector2((double)view.ClientSize.Width / mWindow.Width, (double)view.ClientSize.Height / mWindow.Height);
		}

		/// <summary>Red when done, orange while being drawn, blue while being edited.</summary>
		public void Draw(View3DControl view, bool editing, bool creating)
		{
			Shape.Draw(view, GetWindowModifier(view), editing ? Color.RoyalBlue : creating ? Color.OrangeRed : Color.Red);
		}
	}
}
