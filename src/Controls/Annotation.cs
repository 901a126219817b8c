using System.Drawing;
using System.Windows.Forms;

using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Graphics3D;

namespace TALLENEX.Applications.StruWalker.Controls
{
	/// <summary>
	/// A text label on an entity: a leader from a point on the entity to the text.
	/// </summary>
	public partial class Annotation
	{
		public Annotation(Entity entity, Vector3 startPosition, Vector3 endPosition)
		{
			Entity = entity;
			StartPosition = startPosition;
			EndPosition = endPosition;
			Text = Category = string.Empty;
			Color = Color.Black;
		}

		public Entity Entity { get; private set; }
		/// <summary>The point on the entity, in document space.</summary>
		public Vector3 StartPosition { get; private set; }
		/// <summary>Where the text sits, in document space.</summary>
		public Vector3 EndPosition { get; set; }
		public string Text { get; set; }
		public string Category { get; set; }
		public Color Color { get; set; }

		public Rectangle GetTextRectangle(View3DControl view)
		{
			Point position = view.GetClientPosition(EndPosition);
			Size size = TextRenderer.MeasureText(Text.Length == 0 ? " " : Text, Control.DefaultFont);
			return new Rectangle(position, size);
		}

		/// <summary>
		/// Draws the leader and the boxed text; the box is light on a dark background (brightness
		/// below 0.5) and dark on a bright one.
		/// </summary>
		public void Draw(View3DControl view, float backgroundBrightness)
		{
			Color box = backgroundBrightness < 0.5f ? Color.White : Color.Black;
			Render.Impl.DrawLine3d(StartPosition, EndPosition, Color);
			Render.Impl.DrawTextWithBox(EndPosition, Text, FontManager.HorizontalAlignment.Left, FontManager.VerticalAlignment.Top, Color, box, Color, false);
		}
	}
}
