// Stand-in for the maker's 3D view (TALLENEX.Shared.Graphics3D): scene data the view keeps (backgrounds, scene settings, textures, materials, clip planes, lights).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using TALLENEX.Shared.Geometry;

namespace TALLENEX.Shared.Graphics3D
{
	[Serializable]
	public class Texture
	{
		public Texture(string fileName, Image image)
		{
			Filename = fileName;
			Image = image;
		}

		public string Filename { get; private set; }

		public Image Image { get; private set; }
	}

	[Serializable]
	public class Material
	{
		public const string DefaultMaterialName = "Default";

		public static readonly Material DefaultMaterial = new Material();

		public Material()
		{
			MaterialName = DefaultMaterialName;
			BlendTextureWithColor = true;
		}

		public string MaterialName { get; set; }

		public Texture Texture { get; set; }

		public bool BlendTextureWithColor { get; set; }
	}

	/// <summary>What the view paints behind the model.</summary>
	[Serializable]
	public abstract class Background
	{
		/// <summary>The colour the background mostly shows, for choosing readable colours over it.</summary>
		public abstract Color BackgroundColor { get; }

		internal abstract void Paint(Graphics graphics, Rectangle bounds);

		internal static void PaintImage(Graphics graphics, Rectangle bounds, Texture texture, Color fallback)
		{
			if (texture != null && texture.Image != null)
				using (var brush = new TextureBrush(texture.Image, WrapMode.TileFlipXY))
				{
					// The image stretched over the bounds; a tiling brush keeps its edges from fading.
					brush.TranslateTransform(bounds.X, bounds.Y);
					brush.ScaleTransform((float)bounds.Width / texture.Image.Width, (float)bounds.Height / texture.Image.Height);
					graphics.FillRectangle(brush, bounds);
				}
			else
				graphics.Clear(fallback);
		}
	}

	[Serializable]
	public class SolidBackground : Background
	{
		public SolidBackground(Color color)
		{
			BackgroundColour = color;
		}

		public Color BackgroundColour { get; private set; }

		public override Color BackgroundColor { get { return BackgroundColour; } }

		internal override void Paint(Graphics graphics, Rectangle bounds)
		{
			graphics.Clear(BackgroundColour);
		}
	}

	[Serializable]
	public class GraduatedBackground : Background
	{
		public GraduatedBackground(Color top, Color bottom)
		{
			TopBackgroundColour = top;
			BottomBackgroundColour = bottom;
		}

		public Color TopBackgroundColour { get; private set; }

		public Color BottomBackgroundColour { get; private set; }

		public override Color BackgroundColor
		{
			get
			{
				Color a = TopBackgroundColour, b = BottomBackgroundColour;
				return Color.FromArgb((a.R + b.R) / 2, (a.G + b.G) / 2, (a.B + b.B) / 2);
			}
		}

		internal override void Paint(Graphics graphics, Rectangle bounds)
		{
			if (bounds.Width <= 0 || bounds.Height <= 0)
				return;
			using (var brush = new LinearGradientBrush(bounds, TopBackgroundColour, BottomBackgroundColour, LinearGradientMode.Vertical))
				graphics.FillRectangle(brush, bounds);
		}
	}

	[Serializable]
	public class TexturedBackground : Background
	{
		public TexturedBackground(string fileName)
		{
			BackgroundTexture = Render.Factory.CreateTexture(fileName, false);
		}

		public Texture BackgroundTexture { get; private set; }

		public override Color BackgroundColor { get { return Color.Gray; } }

		internal override void Paint(Graphics graphics, Rectangle bounds)
		{
			PaintImage(graphics, bounds, BackgroundTexture, BackgroundColor);
		}
	}

	/// <summary>A sky box; the GDI+ view paints its front face behind the model.</summary>
	[Serializable]
	public class SkyBoxBackground : Background
	{
		public SkyBoxBackground(string frontFileName)
		{
			FrontTexture = Render.Factory.CreateTexture(frontFileName, false);
		}

		public Texture FrontTexture { get; private set; }

		public override Color BackgroundColor { get { return Color.SkyBlue; } }

		internal override void Paint(Graphics graphics, Rectangle bounds)
		{
			PaintImage(graphics, bounds, FrontTexture, BackgroundColor);
		}
	}

	[Serializable]
	public class SceneSettings
	{
		public SceneSettings()
		{
			Background = new SolidBackground(Color.DarkBlue);
		}

		public SceneSettings(Background background)
		{
			Background = background;
		}

		public Background Background { get; set; }

		/// <summary>The ready-made scenes offered in the scene gallery.</summary>
		public static IEnumerable<SceneSettings> PredefinedSceneSettings
		{
			get
			{
				// A textured scene per image in Textures\Backgrounds, a sky box per folder in Textures\SkyBoxes.
				string backgrounds = Path.Combine(View3DControl.GetTexturesPath(), "Backgrounds");
				string skyBoxes = Path.Combine(View3DControl.GetTexturesPath(), "SkyBoxes");
				if (Directory.Exists(backgrounds))
					foreach (string file in Directory.GetFiles(backgrounds).OrderBy(f => f))
						yield return new SceneSettings(new TexturedBackground(file));
				if (Directory.Exists(skyBoxes))
					foreach (string folder in Directory.GetDirectories(skyBoxes).OrderBy(f => f))
						yield return new SceneSettings(new SkyBoxBackground(Path.Combine(folder, "Front.png")));
			}
		}
	}

	/// <summary>A plane that cuts the model away on its negative side while enabled.</summary>
	[Serializable]
	public class ClipPlane
	{
		public ClipPlane(Plane plane)
		{
			Plane = plane;
		}

		public Plane Plane { get; set; }

		public Vector3 Origin { get { return Plane.Point; } }

		public bool Enabled { get; set; }

		/// <summary>An active plane is the one being edited; it stays enabled.</summary>
		public bool Active { get; set; }
	}

	/// <summary>Arguments of the video capture events.</summary>
	public class CompressVideoEventArgs : EventArgs
	{
		public CompressVideoEventArgs(VideoCaptureSettings settings)
		{
			VideoCaptureSettings = settings;
		}

		public VideoCaptureSettings VideoCaptureSettings { get; private set; }
	}

	public class VideoCaptureSettings
	{
		public string OutputPath { get; set; }
		public string TempPath { get; set; }
		public int FrameRate { get; set; }
		public int BitRate { get; set; }
		public TimeSpan Duration { get; set; }
		public Size VideoResolution { get; set; }
	}
}

namespace TALLENEX.Shared.Graphics3D.Scene
{
	/// <summary>A light of the scene, as plain data; the GDI+ wireframe view does not shade.</summary>
	[Serializable]
	public class Light
	{
		public string Name { get; set; }
		public Vector3 Direction { get; set; }
		public Color Color { get; set; }
		public bool Enabled { get; set; }
	}
}

namespace TALLENEX.Shared.Graphics3D.Primitives
{
	/// <summary>The corner of a label an icon is placed against.</summary>
	public enum IconOrigin { TopLeft, TopRight, BottomLeft, BottomRight }
}
