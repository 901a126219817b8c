/*
 * Lets the user pick a model in the 3D view and reposition it, either by dragging coloured handles
 * drawn on its bounding box (translating along, or rotating about, the model's own axes) or by
 * clicking an origin vertex and then a destination vertex. Every mouse press runs a custom pick:
 * Custom_PickDrawEvent redraws candidate geometry under nested pick names, and
 * Custom_PickResultEvent decodes the nearest hit into the selected handle, the pick position or
 * the selected model. Mouse moves then rebuild the model transform from the copy taken at mouse
 * down. The translation, rotation and scale properties edit the same model directly, and every
 * change goes through OnModelMoved.
 */
using System;
using Render = TALLENEX.Shared.Graphics3D.Render;
using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Graphics3D;
using TALLENEX.Shared.Controls.Forms;
using TALLENEX.Shared.StruCad;
using System.Windows.Forms;
using TALLENEX.Shared.Utility;
using System.Drawing;
using System.ComponentModel;



namespace TALLENEX.Applications.StruWalker.Controls
{
    public class MoveTool : UserTool, IUnitsProvider
    {
        #region Translation Picking IDs

        /// <summary>
        /// Top-level pick names pushed by Custom_PickDrawEvent; Custom_PickResultEvent looks up
        /// each one as a key in the pick result's Children to tell which layer was hit.
        /// </summary>
        private const int DrawModelPickID = 0;
        private const int DrawArrowsPickID = 1;
        private const int DrawVerticesPickID = 2;

        #endregion


        #region Translation Enums

        /// <summary>
        /// The integer values of this enum are pushed as pick names in DrawArrows and cast back
        /// from the nearest pick child, so the member order is the pick ID. None (0) is never
        /// pushed and means no handle is active.
        /// </summary>
        enum ArrowSelection
        {
            None,
            TranslateX,
            TranslateY,
            TranslateZ,
            RotationX,
            RotationY,
            RotationZ,
        }

        /// <summary>
        /// Default drags arrow handles; ByTwoPoints moves the selected model by the vector between
        /// two picked vertices.
        /// </summary>
        public enum MoveToolMode
        {
            Default,
            ByTwoPoints,
        }
        #endregion


        #region Translation Fields

        StruWalkerControl mStruWalkerControl;
        /// <summary>
        /// Cleared to None at the start of every pick result and set only when a Default-mode pick
        /// hits a handle.
        /// </summary>
        ArrowSelection mSelectedArrow = ArrowSelection.None;

        /// <summary>
        /// True between OnMouseDown and OnMouseUp; Default-mode dragging needs it set, and the
        /// ByTwoPoints hover snap runs only while it is clear.
        /// </summary>
        bool mMouseDown;
        /// <summary>
        /// In Default mode, the world point where the handle was hit, used as the drag reference.
        /// In ByTwoPoints, the world position of the picked origin vertex, where Vector3.Zero
        /// stands for "no origin picked yet".
        /// </summary>
        Vector3 mPickPosition;
        /// <summary>
        /// Copy of the model transform taken at mouse down; drags and two-point moves compute the
        /// new placement from this copy rather than adding onto the current transform.
        /// </summary>
        Matrix4 mOriginalTransform;

        TALLENEX.Shared.Utility.WeakReference<StruWalkerModel> mSelectedModel = new TALLENEX.Shared.Utility.WeakReference<StruWalkerModel>(null);

        MoveToolMode mToolMode;

        /// <summary>
        /// Icon drawn over the vertex the cursor would snap to while choosing two-point positions.
        /// </summary>
        Texture mVertexSnapIcon;
        /// <summary>
        /// Set only for the duration of the hover pick in MouseMove; it stops the document from
        /// being drawn for picking and makes the result handler update only the snap point.
        /// </summary>
        bool mSnapPicking;
        /// <summary>
        /// Client position of the snap vertex with Y measured from the bottom edge; Vector2.Zero
        /// means no snap vertex, and no icon is drawn.
        /// </summary>
        Vector2 mSnapPoint = Vector2.Zero;

        #endregion


        #region Translation Constructors

        /// <summary>
        /// Builds the snap icon texture once for the tool's life and shows the "pick a model"
        /// prompt when the hosting form is a ribbon form.
        /// </summary>
        public MoveTool(StruWalkerControl control)
            : base(control.View3DControl)
        {
            mStruWalkerControl = control;

            mVertexSnapIcon = Render.Factory.CreateTexture(StruCadImages.SnapVertex, true, false);

            if (mStruWalkerControl.ParentForm is BaseRibbonForm)
            {
                ((BaseRibbonForm)mStruWalkerControl.ParentForm).SetStatusBarText(StruCadSystemStrings.PickModelToMoveCaption);
            }
        }

        #endregion

        #region Rotation/Translation Local Coordinate System

        /// <summary>
        /// Read through the weak reference; the setter is private, so the selection changes only
        /// inside Custom_PickResultEvent.
        /// </summary>
        [Browsable(false)]
        public StruWalkerModel SelectedModel
        {
            get
            {
                return mSelectedModel.Target;
            }

            private set
            {
                mSelectedModel.Target = value;
            }
        }

        [Browsable(false)]
        public StruWalkerControl StruWalkerControl
        {
            get
            {
                return mStruWalkerControl;
                
            }
        }

        #endregion

        #region Rotation/Translation Translation Properties

        /// <summary>
        /// Reads 0 when nothing is selected, and a set with no selection is ignored. The setter
        /// reads the whole translation, replaces only X and writes it back, so Y and Z keep their
        /// values.
        /// </summary>
        [LocalizedDisplayName("XValueCaption"), LocalizedCategory("ModelTranslationCaption"), LocalizedDescription("ModelTranslationDescriptionCaption")]
        public Length TranslationX
        {
            get
            {
                if (SelectedModel != null)
                {
                    return SelectedModel.ModelTranslation.X;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (SelectedModel != null)
                {
                    Vector3 trans = SelectedModel.ModelTranslation;
                    trans.X = value;
                    SelectedModel.ModelTranslation = trans;
                    OnModelMoved();
                }
            }
        }

        /// <summary>
        /// Same pattern as TranslationX, but for the Y component.
        /// </summary>
        [LocalizedDisplayName("YValueCaption"), LocalizedCategory("ModelTranslationCaption"), LocalizedDescription("ModelTranslationDescriptionCaption")]
        public Length TranslationY
        {
            get
            {
                if (SelectedModel != null)
                {
                    return SelectedModel.ModelTranslation.Y;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (SelectedModel != null)
                {
                    Vector3 trans = SelectedModel.ModelTranslation;
                    trans.Y = value;
                    SelectedModel.ModelTranslation = trans;
                    OnModelMoved();
                }
            }
        }

        /// <summary>
        /// Same pattern as TranslationX, but for the Z component.
        /// </summary>
        [LocalizedDisplayName("ZValueCaption"), LocalizedCategory("ModelTranslationCaption"), LocalizedDescription("ModelTranslationDescriptionCaption")]
        public Length TranslationZ
        {
            get
            {
                if (SelectedModel != null)
                {
                    return SelectedModel.ModelTranslation.Z;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (SelectedModel != null)
                {
                    Vector3 trans = SelectedModel.ModelTranslation;
                    trans.Z = value;
                    SelectedModel.ModelTranslation = trans;
                    OnModelMoved();
                }
            }
        }

        #endregion

        #region Rotation/Translation Rotation Properties

        /// <summary>
        /// Degrees, taken from the first angle of the ZYX Euler decomposition of the model
        /// rotation; see GetRotation and SetRotation.
        /// </summary>
        [LocalizedDisplayName("XValueCaption"), LocalizedCategory("ModelRotationCaption"), LocalizedDescription("ModelRotationDescriptionCaption"), TypeConverter(typeof(CustomDoubleConverter))]
        public double RotationX
        {
            get
            {
                return GetRotation(0);
            }
            set
            {
                SetRotation(0, value);
            }
        }

        /// <summary>
        /// Degrees, taken from the second angle of the ZYX decomposition.
        /// </summary>
        [LocalizedDisplayName("YValueCaption"), LocalizedCategory("ModelRotationCaption"), LocalizedDescription("ModelRotationDescriptionCaption"), TypeConverter(typeof(CustomDoubleConverter))]
        public double RotationY
        {
            get
            {
                return GetRotation(1);
            }
            set
            {
                SetRotation(1, value);
            }
        }

        /// <summary>
        /// Degrees, taken from the third angle of the ZYX decomposition.
        /// </summary>
        [LocalizedDisplayName("ZValueCaption"), LocalizedCategory("ModelRotationCaption"), LocalizedDescription("ModelRotationDescriptionCaption"), TypeConverter(typeof(CustomDoubleConverter))]
        public double RotationZ
        {
            get
            {
                return GetRotation(2);
            }
            set
            {
                SetRotation(2, value);
            }
        }

        /// <summary>
        /// Uniform scale: the getter reports only the X component, and the setter writes the same
        /// value to all three axes, so setting 2 gives (2, 2, 2). It reads 1 when nothing is
        /// selected.
        /// </summary>
        [LocalizedDisplayName("ModelScaleCaption"), LocalizedCategory("ModelScaleCaption"), LocalizedDescription("ModelScaleDescriptionCaption")]
        public double Scale
        {
            get
            {
                if (SelectedModel != null)
                {
                    return SelectedModel.ModelScale.X;
                }
                else
                {
                    return 1;
                }
            }
            set
            {
                if (SelectedModel != null)
                {
                    SelectedModel.ModelScale = value * Vector3.One;
                    OnModelMoved();
                }
            }
        }

        #endregion


        #region Selected Model Events

        /// <summary>
        /// SelectedModelChanged is raised by the pick result handler only when the selection
        /// actually differs; ModelMoved is raised by OnModelMoved after every change to the
        /// transform.
        /// </summary>
        public event EventHandler SelectedModelChanged;
        public event EventHandler ModelMoved;

        #endregion

        #region Events Overrides

        /// <summary>
        /// Restores the "pick a model" prompt each time the tool becomes active.
        /// </summary>
        public override void OnToolActivate()
        {
            base.OnToolActivate();
            if (mStruWalkerControl.ParentForm is BaseRibbonForm)
            {
                ((BaseRibbonForm)mStruWalkerControl.ParentForm).SetStatusBarText(StruCadSystemStrings.PickModelToMoveCaption);
            }
        }

        delegate void MouseMoveDelegate(MouseEventArgs e);

        /// <summary>
        /// Flips Y so the pick origin is the bottom-left corner: a click at y=100 in a
        /// 600-pixel-high client gives 500. The pick tests a 12×12 pixel area around that point.
        /// </summary>
        public override bool OnMouseDown(MouseEventArgs e)
        {
            Point mousePos = e.Location;
            mousePos.Y = (mControl.ClientRectangle.Height - mousePos.Y);

            mStruWalkerControl.View3DControl.CustomPick(new Vector2(mousePos.X, mousePos.Y), new Vector2(12, 12),
                Custom_PickDrawEvent, Custom_PickResultEvent);

            // The prompt is chosen from the selection and origin as they stand after the pick
            // call: no model means pick a model, a model with no origin means pick the origin, and
            // a model with an origin means pick the destination.
            if (mToolMode == MoveToolMode.ByTwoPoints)
            {
                if (mPickPosition == Vector3.Zero && SelectedModel == null)
                {
                    ((BaseRibbonForm)mStruWalkerControl.ParentForm).SetStatusBarText(StruCadSystemStrings.PickModelToMoveCaption);
                }
                else if (mPickPosition == Vector3.Zero)
                {
                    ((BaseRibbonForm)mStruWalkerControl.ParentForm).SetStatusBarText(StruCadSystemStrings.PickMoveOriginPointCaption);
                }
                else if (SelectedModel != null)
                {
                    ((BaseRibbonForm)mStruWalkerControl.ParentForm).SetStatusBarText(StruCadSystemStrings.PickMoveDestinationPointCaption);
                }
            }

            mMouseDown = true;
            if (SelectedModel != null)
            {
                // Captured after the pick, so a model selected by this same click is captured at
                // once. In ByTwoPoints, the destination pick therefore still sees the copy taken
                // at an earlier mouse down.
                mOriginalTransform = SelectedModel.ModelTransform;
            }

            return false;
        }

        public override void OnMouseUp(MouseEventArgs e)
        {
            mMouseDown = false;
        }

        public override void OnMouseMove(MouseEventArgs e)
        {
            MouseMove(e);
        }
        /// <summary>
        /// Marshals the call onto the control's thread with Invoke when needed, then returns,
        /// because the re-invoked call does the work.
        /// </summary>
        private void MouseMove(MouseEventArgs e)
        {
            if (mControl.InvokeRequired)
            {
                mControl.Invoke(new MouseMoveDelegate(MouseMove), e);
                return;
            }

            // Drag branch: it needs Default mode, the button held, a handle hit by the press pick
            // and a live selection.
            if(mToolMode == MoveToolMode.Default && mMouseDown && mSelectedArrow != ArrowSelection.None && SelectedModel != null)
            {
                Vector3 moveAxis;
                // The translate and rotate handles for one axis share that model axis; None is
                // excluded above, so the default case is reached only by an out-of-range enum
                // value.
                switch (mSelectedArrow)
                {
                    case ArrowSelection.TranslateX:
                    case ArrowSelection.RotationX:
                        moveAxis = Vector3.XAxis;
                        break;
                    case ArrowSelection.TranslateY:
                    case ArrowSelection.RotationY:
                        moveAxis = Vector3.YAxis;
                        break;
                    case ArrowSelection.TranslateZ:
                    case ArrowSelection.RotationZ:
                        moveAxis = Vector3.ZAxis;
                        break;
                    default:
                        throw new System.NotImplementedException();
                }

                // Turns the local axis into world space with the 3×3 part of the start transform,
                // so the handles follow the model's orientation. It is normalised because that
                // matrix may carry scale: with scale 2, XAxis would map to length 2.
                moveAxis = mOriginalTransform.Matrix3 * moveAxis;
                moveAxis.Normalize();

                Point mousePos = e.Location;
                mousePos.Y = (mControl.ClientRectangle.Height - mousePos.Y);

                if (mSelectedArrow == ArrowSelection.TranslateX
                 || mSelectedArrow == ArrowSelection.TranslateY
                 || mSelectedArrow == ArrowSelection.TranslateZ)
                {
                    // The delta is added to the translation captured at mouse down, so each move
                    // event recomputes the position from the drag start instead of accumulating.
                    Vector3 moveDelta = GetDistanceMoved(mousePos, moveAxis, mPickPosition);
                    SelectedModel.ModelTranslation = mOriginalTransform.Translation + moveDelta;
                    OnModelMoved();
                }
                else
                {
                    // The rotation pivot is the bounding box centre taken to world space through
                    // the start transform, so the model spins in place instead of about the world
                    // origin.
                    Vector3 centre = mOriginalTransform * SelectedModel.BoundingBox.Centre;
                    double rotAngle = GetRotationAngle(mousePos, centre, moveAxis, mPickPosition);

                    Matrix3 rotationMatrix = Matrix3.AxisAngleRotation(moveAxis, rotAngle);

                    // Builds T(centre) · R · T(−centre): it moves the pivot to the origin,
                    // rotates, and moves it back. Premultiplying it onto the start transform
                    // applies the rotation in world space.
                    Matrix4 rotationMatrix4 = Matrix4.Identity;
                    rotationMatrix4 = rotationMatrix4 * Matrix4.TranslationMatrix(centre);
                    rotationMatrix4 = rotationMatrix4 * Matrix4.RotationMatrix(rotationMatrix);
                    rotationMatrix4 = rotationMatrix4 * Matrix4.TranslationMatrix(-centre);

                    // ModelScale is read before ModelTransform is replaced and written back
                    // afterwards, so the scale reported before the rotation is what the model
                    // keeps.
                    Vector3 scale = SelectedModel.ModelScale;

                    SelectedModel.ModelTransform = rotationMatrix4 * mOriginalTransform;

                    SelectedModel.ModelScale = scale;
                    OnModelMoved();
                }
            }
            else if (mToolMode == MoveToolMode.ByTwoPoints && !mMouseDown && SelectedModel != null)
            {
                Point mousePos = e.Location;
                mousePos.Y = (mControl.ClientRectangle.Height - mousePos.Y);

                mSnapPicking = true;
                mStruWalkerControl.View3DControl.CustomPick(new Vector2(mousePos.X, mousePos.Y), new Vector2(12, 12),
                    Custom_PickDrawEvent, Custom_PickResultEvent);
                mSnapPicking = false;

                // Draws the 20×20 icon centred on the snap point. Y is flipped back to top-down:
                // with a bottom edge at 600 and snap Y 100, the top is 600 − 110 = 490, so the
                // centre sits at 500.
                if(mControl.StartSceneOverlay())
                {
                    //draw snapping point indicator
                    if(mSnapPoint != Vector2.Zero)
                    {
                        Render.Impl.DrawImage(mVertexSnapIcon, new Rectangle((int)(mSnapPoint.X - 10), mControl.ClientRectangle.Bottom - (int)(mSnapPoint.Y + 10), 20, 20));
                    }

                    mControl.EndSceneOverlay();
                }
            }
        }

        /// <summary>
        /// Shared by every edit path: it repaints the view, then notifies ModelMoved listeners.
        /// </summary>
        private void OnModelMoved()
        {
            mControl.Refresh();

            if (ModelMoved != null)
            {
                ModelMoved(this, new EventArgs());
            }
        }

        #endregion

        #region Draw Arrows

        /// <summary>
        /// Arrows are drawn only in Default mode. The outline and the 32-alpha fill are drawn in
        /// model space through ModelTransform, and render states are reset afterwards to undo the
        /// alpha blend.
        /// </summary>
        public override void DrawAfter(View3DControl view3DControl)
        {
            if (SelectedModel != null)
            {
                if(mToolMode == MoveToolMode.Default)
                    DrawArrows();

                Render.Impl.PushMatrix();
                Render.Impl.MultMatrix(SelectedModel.ModelTransform);
                Render.Impl.DrawBoxOutline(SelectedModel.BoundingBox, Color.Black);
                Render.Impl.SetBlendMode(RenderConst.BlendMode.AlphaBlend);
                Render.Impl.DrawBoxSolid(SelectedModel.BoundingBox, Color.FromArgb(32, Color.Black));
                Render.Impl.PopMatrix();
                Render.Impl.ResetRenderStates();
            }
        }

        /// <summary>
        /// Used both for display and, under DrawArrowsPickID, for picking, so whatever is drawn
        /// here is what can be hit. Each axis gets an outward arrow on both opposite faces, and
        /// both arrows share one pick name, so either one selects that axis.
        /// </summary>
        private void DrawArrows()
        {
            if (SelectedModel != null)
            {
                    Box bb = SelectedModel.BoundingBox;

                    Render.Impl.SetLightingEnabled(true);

                    Render.Impl.PushMatrix();
                    Render.Impl.MultMatrix(SelectedModel.ModelTransform);

                    // Handle sizes follow the box diagonal: a diagonal of 500 gives scale 5,
                    // arrows 50 long, rod radius 5, rod length 10 and cone radius 20. An empty box
                    // gives zero-size handles.
                    double scale = bb.Size.Length() / 100;
                    double arrowLength = 10 * scale;
                    double rodLength = 2 * scale;
                    double rodRadius = scale;
                    double coneRadius = 4 * scale;

                    Vector3 centre = bb.Centre;
                    Vector3 size = bb.Size;

                    // X-axis translation arows
                    Render.Impl.PushName((uint)ArrowSelection.TranslateX);
                    Vector3 pos = centre + Vector3.XAxis * size.X / 2;
                    Render.Impl.Draw3DArrow(pos, Vector3.XAxis, arrowLength, rodRadius, rodLength, coneRadius, Color.Red);
                    pos = centre - Vector3.XAxis * size.X / 2;
                    Render.Impl.Draw3DArrow(pos, -Vector3.XAxis, arrowLength, rodRadius, rodLength, coneRadius, Color.Red);

                    Render.Impl.PopName();
                    
                    // Y-axis translation arrows
                    Render.Impl.PushName((uint)ArrowSelection.TranslateY);
                    pos = centre + Vector3.YAxis * size.Y / 2;
                    Render.Impl.Draw3DArrow(pos, Vector3.YAxis, arrowLength, rodRadius, rodLength, coneRadius, Color.Green);
                    pos = centre - Vector3.YAxis * size.Y / 2;
                    Render.Impl.Draw3DArrow(pos, -Vector3.YAxis, arrowLength, rodRadius, rodLength, coneRadius, Color.Green);

                    Render.Impl.PopName();

                    // Z-axis translation arrows
                    Render.Impl.PushName((uint)ArrowSelection.TranslateZ);
                    pos = centre + Vector3.ZAxis * size.Z / 2;
                    Render.Impl.Draw3DArrow(pos, Vector3.ZAxis, arrowLength, rodRadius, rodLength, coneRadius, Color.Blue);
                    pos = centre - Vector3.ZAxis * size.Z / 2;
                    Render.Impl.Draw3DArrow(pos, -Vector3.ZAxis, arrowLength, rodRadius, rodLength, coneRadius, Color.Blue);

                    Render.Impl.PopName();

                    double rotArrowRodLength = 3 * scale;
                    // Each rotation arrow sweeps 1.25π radians, which is 225 degrees.
                    double rotArrowRotation = Math.PI * 1.25;

                    // X-axis rotation arrows
                    Render.Impl.PushName((uint)ArrowSelection.RotationX);
                    pos = centre + Vector3.XAxis * size.X / 2;
                    // GetRotationTo rotates the default Z direction onto the face normal, which
                    // orients the curved arrow on that face.
                    Render.Impl.Draw3DRotationArrow(pos, Vector3.ZAxis.GetRotationTo(Vector3.XAxis), rotArrowRodLength, rotArrowRotation, rodRadius, rodLength, coneRadius, Color.Red);
                    pos = centre - Vector3.XAxis * size.X / 2;
                    Render.Impl.Draw3DRotationArrow(pos, Vector3.ZAxis.GetRotationTo(-Vector3.XAxis), rotArrowRodLength, rotArrowRotation, rodRadius, rodLength, coneRadius, Color.Red);
                    Render.Impl.PopName();
                    

                    // Y-axis rotation arrows
                    Render.Impl.PushName((uint)ArrowSelection.RotationY);
                    pos = centre + Vector3.YAxis * size.Y / 2;
                    Render.Impl.Draw3DRotationArrow(pos, Vector3.ZAxis.GetRotationTo(Vector3.YAxis), rotArrowRodLength, rotArrowRotation, rodRadius, rodLength, coneRadius, Color.Green);
                    pos = centre - Vector3.YAxis * size.Y / 2;
                    Render.Impl.Draw3DRotationArrow(pos, Vector3.ZAxis.GetRotationTo(-Vector3.YAxis), rotArrowRodLength, rotArrowRotation, rodRadius, rodLength, coneRadius, Color.Green);
                    Render.Impl.PopName();

                    // Z-axis rotation arrows
                    Render.Impl.PushName((uint)ArrowSelection.RotationZ);
                    pos = centre + Vector3.ZAxis * (size.Z / 2);
                    Render.Impl.Draw3DRotationArrow(pos, Vector3.ZAxis.GetRotationTo(Vector3.ZAxis), rotArrowRodLength, rotArrowRotation, rodRadius, rodLength, coneRadius, Color.Blue);
                    pos = centre - Vector3.ZAxis * (size.Z / 2);
                    Render.Impl.Draw3DRotationArrow(pos, Vector3.ZAxis.GetRotationTo(-Vector3.ZAxis), rotArrowRodLength, rotArrowRotation, rodRadius, rodLength, coneRadius, Color.Blue);
                    Render.Impl.PopName();

                    Render.Impl.PopMatrix();

                    Render.Impl.SetLightingEnabled(false);
            }
        }

        /// <summary>
        /// Drawn only for picking, under DrawVerticesPickID. Before an origin is set, only the
        /// selected model is drawn, giving the names entity index then vertex index. After an
        /// origin is set, every model is drawn under its index in Models, which adds a model level
        /// that the result handler strips off.
        /// </summary>
        private void DrawVertices()
        {
            if (SelectedModel != null)
            {
                // When this returns true, vertices are batched into one point primitive with their
                // pick name carried in vertex W. That mode is disabled afterwards only if it was
                // actually enabled.
                bool mirrorVertexWInDynamic = Render.Impl.EnablePickNameInDynamicPrimitiveVertexW();

                if (mPickPosition != Vector3.Zero)
                {
                    uint modelIndex = 0;
                    foreach (StruWalkerModel model in mStruWalkerControl.StruWalkerDocument.Models)
                    {
                        Render.Impl.PushName(modelIndex);
                        Render.Impl.PushMatrix();
                        Render.Impl.MultMatrix(model.ModelTransform);

                        foreach (Entity entity in model.GetVisibleEntities())
                        {
                            DrawEntityVertices(entity, mirrorVertexWInDynamic);
                        }

                        Render.Impl.PopMatrix();
                        Render.Impl.PopName();

                        modelIndex++;
                    }

                }
                else
                {
                    // don't need a name for modelIndex as this is only for the model we picked
                    Render.Impl.PushMatrix();
                    Render.Impl.MultMatrix(SelectedModel.ModelTransform);

                    foreach (Entity entity in SelectedModel.GetVisibleEntities())
                    {
                        DrawEntityVertices(entity, mirrorVertexWInDynamic);
                    }

                    Render.Impl.PopMatrix();
                }

                if(mirrorVertexWInDynamic) Render.Impl.DisablePickNameInDynamicPrimitiveVertexW();
            }
        }

        /// <summary>
        /// Names the entity by its index in its parent model's Entities, then each point by its
        /// index. When the solid has no face vertices, its edge vertices are used instead, and the
        /// result handler makes the same choice by testing NumVertices &gt; 0, so the indices
        /// match. A null solid draws nothing, but the name is still pushed and popped.
        /// </summary>
        private void DrawEntityVertices(Entity entity, bool pickNameMirroredInVertexW)
        {
            Render.Impl.PushName((uint)entity.ParentModel.Entities.IndexOf(entity));
            Render.Impl.PushMatrix();
            Render.Impl.MultMatrix(entity.EntityTransform);

            RenderableSolid renderSolid = entity.Body.GetHighDetailSolid();
            if (renderSolid != null)
            {
                if (pickNameMirroredInVertexW)
                {
                    Render.Impl.BeginPrimitive(RenderConst.PrimitiveType.Points);
                    if (renderSolid.NumVertices == 0)
                    {
                        for (int edgePointIndex = 0; edgePointIndex < renderSolid.NumEdgeVertices; edgePointIndex++)
                        {
                            Render.Impl.PushName((uint)edgePointIndex);
                            Render.Impl.Vertex3(renderSolid.GetEdgeVertex(edgePointIndex));
                            Render.Impl.PopName();
                        }
                    }
                    else
                    {
                        for (int vertexIndex = 0; vertexIndex < renderSolid.NumVertices; vertexIndex++)
                        {
                            Render.Impl.PushName((uint)vertexIndex);
                            Render.Impl.Vertex3(renderSolid.GetVertexPos((uint)vertexIndex));
                            Render.Impl.PopName();                            
                        }
                    }
                    Render.Impl.EndPrimitive();

                }
                else if (renderSolid.NumVertices == 0)
                {
                    for (int edgePointIndex = 0; edgePointIndex < renderSolid.NumEdgeVertices; edgePointIndex++)
                    {
                        Render.Impl.PushName((uint)edgePointIndex);
                        Render.Impl.DrawPoint(renderSolid.GetEdgeVertex(edgePointIndex));
                        Render.Impl.PopName();
                    }
                }
                else
                {
                    for (int vertexIndex = 0; vertexIndex < renderSolid.NumVertices; vertexIndex++)
                    {
                        Render.Impl.PushName((uint)vertexIndex);
                        Render.Impl.DrawPoint(renderSolid.GetVertexPos((uint)vertexIndex));
                        Render.Impl.PopName();
                    }
                }
            }

            Render.Impl.PopMatrix();
            Render.Impl.PopName();
        }

        #endregion

        #region Enable View Change

        /// <summary>
        /// Returns true whatever the mode or selection.
        /// </summary>
        public override bool AllowViewChange()
        {
            return true;
        }

        #endregion

        #region Rotation Helper Functions

        /// <summary>
        /// Splits ModelRotation into ZYX Euler angles, stored by index in the order passed, and
        /// converts the requested one to degrees: π/2 becomes 90. It reads 0 with no selection.
        /// </summary>
        private double GetRotation(int axis)
        {
            if(SelectedModel != null)
            {

                double[] angles = new double[3];
                SelectedModel.ModelRotation.GetEulerAnglesZYX(ref angles[0], ref angles[1], ref angles[2]);
                return angles[axis] * 180 / Math.PI;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Decomposes the current rotation, replaces one angle (45 degrees becomes about 0.7854
        /// rad) and rebuilds the matrix, so the other two angles pass through the decomposition
        /// unchanged.
        /// </summary>
        private void SetRotation(int axis, double angle)
        {
            if(SelectedModel != null)
            {
                double[] angles = new double[3];

                SelectedModel.ModelRotation.GetEulerAnglesZYX(ref angles[0], ref angles[1], ref angles[2]);

                angles[axis] = angle * Math.PI / 180;

                SelectedModel.ModelRotation = Matrix3.EulerAnglesZYX(angles[0], angles[1], angles[2]);

                OnModelMoved();
            }
        }
        #endregion

        /// <summary>
        /// Clearing mPickPosition discards any half-finished two-point move. The prompt asks for an
        /// origin only when a model is already selected in ByTwoPoints mode.
        /// </summary>
        public void SetToolMoveMode(MoveToolMode moveMode)
        {
            mToolMode = moveMode;
            mPickPosition = Vector3.Zero;
            if (mStruWalkerControl.ParentForm is BaseRibbonForm)
            {
                if (SelectedModel != null && mToolMode == MoveToolMode.ByTwoPoints)
                {
                    ((BaseRibbonForm)mStruWalkerControl.ParentForm).SetStatusBarText(StruCadSystemStrings.PickMoveOriginPointCaption);
                }
                else
                {
                   ((BaseRibbonForm)mStruWalkerControl.ParentForm).SetStatusBarText(StruCadSystemStrings.PickModelToMoveCaption);
                }
            }
            mControl.Invalidate();
        }


        #region Pick Functions

        /// <summary>
        /// During a hover snap pick the document is left out, so only vertices can be hit. The mode
        /// decides whether handles or vertices are drawn.
        /// </summary>
        private void Custom_PickDrawEvent()
        {
            if (!mSnapPicking)
            {
                Render.Impl.PushName(DrawModelPickID);
                mStruWalkerControl.StruWalkerDocument.PickDraw();
                Render.Impl.PopName();
            }

            if (mToolMode == MoveToolMode.Default)
            {
                Render.Impl.PushName(DrawArrowsPickID);
                DrawArrows();
                Render.Impl.PopName();
            }
            else if (mToolMode == MoveToolMode.ByTwoPoints)
            {
                Render.Impl.PushName(DrawVerticesPickID);
                DrawVertices();
                Render.Impl.PopName();
            }
        }

        /// <summary>
        /// Decodes a pick into tool state, in order: a handle hit in Default mode, then vertex hits
        /// in ByTwoPoints, then otherwise a model hit that selects or deselects.
        /// </summary>
        private void Custom_PickResultEvent(PickResultEventArgs eventArgs)
        {
            PickResult pickResult = eventArgs.PickResult;
            StruWalkerModel originalModel = SelectedModel;
            // Cleared on every pick, so a stale handle or snap icon never outlives the pick that
            // found it.
            mSelectedArrow = ArrowSelection.None;
            mSnapPoint = Vector2.Zero;

            Vector3 pickPos = new Vector3();
            Entity pickEntity = null;

            PickResult arrowResult;
            // The nearest child gives the handle, and its depth is turned into the world point
            // that drags are measured from.
            if(mToolMode == MoveToolMode.Default && pickResult.Children.TryGetValue(DrawArrowsPickID, out arrowResult))
            {
                mSelectedArrow = (ArrowSelection)arrowResult.GetMinDepthChild();
                mPickPosition = Render.Impl.Camera.GetWorldPickPosition(arrowResult.Children[(int)mSelectedArrow].MinDepth);
            }
            else if(mToolMode == MoveToolMode.ByTwoPoints && pickResult.Children.TryGetValue(DrawVerticesPickID, out arrowResult))
            {
                StruWalkerModel model = SelectedModel;
                // With an origin set, the vertex names include a model level. The nearest model is
                // taken, and if there is none (-1) the selected model's own index is used; then
                // the result descends one level so the rest of the code sees entity and vertex
                // levels only.
                if (mPickPosition != Vector3.Zero)
                {
                    int childModelIndex = arrowResult.GetMinDepthChild();

                    if (childModelIndex != -1)
                    {
                        model = mStruWalkerControl.StruWalkerDocument.Models[childModelIndex];
                    }
                    else
                    {
                        childModelIndex = mStruWalkerControl.StruWalkerDocument.Models.IndexOf(model); // set index to the current model's index
                    }

                    arrowResult = arrowResult.Children[childModelIndex];
                }

                double pickDepth;

                if (model.GetPickedEntity(arrowResult, out pickPos, out pickEntity, out pickDepth))
                {
                    // The nearest entity child, then its nearest point child, gives the vertex
                    // index within that entity's solid.
                    int entityResult = arrowResult.Children[arrowResult.GetMinDepthChild()].GetMinDepthChild();

                    RenderableSolid renderSolid = pickEntity.Body.GetHighDetailSolid();

                    // Three cases: a hover pick records the vertex's screen position, a first
                    // click records the origin vertex in world space, and a later click treats the
                    // vertex as the destination. World space is ModelTransform · EntityTransform ·
                    // local vertex.
                    if (mSnapPicking)
                    {
                        if (renderSolid.NumVertices > 0)
                        {
                            mSnapPoint = new Vector2(mStruWalkerControl.View3DControl.GetClientPosition(
                                                    pickEntity.ParentModel.ModelTransform *
                                                    pickEntity.EntityTransform *
                                                    renderSolid.GetVertexPos((uint)entityResult)));
                        }
                        else
                        {
                            mSnapPoint = new Vector2(mStruWalkerControl.View3DControl.GetClientPosition(
                                                    pickEntity.ParentModel.ModelTransform *
                                                    pickEntity.EntityTransform *
                                                    renderSolid.GetEdgeVertex(entityResult)));
                        }
                    }
                    else if (mPickPosition == Vector3.Zero)
                    {
                        if (renderSolid.NumVertices > 0)
                        {
                            mPickPosition = pickEntity.ParentModel.ModelTransform *
                                                    pickEntity.EntityTransform *
                                                    renderSolid.GetVertexPos((uint)entityResult);
                        }
                        else
                        {
                            mPickPosition = pickEntity.ParentModel.ModelTransform *
                                                    pickEntity.EntityTransform *
                                                    renderSolid.GetEdgeVertex(entityResult);
                        }
                    }
                    else
                    {
                        Vector3 targetPoint = Vector3.Zero;
                        if (renderSolid.NumVertices > 0)
                        {
                            targetPoint = pickEntity.ParentModel.ModelTransform *
                                                    pickEntity.EntityTransform *
                                                    renderSolid.GetVertexPos((uint)entityResult);
                        }
                        else
                        {
                            targetPoint = pickEntity.ParentModel.ModelTransform *
                                                    pickEntity.EntityTransform *
                                                    renderSolid.GetEdgeVertex(entityResult);
                        }

                        // Translation = start − (origin − target) = start + (target − origin).
                        // With origin (1,2,0), target (4,6,0) and a start of (10,0,0), the result
                        // is (13,4,0). The origin is then cleared so the next click starts over.
                        Vector3 moveDelta = mPickPosition - targetPoint;

                        SelectedModel.ModelTranslation = mOriginalTransform.Translation - moveDelta;
                        OnModelMoved();
                        mPickPosition = Vector3.Zero;
                    }
                }
            }
            else //look for entity
            {
                // A hit under child 1 of the model-draw layer selects that entity's parent model,
                // or clears the selection if no entity resolves, and drops any origin. A miss
                // clears the selection, except during hover picks.
                PickResult pickAttemptResult;
                if (pickResult.Children.TryGetValue(DrawModelPickID, out pickAttemptResult) && pickAttemptResult.Children.TryGetValue(1, out arrowResult))
                {
                    mStruWalkerControl.StruWalkerDocument.GetPickedEntity(arrowResult, out pickPos, out pickEntity);

                    if (pickEntity != null)
                    {
                        SelectedModel = pickEntity.ParentModel;
                    }
                    else
                    {
                        SelectedModel = null;
                    }

                    mPickPosition = Vector3.Zero;
                }
                else if (!mSnapPicking)
                {
                    SelectedModel = null;
                }
            }

            // Repaints and raises SelectedModelChanged only when the selection actually changed.
            if(originalModel != SelectedModel)
            {
                mControl.Invalidate();

                if (SelectedModelChanged != null)
                {
                    SelectedModelChanged(this, new EventArgs());
                }
            }
        }

        #endregion

        #region IUnitsProvider Members

        /// <summary>
        /// Units settings are stored as plain auto-properties and hidden from the property grid.
        /// </summary>
        [Browsable(false)]
        public UnitsOfMeasurement Units
        {
            get;
            set;
        }

        [Browsable(false)]
        public UnitsOfMass UnitsOfMass
        {
            get;
            set;
        }

        [Browsable(false)]
        public UnitsOfArea UnitsOfArea
        {
            get;
            set;
        }

        [Browsable(false)]
        public UnitsOfVolume UnitsOfVolume
        {
            get;
            set;
        }

        [Browsable(false)]
        public UnitsOfNthPower UnitsOfNthPower
        {
            get { throw new System.NotImplementedException(); }
        }

        [Browsable(false)]
        public int ImperialPrecision
        {
            get;
            set;
        }

        [Browsable(false)]
        public InchDisplayStyle InchesDisplayStyle
        {
            get;
            set;
        }

        #endregion
    }
}
