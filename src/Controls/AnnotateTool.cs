/*
 * Lets the user place annotations in the 3D view and open existing ones for editing. A first click
 * flips the mouse Y and issues a one-pixel pick. The pick callback starts an annotation anchored
 * at the point where an entity was hit. Mouse moves then drag its end point, a second click hands
 * it to the walker control, and Escape or CancelAction discards it. Hovering over an existing
 * annotation's text shows an IBeam cursor, and the next click edits that annotation.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Utility;
using TALLENEX.Shared.Graphics3D;
using TALLENEX.Shared.Controls;

namespace TALLENEX.Applications.StruWalker.Controls
{
	public class AnnotateTool : UserTool
	{
		Annotation mActiveAnnotation;
		Annotation mSelectedAnnotation;
		StruWalkerControl mStruWalkerControl;

		public AnnotateTool(StruWalkerControl control)
			: base(control.View3DControl)
		{
			mStruWalkerControl = control;
			LoadCursor("Cursors.Annotation.cur");
		}
		public override bool OnMouseDown(MouseEventArgs e)
		{
			// A hovered annotation takes priority over starting a new one; OnMouseMove only sets
			// it while no annotation is in progress.
			if (mSelectedAnnotation != null)
			{
				// open dialog to change annotation
				mStruWalkerControl.EditAnnotation(mSelectedAnnotation);
			}
			else if (mActiveAnnotation == null)
			{
				// start a new annotation
				Point screenPos = e.Location;
				// The pick works in bottom-up coordinates: on a 600-pixel-high client area, a
				// click at Y 100 is picked at Y 500. The annotation is created later in
				// Custom_PickResultEvent, so a click that hits no entity leaves the tool idle.
				screenPos.Y = mControl.ClientRectangle.Height - screenPos.Y;
				mControl.CustomPick(new Vector2(screenPos.X, screenPos.Y), new Vector2(1, 1), Custom_PickResultEvent);
			}
			else
			{
				// Add the annotation to the list
				mStruWalkerControl.AddAnnotation(mActiveAnnotation);
				// Cleared so that the next click starts a fresh annotation instead of adding this
				// one again.
				mActiveAnnotation = null;
			}
			mControl.Invalidate();
			return true;
		}
		public override void OnMouseMove(MouseEventArgs e)
		{
			bool bSelectCursor = false;
			// Reset on every move so that a click edits only the annotation that is under the
			// mouse right now.
			mSelectedAnnotation = null;

			// annotation in progress?
			if (mActiveAnnotation != null)
			{
				// get end point
				Point screenPos = e.Location;
				Rectangle controlRect = mControl.ClientRectangle;

				// Same Y flip as in OnMouseDown, because GetLabelPosition builds a camera ray from
				// this position.
				screenPos.Y = controlRect.Height - screenPos.Y;
				mActiveAnnotation.EndPosition = GetLabelPosition(screenPos);
				mControl.Invalidate();
			}
			else
			{
				foreach(Annotation annot in mStruWalkerControl.StruWalkerDocument.Annotations)
				{
					// The hit test uses the unflipped mouse location, and the first annotation
					// whose text rectangle contains it wins.
					if (annot.GetTextRectangle(mStruWalkerControl.View3DControl).Contains(e.Location))
					{
						mSelectedAnnotation = annot;
						bSelectCursor = true;
						break;
					}
				}
			}

			// indicate the fact that an annotation can be editted by showing
			//  IBeam cursor when mouse is over annotation text
			if (bSelectCursor)
				mControl.Cursor = Cursors.IBeam;
			else
				mControl.Cursor = mCursor;
		}
		public override void OnMouseUp(MouseEventArgs e)
		{
			// just in case a derived tool has base.PickHandled 
			// set to true at the mousedown event
			PickHandled = true;
		}
		public override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			// check for cancel
			if (e.KeyCode == Keys.Escape && (mActiveAnnotation != null))
			{
				// The annotation is dropped without being added to the document, and e.Handled
				// stops further handling of the key.
				mActiveAnnotation = null;
				e.Handled = true;
			}
		}

		/// <summary>
		/// Places the label end on the mouse's camera ray near the start point. It takes the ray
		/// point closest to StartPosition, then moves it against the ray direction by that distance
		/// times sin(pi/10), about 0.309. If the closest point is 10 units from the start, the end
		/// lands about 3.09 units back along the ray. mActiveAnnotation must be non-null when this
		/// is called.
		/// </summary>
		public Vector3 GetLabelPosition(Point screenPos)
		{
			Ray ray = mControl.Camera.GetCameraRay(screenPos);

			Vector3 actPos = ray.GetClosestPointOnRay(mActiveAnnotation.StartPosition);
			double hypo = actPos.DistanceToPoint(mActiveAnnotation.StartPosition);
			double opp = hypo * Math.Sin(Math.PI / 10);
			return actPos - ray.Direction * opp;
		}

		public override void DrawAfter(View3DControl view3DControl)
		{
			// must be from ondraw
			if (mActiveAnnotation != null)
			{
				// Draws only the annotation in progress; annotations already added are not drawn
				// by this method.
				mActiveAnnotation.Draw(mControl, mStruWalkerControl.StruWalkerDocument.BackgroundBrightness);
			}
		}
		public override bool AllowViewChange()
		{
			return true;
		}
		public override bool CancelAction()
		{
			if (mActiveAnnotation != null)
			{
				mActiveAnnotation = null;
				mControl.Invalidate();
				return (mActiveAnnotation == null);
			}
			return base.CancelAction();
		}
		void Custom_PickResultEvent(PickResultEventArgs eventArgs)
		{
			PickResult entityPickResult;
			// Only an entity hit starts an annotation, and its start and end both begin at the
			// pick point until the mouse moves.
			if (eventArgs.PickResult.Children.TryGetValue(PickResult.KEY_ENTITY, out entityPickResult))
			{
				Vector3 pickPoint;
				Entity pickEntity;
				if (mStruWalkerControl.StruWalkerDocument.GetPickedEntity(entityPickResult, out pickPoint, out pickEntity))
				{
					mActiveAnnotation = new Annotation(pickEntity, pickPoint, pickPoint);
				}
			}
		}
	}
}
