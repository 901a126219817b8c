/*
 * Lets the user pick a flat face of a model entity: the plane under the moving cursor is
 * highlighted, and releasing a left press raises PlanePicked with that plane. Both hover and click
 * run a 1x1-pixel CustomPick, which draws the document's pickable geometry through
 * PickDrawCallback and passes the hit to PickResultCallback. The callback turns the hit entity
 * into a world-space solid and finds the face struck by the camera's pick ray. mMouseMoving tells
 * it whether to update the highlight or raise the event. DrawAfter renders the highlight from
 * mActivePlane and mPlaneOrigin.
 */
using System.Windows.Forms;
using System.Drawing;

using TALLENEX.Shared.Graphics3D;
using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Geometry.SolidModel;
using TALLENEX.Shared.StruCad;
using TALLENEX.Shared.Controls.Forms;

namespace TALLENEX.Applications.StruWalker.Controls.UserTools
{
    internal sealed class PickPlaneTool : UserTool
    {
        #region Events
        /// <summary>
        /// Lets MouseMove re-invoke itself on the control's thread.
        /// </summary>
        private delegate void MouseMoveDelegate(MouseEventArgs e);

        /// <summary>
        /// Raised with a null sender and a PickPlaneEventArgs that wraps the picked face's plane.
        /// </summary>
        public event PlanePickedCallback PlanePicked;
        #endregion

        #region Init
        private StruWalkerControl mStruWalkerControl;
        private Point? mMouseDownPosition;
        private bool mMouseMoving;

        /// <summary>
        /// Set by hover picks: mActivePlane is the plane under the cursor, and mPlaneOrigin is
        /// where the pick ray meets it. DrawAfter uses both to place the highlight.
        /// </summary>
        private Plane mActivePlane;

        Vector3 mPlaneOrigin = Vector3.Zero;

        public PickPlaneTool(StruWalkerControl control)
            : base(control.View3DControl)
        {
            mStruWalkerControl = control;
            mTemporaryTool = true;
            // Set cursor
            LoadCursor("Cursors.PickPoint.cur");
        }
        #endregion

        public override void OnToolActivate()
        {
            base.OnToolActivate();
            // The pick prompt is shown only when the hosting form is a BaseRibbonForm.
            if (mStruWalkerControl.ParentForm is BaseRibbonForm)
            {
                BaseRibbonForm frm = (mStruWalkerControl.ParentForm as BaseRibbonForm);
                frm.SetStatusBarText(StruCadSystemStrings.PickFlatSurfaceCaption);
            }
        }

        public override bool OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                mMouseDownPosition = e.Location;
            return false;
        }


        public override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            MouseMove(e);
        }

        void MouseMove(MouseEventArgs e)
        {
            // A call from another thread is marshalled to the control's thread, and the rest of
            // the method runs there.
            if (this.mControl.InvokeRequired)
            {
                this.mControl.Invoke(new MouseMoveDelegate(MouseMove), new object[] { e });
                return;
            }
            // The flag is true only for the duration of CustomPick. PickResultCallback reads it,
            // so results delivered during this call are treated as hover rather than click.
            this.mMouseMoving = true;
            Point location = e.Location;
            // Y is counted up from the bottom of the control; at Y=50 on a 400-pixel-high control
            // the pick uses Y=350.
            location.Y = this.mControl.Height - location.Y;
            Vector2 vector = new Vector2((double)location.X, (double)location.Y);
            this.mControl.CustomPick(vector, new Vector2(1, 1), (this.PickDrawCallback), (this.PickResultCallback));
            this.mMouseMoving = false;
        }

        public override void OnMouseUp(MouseEventArgs e)
        {
            // The pick uses the press point and runs with mMouseMoving false, so a planar hit
            // raises PlanePicked. A release with no recorded left press does nothing.
            if (mMouseDownPosition.HasValue)
            {
                Point location = mMouseDownPosition.Value;
                location.Y = this.mControl.Height - location.Y;
                Vector2 vector = new Vector2((double)location.X, (double)location.Y);
                this.mControl.CustomPick(vector, new Vector2(1, 1), (this.PickDrawCallback), (this.PickResultCallback));
            }            
            mMouseDownPosition = null;
        }

        public override bool AllowViewChange()
        {
            return true;
        }

        public override void DrawAfter(View3DControl view3DControl)
        {
            base.DrawAfter(view3DControl);
            // Nothing is drawn until a hover pick has found a plane.
            if (mActivePlane != null)
            {
                Render.Impl.ResetRenderStates();
                Render.Impl.DisableDepthStencilState(RenderConst.DepthStencilState.WRITE_NO_DEPTH_TEST);
                Render.Impl.SetBlendMode(RenderConst.BlendMode.ALPHA);
                Render.Impl.SetCullFace(RenderConst.CullFace.BACK);

                // The highlight is built in the XY plane, rotated so its Z axis follows the plane
                // normal, then moved to the point where the pick ray hit.
                Quaternion planeRotation = Vector3.ZAxis.GetRotationTo(mActivePlane.Normal);
                // Draw xy-plane
                Render.Impl.PushMatrix();
                Matrix4 tmpMatrix = Matrix4.Identity;
                tmpMatrix.Matrix3 = planeRotation.GetRotationMatrix();
                tmpMatrix.Translation = this.mPlaneOrigin;
                Render.Impl.MultMatrix(tmpMatrix);

                // Sizes are multiples of the per-pixel scale at the hit point, and the square's
                // half-width is 1000 times that scale. At 0.5 units per pixel, it reaches 500
                // units each way from the hit point.
                double scale = Render.Impl.Camera.GetScalePerPixel(mPlaneOrigin);
                Render.Impl.SetColor(Color.FromArgb(75, Color.DarkGray));
                double calc = scale * 1000;

                Render.Impl.BeginPrimitive(RenderConst.PrimitiveType.QUADS);
                Render.Impl.Vertex3(calc, calc, 0);
                Render.Impl.Vertex3(calc, -calc, 0);
                Render.Impl.Vertex3(-calc, -calc, 0);
                Render.Impl.Vertex3(-calc, calc, 0);
                Render.Impl.EndPrimitive();

                // The same four corners are drawn again as a black outline around the translucent
                // fill.
                Render.Impl.SetColor(Color.Black);
                Render.Impl.BeginPrimitive(RenderConst.PrimitiveType.LINELOOP);

                Render.Impl.Vertex3(calc, calc, 0);
                Render.Impl.Vertex3(calc, -calc, 0);
                Render.Impl.Vertex3(-calc, -calc, 0);
                Render.Impl.Vertex3(-calc, calc, 0);
                Render.Impl.EndPrimitive();
                Render.Impl.EnableDepthStencilState(RenderConst.DepthStencilState.WRITE_NO_DEPTH_TEST);

                Render.Impl.SetLightingEnabled(true);
                // After the rotation, the local Z axis is the plane normal, so the red arrow
                // points along it. Its dimensions are also multiplied by the per-pixel scale.
                Render.Impl.Draw3DArrow(Vector3.Zero, Vector3.ZAxis, 100*scale, 2*scale, 8*scale, 40*scale, Color.Red);
                Render.Impl.SetLightingEnabled(false);
                Render.Impl.PopMatrix();
                Render.Impl.ResetRenderStates();
            }
        }

        public void PickDrawCallback()
        {
            // Without a document there is nothing to draw for picking.
            if (this.mStruWalkerControl.StruWalkerDocument != null)
            {
                this.mStruWalkerControl.StruWalkerDocument.PickDraw();
            }
        }
        public void PickResultCallback(PickResultEventArgs eventArgs)
        {
            Vector3 vector3;
            Entity entity;

            // GetPickedEntity yields the hit entity. Its solid is transformed by the model and
            // entity transforms so it shares world space with the camera's pick ray.
            if (this.mStruWalkerControl.StruWalkerDocument != null && 
                this.mStruWalkerControl.StruWalkerDocument.GetPickedEntity(eventArgs.PickResult, out vector3, out entity))
            {
                Ray worldPickRay = Render.Impl.Camera.GetWorldPickRay();
                BrepSolid brepSolid = entity.Body.ExtractBrepSolid();
                brepSolid.Transform(entity.ParentModel.ModelTransform * entity.EntityTransform);                

                // Only a face whose surface is a Plane counts. A hit on another kind of face, or
                // on no face, leaves any current highlight unchanged.
                Face face = brepSolid.FindFace(worldPickRay);

                if (face != null && face.Surface is Plane)
                {
                    if (this.mMouseMoving)
                    {
                        double distance = 0;
                        this.mActivePlane = ((Plane)face.Surface);
                        // mPlaneOrigin is overwritten by the intersection, and the view repaints
                        // only when the ray meets the plane.
                        if (this.mActivePlane.GetIntersection(worldPickRay, out this.mPlaneOrigin, out distance))
                        {                            
                            this.mControl.Invalidate();
                        }
                    }
                    else
                    {
                        // A click pick hands the plane to listeners; with no subscribers nothing
                        // happens.
                        if (PlanePicked != null)
                            PlanePicked.Invoke(null, new PickPlaneEventArgs((Plane)face.Surface));
                    }            
                }
            }
            else
            {
                // With no entity under the cursor, the highlight is cleared.
                this.mActivePlane = null;
                this.mControl.Invalidate();
            }
        }
    }
}
