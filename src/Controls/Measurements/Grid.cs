using System.Collections.Generic;
using System.Drawing;

using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Graphics3D;

namespace TALLENEX.Applications.StruWalker.Controls.Measurements
{
	/// <summary>
	/// A model's setting-out grid: its lines in plan (model space) and the named levels they can
	/// be shown at.
	/// </summary>
	public class Grid
	{
		public Grid()
		{
			Lines = new List<GridLine>();
			GridLevels = new Dictionary<string, double>();
		}

		public List<GridLine> Lines { get; private set; }
		/// <summary>Level name to elevation (millimetres).</summary>
		public Dictionary<string, double> GridLevels { get; private set; }
		/// <summary>The elevation the lines are shown at.</summary>
		public double CurrentLevel { get; set; }
	}

	/// <summary>One named grid line, from Start to End in model space.</summary>
	public class GridLine
	{
		public GridLine(string name, Vector3 start, Vector3 end)
		{
			Name = name;
			Start = start;
			End = end;
		}

		public string Name { get; private set; }
		public Vector3 Start { get; private set; }
		public Vector3 End { get; private set; }

		/// <summary>Draws the line under the model's transform, raised to the level, with its name at the start if asked, in the given colour (SteelBlue if none).</summary>
		public void Draw(Matrix4 modelTransform, double level, bool drawName, Color? color = null)
		{
			Vector3 raise = Vector3.ZAxis * level;
			Color lineColor = color ?? Color.SteelBlue;
			Render.Impl.PushMatrix();
			Render.Impl.MultMatrix(modelTransform);
			Render.Impl.DrawLine3d(Start + raise, End + raise, lineColor);
			if (drawName)
				Render.Impl.DrawTextWithBox(Start + raise, Name, FontManager.HorizontalAlignment.Centre, FontManager.VerticalAlignment.Centre, Color.Black, Color.White, lineColor, false);
			Render.Impl.PopMatrix();
		}
	}
}
