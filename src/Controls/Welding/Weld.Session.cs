using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Text;

using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Graphics3D;
using TALLENEX.Shared.StruCad;

namespace TALLENEX.Applications.StruWalker.Controls.Welding
{
	/// <summary>
	/// What the welding session, its tools and its commands need of a weld: making one from picked
	/// points, drawing it, and copying its state.
	/// </summary>
	public partial class Weld
	{
		public static Color ms_WeldPredictAboveColor = Color.Lime;
		public static Color ms_WeldPredictBelowColor = Color.Cyan;
		public static Color ms_WeldErrorColor = Color.Red;
		public static Color ms_WeldAboveColor = Color.OrangeRed;
		public static Color ms_WeldBelowColor = Color.Gold;

		public static string FormatStatus(WeldStatusEnum status)
		{
			switch (status)
			{
				case WeldStatusEnum.OK:
					return StruCadSystemStrings.OKCaption;
				case WeldStatusEnum.NotOK:
					return StruCadSystemStrings.NotOKCaption;
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// A weld joining the two parts along the given world points, its lines and specification taken
		/// from the input data. The points are stored in model space. A preview weld is not added to
		/// the model.
		/// </summary>
		public static Weld CreateWeld(StruWalkerModel model, Entity mainPart, Entity secondaryPart, CoordinateSystem cs,
			WeldInputData inputData, Vector3[] worldPoints, bool preview)
		{
			Weld weld = new Weld();
			weld.Name = "Weld";
			weld.MainPart = mainPart;
			weld.SecondaryPart = secondaryPart;
			weld.Standard = model.WeldStandard;
			Matrix4 toModel = WeldCalculator.Inverse(model.ModelTransform);
			List<Vector3> points = new List<Vector3>();
			foreach (Vector3 point in worldPoints)
				points.Add(toModel * point);
			(inputData ?? new WeldInputData()).ApplyTo(weld, points);
			weld.Status = mainPart != secondaryPart && points.Count > 1 && points[0] != points[points.Count - 1]
				? WeldStatusEnum.OK : WeldStatusEnum.NotOK;
			weld.ErrorCount = weld.Status == WeldStatusEnum.OK ? 0 : 1;
			weld.UpdateBody();
			return weld;
		}

		/// <summary>Sets the weld's box round its lines, thickened by the weld size.</summary>
		public void UpdateBody()
		{
			Box box = new Box();
			double size = 0;
			foreach (WeldPath path in new[] { AbovePath, BelowPath })
			{
				if (path == null)
					continue;
				foreach (Vector3 point in path.Points)
					box.Expand(point);
				size = Math.Max(size, path.Size);
			}
			EntityTransform = Matrix4.Identity;
			if (!box.IsDefined)
			{
				Body.MinPoint = Body.MaxPoint = Vector3.Zero;
				return;
			}
			box.Inflate(Math.Max(size, 1.0));
			Body.MinPoint = box.MinPoint;
			Body.MaxPoint = box.MaxPoint;
		}

		/// <summary>Draws the weld lines (in world space) in the two colours.</summary>
		public void Draw(View3DControl view, Color aboveColor, Color belowColor)
		{
			Matrix4 transform = ParentModel != null ? ParentModel.ModelTransform
				: MainPart != null && MainPart.ParentModel != null ? MainPart.ParentModel.ModelTransform : Matrix4.Identity;
			DrawPath(AbovePath, transform, aboveColor);
			DrawPath(BelowPath, transform, belowColor);
		}

		private static void DrawPath(WeldPath path, Matrix4 transform, Color color)
		{
			if (path == null)
				return;
			Render.Impl.SetColor(color);
			for (int i = 1; i < path.Points.Count; i++)
				Render.Impl.DrawLine3d(transform * path.Points[i - 1], transform * path.Points[i]);
		}

		/// <summary>
		/// Draws the weld's lines and, from the middle of the weld, an arrow towards each part's centre
		/// (the approach of the weld to the parts). With parts selected, only welds touching a selected
		/// part get their arrows.
		/// </summary>
		public void DrawLegApproachAndProfileVectors(bool partsSelected)
		{
			Draw(null, ms_WeldAboveColor, ms_WeldBelowColor);
			if (partsSelected && !Selected && (MainPart == null || !MainPart.Selected) && (SecondaryPart == null || !SecondaryPart.Selected))
				return;
			Vector3 centre = WorldCentre;
			double length = Math.Max(WorldBoundingBox.Size.Length() * 0.25, 10.0);
			foreach (Entity part in new[] { MainPart, SecondaryPart })
			{
				if (part == null)
					continue;
				Vector3 direction = part.WorldCentre - centre;
				if (direction.Length() > 0)
					Render.Impl.Draw3DArrow(centre, direction, length, 0, 0, 0, part == MainPart ? Color.OrangeRed : Color.Gold);
			}
		}

		/// <summary>A detached copy of the weld's own properties (lines copied too).</summary>
		internal Weld CopyState()
		{
			Weld copy = new Weld();
			copy.CopyStateFrom(this);
			return copy;
		}

		/// <summary>Copies every settable property Weld declares, with copies of the weld lines.</summary>
		internal void CopyStateFrom(Weld other)
		{
			foreach (PropertyInfo property in typeof(Weld).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
			{
				if (!property.CanRead || !property.CanWrite || property.GetIndexParameters().Length > 0)
					continue;
				object value = property.GetValue(other, null);
				if (value is WeldPath)
					value = CopyPath((WeldPath)value);
				property.SetValue(this, value, null);
			}
			Body.MinPoint = other.Body.MinPoint;
			Body.MaxPoint = other.Body.MaxPoint;
		}

		/// <summary>Text that differs whenever the weld's own properties or lines differ.</summary>
		internal string StateSignature()
		{
			StringBuilder text = new StringBuilder();
			foreach (PropertyInfo property in typeof(Weld).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
			{
				if (!property.CanRead || property.GetIndexParameters().Length > 0)
					continue;
				object value = property.GetValue(this, null);
				WeldPath path = value as WeldPath;
				if (path != null)
				{
					foreach (PropertyInfo pathProperty in typeof(WeldPath).GetProperties(BindingFlags.Public | BindingFlags.Instance))
						text.Append(pathProperty.GetValue(path, null)).Append('|');
					foreach (Vector3 point in path.Points)
						text.Append(point).Append(';');
				}
				else
					text.Append(value is Entity ? ((Entity)value).InstanceID : value);
				text.Append('|');
			}
			return text.ToString();
		}

		internal static WeldPath CopyPath(WeldPath path)
		{
			WeldPath copy = new WeldPath();
			foreach (PropertyInfo property in typeof(WeldPath).GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				if (property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0)
					property.SetValue(copy, property.GetValue(path, null), null);
			}
			copy.Points.AddRange(path.Points);
			return copy;
		}
	}
}
