/*
 * Walks the user through creating a weld between two parts of the welding assembly in three mouse
 * steps: pick the main part, pick a different secondary part, then pick an edge. Part picks go
 * through an EntityPicker limited to the assembly's template parts. Each chosen part is selected
 * and stored as a world-space solid with holes removed. In the edge step, hover and click run a
 * CustomPick: its draw callback renders the edges of both parts, and its result callback trims the
 * picked edge to the other part's solid and builds a predicted weld, which DrawAfter shows. A
 * click with a segment stored creates the weld through AssemblyWelding, then Reset returns to the
 * first step, as Space and deactivation also do.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using TALLENEX.Applications.StruWalker.Controls.Welding;
using TALLENEX.Shared.Controls.Forms;
using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Geometry.SolidModel;
using TALLENEX.Shared.Graphics3D;
using TALLENEX.Shared.StruCad;

namespace TALLENEX.Applications.StruWalker.Controls
{
    public class WeldTool : UserTool
    {

        #region Fields
        /// <summary>
        /// Completed is set just before the weld is created and is replaced by PickMainPart when
        /// Reset runs right after.
        /// </summary>
        enum StageEnum { PickMainPart, PickSecondaryPart, PickEdge, Completed };

        AssemblyWelding mAssemblyWelding;
        StruWalkerControl mStruWalkerControl;

        StageEnum mStage;

        /// <summary>
        /// Set in the part-pick steps. Each solid is the entity's body in world space with holes
        /// removed, used to trim edges picked on the other part.
        /// </summary>
        Entity mMainEntity;
        Entity mSecondEntity;

        BrepSolid mMainSolid;
        BrepSolid mSecondSolid;

        /// <summary>
        /// Last edge found by a pick, already trimmed; null when the most recent pick found none.
        /// </summary>
        Entity mLineSegmentEntity = null;
        Segment3? mLineSegment = null;

        /// <summary>
        /// Preview weld built from mLineSegment and drawn by DrawAfter; null when there is no
        /// segment.
        /// </summary>
        Weld mPredictWeld;

        #endregion

        #region Properties
        /// <summary>
        /// Weld settings passed to the preview and to CreateWeld. PickEdgeDrawEvent reads
        /// InputData.Around for every edge, so it has to be set before the edge step is reached.
        /// </summary>
        public WeldInputData InputData { get; set; }
        #endregion

        public WeldTool(StruWalkerControl struwalkerControl, AssemblyWelding assemblyWelding)
            : base(struwalkerControl.View3DControl)
        {
            mStruWalkerControl = struwalkerControl;
            mTemporaryTool = true;
            mAssemblyWelding = assemblyWelding;
            // The first prompt is shown at construction, matching mStage's default value of
            // PickMainPart.
            SetStatusText(StruCadSystemStrings.WeldPickMainPartCaption);
            // Set cursor            
            LoadCursor("Cursors.PickPoint.cur");
        }

        void SetStatusText(String text)
        {
            // Status text is shown only when the hosting form is a BaseRibbonForm.
            if (mStruWalkerControl.ParentForm is BaseRibbonForm)
                (mStruWalkerControl.ParentForm as BaseRibbonForm).SetStatusBarText(text);
        }

        public override bool AllowViewChange()
        {
            return true;
        }

        public override void OnKeyDown(KeyEventArgs e)
        {
            // Space abandons the current weld and starts again from the main-part step. Marking
            // the key handled stops further processing of it.
            if (e.KeyData == Keys.Space)
            {
                e.Handled = true;
                this.Reset();
                // Refresh the view
                mControl.Invalidate();
            }
        }

        public override void OnToolDeactivate()
        {
            base.OnToolDeactivate();
            // Reset leaves the main-part prompt in the status bar, so the text is cleared again
            // after it.
            Reset();
            SetStatusText(String.Empty);
        }

        public override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // Only the edge step reacts to hover: each move re-picks under the cursor and
            // refreshes mLineSegment and the preview.
            if (mStage == StageEnum.PickEdge)
            {
                Point location = e.Location;
                // Y is counted up from the bottom of the client area; Y=100 on a 500-pixel-high
                // view becomes 400.
                location.Y = mControl.ClientRectangle.Height - location.Y;
                // A 16x16-pixel region around the cursor is searched.
                Vector2 size = new Vector2(16.0, 16.0);
                mStruWalkerControl.View3DControl.CustomPick(new Vector2(location.X, location.Y), size,
                    new PickDrawEventHandler(PickEdgeDrawEvent),
                    new PickResultEventHandler(this.PickEdgeResultEvent));
            }
        }

        static BrepSolid GetWorldSolidWithoutHoles(Entity entity)
        {
            BrepSolid solid = entity.Body.ExtractBrepSolid();
            // Holes are removed first, and then the solid is moved into world space by the model
            // transform times the entity transform.
            solid.RemoveHoles(true);
            solid.Transform(entity.ParentModel.ModelTransform * entity.EntityTransform);
            return solid;
        }

        void Reset()
        {
            mStage = StageEnum.PickMainPart;
            SetStatusText(String.Empty);
            // Deselecting both parts removes their selection. Every stored solid, segment and
            // preview is then dropped, so the next weld starts with nothing stored.
            if (mMainEntity != null)
            {
                mMainEntity.Selected = false;
                mMainEntity = null;
            }
            if (mSecondEntity != null)
            {
                mSecondEntity.Selected = false;
                mSecondEntity = null;
            }
            mMainSolid = null;
            mSecondSolid = null;
            mPredictWeld = null;
            mLineSegment = null;
            mLineSegmentEntity = null;
            mStage = StageEnum.PickMainPart;
            SetStatusText(StruCadSystemStrings.WeldPickMainPartCaption);
        }


        public override bool OnMouseDown(MouseEventArgs e)
        {
            // Only left presses advance the steps.
            if (e.Button != MouseButtons.Left)
                return false;

            Point location = e.Location;
            location.Y = mControl.ClientRectangle.Height - location.Y;

            switch (mStage)
            {
                case StageEnum.PickMainPart:
                    {
                        EntityPicker tool = new EntityPicker(mStruWalkerControl);
                        // Only parts of the assembly's template are accepted. A miss leaves
                        // mMainEntity null and the step unchanged.
                        tool.SetPredicate(entity => mAssemblyWelding.GetTemplateAssemblyParts().Contains(entity));
                        mMainEntity = tool.PickEntity(e.Location);
                        if (mMainEntity != null)
                        {
                            mMainSolid = GetWorldSolidWithoutHoles(mMainEntity);
                            mMainEntity.Selected = true;
                            mStruWalkerControl.View3DControl.Invalidate();
                            mStage = StageEnum.PickSecondaryPart;
                            SetStatusText(StruCadSystemStrings.WeldPickSecondaryPartCaption);
                        }
                        break;
                    }
                case StageEnum.PickSecondaryPart:
                    {
                        EntityPicker tool = new EntityPicker(mStruWalkerControl);
                        tool.SetPredicate(entity => mAssemblyWelding.GetTemplateAssemblyParts().Contains(entity));
                        mSecondEntity = tool.PickEntity(e.Location);
                        if (mSecondEntity != null)
                        {
                            // Picking the main part again shows an error and stays in this step so
                            // another part can be picked.
                            if (mSecondEntity == mMainEntity)
                            {
                                MessageBox.Show(StruCadErrorStrings.WeldMustConnectDistinctPartsError, 
                                    StruCadSystemStrings.ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                            {
                                mSecondSolid = GetWorldSolidWithoutHoles(mSecondEntity);
                                mSecondEntity.Selected = true;
                                mStruWalkerControl.View3DControl.Invalidate();
                                mStage = StageEnum.PickEdge;
                                SetStatusText(StruCadSystemStrings.WeldPickEdgeCaption);
                            }
                        }
                        break;
                    }
                case StageEnum.PickEdge:
                    {
                        Vector2 size = new Vector2(16.0, 16.0);
                        // The check below reads mLineSegment as left by the result callback. If no
                        // segment is stored, the click does nothing.
                        mStruWalkerControl.View3DControl.CustomPick(new Vector2(location.X, location.Y), size, 
                            new PickDrawEventHandler(PickEdgeDrawEvent),
                            new PickResultEventHandler(this.PickEdgeResultEvent));
                        if (mLineSegment.HasValue)
                        {
                            mStage = StageEnum.Completed;
                            // ChangesMade and the repaint happen only when CreateWeld succeeds.
                            // Reset runs either way, so a failed weld also returns to the
                            // main-part step.
                            if (mAssemblyWelding.CreateWeld(mMainEntity, mSecondEntity, mLineSegment.Value, InputData))
                            {
                                mStruWalkerControl.ChangesMade = true;
                                mStruWalkerControl.View3DControl.Invalidate();
                            }
                            Reset();                            
                        }
                        break;
                    }
            }

            return false;
        }

        void PickEdgeDrawEvent()
        {
            // Draw edges of both picked entitys
            List<Entity> pickEntitys = new List<Entity>();
            // The order fixes the pick names: index 0 is the main part and 1 the secondary part,
            // which PickEdgeResultEvent maps back.
            pickEntitys.Add(mMainEntity);
            pickEntitys.Add(mSecondEntity);

            for (int i = 0; i < 2; ++i)
            {
                Entity entity = pickEntitys[i];
                Render.Impl.PushMatrix();
                // Apply model and entity transformation
                Render.Impl.MultMatrix(entity.ParentModel.ModelTransform);
                // The part index is pushed after the model transform and before the entity
                // transform, so each edge gets a two-level name: part, then edge.
                Render.Impl.PushName((uint)i);
                Render.Impl.PushMatrix();
                Render.Impl.MultMatrix(entity.EntityTransform);

                RenderableSolid renderSolid = entity.Body.GetHighDetailSolid();
                if (renderSolid != null)
                {
                    // Edge vertices come in pairs, with edge k spanning vertices 2k and 2k+1; 24
                    // edge vertices give 12 edges.
                    for (int edge = 0; edge < (renderSolid.NumEdgeVertices / 2); ++edge)
                    {
                        // Check if this edge is an arc
                        bool edgeInArc = false;
                        // Unless InputData.Around is set, edges in an arc's range [StartEdge,
                        // EndEdge) get no name and are not drawn, so they can't be picked. An arc
                        // with StartEdge 4 and EndEdge 8 hides edges 4 to 7.
                        if (!InputData.Around && renderSolid.ArcEdges != null)
                        {
                            foreach (ArcEdge arcEdge in renderSolid.ArcEdges)
                            {
                                if (arcEdge.StartEdge <= edge && edge < arcEdge.EndEdge)
                                {
                                    // Don't allow this edge to be picked
                                    edgeInArc = true;
                                    break;
                                }
                            }
                        }

                        if (!edgeInArc)
                        {
                            Render.Impl.PushName((uint)edge);
                            Render.Impl.DrawLine3d(renderSolid.GetEdgeVertex(edge * 2),
                                                               renderSolid.GetEdgeVertex(edge * 2 + 1));
                            Render.Impl.PopName();
                        }
                    }
                }
                Render.Impl.PopMatrix();
                Render.Impl.PopName();
                Render.Impl.PopMatrix();

            }
        }

        void PickEdgeResultEvent(PickResultEventArgs eventArgs)
        {
            Segment3? segment3 = null;

            PickResult pickResult = eventArgs.PickResult;            

            // GetMinDepthChild returns the nearest child's index, or -1 if there is none. At this
            // level it is the part index pushed in PickEdgeDrawEvent.
            int transformIndex = pickResult.GetMinDepthChild();

            Entity pickEntity = null;

            if (transformIndex != -1)
            {
                pickEntity = transformIndex == 0 ? mMainEntity : mSecondEntity;
                // The second level gives the edge index within that part's high-detail solid.
                int edgePicked = pickResult.Children[transformIndex].GetMinDepthChild();

                if (edgePicked > -1)
                {
                    RenderableSolid renderSolid = pickEntity.Body.GetHighDetailSolid();
                    Vector3 start = renderSolid.GetEdgeVertex(edgePicked * 2);
                    Vector3 end = renderSolid.GetEdgeVertex((edgePicked * 2) + 1);
                    // Edge vertices are in entity space, so both are moved to world space with the
                    // same transforms used for the stored solids.
                    start = pickEntity.ParentModel.ModelTransform * pickEntity.EntityTransform * start;
                    end = pickEntity.ParentModel.ModelTransform * pickEntity.EntityTransform * end;

                    segment3 = new Segment3(start, end);
                    // Trim it to solid
                    BrepSolid solid = transformIndex == 0 ? mSecondSolid : mMainSolid;
                    segment3 = SolidHelper.TrimToSolid(segment3.Value, solid.Clone(), WeldCalculator.TolerenceDefault);

                }
            }
            // The stored state is updated only when this pick or the previous one has a segment,
            // so repeated misses do not repaint.
            if (segment3.HasValue || mLineSegment.HasValue)
            {
                mLineSegment = segment3;
                mLineSegmentEntity = pickEntity;
                
                // A preview needs a segment and two distinct parts; otherwise any old preview is
                // dropped.
                if (!mLineSegment.HasValue || this.mMainEntity == this.mSecondEntity)
                    mPredictWeld = null;
                else
                {
                    CoordinateSystem cs = new CoordinateSystem();
                    Vector3[] lineSegments = new Vector3[2];
                    lineSegments[0] = mLineSegment.Value.StartPoint;
                    lineSegments[1] = mLineSegment.Value.EndPoint;
                    // The preview uses a default CoordinateSystem and the segment's two end
                    // points.
                    mPredictWeld = Weld.CreateWeld(mMainEntity.ParentModel, mMainEntity, mSecondEntity, cs, this.InputData, lineSegments, true);
                }
                mControl.Invalidate();
            }
        }

        public override void DrawAfter(View3DControl view3DControl)
        {
            // Nothing is drawn unless a preview exists.
            if (mPredictWeld != null)
            {
                Render.Impl.DisableDepthStencilState(RenderConst.DepthStencilState.ALWAYS_PASS);
                Render.Impl.EnableLineDrawState(RenderConst.LineDrawState.SOLID);
                
                // An Ok preview is drawn with 3-pixel lines in the predict colours, then the width
                // is restored to 1. Any other status draws the weld in black and then stippled in
                // the error colour over it.
                if (mPredictWeld.Status == Weld.WeldStatusEnum.Ok)
                {
                    Render.Impl.SetLineWidth(3.0f);
                    mPredictWeld.Draw(view3DControl, Weld.ms_WeldPredictAboveColor, Weld.ms_WeldPredictBelowColor);
                    Render.Impl.SetLineWidth(1.0f);
                }
                else
                {
                    mPredictWeld.Draw(view3DControl, Color.Black, Color.Black);

                    Render.Impl.EnableLineDrawState(RenderConst.LineDrawState.STIPPLE);
                    Render.Impl.SetLineStipplePattern(8, 21845);

                    mPredictWeld.Draw(view3DControl, Weld.ms_WeldErrorColor, Weld.ms_WeldErrorColor);

                    Render.Impl.DisableLineDrawState(RenderConst.LineDrawState.STIPPLE);
                }

                // The depth and line states changed above are switched back.
                Render.Impl.EnableDepthStencilState(RenderConst.DepthStencilState.ALWAYS_PASS);
                Render.Impl.DisableLineDrawState(RenderConst.LineDrawState.SOLID);
            }
        }
    }
}
