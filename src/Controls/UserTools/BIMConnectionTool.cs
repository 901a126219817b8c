/*
 * Turns mouse input on the 3D view into picks. A left click picks at the press point, a left drag
 * of more than 5 pixels becomes a rectangle pick shown as a marquee, and a right click asks for a
 * list pick. OnMouseDown records the press, OnMouseMove decides between click and drag, and
 * OnMouseUp issues the pick and clears the press. While no left press is pending, dragging with
 * the middle button rotates the camera. mMouseDownPosition and mPreviousMousePosition are the
 * state these handlers and CancelAction share.
 */
using System;

using System.Windows.Forms;
using System.Drawing;

using TALLENEX.Shared.Graphics3D;
using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Geometry.SolidModel;

namespace TALLENEX.Applications.StruWalker.Controls.UserTools
{
    public class BIMConnectionTool : UserTool
    {
        #region Init
        StruWalkerControl mStruWalkerControl;

        public BIMConnectionTool(StruWalkerControl control)
            : base(control.View3DControl)
        {
            mStruWalkerControl = control;
            // Set cursor
            LoadCursor("Cursors.Selection.cur");
        }
        #endregion

        #region Tool interface
        public override bool AllowViewChange()
        {
            // View changes are refused only while a left press is pending.
            return (mMouseDownPosition.HasValue ? false : true);
        }

        public override bool CancelAction()
        {
            // Cancelling drops a pending press or rotation anchor and repaints the view, and
            // returns true to report the cancel as consumed. With nothing pending, the base class
            // decides.
            if (mMouseDownPosition.HasValue || mPreviousMousePosition.HasValue)
            {
                this.mPreviousMousePosition = this.mMouseDownPosition = null;
                base.mControl.Invalidate();
                return true;
            }
            return base.CancelAction();
        }

        #endregion

        #region MouseInput
        bool mWindowSelect;
        Point? mMouseDownPosition;
        Point? mPreviousMousePosition;

        public override bool OnMouseDown(MouseEventArgs e)
        {            
            if (e.Button == MouseButtons.Left)
            {                
                mMouseDownPosition = e.Location;
                // A new press always starts as a click; OnMouseMove switches it to a window
                // selection.
                mWindowSelect = false;
            }
            else if (e.Button == MouseButtons.Right)
            {
                Point location = e.Location;
                // Pick coordinates count Y up from the bottom of the control, so a click at Y=10
                // on a 600-pixel-high control becomes Y=590.
                location.Y = this.mControl.Height - location.Y;
                Vector2 size = new Vector2(location.X, location.Y);
                this.mControl.Pick(size, View3DControl.PickType.ListPick);
            }

            return false;
        }

        public override void OnMouseUp(MouseEventArgs e)
        {
            // The marquee is turned off on any button release after a drag, but mWindowSelect
            // itself stays set until the next left press.
            if (this.mWindowSelect)
            {
                // Turn off marquee
                mControl.DisableSelectionMarquee();
            }
            if (e.Button == MouseButtons.Left)
            {
                if (mMouseDownPosition.HasValue)
                {
                    if (this.mWindowSelect)
                    {
                        Point p1 = mMouseDownPosition.Value;
                        Point p2 = e.Location;
                        p1.Y = this.mControl.Height - p1.Y;
                        p2.Y = this.mControl.Height - p2.Y;

                        // size holds the centre of the two corners and offset their absolute width
                        // and height. For example, corners (100,40) and (300,160) give size
                        // (200,100) and offset (200,120).
                        Vector2 size = new Vector2(0.5 * (p1.X + p2.X), 0.5 * (p1.Y + p2.Y));
                        Vector2 offset = new Vector2(Math.Abs(p1.X - p2.X), Math.Abs(p1.Y - p2.Y));
                        // The pick type follows the drag direction: dragging right (X from 100 to
                        // 300) gives XPick, and dragging left or straight up or down gives
                        // XWindowPick.
                        View3DControl.PickType pt = (p2.X > p1.X) ? View3DControl.PickType.XPick : View3DControl.PickType.XWindowPick;
                        this.mControl.Pick(size, offset, pt);
                    }
                    else
                    {
                        // A plain click picks at the press point rather than the release point.
                        Point mouseUp = mMouseDownPosition.Value;
                        mouseUp.Y = this.mControl.Height - mouseUp.Y;
                        Vector2 mouseUpSize = new Vector2(mouseUp.X, mouseUp.Y);
                        this.mControl.Pick(mouseUpSize, View3DControl.PickType.Pick);
                    }               
                    
                    mMouseDownPosition = null;
                }
            }
            mPreviousMousePosition = null;
        }

        public override void OnMouseMove(MouseEventArgs e)
        {
            if (mMouseDownPosition.HasValue)
            {
                int deltaX = e.Location.X - mMouseDownPosition.Value.X;
                int deltaY = e.Location.Y - mMouseDownPosition.Value.Y;
                // Moving more than 5 pixels on either axis from the press turns the click into a
                // drag until the next press. A move of (3,6) qualifies; (5,5) does not.
                if (Math.Abs(deltaX) > 5 || Math.Abs(deltaY) > 5)
                {
                    this.mWindowSelect = true;
                }
                if (mWindowSelect)
                {
                    // Show marquee
                    mControl.EnableSelectionMarquee(mMouseDownPosition.Value, e.Location);
                    mPreviousMousePosition = e.Location;
                    return;
                }
            }
            else if (e.Button == MouseButtons.Middle)
            {
                // The first middle-button move only stores an anchor. Later moves rotate the
                // camera by the pixel delta from the previous position, and the view repaints only
                // when Rotate reports a change.
                if (mPreviousMousePosition.HasValue)
                {
                    Point deltaMouse = new Point(e.Location.X - mPreviousMousePosition.Value.X, e.Location.Y - mPreviousMousePosition.Value.Y);
                    if (this.mControl.Camera.Rotate(deltaMouse, mControl.ClientRectangle))
                        mControl.Invalidate();
                }
                mPreviousMousePosition = e.Location;
            }
        }
        #endregion

    }
}
