// Stand-in for the maker's 3D view (TALLENEX.Shared.Graphics3D): the mouse tools of the view, their base class and the stock camera and selection tools.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Utility;

namespace TALLENEX.Shared.Graphics3D
{
	/// <summary>
	/// A mouse tool of the view. The view hands it the mouse and key events first (a mouse-down it does not
	/// handle, returning false, may still turn the view with the right or middle button when AllowViewChange
	/// allows), and lets it draw before and after the scene through Render.Impl.
	/// </summary>
	public abstract class UserTool
	{
		public enum Selection { Window, Cross }

		protected View3DControl mControl;
		protected Cursor mCursor = Cursors.Default;

		/// <summary>A temporary tool gives way to the previous tool when the view restores it (Escape).</summary>
		protected bool mTemporaryTool;

		protected UserTool(View3DControl control)
		{
			mControl = control;
		}

		public Cursor ToolCursor { get { return mCursor ?? Cursors.Default; } }

		/// <summary>Set by a tool once it has dealt with a pick itself.</summary>
		public bool PickHandled { get; set; }

		internal bool IsTemporary { get { return mTemporaryTool; } }

		/// <summary>Takes the cursor from the tool's embedded resources; the default cursor when there is none.</summary>
		protected void LoadCursor(string cursorName)
		{
			Stream stream = GetType().Assembly.GetManifestResourceStream(GetType(), cursorName);
			mCursor = stream != null ? new Cursor(stream) : Cursors.Default;
		}

		public virtual bool OnMouseDown(MouseEventArgs e) { return false; }
		public virtual void OnMouseMove(MouseEventArgs e) { }
		public virtual void OnMouseUp(MouseEventArgs e) { }
		public virtual void OnKeyDown(KeyEventArgs e) { }
		public virtual bool AllowViewChange() { return true; }

		/// <summary>Drops an action in progress; true when there was one.</summary>
		public virtual bool CancelAction() { return false; }

		public virtual void DrawBefore(View3DControl view3DControl) { }
		public virtual void DrawAfter(View3DControl view3DControl) { }
		public virtual void OnToolActivate() { }
		public virtual void OnToolDeactivate() { }
		public virtual void OnParentPaint() { }

		/// <summary>
		/// The move along the axis through the pick position to the point of it drawn nearest the mouse (window point from
		/// the bottom-left): the rays through the screen line square to the drawn axis at the mouse make a plane that the
		/// axis crosses there. (The point nearest the mouse ray in space lies nearer the eye in perspective, so a drag off
		/// the drawn axis went backwards.)
		/// </summary>
		protected Vector3 GetDistanceMoved(Point mousePosition, Vector3 axis, Vector3 pickPosition)
		{
			Camera camera = mControl.Camera;
			Vector2 from = camera.MapPoint(pickPosition), to = camera.MapPoint(pickPosition + axis * (camera.GetScalePerPixel(pickPosition) * 100));
			Ray ray = camera.GetCameraRay(mousePosition);
			Vector3 normal = ray.Direction * (camera.Right * (from.Y - to.Y) + camera.Up * (to.X - from.X));
			double along = axis % normal;
			if (Math.Abs(along) <= 1e-9 * normal.Length() * axis.Length())
				return Vector3.Zero;
			Vector3 onAxis = pickPosition + axis * (((ray.Position - pickPosition) % normal) / along);
			return axis * ((onAxis - pickPosition) % axis);
		}

		/// <summary>The angle (radians, right-handed about the axis) from the pick position to the mouse ray, about the centre.</summary>
		protected double GetRotationAngle(Point mousePosition, Vector3 centre, Vector3 axis, Vector3 pickPosition)
		{
			Plane plane = new Plane(axis, centre);
			Vector3 hit;
			double distance;
			if (!plane.GetIntersection(mControl.Camera.GetCameraRay(mousePosition), out hit, out distance))
				return 0;
			Vector3 from = pickPosition - plane.Normal * plane.DistanceToPoint(pickPosition) - centre, to = hit - centre;
			return Math.Atan2((from * to) % plane.Normal, from % to);
		}

		/// <summary>A window point from the bottom-left, as picks and camera rays take it.</summary>
		protected Point FromBottom(Point location)
		{
			return new Point(location.X, mControl.ClientRectangle.Height - location.Y);
		}
	}

	/// <summary>Base of the tools that act on a left-button drag.</summary>
	public abstract class DragTool : UserTool
	{
		protected Point? mDownPosition;
		protected Point mLastPosition;

		protected DragTool(View3DControl control) : base(control) { }

		public override bool OnMouseDown(MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
				return false;
			mDownPosition = e.Location;
			mLastPosition = e.Location;
			return true;
		}

		public override void OnMouseMove(MouseEventArgs e)
		{
			if (mDownPosition == null)
				return;
			Drag(new Point(e.X - mLastPosition.X, e.Y - mLastPosition.Y));
			mLastPosition = e.Location;
		}

		public override void OnMouseUp(MouseEventArgs e)
		{
			if (mDownPosition != null && e.Button == MouseButtons.Left)
			{
				Point down = mDownPosition.Value;
				mDownPosition = null;
				Released(down, e.Location);
			}
		}

		protected virtual void Drag(Point delta) { }

		/// <summary>The button went up; both points are mouse positions (from the top-left).</summary>
		protected virtual void Released(Point down, Point up) { }

		protected static bool IsClick(Point down, Point up)
		{
			return Math.Abs(up.X - down.X) <= 5 && Math.Abs(up.Y - down.Y) <= 5;
		}
	}

	/// <summary>Turns the view about its target.</summary>
	public class RotateTool : DragTool
	{
		public RotateTool(View3DControl control) : base(control) { }

		protected override void Drag(Point delta)
		{
			if (mControl.Camera.Rotate(delta, mControl.ClientRectangle))
				mControl.Invalidate();
		}
	}

	/// <summary>Zooms in when dragged up, out when dragged down.</summary>
	public class ZoomTool : DragTool
	{
		public ZoomTool(View3DControl control) : base(control) { }

		protected override void Drag(Point delta)
		{
			mControl.Camera.Zoom(Math.Pow(1.01, delta.Y));
			mControl.Invalidate();
		}
	}

	/// <summary>Moves the view with the mouse.</summary>
	public class PanTool : DragTool
	{
		public PanTool(View3DControl control) : base(control) { }

		protected override void Drag(Point delta)
		{
			mControl.Camera.Pan(delta.X, delta.Y);
			mControl.Invalidate();
		}
	}

	/// <summary>Makes the clicked point of the model the centre of the view.</summary>
	public class TargetCameraTool : DragTool
	{
		public TargetCameraTool(View3DControl control) : base(control) { }

		protected override void Released(Point down, Point up)
		{
			Point point = FromBottom(up);
			Vector3? target = mControl.Pick(new Vector2(point.X, point.Y));
			if (target.HasValue)
			{
				mControl.Camera.SetTarget(target.Value, View3DControl.AnimateViews);
				mControl.Invalidate();
			}
		}
	}

	/// <summary>Zooms into the window dragged out (a click zooms in twice about the point).</summary>
	public class WindowInTool : DragTool
	{
		public WindowInTool(View3DControl control) : base(control) { }

		protected override void Drag(Point delta)
		{
			mControl.EnableSelectionMarquee(mDownPosition.Value, mLastPosition + new Size(delta));
		}

		protected override void Released(Point down, Point up)
		{
			mControl.DisableSelectionMarquee();
			Rectangle client = mControl.ClientRectangle;
			Point centre = new Point((down.X + up.X) / 2, (down.Y + up.Y) / 2);
			double factor = IsClick(down, up) ? 0.5 : Math.Max((double)Math.Abs(up.X - down.X) / Math.Max(1, client.Width), (double)Math.Abs(up.Y - down.Y) / Math.Max(1, client.Height));
			Camera camera = mControl.Camera;
			camera.SetTarget(camera.Target + camera.MapPoint(centre), View3DControl.AnimateViews);
			camera.Zoom(factor);
			mControl.Invalidate();
		}
	}

	/// <summary>Selects the clicked part.</summary>
	public class SelectionTool : DragTool
	{
		public SelectionTool(View3DControl control) : base(control) { }

		protected override void Released(Point down, Point up)
		{
			Point point = FromBottom(down);
			mControl.Pick(new Vector2(point.X, point.Y), View3DControl.PickType.Pick);
		}
	}

	/// <summary>Selects with a dragged window: the parts inside it, or (crossing) every part it touches.</summary>
	public class SelectionWindowTool : DragTool
	{
		public SelectionWindowTool(View3DControl control, Selection selectType) : base(control)
		{
			SelectType = selectType;
		}

		public Selection SelectType { get; private set; }

		protected override void Drag(Point delta)
		{
			mControl.EnableSelectionMarquee(mDownPosition.Value, mLastPosition + new Size(delta));
		}

		protected override void Released(Point down, Point up)
		{
			mControl.DisableSelectionMarquee();
			WindowPick(down, up, SelectType == Selection.Cross ? View3DControl.PickType.XPick : View3DControl.PickType.XWindowPick);
		}

		protected void WindowPick(Point down, Point up, View3DControl.PickType type)
		{
			Point a = FromBottom(down), b = FromBottom(up);
			mControl.Pick(new Vector2(0.5 * (a.X + b.X), 0.5 * (a.Y + b.Y)), new Vector2(Math.Abs(a.X - b.X), Math.Abs(a.Y - b.Y)), type);
		}
	}

	/// <summary>
	/// Click to select a part, drag a window to select several: dragged to the right it takes the parts inside
	/// the window, to the left every part it touches.
	/// </summary>
	public class SelectionMultiPurpose : SelectionWindowTool
	{
		public SelectionMultiPurpose(View3DControl control) : base(control, Selection.Window) { }

		protected override void Drag(Point delta)
		{
			if (!IsClick(mDownPosition.Value, mLastPosition + new Size(delta)))
				base.Drag(delta);
		}

		protected override void Released(Point down, Point up)
		{
			mControl.DisableSelectionMarquee();
			if (IsClick(down, up))
			{
				Point point = FromBottom(down);
				mControl.Pick(new Vector2(point.X, point.Y), View3DControl.PickType.Pick);
			}
			else
				WindowPick(down, up, up.X > down.X ? View3DControl.PickType.XWindowPick : View3DControl.PickType.XPick);
		}
	}

	/// <summary>The tool of the lights panel; the lights are edited in the panel, the mouse turns the view.</summary>
	public class LightTool : RotateTool
	{
		public LightTool(View3DControl control) : base(control) { }

		/// <summary>The model's extent, which the panel places the lights around.</summary>
		public Box ModelBoundingBox { get; set; }
	}

	/// <summary>Drags a clip plane along its normal and shows where it is.</summary>
	public class ClipPlaneTool : DragTool
	{
		private Vector3 mPickPosition;

		public ClipPlaneTool(View3DControl control) : base(control)
		{
			Units = UnitsOfMeasurement.Metric;
			ImperialPrecision = 16;
		}

		public event EventHandler ClipPlaneMoved;

		public ClipPlane ClipPlane { get; set; }

		public UnitsOfMeasurement Units { get; set; }
		public UnitsOfMass UnitsOfMass { get; set; }
		public int ImperialPrecision { get; set; }

		public override bool OnMouseDown(MouseEventArgs e)
		{
			if (ClipPlane == null || !base.OnMouseDown(e))
				return false;
			mPickPosition = ClipPlane.Origin;
			return true;
		}

		protected override void Drag(Point delta)
		{
			Vector3 normal = ClipPlane.Plane.Normal;
			Vector3 moved = GetDistanceMoved(FromBottom(mLastPosition + new Size(delta)), normal, mPickPosition);
			ClipPlane.Plane = new Plane(normal, mPickPosition + moved);
			if (ClipPlaneMoved != null)
				ClipPlaneMoved(this, EventArgs.Empty);
			mControl.Invalidate();
		}

		/// <summary>A square of the plane, 200 pixels across, about its origin.</summary>
		public override void DrawAfter(View3DControl view3DControl)
		{
			if (ClipPlane == null || !mControl.DisplayClipPlanes)
				return;
			Vector3 n = ClipPlane.Plane.Normal, o = ClipPlane.Origin;
			Vector3 u = (n * (Math.Abs(n.Z) < 0.9 ? Vector3.ZAxis : Vector3.XAxis)).GetNormalizedCopy(), v = n * u;
			double half = mControl.Camera.GetScalePerPixel(o) * 100;
			Render.Impl.SetColor(ClipPlane.Enabled ? Color.Orange : Color.Gray);
			Render.Impl.BeginPrimitive(RenderConst.PrimitiveType.LINELOOP);
			Render.Impl.Vertex3(o + (u + v) * half);
			Render.Impl.Vertex3(o + (v - u) * half);
			Render.Impl.Vertex3(o - (u + v) * half);
			Render.Impl.Vertex3(o + (u - v) * half);
			Render.Impl.EndPrimitive();
		}
	}

	/// <summary>Builds and plays the camera path: key frames are camera setups taken from the view.</summary>
	public class CameraPathTool : RotateTool
	{
		public CameraPathTool(View3DControl control) : base(control) { }

		public CameraPath CameraPath { get { return mControl.Camera.CameraPath; } }

		public void AddKeyFrame() { CameraPath.CameraKeyFrames.Add(new CameraKeyFrame(mControl.Camera.CameraSetup)); }
		public void InsertKeyFrame(int index) { CameraPath.CameraKeyFrames.Insert(index, new CameraKeyFrame(mControl.Camera.CameraSetup)); }
		public void ReplaceKeyFrame(int index) { CameraPath.CameraKeyFrames[index] = new CameraKeyFrame(mControl.Camera.CameraSetup); }
		public void RemoveKeyFrame(int index) { CameraPath.CameraKeyFrames.RemoveAt(index); }
		public void MoveKeyFrameUp(int index) { Swap(index, index - 1); }
		public void MoveKeyFrameDown(int index) { Swap(index, index + 1); }
		public void SetLooped(bool loop) { CameraPath.Loop = loop; }

		public void SetCameraToKeyframe(int index)
		{
			mControl.Camera.CameraSetup = CameraPath.CameraKeyFrames[index].CameraSetup;
			mControl.Invalidate();
		}

		public void SetSelectedKeyFrames(System.Collections.Generic.List<int> indices)
		{
			for (int i = 0; i < CameraPath.CameraKeyFrames.Count; i++)
				CameraPath.CameraKeyFrames[i].Selected = indices.Contains(i);
		}

		public void PlayCameraPathAnimation()
		{
			if (CameraPath.Time >= CameraPath.TotalTime)
				CameraPath.Time = TimeSpan.Zero;
			CameraPath.Enabled = CameraPath.CameraKeyFrames.Count > 1;
		}

		public void PauseCameraPathAnimation() { CameraPath.Enabled = false; }

		public void StopCameraPathAnimation()
		{
			CameraPath.Enabled = false;
			CameraPath.Time = TimeSpan.Zero;
		}

		/// <summary>The GDI+ stand-in has no video encoder: it says so and records nothing.</summary>
		public void StartVideoCapture(VideoCaptureSettings settings)
		{
			MessageBox.Show(mControl, "Video capture needs the 3D renderer, which this build does not have.", "Video capture", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void Swap(int a, int b)
		{
			var frames = CameraPath.CameraKeyFrames;
			if (a < 0 || b < 0 || a >= frames.Count || b >= frames.Count)
				return;
			CameraKeyFrame frame = frames[a];
			frames[a] = frames[b];
			frames[b] = frame;
		}
	}
}
