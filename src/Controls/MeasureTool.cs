using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

using TALLENEX.Shared.Graphics3D;
using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Geometry.SolidModel;
using TALLENEX.Shared.Controls.Forms;
using TALLENEX.Shared.Controls;
using TALLENEX.Shared.StruCad;

using TALLENEX.Applications.StruWalker.Controls.Measurements;

namespace TALLENEX.Applications.StruWalker.Controls
{
	/// <summary>
	/// The mouse handlers and the pick callbacks share state through fields. PickPosition clears
	/// mPickPosition, runs CustomPick and returns whatever the result callback left in that field,
	/// so it relies on the callback having run by the time CustomPick returns.
	/// </summary>
	public class MeasureTool : UserTool
	{
		#region Constants

		/// <summary>
		/// Used as the minimum centre-to-start distance for tangent snapping and as the tolerance
		/// handed to LineLineIntersectionFractions in grid-intersection snapping.
		/// </summary>
		private const double Tolerance = 1.0E-6;
		/// <summary>
		/// Width and height, in pixels, of the pick window passed to every CustomPick call.
		/// </summary>
		private const double PickSquareWidth = 16;

		#endregion
		#region Enumerations

		/// <summary>
		/// One bit per snap, so several can be enabled together in mSnaps, and the byte holds
		/// exactly these eight bits. The PickEdge, PickArc and ProcessSolidPickResult overloads
		/// that return a SnapsFlag return one single flag, or None, naming the snap that won; the
		/// hover handler maps that flag to an icon.
		/// </summary>
		[Flags]
		public enum SnapsFlag : byte
		{
			None = 0x0,
			Near = 0x1,
			End = 0x2,
			Midpoint = 0x4,
			Perpendicular = 0x8,
			Centre = 0x10,
			Tangent = 0x20,
			Vertex = 0x40,
			GridIntersection = 0x80
		}

		/// <summary>
		/// Chooses which pick buffer is drawn and how a pick result is read. It is set by
		/// MeasureToolActive, the auto-measure setters, MeasureToCenterOfGravity and
		/// SetPointToPoint; its default value is PointToPoint.
		/// </summary>
		private enum MeasureToolSelectionType : int
		{
			PointToPoint = 0,
			CentreOfGravity=1,
			Existing=2,
			AutoMeasure_Object=3,
			AutoMeasure_Face=4
		}

		/// <summary>
		/// The integer values are pushed as pick names in DrawPickBuffer_PointToPoint and cast back
		/// from the result. ProcessEntityPickResult takes the smallest key among the primitive
		/// types that were hit, so a face hit wins over an edge hit and an edge over a vertex,
		/// whatever their depth. Reordering these members changes snap priority.
		/// </summary>
		private enum PrimitiveType
		{
			Face,
			Edge,
			Vertex,
			Element
		}

		/// <summary>
		/// Pushed as the second pick-name level under each model (Model = 0, Grid = 1). The result
		/// callbacks cast it back to choose between entity processing and grid-line processing.
		/// </summary>
		private enum SnapGroupType
		{
			Model,
			Grid
		}

		#endregion
		#region Fields

		/// <summary>
		/// First and second points of the pick pair. PickingSecondPoint, perpendicular snapping and
		/// tangent snapping all measure from mStartPosition.
		/// </summary>
		private Vector3? mStartPosition;
		private Vector3? mEndPosition;
		StruWalkerControl mStruWalkerControl;

		/// <summary>
		/// Output of the click pick callbacks. It is cleared before each CustomPick, so null
		/// afterwards means no snap produced a point.
		/// </summary>
		private Vector3? mPickPosition;

		/// <summary>
		/// In states 1 and 2, the point on the current camera ray nearest the measurement's first
		/// point. It is the live rubber-band point and also sets the display range.
		/// </summary>
		private Vector3 mMousePosition;
		private SnapsFlag mSnaps;

		/// <summary>
		/// Measurement being built. It is assigned before measurementstate first leaves 0 and is
		/// only set to null together with a reset of the state to 0, so code running in states 1
		/// and 2 can use it.
		/// </summary>
		Measurement_Base currentmeasurement;
		/// <summary>
		/// Finished measurements of the current creation session that are not yet stored in any
		/// model; SaveGroup wraps them into a group.
		/// </summary>
		List<Measurement_Base> activemeasurements;
		int selectedmodelindex;
		int selectedentity;
		MeasureTool.MeasureToolSelectionType tooltype;
		/// <summary>
		/// When true, SetStartToCOG reads the centre of gravity from the entity's parent assembly,
		/// if it has one.
		/// </summary>
		bool useassembly;

		/// <summary>
		/// 0 = no measurement in progress, 1 = picking points, 2 = dragging out the display range.
		/// State 2 is reached by the second LineLength click or by a right click in LineLength,
		/// Angle or AxisSnap.
		/// </summary>
		int measurementstate = 0;
		/// <summary>
		/// Instance ID of the entity under the last click pick, recorded with each added point.
		/// PointToPoint picks clear it first, so a miss records null.
		/// </summary>
		string mEntityID;
		/// <summary>
		/// Left and right clicks only build measurements while this is true; CreateNew sets it, and
		/// SaveGroup and MeasureSelectRequest clear it. It also decides whether Existing-mode picks
		/// address stored groups or activemeasurements.
		/// </summary>
		bool creatingnew;

		/// <summary>
		/// Snap icon textures, keyed by the names the hover callback writes to onmouseoverimage.
		/// </summary>
		Dictionary<string, Texture> imageicons;

		/// <summary>
		/// Key into imageicons for the icon shown at the cursor; an empty string means no icon.
		/// </summary>
		string onmouseoverimage;
		/// <summary>
		/// Screen position of the snapped point, treated as measured from the bottom of the client
		/// area, since DrawSnapOverlays subtracts it from the client bottom.
		/// </summary>
		Vector2 onmouseoverimageposition;

		/// <summary>
		/// Last mouse-move event. CalculateMouseMoveEvent reads it, so OnMouseMove stores it before
		/// calling that method.
		/// </summary>
		MouseEventArgs mousehovereventargs;

		/// <summary>
		/// Auto-measure session. It is null until ResetAutoMeasureTool runs, and set back to null
		/// after a right click or SaveGroup ends the session.
		/// </summary>
		AutoMeasureTool automeasure;
		/// <summary>
		/// Entities currently added to automeasure in object mode, kept in step with the session so
		/// a second click on an entity removes it.
		/// </summary>
		List<Entity> selectedentities;

		private int mDebugMarkerId = -1;

		#endregion
		/// <summary>
		/// Snap icon textures are created once here. The tool starts in PointToPoint with
		/// creatingnew false, so clicks build nothing until CreateNew is called.
		/// </summary>
		public MeasureTool(StruWalkerControl control) : base(control.View3DControl)
		{
			this.mStruWalkerControl = control;
			LoadCursor("Cursors.PickPoint.cur");
			activemeasurements = new List<Measurement_Base>();
			creatingnew = false;
			InitialiseSnapImages();
			selectedentities = new List<Entity>();
		}
		#region Properties

		public SnapsFlag Snaps
		{
			get { return mSnaps; }
			set { mSnaps = value; }
		}

		/// <summary>
		/// True after the first point is set and before the second is. It gates the perpendicular
		/// and tangent snaps, which need a start point.
		/// </summary>
		public bool PickingSecondPoint
		{
			get { return mStartPosition.HasValue && !mEndPosition.HasValue; }
		}

		private SnapsFlag VertexSnapsMask
		{
			get { return SnapsFlag.Vertex; }
		}

		/// <summary>
		/// Perpendicular and Tangent are measured from the first point, so they only bring edges
		/// into the pick buffer when picking the second point. Example: with mSnaps = Tangent and
		/// no start point, the mask ANDed with mSnaps is 0, so no edges are drawn.
		/// </summary>
		private SnapsFlag EdgeSnapsMask
		{
			get
			{
				SnapsFlag SnapsMask = SnapsFlag.Near | SnapsFlag.End | SnapsFlag.Midpoint | SnapsFlag.Centre;

				if(PickingSecondPoint)
				{
					SnapsMask |= SnapsFlag.Perpendicular | SnapsFlag.Tangent;
				}

				return SnapsMask;
			}
		}

		/// <summary>
		/// Faces only serve the perpendicular-to-face snap, which needs a start point, so no face
		/// layer is drawn on the first pick.
		/// </summary>
		private SnapsFlag FaceSnapsMask
		{
			get
			{
				if(PickingSecondPoint)
				{
					return SnapsFlag.Perpendicular;
				}
				else
				{
					return SnapsFlag.None;
				}
			}
		}

		public Vector3? StartPosition
		{
			get { return mStartPosition; }
		}

		public Vector3? EndPosition
		{
			get { return mEndPosition; }
		}

		/// <summary>
		/// Kind of measurement that new clicks build; it defaults to LineLength.
		/// </summary>
		Measurements.Measurement_Base.MeasurementType measuretoolactive= Measurements.Measurement_Base.MeasurementType.LineLength;
		public Measurements.Measurement_Base.MeasurementType MeasureToolActive
		{
			get { return measuretoolactive; }
			// Changing the kind abandons any measurement in progress and picks Existing mode for
			// MeasurementSelection or PointToPoint for every other kind. This also leaves COG and
			// auto-measure modes. Every stored measurement in every model is then deselected
			// before entity colours and the prompt are restored.
			set
			{
				measuretoolactive = value;
				if(measurementstate != 0)
				{
					measurementstate = 0;
					currentmeasurement=null;
				}
				if(measuretoolactive == Measurement_Base.MeasurementType.MeasurementSelection)
				{
					tooltype = MeasureToolSelectionType.Existing;
				}
				else
				{
					tooltype = MeasureToolSelectionType.PointToPoint;
				}
				foreach(var model in mStruWalkerControl.StruWalkerDocument.Models)
				{
					foreach(var measuregroup in model.MeasurementGroups)
					{
						measuregroup.SetMeasurementSelectedState(false);
					}
				}
				ResetDocumentTransparency();
				UpdateStatusText();
			}
		}
		#endregion
		#region Events

		public event MeasureChangedEventHandler MeasureChanged;
		public event COGSelectedEventHandler COGSelectedEvent;
		public event MeasureGroupsChangedHandler MeasureGroupsChanged;
		/// <summary>
		/// Raised after a right click in an auto-measure mode has copied the session's measurements
		/// into activemeasurements.
		/// </summary>
		public event EventHandler AutoMeasure_Complete;
		#endregion
		#region Methods

		public override void OnToolActivate()
		{
			base.OnToolActivate();
			UpdateStatusText();
		}

		/// <summary>
		/// These keys must match the strings the hover callback assigns to onmouseoverimage.
		/// DrawSnapOverlays indexes the dictionary directly, so a key not added here throws
		/// KeyNotFoundException.
		/// </summary>
		void InitialiseSnapImages()
		{
			imageicons = new Dictionary<string, Texture>();
			imageicons.Add("vertex", Render.Factory.CreateTexture(StruCadImages.SnapVertex, true, false));
			imageicons.Add("end", Render.Factory.CreateTexture(StruCadImages.SnapEnd, true, false));
			imageicons.Add("center", Render.Factory.CreateTexture(StruCadImages.SnapCentre, true, false));
			imageicons.Add("gridintersection", Render.Factory.CreateTexture(StruCadImages.Grid_Intersection, true, false));
			imageicons.Add("midpoint", Render.Factory.CreateTexture(StruCadImages.SnapMidpoint, true, false));
			imageicons.Add("near", Render.Factory.CreateTexture(StruCadImages.SnapNear, true, false));
			imageicons.Add("perpendicular", Render.Factory.CreateTexture(StruCadImages.SnapPerpendicular, true, false));
			imageicons.Add("tangent", Render.Factory.CreateTexture(StruCadImages.SnapTangent, true, false));
			imageicons.Add("cog", Render.Factory.CreateTexture(StruCadImages.COG24, true, false));
			onmouseoverimage = string.Empty;
			onmouseoverimageposition=Vector2.Zero;
		}

		/// <summary>
		/// A left click only runs the pick; its result callback toggles the clicked entity or face
		/// in automeasure and re-measures. A right click moves the session's measurements into
		/// activemeasurements, ends the session and raises AutoMeasure_Complete. The method returns
		/// false without calling the base handler.
		/// </summary>
		private bool AutoMeasure_OnMouseDown(MouseEventArgs e)
		{
			Point pt = e.Location;
			// Flips Y so it is measured from the bottom of the client area, the convention every
			// pick call here uses.
			pt.Y = mControl.ClientRectangle.Height -  pt.Y;
			PickPosition(pt);

			switch(e.Button)
			{
				case MouseButtons.Left:
					switch(tooltype)
					{
						case MeasureToolSelectionType.AutoMeasure_Face:

							break;
					}
					break;
				case MouseButtons.Right:
					// Requires an active session created by ResetAutoMeasureTool.
					foreach(Measurement_Base measure in automeasure.Measurements.Measurements)
					{
						activemeasurements.Add(measure);
					}
					automeasure = null;
					if(AutoMeasure_Complete != null)
					{
						AutoMeasure_Complete(this, new EventArgs());
					}
					break;
			}
			UpdateStatusText();
			return false;
		}

		/// <summary>
		/// Every click picks first, even when not creating, so in Existing mode the pick callback
		/// can select a stored measurement. Left clicks advance the state machine; right clicks
		/// step back or finish, depending on the measurement kind.
		/// </summary>
		public override bool OnMouseDown(MouseEventArgs e)
		{
			if(tooltype == MeasureToolSelectionType.AutoMeasure_Face || tooltype == MeasureToolSelectionType.AutoMeasure_Object)
			{
				return AutoMeasure_OnMouseDown(e);
			}

			Point pt = e.Location;
			pt.Y = mControl.ClientRectangle.Height -  pt.Y;
			Vector3? result=PickPosition(pt);

			if(creatingnew)
			{
				switch(e.Button)
				{
					case MouseButtons.Left:
						switch(measurementstate)
						{
							case 0:
								// A miss (null) leaves the state at 0, so the click is ignored.
								if(result != null)
								{
									currentmeasurement = new Measurement_Base(measuretoolactive, Render.Impl.Camera.CameraSetup);
									measurementstate = 1;
									currentmeasurement.AddPoint(result.Value);
									currentmeasurement.AddEntityIDToList(mEntityID);
									currentmeasurement.CameraSettings = Render.Impl.Camera.CameraSetup;
									// The pick pair cycles. The first click sets the start, a
									// click with only a start sets the end, and a click with both
									// set begins a new pair.
									if(mStartPosition == null)
									{
										mStartPosition = result;
										mMousePosition = result.Value;
									}
									else if(mEndPosition == null)
									{
										mEndPosition = result;
									}
									else
									{
										mStartPosition = result;
										mMousePosition = result.Value;
										mEndPosition = null;
									}
									OnMeasureChanged(new MeasureChangedEventArgs(currentmeasurement));
								}
								break;
							case 1:
								if(result != null)
								{
									switch(measuretoolactive)
									{
										case Measurements.Measurement_Base.MeasurementType.LineLength:
											// The count guard keeps a LineLength to two points.
											// The second point moves to state 2, where mouse
											// movement drags the display offset.
											if(currentmeasurement.Points.Count < 2)
											{
												currentmeasurement.AddPoint(result.Value);
												currentmeasurement.AddEntityIDToList(mEntityID);
												measurementstate = 2;
											}
											OnMeasureChanged(new MeasureChangedEventArgs(currentmeasurement));
											break;
										// Angle and AxisSnap keep appending points and stay in
										// state 1 until a right click.
										case Measurements.Measurement_Base.MeasurementType.Angle:
											currentmeasurement.AddPoint(result.Value);
											currentmeasurement.AddEntityIDToList(mEntityID);
											currentmeasurement.CameraSettings = Render.Impl.Camera.CameraSetup;
											OnMeasureChanged(new MeasureChangedEventArgs(currentmeasurement));
											break;
										case Measurements.Measurement_Base.MeasurementType.AxisSnap:
											currentmeasurement.AddPoint(result.Value);
											currentmeasurement.AddEntityIDToList(mEntityID);
											currentmeasurement.CameraSettings = Render.Impl.Camera.CameraSetup;
											OnMeasureChanged(new MeasureChangedEventArgs(currentmeasurement));
											break;
										case Measurements.Measurement_Base.MeasurementType.ValueAlongAxis:
											currentmeasurement.AddPoint(result.Value);
											currentmeasurement.AddEntityIDToList(mEntityID);
											// Three points finish a ValueAlongAxis directly: a
											// fixed display range of 2500 is set and the
											// measurement is committed without a drag state.
											// Example: the state-0 click gives one point, and the
											// next two clicks here raise Points.Count to 2 and
											// then 3, which commits it.
											if(currentmeasurement.Points.Count == 3)
											{
												currentmeasurement.DisplayRange=2500;
												measurementstate = 0;
												currentmeasurement.Colour = Color.Red;
												activemeasurements.Add(currentmeasurement);
											}
											OnMeasureChanged(new MeasureChangedEventArgs(currentmeasurement));
											break;
										case Measurements.Measurement_Base.MeasurementType.TargetAngle:
											// Replaces the point at index 1 with the new click and
											// recalculates, so the measurement keeps its first
											// point and only the latest target. It stays in state
											// 1 until a right click finishes it.
											currentmeasurement.DeletePoint(1);
											currentmeasurement.AddPoint(result.Value);
											currentmeasurement.Calculate();
											currentmeasurement.DisplayRange = 500;
											currentmeasurement.AddEntityIDToList(mEntityID);
											currentmeasurement.CameraSettings = Render.Impl.Camera.CameraSetup;
											OnMeasureChanged(new MeasureChangedEventArgs(currentmeasurement));
											break;
									}
								}
								break;
							case 2:
								// The click position is not used here. The display range comes
								// from mMousePosition, last updated by mouse movement, and the
								// measurement is committed in red.
								currentmeasurement.SetDisplayRange(mMousePosition,mStruWalkerControl.View3DControl);
								measurementstate = 0;
								currentmeasurement.Colour = Color.Red;
								currentmeasurement.Calculate();
								activemeasurements.Add(currentmeasurement);
								mControl.Invalidate();
								break;
						}
						break;
					case MouseButtons.Right:
						switch(measuretoolactive)
						{
							case Measurements.Measurement_Base.MeasurementType.LineLength:
								switch(measurementstate)
								{
									case 1:
										// With only the first point, a right click cancels the
										// measurement: its points are cleared and the state
										// returns to 0. With two points it jumps to the drag
										// state.
										if(currentmeasurement.Points.Count < 2)
										{
											measurementstate = 0;
											currentmeasurement.Points.Clear();
										}
										else
										{
											measurementstate = 2;
										}
										break;
									case 2:
										// Going back from the drag state removes the second point.
										// The state returns to 1, so the next left click picks a
										// new second point.
										if(currentmeasurement.Points.Count > 1)
										{
											currentmeasurement.Points.RemoveAt(1);
										}
										measurementstate = 1;
										break;
								}
								break;
							case Measurements.Measurement_Base.MeasurementType.Angle:
								switch(measurementstate)
								{
									case 1:
										// An Angle measurement needs at least two points before a
										// right click moves it to the drag state; a right click in
										// the drag state goes back to adding points.
										if(currentmeasurement.Points.Count > 1)
										{
											measurementstate = 2;
										}
										break;
									case 2:
										measurementstate = 1;
										break;
								}
								break;
							case Measurements.Measurement_Base.MeasurementType.AxisSnap:
								switch(measurementstate)
								{
									case 1:
										// AxisSnap points are used in pairs, so an unpaired last
										// point is dropped first. Example: 5 points become 4, and
										// since 4 > 1 the state becomes 2. A single point is
										// dropped to 0 points and the state stays 1.
										if((currentmeasurement.Points.Count % 2) != 0)
										{
											currentmeasurement.Points.RemoveAt(currentmeasurement.Points.Count - 1);
										}
										if(currentmeasurement.Points.Count > 1)
										{
											measurementstate = 2;
										}
										break;
									case 2:
										measurementstate = 1;
										break;
								}
								break;
							case Measurements.Measurement_Base.MeasurementType.ValueAlongAxis:
								switch(measurementstate)
								{
									case 1:
										// A right click discards every point and returns to idle.
										if(currentmeasurement.Points.Count > 0)
										{
											measurementstate = 0;
											currentmeasurement.Points.Clear();
										}
										break;
									case 2:
										measurementstate = 1;
										break;
								}
								break;
							case Measurements.Measurement_Base.MeasurementType.TargetAngle:
								// The target-angle measurement is finished by turning it into a
								// LineLength between its two points and committing it.
								if((measurementstate==1) && (currentmeasurement.Points.Count>1))
								{
									currentmeasurement.MeasureType = Measurement_Base.MeasurementType.LineLength;
									measurementstate = 0;
									currentmeasurement.Colour = Color.Red;
									currentmeasurement.Calculate();
									activemeasurements.Add(currentmeasurement);
								}
								break;
						}
						break;
				}
			}
			// The status text follows the new state after every click.
			UpdateStatusText();
			return base.OnMouseDown(e);
		}

		/// <summary>
		/// Matches ElapsedEventHandler so it can run from a System.Timers timer. If called off the
		/// UI thread, it re-invokes itself on the control's thread and returns. It reads
		/// mousehovereventargs, which must already be set.
		/// </summary>
		public void CalculateMouseMoveEvent(Object o, ElapsedEventArgs e)
		{
			if(mControl.InvokeRequired)
			{
				mControl.Invoke(new ElapsedEventHandler(CalculateMouseMoveEvent), o, e);
				return;
			}
			// Outside state 0, the rubber-band point follows the mouse along the ray.
			if(measurementstate != 0)
			{
				Point pt = mousehovereventargs.Location;
				pt.Y = mControl.ClientRectangle.Height - pt.Y;
				mMousePosition = GetMousePosition(pt);
			}
			if(creatingnew)
			{
				// Hover snapping runs while picking points, when any snap is enabled, or in COG
				// mode. Outside creation the icon is cleared instead.
				if((measurementstate == 1) || (mSnaps != 0) || (tooltype == MeasureToolSelectionType.CentreOfGravity))
				{
					Point pt = mousehovereventargs.Location;
					pt.Y = mControl.ClientRectangle.Height - pt.Y;
					PickPosition_OnMouseOver(pt);
				}
			}
			else
			{
				onmouseoverimage = string.Empty;
				onmouseoverimageposition = Vector2.Zero;
			}
		}
		public override void OnMouseMove(MouseEventArgs e)
		{
			// Stored first, because CalculateMouseMoveEvent reads the event from this field.
			mousehovereventargs = e;
			CalculateMouseMoveEvent(null, null);
			// The overlay is redrawn directly after each move, so the rubber band and icon follow
			// the mouse.
			DrawOverlayWidgets(null, null);
			
		}

		

		/// <summary>
		/// Overridden with an empty body, so mouse-up does no work in this tool.
		/// </summary>
		public override void OnMouseUp(MouseEventArgs e)
		{
			
		}
		public override void OnParentPaint()
		{
			base.OnParentPaint();
			DrawOverlayWidgets(null,null);
		}
		public void DrawOverlayWidgets(Object o,ElapsedEventArgs e)
		{
			if(mControl.InvokeRequired)
			{
				mControl.Invoke(new ElapsedEventHandler(DrawOverlayWidgets), o, e);
				return;
			}

			// Only current widgets (the measurement in states 1 and 2, and the snap icon) go to
			// the overlay; completed ones are drawn in DrawAfter. Nothing is drawn if
			// StartSceneOverlay returns false, and EndSceneOverlay is called only after a
			// successful start.
			if(this.WidgetsNeedDrawCall(false,true))
			{
				if(mControl.StartSceneOverlay())
				{
					DrawWidgets(false, true);

					mControl.EndSceneOverlay();
				}
			}
		}
		Vector3 GetMousePosition(Point screenPos)
		{
			// The point on the mouse ray closest to the first measured point keeps the rubber band
			// at that point's depth. This needs currentmeasurement to hold at least one point.
			return  mControl.Camera.GetCameraRay(screenPos).GetClosestPointOnRay(currentmeasurement.Points[0]);
		}

		public void OnMeasureChanged(MeasureChangedEventArgs args)
		{
			if(MeasureChanged != null)
			{
				MeasureChanged(this, args);
			}
			// Invalidate runs even with no subscribers, so the view always repaints.
			mControl.Invalidate();
		}

		/// <summary>
		/// Only clears the pick pair; measurementstate and currentmeasurement are left untouched.
		/// </summary>
		public void Reset()
		{
			mStartPosition = null;
			mEndPosition = null;
		}

		public override bool AllowViewChange()
		{
			// Clears the icon, because its stored screen position no longer matches the view once
			// the view changes. The change is always allowed.
			onmouseoverimage = string.Empty;
			onmouseoverimageposition=Vector2.Zero;
			return true;
		}

		public override void DrawAfter(View3DControl view3DControl)
		{
			if(this.WidgetsNeedDrawCall(true,false))
			{
				DrawWidgets(true, false);
			}
		}

		/// <summary>
		/// Example: with no unsaved or visible stored measurements, state 0 and no icon, both the
		/// DrawAfter call (true, false) and the overlay call (false, true) get false and skip
		/// drawing. An auto-measure session that has measurements returns true for any flags.
		/// </summary>
		bool WidgetsNeedDrawCall(bool drawCompletedWidgets,bool drawCurrentWidgets)
		{
			bool autominactive = false;
			if(tooltype== MeasureToolSelectionType.AutoMeasure_Object || tooltype== MeasureToolSelectionType.AutoMeasure_Face)
			{
				if(automeasure != null &&  automeasure.Measurements != null)
				{
					autominactive = true;
				}
			}
			int measurecount= activemeasurements.Count;
			int realmeasurecount = 0;
			// Counts visible stored measurements across every model, so hidden ones do not trigger
			// a draw.
			foreach(var model in mStruWalkerControl.StruWalkerDocument.Models)
			{
				foreach(var measuregroup in model.MeasurementGroups)
				{
					foreach(var measurement in measuregroup.Measurements)
					{
						if(measurement.Visible)
						{
							realmeasurecount++;
						}
					}
				}
			}
			return (drawCompletedWidgets && (realmeasurecount != 0 || measurecount != 0)) ||(drawCurrentWidgets && measurementstate != 0) ||
				(drawCurrentWidgets && (onmouseoverimage != string.Empty))  || autominactive;
		}

		private void DrawWidgets(bool drawCompletedWidgets, bool drawCurrentWidgets)
		{
			if(!this.WidgetsNeedDrawCall(drawCompletedWidgets, drawCurrentWidgets))
			{
				return;
			}
			// While an auto-measure session has measurements, only the session is drawn and the
			// regular widgets are skipped.
			if(tooltype == MeasureToolSelectionType.AutoMeasure_Object || tooltype == MeasureToolSelectionType.AutoMeasure_Face)
			{
				if(automeasure != null && automeasure.Measurements!=null)
				{
					automeasure.Measurements.Draw(mStruWalkerControl.Units,mStruWalkerControl.ImperialPrecision);
					return;
				}
			}
			if(drawCompletedWidgets)
			{
				DrawCompletedMeasureWidgets();
			}

			if(drawCurrentWidgets)
			{
				DrawCurrentMeasureWidget();

				DrawSnapOverlays();
			}
		}


		void DrawCurrentMeasureWidget()
		{
			Color colour;
			switch(measurementstate)
			{
				case 0:
					colour=Color.Black;
					break;
				case 1:
					colour=Color.Green;
					break;
				case 2:
					colour=Color.Green;
					break;
				default:
					colour=Color.Black;
					break;
			}
			if(measurementstate != 0)
			{
				currentmeasurement.Colour = colour;
				bool addedpoint=true;
				// In state 1 the mouse point is appended as a preview point, and the measurement
				// is calculated and drawn. The preview point is then removed, so Points holds only
				// clicked points. A TargetAngle that already has two points gets no preview point
				// and has nothing removed, which addedpoint tracks.
				switch(measurementstate)
				{
					case 1:
						if(currentmeasurement.MeasureType == Measurement_Base.MeasurementType.TargetAngle)
						{
							if(currentmeasurement.Points.Count < 2)
							{
								currentmeasurement.AddPoint(mMousePosition);
							}
							else
							{
								addedpoint=false;
							}
						}
						else
						{
							currentmeasurement.AddPoint(mMousePosition);
						}
						break;
					case 2:
						// In state 2 the mouse sets the display range instead of adding a point.
						currentmeasurement.SetDisplayRange(mMousePosition,mStruWalkerControl.View3DControl);
						break;
				}

				currentmeasurement.Calculate();
				currentmeasurement.Draw(4, mStruWalkerControl.Units,mStruWalkerControl.ImperialPrecision);
				if(measurementstate == 1)
				{
					if(addedpoint)
					{
						currentmeasurement.Points.RemoveAt(currentmeasurement.Points.Count - 1);
					}
				}
			}
		}

		/// <summary>
		/// Unsaved measurements are always drawn, while stored ones are drawn only when Visible.
		/// Selected ones are green and the rest red.
		/// </summary>
		private void DrawCompletedMeasureWidgets()
		{
			for(int i = 0; i < activemeasurements.Count; i++)
			{
				if(activemeasurements[i].Selected == true)
				{
					activemeasurements[i].Draw(MeasurementDrawState.Selected, Color.Green, mStruWalkerControl.Units,mStruWalkerControl.ImperialPrecision);
				}
				else
				{
					activemeasurements[i].Draw(MeasurementDrawState.Available, Color.Red, mStruWalkerControl.Units,mStruWalkerControl.ImperialPrecision);
				}
			}
			foreach(StruWalkerModel model in mStruWalkerControl.StruWalkerDocument.Models)
			{
				foreach(Measurement_Group mg in model.MeasurementGroups)
				{
					for(int i = 0; i < mg.Measurements.Count; i++)
					{
						if(mg.Measurements[i].Visible == true)
						{
							if(mg.Measurements[i].Selected == true)
							{
								mg.Measurements[i].Draw(MeasurementDrawState.Selected, Color.Green, mStruWalkerControl.Units,mStruWalkerControl.ImperialPrecision);
							}
							else
							{
								mg.Measurements[i].Draw(MeasurementDrawState.Available, Color.Red, mStruWalkerControl.Units,mStruWalkerControl.ImperialPrecision);
							}
						}
					}
				}
			}
		}

		void DrawSnapOverlays()
		{
			if(onmouseoverimage != string.Empty)
			{
				var tex = imageicons[onmouseoverimage];
				if(tex!=null)
				{
					// The 20x20 icon is centred on the snapped point. Its Y is measured from the
					// bottom, so it is converted with Bottom - (Y + 10). Example: a client height
					// of 600 and Y = 100 give a top of 490, so the icon spans 490 to 510 around
					// row 500.
					Render.Impl.DrawImage(tex, new Rectangle((int)onmouseoverimageposition.X - 10,mControl.ClientRectangle.Bottom-  ((int)onmouseoverimageposition.Y + 10), 20, 20));
				}
			}
		}

		/// <summary>
		/// Hover counterpart of PickPosition. It uses the mouse-over callbacks, which only set the
		/// snap icon and its position, not the click results. Nulling mPickPosition first matters,
		/// because the out-parameter PickArc tests that field to reach its Near and Centre
		/// fallback. In COG and object auto-measure modes a completed pick pair is cleared first.
		/// </summary>
		void PickPosition_OnMouseOver(Point pickPoint)
		{
			Vector2 pickWindow;
			switch(tooltype)
			{
				case MeasureToolSelectionType.PointToPoint:
					pickWindow = new Vector2(PickSquareWidth, PickSquareWidth);
					mPickPosition = null;
					mEntityID =null;
					mControl.CustomPick(new Vector2(pickPoint.X, pickPoint.Y), pickWindow, Custom_OnMouseOverPickDrawEvent, Custom_OnMouseOverPickResultEvent);
					break;
				case MeasureToolSelectionType.CentreOfGravity:
					if(StartPosition != null)
					{
						if(EndPosition != null)
						{
							mEndPosition = null;
							mStartPosition = null;
						}
					}
					pickWindow = new Vector2(PickSquareWidth, PickSquareWidth);
					mPickPosition = null;

					mStruWalkerControl.View3DControl.CustomPick(new Vector2(pickPoint.X, pickPoint.Y), pickWindow, Custom_OnMouseOverPickDrawEvent, Custom_OnMouseOverPickResultEvent);
					break;
				case MeasureToolSelectionType.Existing:
					pickWindow = new Vector2(PickSquareWidth, PickSquareWidth);
					mPickPosition = null;

					mStruWalkerControl.View3DControl.CustomPick(new Vector2(pickPoint.X, pickPoint.Y), pickWindow, Custom_OnMouseOverPickDrawEvent, Custom_OnMouseOverPickResultEvent);
					break;
				case MeasureToolSelectionType.AutoMeasure_Object:
					if(StartPosition != null)
					{
						if(EndPosition != null)
						{
							mEndPosition = null;
							mStartPosition = null;
						}
					}
					pickWindow = new Vector2(PickSquareWidth, PickSquareWidth);
					mPickPosition = null;

					mStruWalkerControl.View3DControl.CustomPick(new Vector2(pickPoint.X, pickPoint.Y), pickWindow, Custom_OnMouseOverPickDrawEvent, Custom_OnMouseOverPickResultEvent);
					break;
				case MeasureToolSelectionType.AutoMeasure_Face:
					pickWindow = new Vector2(PickSquareWidth, PickSquareWidth);
					mPickPosition = null;
					mEntityID = null;
					mStruWalkerControl.View3DControl.CustomPick(new Vector2(pickPoint.X, pickPoint.Y), pickWindow, Custom_OnMouseOverPickDrawEvent, Custom_OnMouseOverPickResultEvent);
					break;
			}
		}

		/// <summary>
		/// Does nothing unless the parent form is a BaseRibbonForm. Existing mode always shows the
		/// same prompt. Otherwise the prompt depends on the state and, in state 1, on the
		/// measurement kind and its point count.
		/// </summary>
		void UpdateStatusText()
		{
			BaseRibbonForm formparent = mStruWalkerControl.ParentForm as BaseRibbonForm;
			if(formparent != null)
			{
				if(tooltype == MeasureToolSelectionType.Existing)
				{
					formparent.SetStatusBarText(StruCadSystemStrings.Measure_SelectExisting);
				}
				else
				{
					switch(measurementstate)
					{
						case 0:
							switch(measuretoolactive)
							{
								case Measurement_Base.MeasurementType.TargetAngle:
									formparent.SetStatusBarText(StruCadSystemStrings.Measure_SelectFirstPoint);
									break;
								case Measurement_Base.MeasurementType.Angle:
									formparent.SetStatusBarText(StruCadSystemStrings.Measure_SelectFirstPoint);
									break;
								case Measurement_Base.MeasurementType.AxisSnap:
									formparent.SetStatusBarText(StruCadSystemStrings.Measure_SelectFirstPointOrRightClick);
									break;
								case Measurement_Base.MeasurementType.LineLength:
									formparent.SetStatusBarText(StruCadSystemStrings.Measure_SelectFirstPoint);
									break;
								case Measurement_Base.MeasurementType.ValueAlongAxis:
									formparent.SetStatusBarText(StruCadSystemStrings.Measure_SelectFirstPoint);
									break;
							}
							break;
						case 1:
							switch(measuretoolactive)
							{
								case Measurement_Base.MeasurementType.ValueAlongAxis:
									switch(currentmeasurement.Points.Count)
									{
										case 0:
											formparent.SetStatusBarText(StruCadSystemStrings.Measure_SelectFirstPoint);
											break;
										case 1:
											formparent.SetStatusBarText(StruCadSystemStrings.Measure_SelectAngleCentrePoint);
											break;
										case 2:
											formparent.SetStatusBarText(StruCadSystemStrings.Measure_SelectLastPoint);
											break;
									}
									break;
								case Measurement_Base.MeasurementType.LineLength:
									switch(currentmeasurement.Points.Count)
									{
										case 0:
											formparent.SetStatusBarText(StruCadSystemStrings.Measure_SelectFirstPoint);
											break;
										case 1:
											formparent.SetStatusBarText(StruCadSystemStrings.Measure_SelectLastPoint);
											break;
									}
									break;
								case Measurement_Base.MeasurementType.AxisSnap:
									// An even count means a new pair starts next; an odd count
									// means the pair's second point is awaited. Example: 3 points
									// ask for the last point.
									if((currentmeasurement.Points.Count % 2) == 0)
									{
										formparent.SetStatusBarText(StruCadSystemStrings.Measure_SelectFirstPointOrRightClick);
									}
									else
									{
										formparent.SetStatusBarText(StruCadSystemStrings.Measure_SelectLastPoint);
									}
									break;
								case Measurement_Base.MeasurementType.Angle:
									switch(currentmeasurement.Points.Count)
									{
										case 0:
											formparent.SetStatusBarText(StruCadSystemStrings.Measure_SelectFirstPoint);
											break;
										case 1:
											formparent.SetStatusBarText(StruCadSystemStrings.Measure_PickAdditionalPoint);
											break;
										default:
											formparent.SetStatusBarText(StruCadSystemStrings.Measure_PickAdditionalPointOrRightClick);
											break;
									}
									break;
								case Measurement_Base.MeasurementType.TargetAngle:
									switch(currentmeasurement.Points.Count)
									{
										case 0:
											formparent.SetStatusBarText(StruCadSystemStrings.Measure_SelectFirstPoint);
											break;
										case 1:
											formparent.SetStatusBarText(StruCadSystemStrings.Measure_PickAdditionalPoint);
											break;
										default:
											formparent.SetStatusBarText(StruCadSystemStrings.Measure_PickAdditionalPointOrRightClick);
											break;
									}
									break;
							}
							break;
						case 2:
							formparent.SetStatusBarText(StruCadSystemStrings.Measure_DragOutMeasurement);
							break;
					}
				}
			}
		}

		/// <summary>
		/// Returns the world point for a click, or null when nothing snapped.
		/// </summary>
		private Vector3? PickPosition(Point pickPoint)
		{
			Vector2 pickWindow;
			switch(tooltype)
			{
				case MeasureToolSelectionType.PointToPoint:
					// With no snaps, or with only Perpendicular before a start point exists (where
					// it cannot apply), the plain depth pick gives the position. The custom pick
					// still runs. With no snaps only the Element layer is drawn, which
					// ProcessSolidPickResult ignores, so the pick records mEntityID without
					// setting mPickPosition.
					if(mSnaps == SnapsFlag.None || (mSnaps == SnapsFlag.Perpendicular && !this.PickingSecondPoint))
					{
						Vector3? result= mControl.Pick(new Vector2(pickPoint.X, pickPoint.Y));
						
						pickWindow = new Vector2(PickSquareWidth, PickSquareWidth);
						mPickPosition = null;
						mEntityID = null;
						mStruWalkerControl.View3DControl.CustomPick(new Vector2(pickPoint.X, pickPoint.Y), pickWindow, Custom_PickDrawEvent, Custom_PickResultEvent);
						return result;
					}
					else
					{
						// With snaps on, the result is whatever the callback snapped to. A click
						// near nothing snappable returns null, and OnMouseDown ignores it.
						pickWindow = new Vector2(PickSquareWidth, PickSquareWidth);
						mPickPosition = null;

						mStruWalkerControl.View3DControl.CustomPick(new Vector2(pickPoint.X, pickPoint.Y), pickWindow, Custom_PickDrawEvent, Custom_PickResultEvent);
						return mPickPosition;
					}
				case MeasureToolSelectionType.CentreOfGravity:
					// A completed COG pair is cleared so the next COG pick starts a new pair.
					if(StartPosition != null)
					{
						if(EndPosition != null)
						{
							mEndPosition = null;
							mStartPosition = null;
						}
					}
					pickWindow = new Vector2(PickSquareWidth, PickSquareWidth);
					mPickPosition = null;

					mStruWalkerControl.View3DControl.CustomPick(new Vector2(pickPoint.X, pickPoint.Y), pickWindow, Custom_PickDrawEvent, Custom_PickResultEvent);
					return mPickPosition;
				case MeasureToolSelectionType.Existing:
					pickWindow = new Vector2(PickSquareWidth, PickSquareWidth);
					mPickPosition = null;

					mStruWalkerControl.View3DControl.CustomPick(new Vector2(pickPoint.X, pickPoint.Y), pickWindow, Custom_PickDrawEvent, Custom_PickResultEvent);
					return mPickPosition;
				case MeasureToolSelectionType.AutoMeasure_Object:
					pickWindow = new Vector2(PickSquareWidth, PickSquareWidth);
					mPickPosition = null;

					mStruWalkerControl.View3DControl.CustomPick(new Vector2(pickPoint.X, pickPoint.Y), pickWindow, Custom_PickDrawEvent, Custom_PickResultEvent);
					return mPickPosition;
				case MeasureToolSelectionType.AutoMeasure_Face:
					pickWindow = new Vector2(PickSquareWidth, PickSquareWidth);
					mPickPosition = null;
					
					mStruWalkerControl.View3DControl.CustomPick(new Vector2(pickPoint.X, pickPoint.Y), pickWindow, Custom_PickDrawEvent, Custom_PickResultEvent);
					return mPickPosition;
				default:
					return new Vector3(0,0,0);
			}
		}
	
		/// <summary>
		/// Snaps the pick ray onto the infinite line through the edge, then decides in priority
		/// order. First comes the perpendicular foot from the start point (second pick only), then
		/// the nearest point (Near), then the nearest point in COG mode, and finally an end or the
		/// midpoint, chosen by where along the edge the ray passes. If GetClosestPointOnRay returns
		/// false, or no applicable snap is enabled, mPickPosition is left unchanged.
		/// </summary>
		private void PickEdge(Ray pickRay, Vector3 startPos, Vector3 endPos)
		{
			Vector3 edge = (endPos - startPos);
			Ray edgeRay = new Ray(startPos, edge.GetNormalizedCopy());
			Vector3 pointOnRay;
			if(edgeRay.GetClosestPointOnRay(pickRay, out pointOnRay))
			{
				if((mSnaps & SnapsFlag.Perpendicular) != 0 && PickingSecondPoint)
				{
					Vector3 point = mStartPosition.Value;
					Vector3 projectedPoint = edgeRay.GetClosestPointOnRay(point);
					mPickPosition = projectedPoint;
				}
				else if((mSnaps & SnapsFlag.Near) != 0)
				{
					mPickPosition = pointOnRay;
				}
				else if(tooltype == MeasureToolSelectionType.CentreOfGravity)
				{
					mPickPosition = pointOnRay;
				}
				else
				{

					// Fraction of the way along the edge: % is the dot product, so this is the
					// projection length over the squared edge length. It is not clamped, so points
					// beyond either end still snap to the nearer end. Example: edge
					// (0,0,0)-(10,0,0) with pointOnRay (6,0,0) gives 60/100 = 0.6.
					double fraction = ((pointOnRay - startPos) % (endPos - startPos)) / edge.LengthSquared();

					// With both snaps on, the edge splits into quarters: below 0.25 gives the
					// start, below 0.75 the midpoint, and anything else the end. Example: 0.6
					// snaps to the midpoint (5,0,0); with End alone, 0.6 snaps to the end.
					if((mSnaps & SnapsFlag.End) != 0 && (mSnaps & SnapsFlag.Midpoint) != 0)
					{
						if(fraction < 0.25)
						{
							mPickPosition = startPos;
						}
						else if(fraction < 0.75)
						{
							mPickPosition = (startPos + endPos) / 2;
						}
						else
						{
							mPickPosition = endPos;
						}
					}
					else if((mSnaps & SnapsFlag.End) != 0)
					{
						if(fraction < 0.5)
						{
							mPickPosition = startPos;
						}
						else
						{
							mPickPosition = endPos;
						}
					}
					else if((mSnaps & SnapsFlag.Midpoint) != 0)
					{
						mPickPosition = (startPos + endPos) / 2;
					}
				}
			}
		}

		/// <summary>
		/// Makes the same choice as the void PickEdge, but writes the point to rtnposition and
		/// returns the winning snap for the hover icon. With no hit, or no applicable snap, it
		/// returns None and the origin.
		/// </summary>
		SnapsFlag PickEdge(Ray pickRay, Vector3 startPos, Vector3 endPos,out Vector3 rtnposition)
		{
			Vector3 edge = (endPos - startPos);
			Ray edgeRay = new Ray(startPos, edge.GetNormalizedCopy());
			Vector3 pointOnRay;
			if(edgeRay.GetClosestPointOnRay(pickRay, out pointOnRay))
			{
				if((mSnaps & SnapsFlag.Perpendicular) != 0 && PickingSecondPoint)
				{
					Vector3 point = mStartPosition.Value;
					Vector3 projectedPoint = edgeRay.GetClosestPointOnRay(point);
					rtnposition=projectedPoint;
					return SnapsFlag.Perpendicular;
				}
				else if((mSnaps & SnapsFlag.Near) != 0)
				{
					rtnposition = pointOnRay;
					return SnapsFlag.Near;
				}
				else if(tooltype == MeasureToolSelectionType.CentreOfGravity)
				{
					rtnposition = pointOnRay;
					return SnapsFlag.Centre;
				}
				else
				{

					double fraction = ((pointOnRay - startPos) % (endPos - startPos)) / edge.LengthSquared();

					if((mSnaps & SnapsFlag.End) != 0 && (mSnaps & SnapsFlag.Midpoint) != 0)
					{
						if(fraction < 0.25)
						{
							rtnposition = startPos;
							return SnapsFlag.End;
						}
						else if(fraction < 0.75)
						{
							rtnposition = (startPos + endPos) / 2;
							return SnapsFlag.Midpoint;
						}
						else
						{
							rtnposition = endPos;
							return SnapsFlag.End;
						}
					}
					else if((mSnaps & SnapsFlag.End) != 0)
					{
						if(fraction < 0.5)
						{
							rtnposition = startPos;
							return SnapsFlag.End;
						}
						else
						{
							rtnposition = endPos;
							return SnapsFlag.End;
						}
					}
					else if((mSnaps & SnapsFlag.Midpoint) != 0)
					{
						rtnposition = (startPos + endPos) / 2;
						return SnapsFlag.Midpoint;
					}
				}
			}
			rtnposition = new Vector3(0,0,0);
			return SnapsFlag.None;
		}

		/// <summary>
		/// Works on the full circle of an arc edge. The pick ray meets the circle's plane, and
		/// pointOnCircle is that hit pushed radially out to the radius. On the second pick,
		/// perpendicular and tangent snaps are measured from the start point; the Near and Centre
		/// snaps apply only if nothing else has set mPickPosition.
		/// </summary>
		private void PickArc(Ray pickRay, Vector3 centre, Vector3 normal, double radius)
		{
			Plane circlePlane = new Plane(normal, centre);
			Vector3 pointOnPlane;
			double distanceToPlane;
			circlePlane.GetIntersection(pickRay, out pointOnPlane, out distanceToPlane);

			Vector3 directionToPoint = pointOnPlane - centre;
			Vector3 pointOnCircle = centre + directionToPoint.GetNormalizedCopy() * radius;

			if(this.PickingSecondPoint)
			{
				Vector3 directionToStartPoint = centre - mStartPosition.Value;
				// directionToStartPoint runs from the start point to the centre. Removing its
				// component along the normal projects it into the circle's plane, and tangent, its
				// product with the normal, lies in the plane at right angles to it.
				Vector3 projectedDirectionToStartPoint = directionToStartPoint - (directionToStartPoint % normal)*normal;
				projectedDirectionToStartPoint.Normalize();
				Vector3 tangent = projectedDirectionToStartPoint * normal;
				if((mSnaps & SnapsFlag.Perpendicular) != 0)
				{
					Vector3 projectedPoint = centre;
					// The perpendicular snap is where the line through the start and the centre
					// crosses the circle, on the cursor's side. A positive dot product means the
					// cursor is beyond the centre as seen from the start, so the far crossing is
					// taken.
					if((directionToPoint % projectedDirectionToStartPoint) > 0.0)
					{
						projectedPoint = projectedPoint + radius * projectedDirectionToStartPoint;
					}
					else
					{
						projectedPoint = projectedPoint - radius * projectedDirectionToStartPoint;
					}
					mPickPosition = projectedPoint;
				}
				else if((mSnaps & SnapsFlag.Tangent) != 0)
				{
					// The tangent point from an external point at distance d sits x = r²/d from
					// the centre towards the start and y = √(r² − x²) sideways, on the cursor's
					// side. Example: r = 3 and d = 5 give x = 1.8 and y = 2.4, and the start is 4
					// from that point. With the start inside the circle, for example d = 2, x =
					// 4.5 and yy is negative, so no tangent is set. d is the full 3D distance, not
					// the projected one.
					double length = directionToStartPoint.Length();
					if(length > Tolerance)
					{
						double radius2 = radius*radius;
						double x = radius2 / length;
						double yy = radius2 - x * x;
						if(yy >= 0.0)
						{
							double y = System.Math.Sqrt(yy);
							Vector3 tangentPoint = centre - x * projectedDirectionToStartPoint;
							if((directionToPoint % tangent) > 0.0)
							{
								tangentPoint = tangentPoint + y * tangent;
							}
							else
							{
								tangentPoint = tangentPoint - y * tangent;
							}
							mPickPosition = tangentPoint;
						}
					}
				}
			}

			// Both fallbacks depend on mPickPosition being null, which the pick wrappers ensure by
			// clearing it before each pick.
			if(mPickPosition == null)
			{
				if((mSnaps & SnapsFlag.Near) != 0)
				{
					mPickPosition = pointOnCircle;
				}
				else if((mSnaps & SnapsFlag.Centre) != 0)
				{
					mPickPosition = centre;
				}
			}
		}

		/// <summary>
		/// Uses the same geometry as the void PickArc, returning the winning snap and writing the
		/// point to rtnposition. Its fallback is gated by the mPickPosition field, which
		/// PickPosition_OnMouseOver clears before hover picks.
		/// </summary>
		private SnapsFlag PickArc(Ray pickRay, Vector3 centre, Vector3 normal, double radius, out Vector3 rtnposition)
		{
			Plane circlePlane = new Plane(normal, centre);
			Vector3 pointOnPlane;
			double distanceToPlane;
			circlePlane.GetIntersection(pickRay, out pointOnPlane, out distanceToPlane);

			Vector3 directionToPoint = pointOnPlane - centre;
			Vector3 pointOnCircle = centre + directionToPoint.GetNormalizedCopy() * radius;

			if(this.PickingSecondPoint)
			{
				Vector3 directionToStartPoint = centre - mStartPosition.Value;
				Vector3 projectedDirectionToStartPoint = directionToStartPoint - (directionToStartPoint % normal) * normal;
				projectedDirectionToStartPoint.Normalize();
				Vector3 tangent = projectedDirectionToStartPoint * normal;
				if((mSnaps & SnapsFlag.Perpendicular) != 0)
				{
					Vector3 projectedPoint = centre;
					if((directionToPoint % projectedDirectionToStartPoint) > 0.0)
					{
						projectedPoint = projectedPoint + radius * projectedDirectionToStartPoint;
					}
					else
					{
						projectedPoint = projectedPoint - radius * projectedDirectionToStartPoint;
					}
					rtnposition = projectedPoint;
					return SnapsFlag.Perpendicular;
				}
				else if((mSnaps & SnapsFlag.Tangent) != 0)
				{
					double length = directionToStartPoint.Length();
					if(length > Tolerance)
					{
						double radius2 = radius * radius;
						double x = radius2 / length;
						double yy = radius2 - x * x;
						if(yy >= 0.0)
						{
							double y = System.Math.Sqrt(yy);
							Vector3 tangentPoint = centre - x * projectedDirectionToStartPoint;
							if((directionToPoint % tangent) > 0.0)
							{
								tangentPoint = tangentPoint + y * tangent;
							}
							else
							{
								tangentPoint = tangentPoint - y * tangent;
							}
							rtnposition = tangentPoint;
							return SnapsFlag.Tangent;
						}
					}
				}
			}

			if(mPickPosition == null)
			{
				if((mSnaps & SnapsFlag.Near) != 0)
				{
					rtnposition = pointOnCircle;
					return SnapsFlag.Near;
				}
				else if((mSnaps & SnapsFlag.Centre) != 0)
				{
					rtnposition = centre;
					return SnapsFlag.Centre;
				}
			}
			rtnposition = new Vector3();
			return SnapsFlag.None;
		}

		/// <summary>
		/// Finds where the picked grid line crosses the other grid lines and snaps to the crossing
		/// nearest the cursor. Returns false when there is no crossing or the pick ray does not
		/// meet the line.
		/// </summary>
		private bool PickGridIntersection(Ray pickRay, Grid grid, int gridLineIndex)
		{
			GridLine pickedGridLine = grid.Lines[gridLineIndex];
			List<double> intersectionFractions = new List<double>();

			for(int otherGridLineIndex = 0; otherGridLineIndex < grid.Lines.Count; otherGridLineIndex++)
			{
				if(otherGridLineIndex != gridLineIndex)
				{
					GridLine otherGridLine = grid.Lines[otherGridLineIndex];

					double otherGridLineIntersectionFraction;
					double pickedGridLineIntersectionFraction;
					// The first out value is a fraction along the picked line and the second a
					// fraction along the other line. Both points are recomputed and kept only if
					// they lie within a squared distance of 1E-12 (a distance of 1E-6), which
					// drops lines that pass without meeting.
					if(Functions.LineLineIntersectionFractions(pickedGridLine.Start, pickedGridLine.End, otherGridLine.Start, otherGridLine.End, out otherGridLineIntersectionFraction, out pickedGridLineIntersectionFraction, Tolerance))
					{
						Vector3 gridPointA = pickedGridLine.Start + (pickedGridLine.End - pickedGridLine.Start) * otherGridLineIntersectionFraction;
						Vector3 gridPointB = otherGridLine.Start + (otherGridLine.End - otherGridLine.Start) * pickedGridLineIntersectionFraction;

						if((gridPointB - gridPointA).LengthSquared() < 1E-12)
						{
							intersectionFractions.Add(otherGridLineIntersectionFraction);
						}
					}
				}
			}

			if(intersectionFractions.Count == 0)
			{
				return false;
			}

			double pickedGridLineFraction;
			double nearestPointOnPickRayFraction;
			// Crossings are found in the grid's own plane. The picked line and the result are
			// lifted by CurrentLevel along Z, to where the grid is picked.
			Vector3 translation = Vector3.ZAxis * grid.CurrentLevel;
			if(Functions.LineLineIntersectionFractions(pickedGridLine.Start + translation, pickedGridLine.End + translation, pickRay.Position, pickRay.Position + pickRay.Direction, out pickedGridLineFraction, out nearestPointOnPickRayFraction, Tolerance))
			{
				double closestFraction = pickedGridLineFraction;
				// The crossing whose fraction is closest to the cursor's fraction wins. Example:
				// crossings at 0.25, 0.5 and 0.75 with the cursor at 0.6 give 0.5.
				double bestFraction = intersectionFractions.OrderBy(x => System.Math.Abs(closestFraction - x)).First();

				mPickPosition = pickedGridLine.Start + (pickedGridLine.End - pickedGridLine.Start) * bestFraction + translation;
				return true;
			}

			return false;
		}

		/// <summary>
		/// Runs the same search but returns the point through rtnpos for the hover icon, without
		/// touching mPickPosition.
		/// </summary>
		private bool PickGridIntersection(Ray pickRay, Grid grid, int gridLineIndex,out Vector3 rtnpos)
		{
			GridLine pickedGridLine = grid.Lines[gridLineIndex];
			List<double> intersectionFractions = new List<double>();

			for(int otherGridLineIndex = 0; otherGridLineIndex < grid.Lines.Count; otherGridLineIndex++)
			{
				if(otherGridLineIndex != gridLineIndex)
				{
					GridLine otherGridLine = grid.Lines[otherGridLineIndex];

					double otherGridLineIntersectionFraction;
					double pickedGridLineIntersectionFraction;
					if(Functions.LineLineIntersectionFractions(pickedGridLine.Start, pickedGridLine.End, otherGridLine.Start, otherGridLine.End, out otherGridLineIntersectionFraction, out pickedGridLineIntersectionFraction, Tolerance))
					{
						Vector3 gridPointA = pickedGridLine.Start + (pickedGridLine.End - pickedGridLine.Start) * otherGridLineIntersectionFraction;
						Vector3 gridPointB = otherGridLine.Start + (otherGridLine.End - otherGridLine.Start) * pickedGridLineIntersectionFraction;

						if((gridPointB - gridPointA).LengthSquared() < 1E-12)
						{
							intersectionFractions.Add(otherGridLineIntersectionFraction);
						}
					}
				}
			}

			if(intersectionFractions.Count == 0)
			{
				rtnpos = new Vector3();
				return false;
			}

			double pickedGridLineFraction;
			double nearestPointOnPickRayFraction;
			Vector3 translation = Vector3.ZAxis * grid.CurrentLevel;
			if(Functions.LineLineIntersectionFractions(pickedGridLine.Start + translation, pickedGridLine.End + translation, pickRay.Position, pickRay.Position + pickRay.Direction, out pickedGridLineFraction, out nearestPointOnPickRayFraction, Tolerance))
			{
				double closestFraction = pickedGridLineFraction;
				double bestFraction = intersectionFractions.OrderBy(x => System.Math.Abs(closestFraction - x)).First();

				rtnpos = pickedGridLine.Start + (pickedGridLine.End - pickedGridLine.Start) * bestFraction + translation;
				return true;
			}

			rtnpos = new Vector3();
			return false;
		}

		/// <summary>
		/// Turns a hit primitive of a solid into a snap point in world space. primitiveId is the
		/// name pushed for that primitive in DrawPickBuffer_PointToPoint, so the numbering here
		/// must match that method.
		/// </summary>
		void ProcessSolidPickResult(PrimitiveType primitiveType, int primitiveId, Matrix4 transform, RenderableSolid solid, Ray pickRay)
		{
			switch(primitiveType)
			{
				case PrimitiveType.Vertex:
					if((mSnaps & SnapsFlag.Vertex) != 0)
					{
						// The vertex layer numbers indexed vertices when the solid has any, and
						// edge vertices otherwise, so the lookup follows the same rule.
						if(solid.NumVertices > 0)
						{
							mPickPosition = transform * solid.GetVertexPos((uint)primitiveId);
						}
						else
						{
							mPickPosition = transform * solid.GetEdgeVertex(primitiveId);
						}
					}
					break;
				case PrimitiveType.Edge:
					// Edge i is the pair of edge vertices 2i and 2i+1.
					Vector3 edgeStart = solid.GetEdgeVertex(primitiveId * 2);
					Vector3 edgeEnd = solid.GetEdgeVertex(primitiveId * 2 + 1);

					bool arcEdgeFound = false;
					ArcEdge arcEdge = default(ArcEdge);
					if(solid.ArcEdges != null)
					{
						foreach(var candidate in solid.ArcEdges)
						{
							// Arc edges cover half-open ranges of edge indices [StartEdge,
							// EndEdge). An edge in such a range snaps as part of the circle rather
							// than as a straight segment.
							if(candidate.StartEdge <= primitiveId && primitiveId < candidate.EndEdge)
							{
								arcEdge = candidate;
								arcEdgeFound = true;
								break;
							}
						}
					}

					if(!arcEdgeFound)
					{
						Vector3 worldStart = transform * edgeStart;
						Vector3 worldEnd = transform * edgeEnd;
						PickEdge(pickRay, worldStart, worldEnd);
					}
					else
					{
						Vector3 worldCentre = transform * arcEdge.Centre;
						// Only the Matrix3 part of the transform is applied to the normal, so the
						// translation does not move a direction.
						Vector3 worldNormal = transform.Matrix3 * arcEdge.Normal;
						PickArc(pickRay, worldCentre, worldNormal, arcEdge.Radius);
					}
					break;
				case PrimitiveType.Face:
					// The perpendicular-to-face snap moves the start point back along the plane
					// normal by its distance to the plane. The plane comes from the triangle's
					// first vertex and its stored normal and is transformed to world space first.
					if((mSnaps & SnapsFlag.Perpendicular) != 0 && this.PickingSecondPoint && solid.TriangleNormals != null)
					{
						Vector3 modelPlanePoint = solid.GetVertexPos(solid.GetIndex(primitiveId * 3));
						Vector3 modelPlaneNormal = solid.TriangleNormals[primitiveId];
						Plane worldPlane = transform * new Plane(modelPlaneNormal, modelPlanePoint);
						Vector3 point = mStartPosition.Value;
						double length = worldPlane.DistanceToPoint(point);
						mPickPosition = point - length * worldPlane.Normal;
					}
					break;
			}
		}

		/// <summary>
		/// Hover version of the method above; it returns the snap that produced rtnposition. The
		/// face case returns None even though it computes a point, so a perpendicular-to-face hover
		/// shows no icon.
		/// </summary>
		SnapsFlag ProcessSolidPickResult(PrimitiveType primitiveType, int primitiveId, Matrix4 transform, RenderableSolid solid, Ray pickRay,out Vector3 rtnposition)
		{
			switch(primitiveType)
			{
				case PrimitiveType.Vertex:
					if((mSnaps & SnapsFlag.Vertex) != 0)
					{
						if(solid.NumVertices > 0)
						{
							rtnposition = transform * solid.GetVertexPos((uint)primitiveId);
						}
						else
						{
							rtnposition = transform * solid.GetEdgeVertex(primitiveId);
						}
						return SnapsFlag.Vertex;
					}
					break;
				case PrimitiveType.Edge:
					Vector3 edgeStart = solid.GetEdgeVertex(primitiveId * 2);
					Vector3 edgeEnd = solid.GetEdgeVertex(primitiveId * 2 + 1);

					bool arcEdgeFound = false;
					ArcEdge arcEdge = default(ArcEdge);
					if(solid.ArcEdges != null)
					{
						foreach(var candidate in solid.ArcEdges)
						{
							if(candidate.StartEdge <= primitiveId && primitiveId < candidate.EndEdge)
							{
								arcEdge = candidate;
								arcEdgeFound = true;
								break;
							}
						}
					}

					if(!arcEdgeFound)
					{
						Vector3 worldStart = transform * edgeStart;
						Vector3 worldEnd = transform * edgeEnd;
						return PickEdge(pickRay, worldStart, worldEnd,out rtnposition);
					}
					else
					{
						Vector3 worldCentre = transform * arcEdge.Centre;
						Vector3 worldNormal = transform.Matrix3 * arcEdge.Normal;
						return PickArc(pickRay, worldCentre, worldNormal, arcEdge.Radius,out rtnposition);
					}
				case PrimitiveType.Face:
					if((mSnaps & SnapsFlag.Perpendicular) != 0 && solid.TriangleNormals != null)
					{
						Vector3 modelPlanePoint = solid.GetVertexPos(solid.GetIndex(primitiveId * 3));
						Vector3 modelPlaneNormal = solid.TriangleNormals[primitiveId];
						Plane worldPlane = transform * new Plane(modelPlaneNormal, modelPlanePoint);
						Vector3 point = mStartPosition.Value;
						double length = worldPlane.DistanceToPoint(point);
						rtnposition = point - length * worldPlane.Normal;
						return SnapsFlag.None;
					}
					break;
			}
			rtnposition = new Vector3();
			return SnapsFlag.None;
		}

		/// <summary>
		/// result is the group node, and its children are entity indices as pushed by the pick
		/// buffer. The model × entity transform matches the matrix stack used when the buffer was
		/// drawn, so model-space hits map to world space.
		/// </summary>
		private void ProcessEntityPickResult(StruWalkerModel model, PickResult result, Ray pickRay)
		{
			int entityIndex = result.GetMinDepthChild();
			if(entityIndex != -1)
			{
				Entity entity = model.Entities[entityIndex];
				Matrix4 entityToWorldTransform = model.ModelTransform * entity.EntityTransform;
				mEntityID = entity.InstanceID;


				switch(tooltype)
				{
					case MeasureToolSelectionType.PointToPoint:
						
						result = result.Children[entityIndex];
						if(result.Children.Count > 0)
						{
						// The lowest PrimitiveType value among those hit is used, so faces take
						// precedence over edges and edges over vertices.
						int primitiveType = result.Children.Keys.Min();
						result = result.Children[primitiveType];
						int primitiveId = result.GetMinDepthChild();
						if(primitiveId != -1)
						{
							RenderableSolid solid = entity.Body.GetHighDetailSolid();
							if(solid != null)
							{
								this.ProcessSolidPickResult((PrimitiveType)primitiveType, primitiveId, entityToWorldTransform, solid, pickRay);
							}
						}
						}
						break;
					case MeasureToolSelectionType.AutoMeasure_Object:
						// Clicking an entity again removes it from the session, and every change
						// re-runs the measurements. Requires automeasure to exist.
						if(selectedentities.Contains(entity))
						{
							automeasure.RemoveEntity(entity);
							selectedentities.Remove(entity);
						}
						else
						{
							automeasure.AddEntity(entity);
							selectedentities.Add(entity);
						}
						automeasure.PerformMeasurements();
						break;
					case MeasureToolSelectionType.AutoMeasure_Face:
						result = result.Children[result.GetMinDepthChild()];
						
						// The body is transformed into world space so FindFace can test it against
						// the world pick ray.
						BrepSolid solidBody = entity.Body.ExtractBrepSolid();
						solidBody.Transform(entity.ParentModel.ModelTransform * entity.EntityTransform);
						Face facepicked= solidBody.FindFace(pickRay);
						if (facepicked != null)
						{
							automeasure.ToggleFace(facepicked, entity);
							automeasure.PerformMeasurements();
						}
						break;
					// The mode left here is CentreOfGravity, because Existing picks are handled
					// before this method is reached. The click takes the entity's centre of
					// gravity.
					default:
						SetStartToCOG(entity);
						break;
				}
			}
		}

		/// <summary>
		/// Hover variant. Only PointToPoint produces a snap; every other mode returns None at the
		/// origin.
		/// </summary>
		SnapsFlag ProcessEntityPickResult(StruWalkerModel model, PickResult result, Ray pickRay,out Vector3 rtnposition)
		{
			int entityIndex = result.GetMinDepthChild();
			if(entityIndex != -1)
			{
				Entity entity = model.Entities[entityIndex];
				Matrix4 entityToWorldTransform = model.ModelTransform * entity.EntityTransform;
				switch(tooltype)
				{
					case MeasureToolSelectionType.PointToPoint:

						result = result.Children[entityIndex];
						if(result.Children.Count > 0)
						{
							int primitiveType = result.Children.Keys.Min();
							result = result.Children[primitiveType];
							int primitiveId = result.GetMinDepthChild();
							if(primitiveId != -1)
							{
								RenderableSolid solid = entity.Body.GetHighDetailSolid();
								if(solid != null)
								{
									return this.ProcessSolidPickResult((PrimitiveType)primitiveType, primitiveId, entityToWorldTransform, solid, pickRay,out rtnposition);
								}
							}
						}
						break;
				}
			}
			rtnposition = new Vector3();
			return SnapsFlag.None;
		}

		/// <summary>
		/// The grid-intersection snap is tried first. If it is off or finds nothing, the line
		/// itself is snapped like an edge at the current level.
		/// </summary>
		private void ProcessGridPickResult(StruWalkerModel model, PickResult result, Ray pickRay)
		{
			int gridIndex = result.GetMinDepthChild();//This should always return the index of the grid pick entry since each model in the document has a grid drawn, the grid being pickable part of the nodelisting set in the document level.
			if(gridIndex != -1)
			{
				GridLine gridLine = model.Grid.Lines[gridIndex];
				Vector3 translation = Vector3.ZAxis * model.Grid.CurrentLevel;
				bool snapped = false;
				if((mSnaps & SnapsFlag.GridIntersection) != 0)
				{
					snapped = PickGridIntersection(pickRay, model.Grid, gridIndex);
				}
				if(!snapped)
				{
					PickEdge(pickRay, gridLine.Start + translation, gridLine.End + translation);
				}
			}
		}

		/// <summary>
		/// With a pick pair in progress, it clears both points, notifies listeners and empties the
		/// auto-measure entity list. It then returns true, because the start was just cleared;
		/// measurementstate and currentmeasurement stay as they are. Otherwise the base decides.
		/// </summary>
		public override bool CancelAction()
		{
			if(mStartPosition.HasValue)
			{
				if(mEndPosition.HasValue)
				{
					mEndPosition = null;
				}
				mStartPosition = null;
				OnMeasureChanged(new MeasureChangedEventArgs(this.currentmeasurement));
				selectedentities.Clear();
				return (!mStartPosition.HasValue);
			}
			return base.CancelAction();
		}

		/// <summary>
		/// Neither auto-measure setter creates the session. ResetAutoMeasureTool must run before
		/// the first pick in these modes, since the pick handlers use automeasure.
		/// </summary>
		public void SetAutoMeasureSolid()
		{
			tooltype = MeasureToolSelectionType.AutoMeasure_Object;
			mStartPosition = null;
			mEndPosition = null;
		}

		public void SetAutoMeasureFace()
		{
			tooltype = MeasureToolSelectionType.AutoMeasure_Face;
			mStartPosition = null;
			mEndPosition = null;
		}

		/// <summary>
		/// Starts a fresh session with the current camera setup and empties selectedentities so it
		/// matches the empty session.
		/// </summary>
		public void ResetAutoMeasureTool()
		{
			automeasure = new AutoMeasureTool();
			automeasure.Camera = mStruWalkerControl.View3DControl.Camera.CameraSetup;
			selectedentities.Clear();
		}
		#region Picking

		/// <summary>
		/// Both auto-measure modes reuse the COG buffer, whose name levels go down to the entity
		/// and then name triangles.
		/// </summary>
		private void Custom_PickDrawEvent()
		{
			switch(tooltype)
			{
				case MeasureToolSelectionType.PointToPoint:
					DrawPickBuffer_PointToPoint();
					break;
				case MeasureToolSelectionType.CentreOfGravity:
					DrawPickBuffer_COG();
					break;
				case MeasureToolSelectionType.Existing:
					DrawExistingMeasurementsPick();
					break;
				case MeasureToolSelectionType.AutoMeasure_Object:
					DrawPickBuffer_COG();
					break;
				case MeasureToolSelectionType.AutoMeasure_Face:
					DrawPickBuffer_COG();
					break;
			}
		}

		/// <summary>
		/// The names match what Custom_PickResultEvent reads in Existing mode: model, then group,
		/// then measurement. While creating, unsaved measurements are drawn as model 0, group 0,
		/// with their index in activemeasurements as the measurement name.
		/// </summary>
		private void DrawExistingMeasurementsPick()
		{
			if(!creatingnew)
			{
				uint i = 0;
				foreach(StruWalkerModel model in mStruWalkerControl.StruWalkerDocument.Models)
				{
					Render.Impl.PushName(i);
					model.PickDraw_Measurements(this.mStruWalkerControl.Units,mStruWalkerControl.ImperialPrecision);
					Render.Impl.PopName();
					i++;
				}
			}
			else
			{
				Render.Impl.PushName(0);
				for(uint index = 0; index < activemeasurements.Count; index++)
				{
					Render.Impl.PushName(0);
					Render.Impl.PushName(index);
					activemeasurements[(int)index].Draw(MeasurementDrawState.Available, mStruWalkerControl.Units,mStruWalkerControl.ImperialPrecision);
					Render.Impl.PopName();
					Render.Impl.PopName();
				}
				Render.Impl.PopName();
			}
		}
		/// <summary>
		/// Name levels per model are the model index, group 0 (Model), the entity index in
		/// model.Entities, the PrimitiveType, and the primitive index; the grid group with line
		/// indices follows. Only the layers whose snaps are enabled are drawn.
		/// </summary>
		private void DrawPickBuffer_PointToPoint()
		{
			bool enableVertexZ = Render.Impl.EnablePickNameInDynamicPrimitiveVertexW();
			uint modelIndex = 0;
			foreach(StruWalkerModel model in mStruWalkerControl.StruWalkerDocument.Models)
			{
				Render.Impl.PushName(modelIndex++);
				Render.Impl.PushName(0);
				Render.Impl.PushMatrix();
				Render.Impl.MultMatrix(model.ModelTransform);
				foreach(Entity entity in model.GetVisibleEntities())
				{
					Render.Impl.PushName((uint)model.Entities.IndexOf(entity));
					Render.Impl.PushMatrix();
					Render.Impl.MultMatrix(entity.EntityTransform);
					RenderableSolid solid = entity.Body.GetHighDetailSolid();
					if(solid != null)
					{
						// When the renderer can carry the pick name in vertex W, each layer is one
						// batched primitive. Otherwise every point, line or triangle is drawn
						// separately so its pushed name applies.
						if(enableVertexZ)
						{
							int i;
							if((VertexSnapsMask & mSnaps) != 0)
							{
								Render.Impl.PushName((uint)PrimitiveType.Vertex);
								Render.Impl.BeginPrimitive(RenderConst.PrimitiveType.Points);
								if(solid.NumVertices > 0)
								{
									for(i = 0; i < solid.NumVertices; i++)
									{
										Render.Impl.PushName((uint)i);
										Render.Impl.Vertex3(solid.GetVertexPos((uint)i));
										Render.Impl.PopName();
									}
								}
								else
								{
									for(i = 0; i < solid.NumEdgeVertices; i++)
									{
										Render.Impl.PushName((uint)i);
										Render.Impl.Vertex3(solid.GetEdgeVertex(i));
										Render.Impl.PopName();
									}
								}
								Render.Impl.EndPrimitive();
								Render.Impl.PopName();
							}
							if((EdgeSnapsMask & mSnaps) != 0)
							{

								Render.Impl.PushName((uint)PrimitiveType.Edge);
								Render.Impl.BeginPrimitive(RenderConst.PrimitiveType.Lines);

								// Edges are numbered by vertex pair, with i covering edge vertices
								// 2i and 2i+1, matching ProcessSolidPickResult.
								for(i = 0; i < solid.NumEdgeVertices / 2; i++)
								{
									Render.Impl.PushName((uint)i);

									Render.Impl.Vertex3(solid.GetEdgeVertex(i * 2));
									Render.Impl.Vertex3(solid.GetEdgeVertex(i * 2 + 1));

									Render.Impl.PopName();
								}
								Render.Impl.EndPrimitive();
								Render.Impl.PopName();
							}
							if((FaceSnapsMask & mSnaps) != 0)
							{
								Render.Impl.PushName((uint)PrimitiveType.Face);
								Render.Impl.BeginPrimitive(RenderConst.PrimitiveType.Triangles);

								// Triangle i uses indices 3i to 3i+2, matching TriangleNormals[i]
								// in the face snap.
								for(i = 0; i < solid.NumIndices / 3; i++)
								{
									Render.Impl.PushName((uint)i);

									Render.Impl.Vertex3(solid.GetVertexPos(solid.GetIndex(i * 3)));
									Render.Impl.Vertex3(solid.GetVertexPos(solid.GetIndex(i * 3 + 1)));
									Render.Impl.Vertex3(solid.GetVertexPos(solid.GetIndex(i * 3 + 2)));

									Render.Impl.PopName();
								}
								Render.Impl.EndPrimitive();
								Render.Impl.PopName();
							}
							// With no snaps, the Element layer makes entities pickable, so a click
							// can still record which entity it hit.
							if(this.mSnaps == SnapsFlag.None)
							{
								Render.Impl.PushName((uint)PrimitiveType.Element);
								Render.Impl.BeginPrimitive(RenderConst.PrimitiveType.Triangles);
								for(i = 0; i < solid.NumIndices / 3; i++)
								{
									Render.Impl.PushName((uint)i);
									Render.Impl.Vertex3(solid.GetVertexPos(solid.GetIndex(i * 3)));
									Render.Impl.Vertex3(solid.GetVertexPos(solid.GetIndex(i * 3 + 1)));
									Render.Impl.Vertex3(solid.GetVertexPos(solid.GetIndex(i * 3 + 2)));
									Render.Impl.PopName();
								}
								Render.Impl.EndPrimitive();
								Render.Impl.PopName();
							}
						}
						else
						{
							int i;
							if((VertexSnapsMask & mSnaps) != 0)
							{
								Render.Impl.PushName((uint)PrimitiveType.Vertex);
								if(solid.NumVertices > 0)
								{
									for(i = 0; i < solid.NumVertices; i++)
									{
										Render.Impl.PushName((uint)i);
										Render.Impl.DrawPoint(solid.GetVertexPos((uint)i));
										Render.Impl.PopName();
									}
								}
								else
								{
									for(i = 0; i < solid.NumEdgeVertices; i++)
									{
										Render.Impl.PushName((uint)i);
										Render.Impl.DrawPoint(solid.GetEdgeVertex(i));
										Render.Impl.PopName();
									}
								}
								Render.Impl.PopName();
							}
							if((EdgeSnapsMask & mSnaps) != 0)
							{

								Render.Impl.PushName((uint)PrimitiveType.Edge);
								for(i = 0; i < solid.NumEdgeVertices / 2; i++)
								{
									Render.Impl.PushName((uint)i);

									Render.Impl.DrawLine3d(solid.GetEdgeVertex(i * 2), solid.GetEdgeVertex(i * 2 + 1));

									Render.Impl.PopName();
								}
								Render.Impl.PopName();
							}
							if((FaceSnapsMask & mSnaps) != 0)
							{

								Render.Impl.PushName((uint)PrimitiveType.Face);
								for(i = 0; i < solid.NumIndices / 3; i++)
								{
									Render.Impl.PushName((uint)i);
									Render.Impl.BeginPrimitive(RenderConst.PrimitiveType.Triangles);

									Render.Impl.Vertex3(solid.GetVertexPos(solid.GetIndex(i * 3)));
									Render.Impl.Vertex3(solid.GetVertexPos(solid.GetIndex(i * 3 + 1)));
									Render.Impl.Vertex3(solid.GetVertexPos(solid.GetIndex(i * 3 + 2)));

									Render.Impl.EndPrimitive();
									Render.Impl.PopName();
								}
								Render.Impl.PopName();
							}
							if(this.mSnaps == SnapsFlag.None)
							{
								Render.Impl.PushName((uint)PrimitiveType.Element);
								for(i = 0; i < solid.NumIndices / 3; i++)
								{
									Render.Impl.PushName((uint)i);
									Render.Impl.BeginPrimitive(RenderConst.PrimitiveType.Triangles);

									Render.Impl.Vertex3(solid.GetVertexPos(solid.GetIndex(i * 3)));
									Render.Impl.Vertex3(solid.GetVertexPos(solid.GetIndex(i * 3 + 1)));
									Render.Impl.Vertex3(solid.GetVertexPos(solid.GetIndex(i * 3 + 2)));

									Render.Impl.EndPrimitive();
									Render.Impl.PopName();
								}
								Render.Impl.PopName();
							}
						}
					}
					Render.Impl.PopMatrix();
					Render.Impl.PopName();
				}
				Render.Impl.PopMatrix();
				Render.Impl.PopName();
				/////GRID/////
				Render.Impl.PushName((uint)SnapGroupType.Grid);
				{
					Grid grid = model.Grid;
					for(int lineIndex = 0; lineIndex < grid.Lines.Count; lineIndex++)
					{
						Render.Impl.PushName((uint)lineIndex);
						// Each line's index in grid.Lines is its pick name, which
						// ProcessGridPickResult uses to look the line up again.
						grid.Lines[lineIndex].Draw(model.ModelTransform, grid.CurrentLevel, false);
						Render.Impl.PopName();
					}
					Render.Impl.PopName();
					Render.Impl.PopName();
				}
			}
			Render.Impl.DisablePickNameInDynamicPrimitiveVertexW();
		}

		/// <summary>
		/// Only whole triangles are drawn, each named by its first index 3i under the entity. The
		/// result handlers for COG and auto-measure modes read only down to the entity level.
		/// </summary>
		private void DrawPickBuffer_COG()
		{
			bool enableVertexZ = Render.Impl.EnablePickNameInDynamicPrimitiveVertexW();
			uint modelIndex = 0;
			foreach(StruWalkerModel model in mStruWalkerControl.StruWalkerDocument.Models)
			{
				Render.Impl.PushName(modelIndex++);
				Render.Impl.PushName((uint)SnapGroupType.Model);
				Render.Impl.PushMatrix();
				Render.Impl.MultMatrix(model.ModelTransform);
				foreach(Entity entity in model.GetVisibleEntities())
				{
					Render.Impl.PushName((uint)model.Entities.IndexOf(entity));
					Render.Impl.PushMatrix();
					Render.Impl.MultMatrix(entity.EntityTransform);
					RenderableSolid solid = entity.Body.GetHighDetailSolid();
					if(solid != null)
					{
						uint i = 0;
						if(enableVertexZ)
						{
							Render.Impl.BeginPrimitive(RenderConst.PrimitiveType.Triangles);

							for(i = 0; i < solid.NumIndices / 3; i++)
							{
								Render.Impl.PushName((uint)(i * 3));

								Render.Impl.Vertex3(solid.GetVertexPos(solid.GetIndex((int)i * 3)));
								Render.Impl.Vertex3(solid.GetVertexPos(solid.GetIndex((int)i * 3 + 1)));
								Render.Impl.Vertex3(solid.GetVertexPos(solid.GetIndex((int)i * 3 + 2)));

								Render.Impl.PopName();
							}
							Render.Impl.EndPrimitive();
						}
						else
						{
							for(i = 0; i < solid.NumIndices / 3; i++)
							{
								Render.Impl.PushName((uint)(i * 3));
								Render.Impl.BeginPrimitive(RenderConst.PrimitiveType.Triangles);

								Render.Impl.Vertex3(solid.GetVertexPos(solid.GetIndex((int)i * 3)));
								Render.Impl.Vertex3(solid.GetVertexPos(solid.GetIndex((int)i * 3 + 1)));
								Render.Impl.Vertex3(solid.GetVertexPos(solid.GetIndex((int)i * 3 + 2)));

								Render.Impl.EndPrimitive();
								Render.Impl.PopName();
							}
						}
					}
					Render.Impl.PopMatrix();
					Render.Impl.PopName();
				}
				Render.Impl.PopMatrix();
				Render.Impl.PopName();
				Render.Impl.PopName();
			}
			Render.Impl.DisablePickNameInDynamicPrimitiveVertexW();
		}

		/// <summary>
		/// In EmbeddedConsole mode the cached entity colours are left as they are.
		/// </summary>
		public void ResetDocumentTransparency()
		{
			if(mStruWalkerControl.Mode!= StruWalkerControl.StruWalkerMode.EmbeddedConsole)
			{
				mStruWalkerControl.RestoreAllCachedEntityColors();
			}
		}

		public override void OnToolDeactivate()
		{
			base.OnToolDeactivate();
			ResetDocumentTransparency();
		}

		/// <summary>
		/// Hover buffers exist only for these three modes; in Existing and face auto-measure modes
		/// the hover pick draws nothing.
		/// </summary>
		private void Custom_OnMouseOverPickDrawEvent()
		{
			switch(tooltype)
			{
				case MeasureToolSelectionType.PointToPoint:
					DrawPickBuffer_PointToPoint();
					break;
				case MeasureToolSelectionType.CentreOfGravity:
					DrawPickBuffer_COG();
					break;
				case MeasureToolSelectionType.AutoMeasure_Object:
					DrawPickBuffer_COG();
					break;
			}
		}

		/// <summary>
		/// Maps the hover hit to a snap icon and the screen position of the snapped point. It never
		/// changes mPickPosition or the pick pair.
		/// </summary>
		private void Custom_OnMouseOverPickResultEvent(PickResultEventArgs eventArgs)
		{
			PickResult result = eventArgs.PickResult;
			int modelIndex = result.GetMinDepthChild();
			onmouseoverimage = string.Empty;
			
			onmouseoverimageposition = Vector2.Zero;
			if(modelIndex != -1)
			{
				StruWalkerModel model = mStruWalkerControl.StruWalkerDocument.Models[modelIndex];
				result = result.Children[modelIndex];

				Ray pickRay = Render.Impl.Camera.GetWorldPickRay();
				
				Vector3 position;
				// In COG mode the levels read are model, then group, then entity; a found entity
				// always gets the COG icon at its centre of gravity.
				if(tooltype == MeasureToolSelectionType.CentreOfGravity)
				{
					int entityindex = result.GetMinDepthChild();
					if(entityindex != -1)
					{
						result = result.Children[entityindex];
						entityindex = result.GetMinDepthChild();
						Entity entity = model.Entities[entityindex];
						if(this.SetStartToCOG(entity,out position))
						{
							onmouseoverimage = "cog";
							onmouseoverimageposition = new Vector2(mStruWalkerControl.View3DControl.GetClientPosition(position));
						}
					}
				}
				else
				{
					int groupIndex = result.GetMinDepthChild();
					if(groupIndex != -1)
					{
						result = result.Children[groupIndex];
						
						SnapGroupType groupType = (SnapGroupType)groupIndex;
						if(groupType == SnapGroupType.Model)
						{
							switch(this.ProcessEntityPickResult(model, result, pickRay,out position))
							{
								case SnapsFlag.None:
									onmouseoverimage = string.Empty;
									break;	
								case SnapsFlag.End:
									onmouseoverimage = "end";
									break;
								case SnapsFlag.Centre:
									onmouseoverimage = "center";
									break;
								case SnapsFlag.Perpendicular:
									onmouseoverimage = "perpendicular";
									break;
								case SnapsFlag.Vertex:
									onmouseoverimage = "vertex";
									break;
								case SnapsFlag.Tangent:
									onmouseoverimage = "tangent";
									break;
								case SnapsFlag.Midpoint:
									onmouseoverimage = "midpoint";
									break;
								case SnapsFlag.Near:
									onmouseoverimage = "near";
									break;
							}
							// The position is set even for None, but with an empty icon name
							// nothing is drawn.
							onmouseoverimageposition = new Vector2(mStruWalkerControl.View3DControl.GetClientPosition(position));
						}
						else if(groupType == SnapGroupType.Grid)
						{
							int gridLineIndex = result.GetMinDepthChild();
							GridLine gridLine = model.Grid.Lines[gridLineIndex];
							Vector3 translation = Vector3.ZAxis * model.Grid.CurrentLevel;
							bool gridintersectfound=false;
							// A grid crossing, when found, takes precedence; PickEdge only runs
							// when none was found.
							if((mSnaps & SnapsFlag.GridIntersection) != 0)
							{
								gridintersectfound = PickGridIntersection(pickRay, model.Grid, gridLineIndex,out position);
								if(gridintersectfound)
								{
									onmouseoverimage = "gridintersection";
									onmouseoverimageposition = new Vector2(mStruWalkerControl.View3DControl.GetClientPosition(position));
								}
							}
							if(!gridintersectfound)
							{
								SnapsFlag result2= PickEdge(pickRay, gridLine.Start + translation, gridLine.End + translation, out position);
								switch(result2)
								{
									case SnapsFlag.GridIntersection:
										onmouseoverimage = "gridintersection";
										break;
									case SnapsFlag.End:
										onmouseoverimage = "end";
										break;
									case SnapsFlag.Centre:
										onmouseoverimage = "center";
										break;
									case SnapsFlag.Perpendicular:
										onmouseoverimage = "perpendicular";
										break;
									case SnapsFlag.Vertex:
										onmouseoverimage = "vertex";
										break;
									case SnapsFlag.Tangent:
										onmouseoverimage = "tangent";
										break;
									case SnapsFlag.None:
										onmouseoverimage = string.Empty;
										break;
									case SnapsFlag.Midpoint:
										onmouseoverimage = "midpoint";
										break;
									case SnapsFlag.Near:
										onmouseoverimage = "near";
										break;
								}
								onmouseoverimageposition = new Vector2(mStruWalkerControl.View3DControl.GetClientPosition(position));
							}
						}
					}
				}
			}

		}

		/// <summary>
		/// Click counterpart of the hover handler. It fills mPickPosition and mEntityID or, in
		/// Existing mode, selects a measurement.
		/// </summary>
		private void Custom_PickResultEvent(PickResultEventArgs eventArgs)
		{
			Ray pickRay = Render.Impl.Camera.GetWorldPickRay();
			PickResult result = eventArgs.PickResult;
			int modelIndex = result.GetMinDepthChild();
			if(modelIndex != -1)
			{
				StruWalkerModel model = mStruWalkerControl.StruWalkerDocument.Models[modelIndex];
				result = result.Children[modelIndex];
				if(tooltype == MeasureToolSelectionType.Existing)
				{
					int groupindex= result.GetMinDepthChild();
					// Reads two levels down: the group index, then the measurement inside it.
					// Every measurement is deselected before the new one is selected, so a pick
					// that hits no measurement clears the selection.
					int groupresult=result.Children[groupindex].GetMinDepthChild();
					DeselectAllMeasurements();
					if(groupresult != -1)
					{
						if(creatingnew == false)
						{
							model.MeasurementGroups[groupindex].SetMeasurementSelectedState(true, groupresult);
							model.MeasurementGroups[groupindex].IsolateMeasurement(groupresult,mStruWalkerControl.StruWalkerDocument);
							this.OnMeasureChanged(new MeasureChangedEventArgs(model.MeasurementGroups[groupindex].Measurements[groupresult]));
						}
						else
						{
							// While creating, the group level is always 0 and the measurement
							// index addresses activemeasurements.
							activemeasurements[groupresult].IsolateMeasurement(mStruWalkerControl.StruWalkerDocument, true);
							activemeasurements[groupresult].Visible = true;
							activemeasurements[groupresult].Selected = true;
							this.OnMeasureChanged(new MeasureChangedEventArgs(activemeasurements[groupresult]));
						}
					}
				}
				else
				{
					int groupIndex = result.GetMinDepthChild();
					if(groupIndex != -1)
					{
						result = result.Children[groupIndex];
						SnapGroupType groupType = (SnapGroupType)groupIndex;
						if(groupType == SnapGroupType.Model)
						{
							this.ProcessEntityPickResult(model, result, pickRay);
						}
						else if(groupType == SnapGroupType.Grid)
						{
							this.ProcessGridPickResult(model, result, pickRay);
						}
					}
					selectedmodelindex = modelIndex;
					selectedentity = result.GetMinDepthChild();

				}
			}
		}

		/// <summary>
		/// Hides and deselects every stored measurement in every model.
		/// </summary>
		void HideAllMeasurements()
		{
			foreach(StruWalkerModel model in mStruWalkerControl.StruWalkerDocument.Models)
			{
				foreach(Measurement_Group mg in model.MeasurementGroups)
				{
					mg.SetMeasurementVisibleState(false);
					mg.SetMeasurementSelectedState(false);
				}
			}
		}

		/// <summary>
		/// Clears the selection on stored and unsaved measurements alike.
		/// </summary>
		void DeselectAllMeasurements()
		{
			foreach(StruWalkerModel model in mStruWalkerControl.StruWalkerDocument.Models)
			{
				foreach(Measurement_Group mg in model.MeasurementGroups)
				{
					mg.SetMeasurementSelectedState(false);
				}
			}
			for(int mindex = 0; mindex < activemeasurements.Count; mindex++)
			{
				activemeasurements[mindex].Selected = false;
			}
		}

		/// <summary>
		/// The next entity click takes that entity's centre of gravity as a pick point, after which
		/// SetStartToCOG returns the tool to PointToPoint.
		/// </summary>
		public void MeasureToCenterOfGravity(bool assembly)
		{
			useassembly = assembly;
			tooltype = MeasureToolSelectionType.CentreOfGravity;
			if(currentmeasurement != null)
			{
				OnMeasureChanged(new MeasureChangedEventArgs(this.currentmeasurement));
			}
		}

		private void SetStartToCOG(Entity entity)
		{
			Vector3 position = new Vector3();
			if(useassembly == true)
			{
				if(entity.ParentAssembly != null)
				{
					entity.ParentAssembly.GetAttribute<Vector3>("Centre Of Gravity", ref position);
				}
				else
				{
					entity.GetAttribute<Vector3>("Centre Of Gravity", ref position);
				}
			}
			else
			{
				entity.GetAttribute<Vector3>("Centre Of Gravity", ref position);
			}
			// Fills the pick pair the same way clicks do: an empty or complete pair starts a new
			// pair, and a lone start gets the end.
			if(this.mStartPosition == null || this.mEndPosition != null)
			{
				this.mStartPosition = position;
				this.mEndPosition = null;
			}
			else
			{
				this.mEndPosition = position;
			}
			this.mPickPosition = position;
			// A single COG pick switches back to point-to-point picking.
			this.SetPointToPoint();
			if(COGSelectedEvent != null)
			{
				COGSelectedEvent(this.COGSelectedEvent, new EventArgs());
			}
			OnMeasureChanged(new MeasureChangedEventArgs(this.currentmeasurement));
		}

		/// <summary>
		/// Hover version: it reads the same attribute without changing any state, and always
		/// returns true.
		/// </summary>
		private bool SetStartToCOG(Entity entity,out Vector3 rtnpos)
		{
			Vector3 position = new Vector3();
			if(useassembly == true)
			{
				if(entity.ParentAssembly != null)
				{
					entity.ParentAssembly.GetAttribute<Vector3>("Centre Of Gravity", ref position);
				}
				else
				{
					entity.GetAttribute<Vector3>("Centre Of Gravity", ref position);
				}
			}
			else
			{
				entity.GetAttribute<Vector3>("Centre Of Gravity", ref position);
			}
			rtnpos = position;
			return true;
		}

		public void SetPointToPoint()
		{
			if(tooltype == MeasureToolSelectionType.CentreOfGravity)
			{
				tooltype = MeasureToolSelectionType.PointToPoint;
				OnMeasureChanged(new MeasureChangedEventArgs(this.currentmeasurement));
			}
		}
		#endregion
		/// <summary>
		/// In auto-measure modes the session's group is saved and the session ends; otherwise
		/// activemeasurements are wrapped in a new group. An empty source returns early and leaves
		/// creatingnew set. The same group object is added to every model.
		/// </summary>
		public void SaveGroup(string name)
		{
			Measurement_Group newmeasuregroup;
			if(tooltype == MeasureToolSelectionType.AutoMeasure_Face || tooltype == MeasureToolSelectionType.AutoMeasure_Object)
			{
				if(automeasure.Measurements.MeasurementCount == 0)
				{
					return;
				}
				newmeasuregroup = automeasure.Measurements;
				automeasure = null;
			}
			else
			{
				if(activemeasurements.Count == 0)
				{
					return;
				}
				newmeasuregroup = new Measurement_Group(activemeasurements);
			}
			newmeasuregroup.GroupName = name;
			foreach(StruWalkerModel model in mStruWalkerControl.StruWalkerDocument.Models)
			{
				model.MeasurementGroups.Add(newmeasuregroup);
			}
			if(MeasureGroupsChanged != null)
			{
				MeasureGroupsChanged(this);
			}
			creatingnew = false;
		}

		/// <summary>
		/// Stored groups in the models are not touched.
		/// </summary>
		public void ClearMeasurements()
		{
			measurementstate = 0;
			currentmeasurement = null;
			activemeasurements.Clear();
		}

		/// <summary>
		/// Leaves creation mode and hides everything. Then, in each model, it selects and isolates
		/// the group whose IDAsString matches, restores the camera of its first measurement and
		/// fits the view to the group's box. SingleOrDefault throws if one model holds two groups
		/// with that ID. Since SaveGroup adds one group to every model, the camera steps can run
		/// once per model.
		/// </summary>
		public void MeasureSelectRequest(string groupindex)
		{
			creatingnew = false;
			HideAllMeasurements();
			ClearMeasurements();
			foreach(var model in mStruWalkerControl.StruWalkerDocument.Models)
			{
				Measurement_Group selectgroup = model.MeasurementGroups.Where(group => group.IDAsString == groupindex).SingleOrDefault();
				if(selectgroup != null)
				{
					selectgroup.SetMeasurementSelectedState(true);
					selectgroup.IsolateMeasurement(mStruWalkerControl.StruWalkerDocument);
					mStruWalkerControl.Invalidate(true);
					Render.Impl.Camera.CameraSetup = selectgroup.Measurements[0].CameraSettings;
					Box fitbox = selectgroup.GetBoundingBox;
					Render.Impl.Camera.FitBox(fitbox, true);
				}
			}
		}

		/// <summary>
		/// Works like the group version, but notifies listeners, restores the camera and fits the
		/// view for the one measurement at measureindex.
		/// </summary>
		public void MeasureSelectRequest(string groupindex, int measureindex)
		{
			creatingnew = false;
			HideAllMeasurements();
			ClearMeasurements();
			foreach(var model in mStruWalkerControl.StruWalkerDocument.Models)
			{
				Measurement_Group selectgroup = model.MeasurementGroups.Where(group => group.IDAsString == groupindex).SingleOrDefault();
				if(selectgroup != null)
				{
					selectgroup.SetMeasurementSelectedState(true);
					selectgroup.IsolateMeasurement(mStruWalkerControl.StruWalkerDocument);
					mStruWalkerControl.Invalidate(true);
					OnMeasureChanged(new MeasureChangedEventArgs(selectgroup.Measurements[measureindex]));
					Render.Impl.Camera.CameraSetup = selectgroup.Measurements[measureindex].CameraSettings;

					Box fitbox = selectgroup.Measurements[measureindex].GetBoundingBox;
					Render.Impl.Camera.FitBox(fitbox, true);
				}
			}
		}

		/// <summary>
		/// Starts a new creation session with no unsaved measurements and every stored one hidden.
		/// </summary>
		public void CreateNew()
		{
			creatingnew = true;
			ClearMeasurements();
			HideAllMeasurements();
			ResetDocumentTransparency();
		}

		/// <summary>
		/// Outside creation, it deletes selected stored measurements after confirmation. Inside
		/// creation, it cancels the measurement in progress or deletes selected unsaved ones.
		/// </summary>
		public void DeleteSelected()
		{
			if(!this.creatingnew)
			{
				int selected = 0;
				foreach(StruWalkerModel model in mStruWalkerControl.StruWalkerDocument.Models)
				{
					foreach(Measurement_Group group in model.MeasurementGroups)
					{
						selected += group.Measurements.Where(s => s.Selected).Count();
					}
				}
				if(selected > 0)
				{
					if(MessageBox.Show("Are you sure you wish to delete the selected measurements?", "Delete?", MessageBoxButtons.YesNo) == DialogResult.Yes)
					{
						foreach(StruWalkerModel model in mStruWalkerControl.StruWalkerDocument.Models)
						{
							// Both loops run backwards, so RemoveAt does not shift indices still
							// to be visited, and a group left empty is removed from the model. For
							// a group that SaveGroup shared across models, the first model's pass
							// removes its measurements and later passes only remove the now-empty
							// group.
							for(int j = model.MeasurementGroups.Count - 1; j > -1; j--)
							{
								Measurement_Group group = model.MeasurementGroups[j];
								for(int i = group.MeasurementCount - 1; i > -1; i--)
								{
									if(group.Measurements[i].Selected)
									{
										group.Measurements.RemoveAt(i);
									}
								}
								if(group.MeasurementCount == 0)
								{
									model.MeasurementGroups.RemoveAt(j);
								}
							}
						}
						if(MeasureGroupsChanged != null)
						{
							MeasureGroupsChanged(this);
						}
					}
				}
			}
			else
			{
				// A measurement in progress takes precedence: only it is offered for cancelling,
				// even if unsaved measurements are selected.
				if(measurementstate != 0)
				{
					if(MessageBox.Show("Cancel the current measurement?", "Delete", MessageBoxButtons.YesNo) == DialogResult.Yes)
					{
						measurementstate = 0;
						currentmeasurement = null;
					}
				}
				else if(activemeasurements.Where(m => m.Selected).Count() > 0)
				{
					if(MessageBox.Show("Are you sure you want to delete the selected measurement(s)?", "Delete?", MessageBoxButtons.YesNo) == DialogResult.Yes)
					{
						for(int i = activemeasurements.Count - 1; i > -1; i--)
						{
							if(activemeasurements[i].Selected)
							{
								activemeasurements.RemoveAt(i);
							}
						}
					}
				}
			}
			// Entity colours are restored whatever was deleted or cancelled.
			ResetDocumentTransparency();
		}
		#endregion
	}
}
