/*
 * Finds the entity under a mouse position by giving the 3D view's custom pick routine a draw
 * callback and a result callback. PickEntity clears the shared mPickedEntity field, flips the
 * mouse y coordinate and calls CustomPick. The draw callback renders each model's visible entities
 * under two nested names: the model number, then the entity index. The result callback maps the
 * nearest hit back into mPickedEntity. PickEntity reads that field once CustomPick returns and
 * filters it through the optional predicate.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Graphics3D;
using Vector2 = TALLENEX.Shared.Geometry.Vector2;

namespace TALLENEX.Applications.StruWalker.Controls
{
    public class EntityPicker
    {
        public EntityPicker(StruWalkerControl struwalkerControl)
        {
            mStruWalkerControl = struwalkerControl;
        }

        public Entity PickEntity(Point mousePoint)
        {
            // Clears the previous hit so that a pick which hits nothing returns null rather than
            // the last entity.
            mPickedEntity = null;
            // Window y counts down from the top and pick y counts up from the bottom; with a
            // client height of 600, mouse y 100 becomes 500.
            Vector2 pickCenter = new Vector2(mousePoint.X,
                mStruWalkerControl.View3DControl.ClientRectangle.Height - mousePoint.Y);
            mStruWalkerControl.View3DControl.CustomPick(pickCenter, PickSize, PickEntityDrawEvent, PickEntityResultEvent);

            if (mPickedEntity == null)
            {
                return null;
            }

            if (mPredicate == null)
            {
                return mPickedEntity;
            }

            // If the nearest entity fails the predicate, the result is null; entities behind it
            // are not considered.
            if (mPredicate(mPickedEntity))
            {
                return mPickedEntity;
            }

            return null;
        }

        public void SetPredicate(Predicate<Entity> predicate)
        {
            mPredicate = predicate;
        }

        private void PickEntityDrawEvent()
        {
            // Models are numbered in enumeration order, and the result callback indexes Models
            // with this number, so both must use the same order.
            uint i = 0;
            foreach (StruWalkerModel model in mStruWalkerControl.StruWalkerDocument.Models)
            {
                Render.Impl.PushName(i++);

                Render.Impl.PushMatrix();
                Render.Impl.MultMatrix(model.ModelTransform);

                foreach (Entity entity in model.GetVisibleEntities())
                {
                    // The name is the entity's position in the full Entities list, not in the
                    // visible subset, so the result callback can index Entities directly.
                    Render.Impl.PushName((uint) model.Entities.IndexOf(entity));

                    Render.Impl.PushMatrix();
                    Render.Impl.MultMatrix(entity.EntityTransform);

                    // An entity without a high-detail solid still pushes its name but draws
                    // nothing, so it can never be hit.
                    RenderableSolid solid = entity.Body.GetHighDetailSolid();
                    if (solid != null)
                    {
                        // Faces take precedence and edges are drawn only when faces are hidden; an
                        // entity showing neither cannot be picked.
                        if (entity.ShowFaces)
                        {
                            // Draw poly skin for picking
                            Render.Impl.BeginPrimitive(RenderConst.PrimitiveType.Triangles);

                            // Each triangle uses three consecutive indices, and any indices left
                            // over after the last multiple of three are ignored.
                            for (int j = 0; j < solid.NumIndices / 3; j++)
                            {
                                Render.Impl.Vertex3(solid.GetVertexPos(solid.GetIndex(j * 3 + 0)));
                                Render.Impl.Vertex3(solid.GetVertexPos(solid.GetIndex(j * 3 + 1)));
                                Render.Impl.Vertex3(solid.GetVertexPos(solid.GetIndex(j * 3 + 2)));
                            }

                            Render.Impl.EndPrimitive();
                        }
                        else if (entity.ShowEdges)
                        {
                            // Draw edges for picking
                            Render.Impl.BeginPrimitive(RenderConst.PrimitiveType.Lines);

                            for (int j = 0; j < solid.NumEdgeVertices / 2; j++)
                            {
                                Render.Impl.Vertex3(solid.GetEdgeVertex(j * 2 + 0));
                                Render.Impl.Vertex3(solid.GetEdgeVertex(j * 2 + 1));
                            }

                            Render.Impl.EndPrimitive();
                        }
                    }

                    // Pops must mirror the pushes so that the next entity starts again from its
                    // model's transform.
                    Render.Impl.PopMatrix();

                    Render.Impl.PopName();
                }
                Render.Impl.PopMatrix();

                Render.Impl.PopName();
            }
        }

        private void PickEntityResultEvent(PickResultEventArgs e)
        {
            PickResult pickResult = e.PickResult;

            // A value of -1 means no model was hit; any other value is the model number pushed by
            // the draw callback.
            int modelIndex = pickResult.GetMinDepthChild();
            if (modelIndex == -1)
            {
                return;
            }

            StruWalkerModel pickedModel = mStruWalkerControl.StruWalkerDocument.Models[modelIndex];
            // The model index also selects that model's child result, and its nearest child is the
            // entity index pushed at draw time.
            int entityIndex = pickResult.Children[modelIndex].GetMinDepthChild();
            if (entityIndex > -1)
            {
                Entity entity = pickedModel.Entities[entityIndex];
                mPickedEntity = entity;
            }
        }

        /// <summary>
        /// Sets the width and height of the pick region around the mouse point.
        /// </summary>
        private static readonly Vector2 PickSize = new Vector2(3.0, 3.0);
        private readonly StruWalkerControl mStruWalkerControl;
        private Entity mPickedEntity;
        /// <summary>
        /// When this is null, any hit entity is accepted.
        /// </summary>
        private Predicate<Entity> mPredicate;
    }
}
