/*
 * Provides an interactive box for sectioning the model: the box can be edited either through
 * grid-style properties or by dragging six coloured arrows drawn on its faces. Size and position
 * are held in mSectionBox, and the properties express the centre as an offset from the document's
 * bounding box centre. Every change goes through RebuildBox, which also writes the box back to the
 * document's SectioningBox. A drag works in three steps. A press picks an arrow through
 * CustomPick. Each mouse move measures the distance dragged, resizes the box along that arrow's
 * axis and picks again. Releasing the button ends the drag.
 */
using TALLENEX.Shared.Graphics3D;
using System;
using System.Drawing;
using System.Windows.Forms;
using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.StruCad;
using TALLENEX.Shared.Utility;
using System.ComponentModel;

namespace TALLENEX.Applications.StruWalker.Controls
{
	public class SectioningTool : UserTool, IUnitsProvider
	{
		public SectioningTool(StruWalkerControl control) : base(control.View3DControl)
		{
			mStruWalkerControl = control;
			// An undefined sectioning box falls back to the whole model's bounding box, so the
			// tool always starts with a usable box.
			if (!mStruWalkerControl.StruWalkerDocument.SectioningBox.IsDefined)
			{
				mSectionBox = mStruWalkerControl.StruWalkerDocument.BoundingBox;
			}
			else
			{
				mSectionBox = mStruWalkerControl.StruWalkerDocument.SectioningBox;
			}
			var parent = mStruWalkerControl.ParentForm as TALLENEX.Shared.Controls.Forms.BaseRibbonForm;
			if (parent != null)
			{
				parent.SetStatusBarText(StruCadSystemStrings.PickModelToSectionCaption);
			}
		}

		[Browsable(false)]
		public StruWalkerControl StruWalkerControl
		{
			get { return mStruWalkerControl; }
		}

		[LocalizedDisplayName("XValueCaption")]
		[LocalizedCategory("BoundingBoxCentrePointCoordinateTranslationCaption")]
		[LocalizedDescription("BoundingBoxCentrePointXCoordinateTranslationDescriptionCaption")]
		public Length TranslateCentreX
		{
			// This is relative to the model centre, not absolute: 0 means the section box is
			// centred on the model in X.
			get { return mSectionBox.Centre.X - mStruWalkerControl.StruWalkerDocument.BoundingBox.Centre.X; }
			// Each setter rebuilds from the current values of the other five properties, so only
			// the one being set changes.
			set { RebuildBox(Length.Millimeters, Width.Millimeters, Height.Millimeters, value.Millimeters, TranslateCentreY.Millimeters, TranslateCentreZ.Millimeters); }
		}

		[LocalizedDisplayName("YValueCaption")]
		[LocalizedCategory("BoundingBoxCentrePointCoordinateTranslationCaption")]
		[LocalizedDescription("BoundingBoxCentrePointYCoordinateTranslationDescriptionCaption")]
		public Length TranslateCentreY
		{
			get { return mSectionBox.Centre.Y - mStruWalkerControl.StruWalkerDocument.BoundingBox.Centre.Y; }
			set { RebuildBox(Length.Millimeters, Width.Millimeters, Height.Millimeters, TranslateCentreX.Millimeters, value.Millimeters, TranslateCentreZ.Millimeters); }
		}

		[LocalizedDisplayName("ZValueCaption")]
		[LocalizedCategory("BoundingBoxCentrePointCoordinateTranslationCaption")]
		[LocalizedDescription("BoundingBoxCentrePointZCoordinateTranslationDescriptionCaption")]
		public Length TranslateCentreZ
		{
			get { return mSectionBox.Centre.Z - mStruWalkerControl.StruWalkerDocument.BoundingBox.Centre.Z; }
			set { RebuildBox(Length.Millimeters, Width.Millimeters, Height.Millimeters, TranslateCentreX.Millimeters, TranslateCentreY.Millimeters, value.Millimeters); }
		}

		[LocalizedDisplayName("BoxLengthCaption")]
		[LocalizedCategory("BoxLengthCategoryCaption")]
		[LocalizedDescription("LengthCaption")]
		public Length Length
		{
			// Math.Abs keeps the size positive whichever corner is stored as the maximum.
			get { return Math.Abs(mSectionBox.MaxPoint.X - mSectionBox.MinPoint.X); }
			set { RebuildBox(value.Millimeters, Width.Millimeters, Height.Millimeters, TranslateCentreX.Millimeters, TranslateCentreY.Millimeters, TranslateCentreZ.Millimeters); }
		}

		[LocalizedDisplayName("BoxWidthCaption")]
		[LocalizedCategory("BoxWidthCategoryCaption")]
		[LocalizedDescription("WidthCaption")]
		public Length Width
		{
			get { return Math.Abs(mSectionBox.MaxPoint.Y - mSectionBox.MinPoint.Y); }
			set { RebuildBox(Length.Millimeters, value.Millimeters, Height.Millimeters, TranslateCentreX.Millimeters, TranslateCentreY.Millimeters, TranslateCentreZ.Millimeters); }
		}

		[LocalizedDisplayName("BoxHeightCaption")]
		[LocalizedCategory("BoxHeightCategoryCaption")]
		[LocalizedDescription("HeightCaption")]
		public Length Height
		{
			get { return Math.Abs(mSectionBox.MaxPoint.Z - mSectionBox.MinPoint.Z); }
			set { RebuildBox(Length.Millimeters, Width.Millimeters, value.Millimeters, TranslateCentreX.Millimeters, TranslateCentreY.Millimeters, TranslateCentreZ.Millimeters); }
		}

		[Browsable(false)]
		public Box SectionBox 
		{ 
			get { return mSectionBox; }
			set { mSectionBox = value; }
		}

		/// <summary>
		/// Builds an axis-aligned box of the given size about the origin, then moves it to bounding
		/// box centre plus offset. For example, length 4 with centreX 1 and a model centre at x=10
		/// gives x from 9 to 13. The values are in millimetres, as model space is.
		/// </summary>
		private void RebuildBox(double length, double width, double height, double centreX, double centreY, double centreZ)
		{
			var hx = length / 2;
			var hy = width / 2;
			var hz = height / 2;

			// These are half extents: "min" holds the positive corner and "max" the negative one,
			// and the Box constructor below receives them in that swapped order.
			var min = new Vector3(hx, hy, hz);
			var max = new Vector3(-hx, -hy, -hz);

			// The translation adds the offset to the model centre, which is the inverse of what
			// the TranslateCentre getters do. Reading them back therefore returns centreX, centreY
			// and centreZ.
			var offset = Matrix4.TranslationMatrix(new Vector3(mStruWalkerControl.StruWalkerDocument.BoundingBox.Centre.X + centreX, mStruWalkerControl.StruWalkerDocument.BoundingBox.Centre.Y + centreY, mStruWalkerControl.StruWalkerDocument.BoundingBox.Centre.Z + centreZ));

			Box newBox = new Box(max, min);

			mSectionBox = newBox.GetTransformedBox(offset);

			mStruWalkerControl.View3DControl.Invalidate();
			// Writing back to the document lets a new tool instance reopen with this box instead
			// of the model bounds.
			mStruWalkerControl.StruWalkerDocument.SectioningBox = mSectionBox;
		}

		public override void OnToolActivate()
		{
			base.OnToolActivate();
			var parent = mStruWalkerControl.ParentForm as TALLENEX.Shared.Controls.Forms.BaseRibbonForm;
			if (parent != null)
			{
				parent.SetStatusBarText(StruCadSystemStrings.PickModelToSectionCaption);
			}
		}

		public override bool OnMouseDown(MouseEventArgs e)
		{
			Point positionToPick = e.Location;
			// Window Y grows downward, so it is flipped to count from the bottom of the client
			// area before picking.
			positionToPick.Y = mControl.ClientRectangle.Height - positionToPick.Y;
			// The pick uses a 12 by 12 pixel region around the cursor, so near misses still hit an
			// arrow.
			mStruWalkerControl.View3DControl.CustomPick(new Vector2(positionToPick.X, positionToPick.Y), new Vector2(12, 12), Custom_PickDrawEvent, Custom_PickResultEvent);
			mMouseDown = true;

			// Returns false even when an arrow was hit, so the press is not reported as used.
			return false;
		}

		public override void OnMouseUp(MouseEventArgs e)
		{
			mMouseDown = false;
		}

		public override void OnMouseMove(MouseEventArgs e)
		{
			// Repeated events at the same position are ignored, so a redundant pick is not run.
			if (e.Location != mLastMousePosition)
			{
				MouseMove(e);
				mLastMousePosition = e.Location;
			}
		}

		private void MouseMove(MouseEventArgs e)
		{
			if (mControl.InvokeRequired)
			{
				// Re-enters on the control's thread, because the drawing and picking below must
				// run there.
				mControl.Invoke(new MouseMoveDelegate(MouseMove), new object[] { e });
				return;
			}
			else
			{
				// Default is the only mode, so in practice this check always passes.
				if ((int)mToolMode == (int)SectioningToolMode.Default)
				{
					if (mMouseDown && mSelectedArrow != ArrowSelection.None)
					{
						bool negative = false;
						Vector3 directionToMove;
						// Each arrow maps to an axis plus a sign. The sign is applied to the
						// offset after mPickPosition has been updated with the unsigned move.
						switch (mSelectedArrow)
						{
							case ArrowSelection.TranslateX:
								directionToMove = Vector3.XAxis;
								break;
							case ArrowSelection.TranslateNegX:
								directionToMove = Vector3.XAxis;
								negative = true;
								break;
							case ArrowSelection.TranslateY:
								directionToMove = Vector3.YAxis;
								break;
							case ArrowSelection.TranslateNegY:
								directionToMove = Vector3.YAxis;
								negative = true;
								break;
							case ArrowSelection.TranslateZ:
								directionToMove = Vector3.ZAxis;
								break;
							case ArrowSelection.TranslateNegZ:
								directionToMove = Vector3.ZAxis;
								negative = true;
								break;
							default:
								// Reaching this would mean a new ArrowSelection value has no axis
								// here.
								throw new NotImplementedException();
						}

						Point positionToPick = e.Location;
						positionToPick.Y = mControl.ClientRectangle.Height - positionToPick.Y;
						if (mSelectedArrow != ArrowSelection.None)
						{
							var offset = GetDistanceMoved(positionToPick, directionToMove, mPickPosition);
							// The point dragged moves with the face, for when the cursor has left the arrow.
							mPickPosition += offset;
							if (negative)
							{
								offset = -offset;
							}

							OnBoundingBoxResized(offset, negative);

							// Picks again at the new cursor position, which refreshes
							// mPickPosition while the cursor is on the arrow. The next move is then
							// measured from here, not from where the drag began.
							mStruWalkerControl.View3DControl.CustomPick(new Vector2(positionToPick.X, positionToPick.Y), new Vector2(12, 12), Custom_PickDrawEvent, Custom_PickResultEvent);
						}
					}
				}
			}
		}

		private void OnBoundingBoxResized(Vector3 offset, bool negative)
		{
			mControl.Refresh();
			// The box is rebuilt only when someone subscribes to BoundingBoxResized, so a drag
			// without subscribers does not resize the box.
			if (BoundingBoxResized != null)
			{
				// The axis is chosen by which offset components are zero. A single-axis move has
				// exactly one non-zero component. An all-zero offset falls into the X branch and
				// changes nothing.
				if (offset.Y == 0 && offset.Z == 0)
				{
					// Length grows by offset.X while the centre moves by half of it, so the
					// opposite face stays put. Example: a +X drag of 10 adds 10 to the length and
					// 5 to the centre, so only the max face moves, by 10. For the -X arrow, a move
					// of -10 is negated to 10, the length grows by 10 and the centre moves -5, so
					// only the min face moves, by 10.
					RebuildBox(Length.Millimeters + offset.X, Width.Millimeters, Height.Millimeters, negative ? TranslateCentreX.Millimeters - offset.X / 2 : TranslateCentreX.Millimeters + offset.X / 2,
						TranslateCentreY.Millimeters, TranslateCentreZ.Millimeters);
				}
				else if (offset.X == 0 && offset.Z == 0)
				{
					RebuildBox(Length.Millimeters, Width.Millimeters + offset.Y, Height.Millimeters, TranslateCentreX.Millimeters,
						negative ? TranslateCentreY.Millimeters - offset.Y / 2 : TranslateCentreY.Millimeters + offset.Y / 2, TranslateCentreZ.Millimeters);
				}
				else
				{
					RebuildBox(Length.Millimeters, Width.Millimeters, Height.Millimeters + offset.Z, TranslateCentreX.Millimeters, TranslateCentreY.Millimeters,
						negative ? TranslateCentreZ.Millimeters - offset.Z / 2 : TranslateCentreZ.Millimeters + offset.Z / 2);
				}

				// Fires after the rebuild, so handlers read the new box.
				BoundingBoxResized(this, new EventArgs());
			}
		}

		public event EventHandler BoundingBoxResized;

		public override void DrawAfter(View3DControl view3DControl)
		{
			// The arrows are drawn only in Default mode. The box itself is always drawn.
			if ((int)mToolMode == (int)SectioningToolMode.Default)
			{
				DrawArrows();
			}

			Render.Impl.DrawBoxOutline(mSectionBox, Color.Black);
			Render.Impl.SetBlendMode(RenderConst.BlendMode.Translucency);
			// Alpha 32 of 255 gives a faint shaded volume under translucency blending. Render
			// states are reset afterwards so later drawing is not left translucent.
			Render.Impl.DrawBoxSolid(mSectionBox, Color.FromArgb(32, Color.Black));
			Render.Impl.ResetRenderStates();
		}

		private void DrawArrows()
		{
			const int drawArrowsPickId = 1;

			var existingSectionBox = mSectionBox;

			Render.Impl.SetLightingEnabled(true);
			// Arrow dimensions scale with the box diagonal. Example: a diagonal of 5000 gives size
			// 50, arrow length 500, width 100 and offset 200.
			var size = existingSectionBox.Size.Length() / 100;
			var arrowLength = size * 10;
			var arrowWidth = size * 2;
			var arrowOffset = size * 4;

			var boundingBoxCentre = existingSectionBox.Centre;
			var boundingBoxSize = existingSectionBox.Size;

			#region x arrows

			// The pick names 1 to 6 must equal the ArrowSelection values (TranslateX is 1 through
			// TranslateNegZ is 6), because the pick result is cast straight to that enum.
			Render.Impl.PushName(drawArrowsPickId);
			// Each arrow is anchored at the centre of its face, half the box size from the centre
			// along its axis.
			var offset = boundingBoxCentre + Vector3.XAxis * boundingBoxSize.X / 2;
			Render.Impl.Draw3DArrow(offset, Vector3.XAxis, arrowLength, size, arrowWidth, arrowOffset, Color.Red);
			Render.Impl.PopName();

			Render.Impl.PushName(4);
			offset = boundingBoxCentre - Vector3.XAxis * boundingBoxSize.X / 2;
			Render.Impl.Draw3DArrow(offset, -Vector3.XAxis, arrowLength, size, arrowWidth, arrowOffset, Color.Red);
			Render.Impl.PopName();

			#endregion

			#region y arrows

			Render.Impl.PushName(2);
			offset = boundingBoxCentre + Vector3.YAxis * boundingBoxSize.Y / 2;
			Render.Impl.Draw3DArrow(offset, Vector3.YAxis, arrowLength, size, arrowWidth, arrowOffset, Color.Green);
			Render.Impl.PopName();

			Render.Impl.PushName(5);
			offset = boundingBoxCentre - Vector3.YAxis * boundingBoxSize.Y / 2;
			Render.Impl.Draw3DArrow(offset, -Vector3.YAxis, arrowLength, size, arrowWidth, arrowOffset, Color.Green);
			Render.Impl.PopName();

			#endregion

			#region z arrows

			Render.Impl.PushName(3);
			offset = boundingBoxCentre + Vector3.ZAxis * boundingBoxSize.Z / 2;
			Render.Impl.Draw3DArrow(offset, Vector3.ZAxis, arrowLength, size, arrowWidth, arrowOffset, Color.Blue);
			Render.Impl.PopName();

			Render.Impl.PushName(6);
			offset = boundingBoxCentre - Vector3.ZAxis * boundingBoxSize.Z / 2;
			Render.Impl.Draw3DArrow(offset, -Vector3.ZAxis, arrowLength, size, arrowWidth, arrowOffset, Color.Blue);
			Render.Impl.PopName();

			#endregion

			Render.Impl.SetLightingEnabled(false);
		}

		enum ArrowSelection
		{
			/// <summary>
			/// The order of these values is fixed by the pick names pushed in DrawArrows;
			/// reordering them would map hits to the wrong face.
			/// </summary>
			None,
			TranslateX,
			TranslateY,
			TranslateZ,
			TranslateNegX,
			TranslateNegY,
			TranslateNegZ
		}

		public override bool AllowViewChange()
		{
			return true;
		}

		public enum SectioningToolMode
		{
			Default
		}

		public void SetToolMoveMode(SectioningToolMode moveMode)
		{
			mToolMode = moveMode;
			// Clearing the pick position stops a stale point from the previous mode being used as
			// a drag start.
			mPickPosition = Vector3.Zero;
			var parent = mStruWalkerControl.ParentForm as TALLENEX.Shared.Controls.Forms.BaseRibbonForm;
			if (parent != null)
			{
				parent.SetStatusBarText(StruCadSystemStrings.PickModelToMoveCaption);
			}
			mControl.Invalidate();
		}

		#region picking

		private void Custom_PickDrawEvent()
		{
			if ((int)mToolMode == (int)SectioningToolMode.Default)
			{
				// The arrow names are nested under DrawArrowsPickID, so the result handler can
				// find the arrow hits as children of that one entry.
				Render.Impl.PushName(DrawArrowsPickID);
				DrawArrows();
				Render.Impl.PopName();
			}
		}

		private void Custom_PickResultEvent(PickResultEventArgs eventArgs)
		{
			PickResult pickResult = eventArgs.PickResult;
			if (!mMouseDown)
			{
				mSelectedArrow = ArrowSelection.None;
				// With no arrow hit on a press, the selection stays None and the pick position
				// falls back to depth 0.
				mPickPosition = Render.Impl.Camera.GetWorldPickPosition(0);
			}
			PickResult r, arrow;
			if ((int)mToolMode == (int)SectioningToolMode.Default && pickResult.Children.TryGetValue(DrawArrowsPickID, out r))
			{
				// On the press the nearest arrow hit is taken as the selection; while the cursor is on
				// that arrow, its depth gives the world point the drag is measured from.
				if (!mMouseDown)
					mSelectedArrow = (ArrowSelection)r.GetMinDepthChild();
				// During a drag this refreshes the position only while the cursor is still over
				// the selected arrow; otherwise the value moved along in MouseMove is kept.
				if (r.Children.TryGetValue((int)mSelectedArrow, out arrow))
					mPickPosition = Render.Impl.Camera.GetWorldPickPosition(arrow.MinDepth);
			}
		}

		#endregion

		#region Variables

		const int DrawArrowsPickID = 1;
		const int DrawVerticesPickID = 2;

		StruWalkerControl mStruWalkerControl;

		/// <summary>
		/// This is the working box. It is only copied to the document when RebuildBox runs.
		/// </summary>
		Box mSectionBox;

		ArrowSelection mSelectedArrow;

		delegate void MouseMoveDelegate(MouseEventArgs e);

		bool mMouseDown = false;
		
		Vector3 mPickPosition;

		Matrix4 mOriginalTransform;
		private SectioningToolMode mToolMode;

		private Point mLastMousePosition;

		[Browsable(false)]
		public UnitsOfMeasurement Units { get; set; }

		[Browsable(false)]
		public UnitsOfMass UnitsOfMass { get; set; }

		[Browsable(false)]
		public UnitsOfArea UnitsOfArea { get; set; }

		[Browsable(false)]
		public UnitsOfVolume UnitsOfVolume { get; set; }

		[Browsable(false)]
		public UnitsOfNthPower UnitsOfNthPower
		{
			get
			{
				throw new NotImplementedException();
			}
		}

		[Browsable(false)]
		public int ImperialPrecision { get; set; }

		[Browsable(false)]
		public InchDisplayStyle InchesDisplayStyle { get; set; }

		#endregion
	}
}
