// Stand-in for the maker's 3D view (TALLENEX.Shared.Graphics3D): the immediate-mode drawing interface, which records what is drawn for the view to paint with GDI+ and to pick.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using TALLENEX.Shared.Geometry;

namespace TALLENEX.Shared.Graphics3D
{
	public static class Render
	{
		public enum DrawMode { Normal, Overlay2 }

		public static DrawMode CurrentDrawMode { get; set; }

		/// <summary>Kept for the options; the GDI+ stand-in always draws the same way.</summary>
		public static bool SafeRenderingMode { get; set; }

		public const float MinimumFontSize = 6f;
		public const float MaximumFontSize = 24f;

		/// <summary>One recorded primitive: world points (or window pixels when Screen is set) with its colour and pick names.</summary>
		internal class Primitive
		{
			public RenderConst.PrimitiveType Kind;
			public Vector3[] Points;
			public Color Color;
			public float Width;
			public uint[] Names;
			public bool Screen;
			public string Text;
			public Color BoxColor;
			public Color BorderColor;
			public FontManager.HorizontalAlignment HAlign;
			public FontManager.VerticalAlignment VAlign;
			public Image Image;
			public Rectangle Rectangle;
		}

		/// <summary>
		/// The drawing calls. Between the view's BeginRecording and EndRecording every call lands in a list of
		/// primitives (points, lines, triangles, text and images) taken through the current matrix, tagged with
		/// the name stack and clipped by the clip planes and section box set for the frame; outside a recording
		/// the calls are ignored.
		/// </summary>
		public static class Impl
		{
			private static List<Primitive> sTarget;
			private static readonly Stack<Matrix4> sMatrices = new Stack<Matrix4>();
			private static Matrix4 sMatrix = Matrix4.Identity;
			private static readonly List<uint> sNames = new List<uint>();
			private static Color sColor = Color.White;
			private static float sWidth = 1f;
			private static bool sScreen;
			private static RenderConst.PrimitiveType? sPrimitive;
			private static readonly List<Vector3> sVertices = new List<Vector3>();
			private static readonly List<uint[]> sVertexNames = new List<uint[]>();
			private static readonly List<Plane> sClipPlanes = new List<Plane>();
			private static Box sSectionBox;
			private static bool sSectionInverted;

			/// <summary>The camera of the view drawing or picking (the last view that did).</summary>
			public static Camera Camera { get; internal set; }

			/// <summary>The lights of the last view made.</summary>
			public static List<Scene.Light> Lights { get; internal set; }

			internal static void BeginRecording(List<Primitive> target, Camera camera, bool screen)
			{
				sTarget = target;
				Camera = camera;
				sScreen = screen;
				sMatrices.Clear();
				sMatrix = Matrix4.Identity;
				sNames.Clear();
				sClipPlanes.Clear();
				sSectionBox = null;
				sPrimitive = null;
				ResetRenderStates();
			}

			internal static void EndRecording()
			{
				sTarget = null;
			}

			public static void PushMatrix() { sMatrices.Push(sMatrix); }

			public static void PopMatrix() { if (sMatrices.Count > 0) sMatrix = sMatrices.Pop(); }

			public static void MultMatrix(Matrix4 matrix) { sMatrix = sMatrix * matrix; }

			public static void PushName(uint name) { sNames.Add(name); }

			public static void PopName() { if (sNames.Count > 0) sNames.RemoveAt(sNames.Count - 1); }

			/// <summary>Names may be pushed between vertices; each vertex keeps the names current when it was given.</summary>
			public static bool EnablePickNameInDynamicPrimitiveVertexW() { return true; }

			public static void DisablePickNameInDynamicPrimitiveVertexW() { }

			/// <summary>Geometry drawn after this is cut away on the negative side of each plane (for the rest of the frame).</summary>
			public static void SetClipPlanes(IEnumerable<Plane> planes)
			{
				sClipPlanes.Clear();
				if (planes != null)
					sClipPlanes.AddRange(planes);
			}

			/// <summary>Geometry drawn after this keeps only what lies inside the box (outside it when inverted); null removes the box.</summary>
			public static void SetSectionBox(Box box, bool inverted)
			{
				sSectionBox = box != null && box.IsDefined ? box : null;
				sSectionInverted = inverted;
			}

			/// <summary>Vertices given after this are window pixels (x right, y down) instead of world points.</summary>
			public static void Begin2D() { sScreen = true; }

			public static void End2D() { sScreen = false; }

			public static void SetColor(Color color) { sColor = color; }

			public static void SetLineWidth(float width) { sWidth = width; }

			public static void ResetRenderStates()
			{
				sColor = Color.White;
				sWidth = 1f;
			}

			public static void SetLightingEnabled(bool enabled) { }
			public static void SetBlendMode(RenderConst.BlendMode mode) { }
			public static void SetCullFace(RenderConst.CullFace face) { }
			public static void SetDepthFunction(RenderConst.Function function) { }
			public static void EnableDepthStencilState(RenderConst.DepthStencilState state) { }
			public static void DisableDepthStencilState(RenderConst.DepthStencilState state) { }
			public static void EnableLineDrawState(RenderConst.LineDrawState state) { }
			public static void DisableLineDrawState(RenderConst.LineDrawState state) { }
			public static void SetLineStipplePattern(int factor, int pattern) { }

			public static void BeginPrimitive(RenderConst.PrimitiveType type)
			{
				sPrimitive = type;
				sVertices.Clear();
				sVertexNames.Clear();
			}

			public static void Vertex3(double x, double y, double z) { Vertex3(new Vector3(x, y, z)); }

			public static void Vertex3(Vector3 vertex)
			{
				if (sPrimitive == null)
					return;
				sVertices.Add(sScreen ? vertex : sMatrix * vertex);
				sVertexNames.Add(sNames.ToArray());
			}

			public static void EndPrimitive()
			{
				if (sPrimitive == null)
					return;
				int n = sVertices.Count;
				switch (sPrimitive.Value)
				{
					case RenderConst.PrimitiveType.Points:
						for (int i = 0; i < n; i++)
							AddPoints(RenderConst.PrimitiveType.Points, sVertexNames[i], sVertices[i]);
						break;
					case RenderConst.PrimitiveType.Lines:
						for (int i = 0; i + 1 < n; i += 2)
							AddPoints(RenderConst.PrimitiveType.Lines, sVertexNames[i], sVertices[i], sVertices[i + 1]);
						break;
					case RenderConst.PrimitiveType.LINELOOP:
						for (int i = 0; i < n && n > 1; i++)
							AddPoints(RenderConst.PrimitiveType.Lines, sVertexNames[i], sVertices[i], sVertices[(i + 1) % n]);
						break;
					case RenderConst.PrimitiveType.Triangles:
						for (int i = 0; i + 2 < n; i += 3)
							AddPoints(RenderConst.PrimitiveType.Triangles, sVertexNames[i], sVertices[i], sVertices[i + 1], sVertices[i + 2]);
						break;
					case RenderConst.PrimitiveType.QUADS:
						for (int i = 0; i + 3 < n; i += 4)
						{
							AddPoints(RenderConst.PrimitiveType.Triangles, sVertexNames[i], sVertices[i], sVertices[i + 1], sVertices[i + 2]);
							AddPoints(RenderConst.PrimitiveType.Triangles, sVertexNames[i], sVertices[i], sVertices[i + 2], sVertices[i + 3]);
						}
						break;
				}
				sPrimitive = null;
			}

			public static void DrawPoint(Vector3 point)
			{
				AddPoints(RenderConst.PrimitiveType.Points, sNames.ToArray(), Transform(point));
			}

			public static void DrawLine3d(Vector3 start, Vector3 end)
			{
				AddPoints(RenderConst.PrimitiveType.Lines, sNames.ToArray(), Transform(start), Transform(end));
			}

			public static void DrawLine3d(Vector3 start, Vector3 end, Color color)
			{
				sColor = color;
				DrawLine3d(start, end);
			}

			public static void DrawBoxOutline(Box box, Color color)
			{
				if (box == null || !box.IsDefined)
					return;
				sColor = color;
				Vector3[] c = SceneMath.Corners(box);
				for (int i = 0; i < 4; i++)
				{
					DrawLine3d(c[i], c[(i + 1) % 4]);
					DrawLine3d(c[i + 4], c[(i + 1) % 4 + 4]);
					DrawLine3d(c[i], c[i + 4]);
				}
			}

			public static void DrawBoxSolid(Box box, Color color)
			{
				if (box == null || !box.IsDefined)
					return;
				sColor = color;
				RenderableSolid solid = RenderableSolid.FromBox(box);
				BeginPrimitive(RenderConst.PrimitiveType.Triangles);
				for (int i = 0; i < solid.NumIndices; i++)
					Vertex3(solid.GetVertexPos(solid.GetIndex(i)));
				EndPrimitive();
			}

			/// <summary>A shaft of the given length from the position along the direction, with a two-stroke head.</summary>
			public static void Draw3DArrow(Vector3 position, Vector3 direction, double length, double rodRadius, double rodLength, double coneRadius, Color color)
			{
				sColor = color;
				Vector3 dir = direction.GetNormalizedCopy();
				Vector3 tip = position + dir * length;
				Vector3 side = (dir * (Math.Abs(dir.Z) < 0.9 ? Vector3.ZAxis : Vector3.XAxis)).GetNormalizedCopy();
				DrawLine3d(position, tip);
				DrawLine3d(tip, tip - dir * (length * 0.25) + side * (length * 0.12));
				DrawLine3d(tip, tip - dir * (length * 0.25) - side * (length * 0.12));
			}

			/// <summary>An arc of the given radius about the rotated Z axis, swept through the angle (radians) from the rotated X axis.</summary>
			public static void Draw3DRotationArrow(Vector3 position, Quaternion rotation, double radius, double angle, double rodRadius, double rodLength, double coneRadius, Color color)
			{
				sColor = color;
				Vector3 x = SceneMath.Rotate(rotation, Vector3.XAxis), y = SceneMath.Rotate(rotation, Vector3.YAxis);
				const int steps = 24;
				for (int i = 0; i < steps; i++)
				{
					double a0 = angle * i / steps, a1 = angle * (i + 1) / steps;
					DrawLine3d(position + (x * Math.Cos(a0) + y * Math.Sin(a0)) * radius, position + (x * Math.Cos(a1) + y * Math.Sin(a1)) * radius);
				}
			}

			/// <summary>The frame's three axes, red, green and blue, 60 pixels long at its origin.</summary>
			/// <summary>Draws the axes in red, green and blue, or all in the given colour.</summary>
			public static void DrawCoordinateSystem(CoordinateSystem coordinateSystem, Color? color = null)
			{
				double length = Camera == null ? 1 : Camera.GetScalePerPixel(Transform(coordinateSystem.Origin)) * 60;
				Color[] colors = { Color.Red, Color.Green, Color.Blue };
				for (int axis = 0; axis < 3; axis++)
					DrawLine3d(coordinateSystem.Origin, coordinateSystem.Origin + coordinateSystem.Axes.GetColumn(axis).GetNormalizedCopy() * length, color ?? colors[axis]);
			}

			public static void DrawTextWithBox(Vector3 position, string text, FontManager.HorizontalAlignment horizontal, FontManager.VerticalAlignment vertical, Color textColor, Color boxColor, Color borderColor, bool screen)
			{
				Add(new Primitive { Kind = RenderConst.PrimitiveType.Points, Points = new[] { Transform(position) }, Text = text, HAlign = horizontal, VAlign = vertical, Color = textColor, BoxColor = boxColor, BorderColor = borderColor, Names = sNames.ToArray(), Screen = sScreen });
			}

			/// <summary>Draws the texture's image in a window rectangle measured from the bottom-left corner.</summary>
			public static void DrawImage(Texture texture, Rectangle rectangle)
			{
				if (texture != null && texture.Image != null)
					Add(new Primitive { Kind = RenderConst.PrimitiveType.Points, Points = new Vector3[0], Image = texture.Image, Rectangle = rectangle, Names = sNames.ToArray(), Screen = true });
			}

			private static Vector3 Transform(Vector3 point) { return sScreen ? point : sMatrix * point; }

			private static void Add(Primitive primitive)
			{
				if (sTarget != null)
					sTarget.Add(primitive);
			}

			private static void AddPoints(RenderConst.PrimitiveType kind, uint[] names, params Vector3[] points)
			{
				if (sTarget == null)
					return;
				if (!sScreen)
				{
					if (kind == RenderConst.PrimitiveType.Lines)
					{
						foreach (Vector3[] part in ClipSegment(points[0], points[1]))
							Add(new Primitive { Kind = kind, Points = part, Color = sColor, Width = sWidth, Names = names });
						return;
					}
					Vector3 centre = Vector3.Zero;
					foreach (Vector3 p in points)
						centre += p / points.Length;
					if (IsClipped(centre))
						return;
				}
				Add(new Primitive { Kind = kind, Points = points, Color = sColor, Width = sWidth, Names = names, Screen = sScreen });
			}

			private static bool IsClipped(Vector3 point)
			{
				foreach (Plane plane in sClipPlanes)
					if (plane.DistanceToPoint(point) < 0)
						return true;
				return sSectionBox != null && SceneMath.Contains(sSectionBox, point) == sSectionInverted;
			}

			/// <summary>The parts of a segment left by the clip planes and the section box.</summary>
			private static IEnumerable<Vector3[]> ClipSegment(Vector3 a, Vector3 b)
			{
				double t0 = 0, t1 = 1;
				foreach (Plane plane in sClipPlanes)
				{
					double da = plane.DistanceToPoint(a), db = plane.DistanceToPoint(b);
					if (da < 0 && db < 0)
						yield break;
					if (da < 0)
						t0 = Math.Max(t0, da / (da - db));
					else if (db < 0)
						t1 = Math.Min(t1, da / (da - db));
				}
				if (t0 > t1)
					yield break;
				if (sSectionBox == null)
				{
					yield return new[] { a + (b - a) * t0, a + (b - a) * t1 };
					yield break;
				}
				double s0 = 0, s1 = 1;
				for (int axis = 0; axis < 3 && s0 <= s1; axis++)
				{
					double start = SceneMath.Coordinate(a, axis), d = SceneMath.Coordinate(b, axis) - start;
					double min = SceneMath.Coordinate(sSectionBox.MinPoint, axis) - start, max = SceneMath.Coordinate(sSectionBox.MaxPoint, axis) - start;
					if (Math.Abs(d) < 1e-12)
					{
						if (min > 0 || max < 0)
							s1 = -1;
						continue;
					}
					double u = min / d, v = max / d;
					s0 = Math.Max(s0, Math.Min(u, v));
					s1 = Math.Min(s1, Math.Max(u, v));
				}
				var kept = new List<double[]>();
				if (!sSectionInverted)
					kept.Add(new[] { Math.Max(t0, s0), Math.Min(t1, s1) });
				else if (s0 > s1)
					kept.Add(new[] { t0, t1 });
				else
				{
					kept.Add(new[] { t0, Math.Min(t1, s0) });
					kept.Add(new[] { Math.Max(t0, s1), t1 });
				}
				foreach (double[] range in kept)
					if (range[0] < range[1])
						yield return new[] { a + (b - a) * range[0], a + (b - a) * range[1] };
			}
		}

		/// <summary>Makes textures from files and images.</summary>
		public static class Factory
		{
			public static Texture CreateTexture(string fileName, bool mipMaps)
			{
				return new Texture(fileName, File.Exists(fileName) ? Image.FromFile(fileName) : null);
			}

			public static Texture CreateTexture(Image image, bool mipMaps, bool compress)
			{
				return new Texture(null, image);
			}
		}
	}

	/// <summary>How drawn text is placed against its anchor point.</summary>
	public static class FontManager
	{
		public enum HorizontalAlignment { Left, Centre, Right }

		public enum VerticalAlignment { Top, Centre, Bottom }
	}
}
