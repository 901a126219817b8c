/*
 * Lets the user draw 2D redline markups over the 3D view, and pick and edit existing ones. The
 * mouse handlers flip Y to a bottom-up origin. OnMouseDown opens a MarkUp, creating one if none is
 * active, and adds a new RedLine for the current shape; OnMouseMove rebuilds its geometry through
 * DrawShape and BuildActiveRedLineShape; OnMouseUp closes it. Most shapes close at once, clouds
 * close on a right click, and text closes through a floating text box. Closed strokes go through
 * SaveActiveMarkupData, which stamps the markup with a thumbnail, camera setup and time, and adds
 * it to the document once it has redlines. All handlers share mActiveMarkUp, mSelectedRedLine,
 * mHighlightedRedLine and mShapeToDraw, and view changes, tool deactivation and shape switches
 * close or discard any unfinished redline.
 */
using System;
using System.Collections.Generic;
using TALLENEX.Shared.Graphics3D;
using System.Windows.Forms;
using System.Drawing;
using TALLENEX.Shared.Geometry;
using System.Linq;
using TALLENEX.Applications.StruWalker.Controls.MarkUps;
using TALLENEX.Shared.Controls;
using System.Xml.Serialization;

namespace TALLENEX.Applications.StruWalker.Controls
{
    public class MarkUpTool : UserTool
    {
        #region Snap Enum
        /// <summary>
        /// Names pushed onto the pick name stack; only MarkUp is used here, as the outermost name
        /// pushed in Custom_PickDrawEvent.
        /// </summary>
        private enum SnapGroupType
        {
            Model = 0,
            Grid = 1,
            MarkUp = 100,
        }
        #endregion

        #region Fields
        /// <summary>
        /// Markup currently being drawn on. It is null until the first left press in a drawing
        /// mode, and it is reset to null on view changes, on tool deactivation, or when
        /// SaveActiveMarkupData discards it for having no redlines.
        /// </summary>
        private MarkUp mActiveMarkUp;
        /// <summary>
        /// Shape mode set through ChangeDrawShapeTool. Shapes.Pick switches the mouse handlers from
        /// drawing new redlines to picking and editing existing ones.
        /// </summary>
        private MarkUps.Shapes mShapeToDraw = Shapes.FreeHand;
        private StruWalkerControl mStruWalkerControl;
        /// <summary>
        /// Point of the left press that started the current redline, in flipped (bottom-up)
        /// coordinates. BuildActiveRedLineShape uses it as the fixed corner, centre or start point.
        /// </summary>
        Point mFirstMouseDown;
        Point mPreviousMousePos;
        Entity entity;
        /// <summary>
        /// Redline whose edit tool is drawn and receives mouse input; it stays set until one of the
        /// handlers deselects it.
        /// </summary>
        RedLine mSelectedRedLine;
        MarkUp mSelectedMarkUp;
        private bool mAddToViewPoints;
        /// <summary>
        /// Viewpoint that AddViewpoint fills and adds; SaveActiveMarkupData removes it from the
        /// document when it drops a markup that has no redlines.
        /// </summary>
        private ViewPoints.ViewPoint mViewPoint;
        /// <summary>
        /// One shared text box, added once as a child of the StruWalkerControl and then shown or
        /// hidden for each text redline.
        /// </summary>
        private MarkUpTextControl markuptextcontrol;
        /// <summary>
        /// Set when the active markup is assigned while the camera is animating, so the ViewChanged
        /// events of that animation do not discard the new markup. It is cleared by the first
        /// ViewChanged seen after the animation stops.
        /// </summary>
        private bool waitforcameraanimationend;
        /// <summary>
        /// Redline found under the pointer by the latest Pick-mode pick, or null; a left release in
        /// Pick mode promotes it to mSelectedRedLine.
        /// </summary>
        private RedLine mHighlightedRedLine;
        #endregion

        #region Constructors
        /// <summary>
        /// Hooks the control's redline-deleted and text-changed events and creates the hidden text
        /// box. Camera.ViewChanged is hooked only in OnToolActivate.
        /// </summary>
        public MarkUpTool(StruWalkerControl control)
            : base(control.View3DControl)
        {
            mStruWalkerControl = control;
            mStruWalkerControl.OnRedLineDeleted += new EventHandler<MarkUpEventArgs>(StruWalkerControl_OnRedLineDeleted);
            mStruWalkerControl.MarkUpTextChanged += new EventHandler<MarkUpEventArgs>(StruWalkerControl_OnMarkUpTextChanged);
            LoadCursor("Cursors.PickPoint.cur");
            markuptextcontrol = new MarkUpTextControl();
            markuptextcontrol.Visible = false;
            control.Controls.Add(markuptextcontrol);
        }
        ~MarkUpTool()
        {

        }
        #endregion

        #region Public Properties
        /// <summary>
        /// The setter finishes an open cloud before switching markups. It calls Validate, removes a
        /// cloud with fewer than two mouse points, marks any other cloud FinishedDrawing, and saves
        /// the old markup. Only after that is the new value stored.
        /// </summary>
        public MarkUp ActiveMarkUp
        {
            get
            {
                return mActiveMarkUp;
            }
            set
            {
                if (mStruWalkerControl.View3DControl.Camera.IsAnimating)
                {
                    waitforcameraanimationend = true;
                }
                if (mActiveMarkUp != null && mActiveMarkUp.ActiveRedLine != null && mShapeToDraw == Shapes.Cloud)
                {
                    ((Markup_CloudShape)mActiveMarkUp.ActiveRedLine.Shape).Validate();
                    if (((Markup_CloudShape)mActiveMarkUp.ActiveRedLine.Shape).MousePoints.Count < 2)
                    {
                        DeleteActiveRedLine();
                    }
                    else
                    {
                        ((Markup_CloudShape)mActiveMarkUp.ActiveRedLine.Shape).FinishedDrawing = true;
                    }
                    // The getter still returns the old markup here, because mActiveMarkUp is
                    // replaced only on the last line of the setter.
                    ActiveMarkUp.ActiveRedLine = null;
                    SaveActiveMarkupData();
                }
                mActiveMarkUp = value;
            }
        }

        public bool AddViewPointEnabled
        {
            set
            {
                mAddToViewPoints = value;
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Handler for MarkUp.OnMarkUpChanged, hooked in OnMouseDown; it only requests a repaint.
        /// </summary>
        private void RefreshControl(object obj, EventArgs e)
        {
            mControl.Invalidate();
        }

        /// <summary>
        /// Camera.ViewChanged handler, hooked only while the tool is active. It first hides the
        /// text box and removes the open redline. Then, unless a camera animation is being waited
        /// out, it deselects, hides the active markup and forgets it, so the next left press starts
        /// a new markup for the new view.
        /// </summary>
        private void Camera_ViewChanged(object sender, EventArgs e)
        {
            CheckAndHideTextBox();
            if (mActiveMarkUp != null)
            {
                // Removes the open redline from the markup's list whatever its shape; redlines
                // already closed in this markup are kept.
                DeleteActiveRedLine();
            }
            if (!waitforcameraanimationend)
            {
                if (mActiveMarkUp != null)
                {
                    if (mActiveMarkUp.ActiveRedLine != null)
                    {
                        switch (mActiveMarkUp.ActiveRedLine.RedLineShape)
                        {
                            case Shapes.Cloud:
                                DeleteActiveRedLine();
                                break;
                            case Shapes.Text:
                                MarkupText_Cancel(markuptextcontrol, new EventArgs());
                                break;
                        }
                        mActiveMarkUp.ActiveRedLine.Editing = false;
                        mActiveMarkUp.ActiveRedLine = null;
                    }
                    if (mSelectedRedLine != null)
                    {
                        mSelectedRedLine.Editing = false;
                        mSelectedRedLine = null;
                    }
                    CheckAndHideTextBox();
                    mActiveMarkUp.Visible = false;
                    mActiveMarkUp = null;
                    mControl.Invalidate();
                }
            }else if (!mStruWalkerControl.View3DControl.Camera.IsAnimating){
                waitforcameraanimationend = false;
            }
        }

        /// <summary>
        /// Applies text and font edited through the StruWalkerControl to the open text redline,
        /// re-anchoring it at the redline's first mouse point, then saves. Any exception, such as a
        /// null markup or no open redline, ends in the empty catch. The pick-point cursor is
        /// restored either way.
        /// </summary>
        private void StruWalkerControl_OnMarkUpTextChanged(object sender, MarkUpEventArgs e)
        {
            if (mShapeToDraw == Shapes.Text)
            {
                try
                {
                    Vector2 points = ((Markup_TextShape)mActiveMarkUp.ActiveRedLine.Shape).TextPoints;
                    ((Markup_TextShape)mActiveMarkUp.ActiveRedLine.Shape).TextPoints = new Vector2((double)mActiveMarkUp.ActiveRedLine.MousePoints[0].X, mActiveMarkUp.ActiveRedLine.MousePoints[0].Y);
                    ((Markup_TextShape)mActiveMarkUp.ActiveRedLine.Shape).Text = e.MarkUpText;
                    ((Markup_TextShape)mActiveMarkUp.ActiveRedLine.Shape).Font = e.MarkUpFont;
                    SaveActiveMarkupData();
                }
                catch
                {

                }
            }
            LoadCursor("Cursors.PickPoint.cur");
        }

        /// <summary>
        /// Dropping the selection keeps DrawAfter and the mouse handlers from using a redline that
        /// has already been deleted through the control.
        /// </summary>
        private void StruWalkerControl_OnRedLineDeleted(object sender, MarkUpEventArgs e)
        {
            mSelectedRedLine = null;
        }

        /// <summary>
        /// Removes the first entry of ActiveMarkUp.RedLines that equals the open redline, then
        /// clears ActiveRedLine. It does nothing without a markup or an open redline, and it clears
        /// ActiveRedLine even when no entry matched.
        /// </summary>
        private void DeleteActiveRedLine()
        {
            if (ActiveMarkUp == null) return;
            if (ActiveMarkUp.ActiveRedLine == null) return;
            for (int i = 0; i < ActiveMarkUp.RedLines.Count(); i++)
            {
                if (ActiveMarkUp.RedLines[i] == ActiveMarkUp.ActiveRedLine)
                {
                    ActiveMarkUp.RedLines.RemoveAt(i);
                    break;
                }
            }
            ActiveMarkUp.ActiveRedLine = null;
        }
        /// <summary>
        /// Stamps the active markup with a 256×256 thumbnail, the camera setup and the current
        /// time. If the document does not yet contain the markup and it has at least one redline,
        /// it is added through AddMarkUp. If it has no redlines, mViewPoint is removed from the
        /// document if present and mActiveMarkUp becomes null, so callers must test it again. A
        /// markup already in the document is only re-stamped, and any exception, including a null
        /// mActiveMarkUp, ends silently in the catch.
        /// </summary>
        private void SaveActiveMarkupData()
        {
            try
            {
                mActiveMarkUp.ViewPointImage = mStruWalkerControl.View3DControl.GetScreenshotThumbnail(256, 256, false);
                mActiveMarkUp.Viewpoint = mStruWalkerControl.View3DControl.Camera.CameraSetup;
                mActiveMarkUp.MarkUpDateTime = DateTime.Now;
                if (!mStruWalkerControl.StruWalkerDocument.MarkUps.Contains(mActiveMarkUp))
                {
                    if (mActiveMarkUp.RedLines.Count > 0)
                    {
                        mStruWalkerControl.AddMarkUp(mActiveMarkUp);
                    }
                    else
                    {
                        if (mStruWalkerControl.StruWalkerDocument.ViewPoints.Contains(mViewPoint))
                        {
                            mStruWalkerControl.StruWalkerDocument.ViewPoints.Remove(mViewPoint);
                            mStruWalkerControl.ChangesMade = true;
                        }
                        mActiveMarkUp = null;
                    }
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Copies the current camera, a 256×256 thumbnail, the identifiers of all models, the clip
        /// planes, the hidden entities and the entity visual settings into mViewPoint. It adds
        /// mViewPoint to the document only if it is not already there, marking the document
        /// changed.
        /// </summary>
        private void AddViewpoint()
        {
            mViewPoint.Viewpoint = mStruWalkerControl.View3DControl.Camera.CameraSetup;
            mViewPoint.ViewPointImage = mStruWalkerControl.View3DControl.GetScreenshotThumbnail(256, 256, true);
            mViewPoint.ParentModelIdentifiers = mStruWalkerControl.StruWalkerDocument.Models.ToList().Select(model => model.Identifier).ToList();
            mViewPoint.EnabledClipPlanes = mStruWalkerControl.StruWalkerDocument.EnabledClipPlanes;
            mViewPoint.HiddenEntities = mStruWalkerControl.StruWalkerDocument.HiddenEntities;
            mViewPoint.SetEntityVisualSettings(mStruWalkerControl.StruWalkerDocument);
            if (!mStruWalkerControl.StruWalkerDocument.ViewPoints.Contains(mViewPoint))
            {
                mStruWalkerControl.StruWalkerDocument.ViewPoints.Add(mViewPoint);
                mStruWalkerControl.ChangesMade = true;
            }
        }
        #region Custom Picking

        /// <summary>
        /// Draws every redline of every visible markup for picking under a three-level name stack:
        /// SnapGroupType.MarkUp, then the markup's index in the document, then the redline's index
        /// in that markup. Hidden markups are skipped but still use up their index, so the indexes
        /// keep matching the document list. Each PushName is matched by a PopName at the same
        /// level.
        /// </summary>
        private void Custom_PickDrawEvent()
        {
            Render.Impl.PushName((uint)SnapGroupType.MarkUp);
            for (int i = 0; i < mStruWalkerControl.StruWalkerDocument.MarkUps.Count(); i++)
            {
                if (mStruWalkerControl.StruWalkerDocument.MarkUps.ElementAt(i).Visible)
                {
                    Render.Impl.PushName((uint)i);
                    for (int j = 0; j < mStruWalkerControl.StruWalkerDocument.MarkUps.ElementAt(i).RedLines.Count; j++)
                    {
                        Render.Impl.PushName((uint)j);
                        switch (mStruWalkerControl.StruWalkerDocument.MarkUps.ElementAt(i).RedLines[j].RedLineShape)
                        {
                            // Each case only casts to the concrete shape type and calls its
                            // DrawPickShape with the redline's window modifier for the current
                            // view.
                            case Shapes.Circle:
                                ((Markup_Circle)mStruWalkerControl.StruWalkerDocument.MarkUps.ElementAt(i).RedLines[j].Shape).DrawPickShape(mStruWalkerControl.StruWalkerDocument.MarkUps.ElementAt(i).RedLines[j].GetWindowModifier(mStruWalkerControl.View3DControl));
                                break;
                            case Shapes.Line:
                                ((Markup_LineShape)mStruWalkerControl.StruWalkerDocument.MarkUps.ElementAt(i).RedLines[j].Shape).DrawPickShape(mStruWalkerControl.StruWalkerDocument.MarkUps.ElementAt(i).RedLines[j].GetWindowModifier(mStruWalkerControl.View3DControl));
                                break;
                            case Shapes.ArrowedLine:
                                ((Markup_ArrowedLineShape)mStruWalkerControl.StruWalkerDocument.MarkUps.ElementAt(i).RedLines[j].Shape).DrawPickShape(mStruWalkerControl.StruWalkerDocument.MarkUps.ElementAt(i).RedLines[j].GetWindowModifier(mStruWalkerControl.View3DControl));
                                break;
                            case Shapes.FreeHand:
                                ((Markup_FreeHandShape)mStruWalkerControl.StruWalkerDocument.MarkUps.ElementAt(i).RedLines[j].Shape).DrawPickShape(mStruWalkerControl.StruWalkerDocument.MarkUps.ElementAt(i).RedLines[j].GetWindowModifier(mStruWalkerControl.View3DControl));
                                break;
                            case Shapes.Rectangle:
                                ((Markup_RectangleShape)mStruWalkerControl.StruWalkerDocument.MarkUps.ElementAt(i).RedLines[j].Shape).DrawPickShape(mStruWalkerControl.StruWalkerDocument.MarkUps.ElementAt(i).RedLines[j].GetWindowModifier(mStruWalkerControl.View3DControl));
                                break;
                            case Shapes.Triangle:
                                ((Markup_TriangleShape)mStruWalkerControl.StruWalkerDocument.MarkUps.ElementAt(i).RedLines[j].Shape).DrawPickShape(mStruWalkerControl.StruWalkerDocument.MarkUps.ElementAt(i).RedLines[j].GetWindowModifier(mStruWalkerControl.View3DControl));
                                break;
                            case Shapes.Cloud:
                                ((Markup_CloudShape)mStruWalkerControl.StruWalkerDocument.MarkUps.ElementAt(i).RedLines[j].Shape).DrawPickShape(mStruWalkerControl.StruWalkerDocument.MarkUps.ElementAt(i).RedLines[j].GetWindowModifier(mStruWalkerControl.View3DControl));
                                break;
                            case Shapes.Text:
                                ((Markup_TextShape)mStruWalkerControl.StruWalkerDocument.MarkUps.ElementAt(i).RedLines[j].Shape).DrawPickShape(mStruWalkerControl.StruWalkerDocument.MarkUps.ElementAt(i).RedLines[j].GetWindowModifier(mStruWalkerControl.View3DControl));
                                break;
                        }
                        Render.Impl.PopName();
                    }
                    Render.Impl.PopName();
                }
            }
            Render.Impl.PopName();
        }

        /// <summary>
        /// Reads the pick tree built by Custom_PickDrawEvent. It clears the previous highlight and
        /// takes the first hit child. When that child's index equals the MarkUp name, it descends
        /// one level for the markup and takes the next first child as the redline index, which is
        /// then looked up in ActiveMarkUp.RedLines.
        /// </summary>
        private void Custom_PickResultEvent(PickResultEventArgs eventArgs)
        {
            mHighlightedRedLine = null;
            PickResult pick = eventArgs.PickResult;
            int firstChild = pick.GetFirstChild();
            if (firstChild != -1)
            {
                pick = pick.Children[firstChild];
                if (firstChild == (int)SnapGroupType.MarkUp)
                {
                    pick = pick.Children[pick.GetFirstChild()];
                    int id = pick.GetFirstChild();
                    mHighlightedRedLine = ActiveMarkUp.RedLines[id];
                }
            }
        }
        #endregion
        #region Textmarkup
        /// <summary>
        /// Shows the shared text box with the given text at a position in window coordinates, and
        /// hooks finishing, losing focus and cancelling. Each call adds one set of handlers and
        /// UnhookMarkupText removes one set, so every show must be paired with Finish, Cancel or
        /// CheckAndHideTextBox.
        /// </summary>
        private void ShowTextMarkup(Point position, string text)
        {
            markuptextcontrol.MarkUpText = text;
            markuptextcontrol.Location = position;
            markuptextcontrol.Visible = true;
            markuptextcontrol.BringToFront();
            markuptextcontrol.FinishEditEvent += MarkupText_Finish;
            markuptextcontrol.LostFocus += MarkupText_Finish;
            markuptextcontrol.CancelEditEvent += MarkupText_Cancel;
        }
        /// <summary>
        /// Commits the text box to the open text redline. Handlers are removed before the box is
        /// hidden, so a LostFocus raised by hiding it cannot run this method a second time. Empty
        /// text removes the redline; otherwise the text and font are copied into the shape. The
        /// redline is then closed and the markup saved, which discards the markup if no redlines
        /// are left and it is not yet in the document.
        /// </summary>
        private void MarkupText_Finish(object sender, EventArgs e)
        {
            MarkUpTextControl receive = (MarkUpTextControl)sender;
            UnhookMarkupText();
            receive.Visible = false;
            if (receive.MarkUpText == string.Empty)
            {
                for (int i = 0; i < mActiveMarkUp.RedLines.Count(); i++)
                {
                    if (mActiveMarkUp.RedLines[i] == mActiveMarkUp.ActiveRedLine)
                    {
                        mActiveMarkUp.RedLines.RemoveAt(i);
                        mActiveMarkUp.ActiveRedLine = null;
                        break;
                    }
                }
            }
            else
            {
                ((Markup_TextShape)mActiveMarkUp.ActiveRedLine.Shape).Text = receive.MarkUpText;
                ((Markup_TextShape)mActiveMarkUp.ActiveRedLine.Shape).Font = receive.Font;
            }
            mActiveMarkUp.ActiveRedLine = null;
            SaveActiveMarkupData();
        }
        /// <summary>
        /// Closes the text box without taking its contents. The open redline is removed only if its
        /// shape still has empty text, so a text redline that already had text keeps it. The
        /// redline is then closed and saved as in MarkupText_Finish.
        /// </summary>
        private void MarkupText_Cancel(object sender, EventArgs e)
        {
            UnhookMarkupText();
            markuptextcontrol.Visible = false;
            if (((Markup_TextShape)mActiveMarkUp.ActiveRedLine.Shape).Text == string.Empty)
            {
                for (int i = 0; i < mActiveMarkUp.RedLines.Count(); i++)
                {
                    if (mActiveMarkUp.RedLines[i] == mActiveMarkUp.ActiveRedLine)
                    {
                        mActiveMarkUp.RedLines.RemoveAt(i);
                        mActiveMarkUp.ActiveRedLine = null;
                        break;
                    }
                }
            }
            mActiveMarkUp.ActiveRedLine = null;
            SaveActiveMarkupData();
        }
        /// <summary>
        /// Removes one subscription of each handler added by ShowTextMarkup; removing a delegate
        /// that is not subscribed has no effect.
        /// </summary>
        private void UnhookMarkupText()
        {
            markuptextcontrol.FinishEditEvent -= MarkupText_Finish;
            markuptextcontrol.LostFocus -= MarkupText_Finish;
            markuptextcontrol.CancelEditEvent -= MarkupText_Cancel;
        }
        /// <summary>
        /// Hides the text box only if it is visible, unhooking its handlers first. Unlike
        /// MarkupText_Cancel, it leaves the open text redline as it is.
        /// </summary>
        private void CheckAndHideTextBox()
        {
            if (markuptextcontrol.Visible)
            {
                UnhookMarkupText();
                markuptextcontrol.Visible = false;
            }
        }
        #endregion
        /// <summary>
        /// Runs a 2D custom pick with a tolerance of 15 in x and y around the already flipped
        /// pointer. Custom_PickDrawEvent draws the candidates and Custom_PickResultEvent stores the
        /// hit in mHighlightedRedLine.
        /// </summary>
        private void PickPosition(Point pickPoint)
        {
            Vector2 tolerance = new Vector2(15, 15);
            mStruWalkerControl.View3DControl.CustomPick2D(new Vector2(pickPoint.X, pickPoint.Y), tolerance, Custom_PickDrawEvent, Custom_PickResultEvent);
        }
        /// <summary>
        /// Loads the named cursor as a resource relative to this object's type; if loading throws,
        /// the default cursor is used instead.
        /// </summary>
        protected void LoadCursor(string cursorName)
        {
            try
            {
                mCursor = new Cursor(this.GetType(), cursorName);
            }
            catch
            {
                mCursor = Cursors.Default;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Listens for camera view changes only while the tool is active; OnToolDeactivate removes
        /// the handler.
        /// </summary>
        public override void OnToolActivate()
        {
            mStruWalkerControl.View3DControl.Camera.ViewChanged += Camera_ViewChanged;
        }
        /// <summary>
        /// Finishes an open cloud the same way as the ActiveMarkUp setter, then hides and forgets
        /// the active markup. It also unhooks ViewChanged, disables the markup controls and hides
        /// the text box.
        /// </summary>
        public override void OnToolDeactivate()
        {
            if (mShapeToDraw == Shapes.Cloud && mActiveMarkUp != null)
            {
                if (mActiveMarkUp.ActiveRedLine != null)
                {
                    ((Markup_CloudShape)mActiveMarkUp.ActiveRedLine.Shape).Validate();
                    if (((Markup_CloudShape)mActiveMarkUp.ActiveRedLine.Shape).MousePoints.Count < 2)
                    {
                        DeleteActiveRedLine();
                    }
                    else
                    {
                        ((Markup_CloudShape)mActiveMarkUp.ActiveRedLine.Shape).FinishedDrawing = true;
                    }
                    ActiveMarkUp.ActiveRedLine = null;
                    SaveActiveMarkupData();
                }
            }
            if (mActiveMarkUp != null)
            {
                mActiveMarkUp.Visible = false;
                mActiveMarkUp = null;
            }
            mStruWalkerControl.View3DControl.Camera.ViewChanged -= Camera_ViewChanged;
            mStruWalkerControl.DisableMarkUpControls();
            CheckAndHideTextBox();
        }

        /// <summary>
        /// Draws the active markup, then the selected redline's edit tool over it. Each case only
        /// casts to the shape's type, and an unlisted shape draws no edit tool.
        /// </summary>
        public override void DrawAfter(View3DControl view3DControl)
        {
            if (mActiveMarkUp != null)
            {
                mActiveMarkUp.Draw(view3DControl);
            }
            if (mSelectedRedLine != null)
            {
                switch (mSelectedRedLine.RedLineShape)
                {
                    case Shapes.Circle:
                        ((Markup_Circle)mSelectedRedLine.Shape).EditTool.Draw(mControl.ClientRectangle, view3DControl, mSelectedRedLine.GetWindowModifier(view3DControl));
                        break;
                    case Shapes.Rectangle:
                        ((Markup_RectangleShape)mSelectedRedLine.Shape).EditTool.Draw(mControl.ClientRectangle, view3DControl, mSelectedRedLine.GetWindowModifier(view3DControl));
                        break;
                    case Shapes.Triangle:
                        ((Markup_TriangleShape)mSelectedRedLine.Shape).EditTool.Draw(mControl.ClientRectangle, view3DControl, mSelectedRedLine.GetWindowModifier(view3DControl));
                        break;
                    case Shapes.Line:
                        ((Markup_LineShape)mSelectedRedLine.Shape).EditTool.Draw(mControl.ClientRectangle, view3DControl, mSelectedRedLine.GetWindowModifier(view3DControl));
                        break;
                    case Shapes.ArrowedLine:
                        ((Markup_ArrowedLineShape)mSelectedRedLine.Shape).EditTool.Draw(mControl.ClientRectangle, view3DControl, mSelectedRedLine.GetWindowModifier(view3DControl));
                        break;
                    case Shapes.FreeHand:
                        ((Markup_FreeHandShape)mSelectedRedLine.Shape).EditTool.Draw(mControl.ClientRectangle, view3DControl, mSelectedRedLine.GetWindowModifier(view3DControl));
                        break;
                    case Shapes.Text:
                        ((Markup_TextShape)mSelectedRedLine.Shape).EditTool.Draw(mControl.ClientRectangle, view3DControl, mSelectedRedLine.GetWindowModifier(view3DControl));
                        break;
                    case Shapes.Cloud:
                        ((Markup_CloudShape)mSelectedRedLine.Shape).EditTool.Draw(mControl.ClientRectangle, view3DControl, mSelectedRedLine.GetWindowModifier(view3DControl));
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Switching shape closes the open redline and saves the markup. An open cloud is discarded
        /// whatever its point count, and an open text redline goes through MarkupText_Cancel. All
        /// redlines of the active markup then leave edit mode, and the selection is cleared.
        /// </summary>
        public void ChangeDrawShapeTool(Shapes mShape)
        {
            mShapeToDraw = mShape;
            if (ActiveMarkUp != null)
            {
                if (ActiveMarkUp.ActiveRedLine != null)
                {
                    switch (ActiveMarkUp.ActiveRedLine.RedLineShape)
                    {
                        case Shapes.Cloud:
                            DeleteActiveRedLine();
                            break;
                        case Shapes.Text:
                            MarkupText_Cancel(markuptextcontrol, new EventArgs());
                            break;
                    }
                    ActiveMarkUp.ActiveRedLine = null;
                    SaveActiveMarkupData();
                }
            }
            DisableAllRedlines();
            if (mSelectedRedLine != null)
            {
                mSelectedRedLine.Editing = false;
                mSelectedRedLine = null;
            }
            mControl.Invalidate();
        }
        /// <summary>
        /// A left press in a drawing mode with no selection starts a new redline. Y is flipped to a
        /// bottom-up origin; for example, with a client height of 600 a press at y = 100 becomes
        /// 500. A selected redline in edit mode receives a left press through its edit tool first.
        /// </summary>
        public override bool OnMouseDown(MouseEventArgs e)
        {
            Point mousePoint = e.Location;
            mousePoint.Y = mControl.ClientRectangle.Height - mousePoint.Y;
            if (mSelectedRedLine != null)
            {
                if (e.Button == MouseButtons.Left && mSelectedRedLine.Editing)
                {
                    mSelectedRedLine.Shape.EditTool.MouseDown(mousePoint, e.Button, mSelectedRedLine.GetWindowModifier(mStruWalkerControl.View3DControl));
                    CheckAndHideTextBox();
                }
            }
            // While a cloud is open, presses return here, because its vertices are added on
            // release. A press other than right closes an open text redline through
            // MarkupText_Cancel.
            if (mActiveMarkUp != null)
                if (mActiveMarkUp.ActiveRedLine != null)
                    switch (mActiveMarkUp.ActiveRedLine.RedLineShape)
                    {
                        case Shapes.Cloud:
                            return false;
                        case Shapes.Text:
                            if (e.Button != MouseButtons.Right)
                                MarkupText_Cancel(markuptextcontrol, new EventArgs());
                            break;
                    }
            // Pick mode never starts a redline.
            if (mShapeToDraw == Shapes.Pick)
                return false;
            if (mSelectedRedLine == null)
            {
                if (e.Button == MouseButtons.Left)
                {
                    if (mActiveMarkUp == null)
                    {

                        // A new markup records the identifiers of all loaded models and the view's
                        // display rectangle.
                        mActiveMarkUp = new MarkUp(mStruWalkerControl.StruWalkerDocument.Models.Select(model => model.Identifier).ToList(), mStruWalkerControl.View3DControl.DisplayRectangle);
                    }
                    mActiveMarkUp.Editing = true;
                    mActiveMarkUp.OnMarkUpChanged += new MarkUp.MarkUpChangedEventHandler(RefreshControl);
                    mFirstMouseDown = mousePoint;
                    mPreviousMousePos = Point.Empty;
                    if (mShapeToDraw == Shapes.Text)
                    {
                        mActiveMarkUp.ActiveRedLine = new RedLine(mShapeToDraw, mControl.ClientRectangle);
                    }
                    else
                    {
                        mActiveMarkUp.ActiveRedLine = new RedLine(mShapeToDraw, mControl.ClientRectangle);
                    }
                    mActiveMarkUp.ActiveRedLine.Creating = true;
                    // The redline joins the markup's list at once, so it is drawn with the markup,
                    // and DeleteActiveRedLine or MarkupText_Finish can remove it if it is
                    // abandoned.
                    mActiveMarkUp.RedLines.Add(mActiveMarkUp.ActiveRedLine);
                    mActiveMarkUp.ActiveRedLine.MousePoints.Add(mousePoint);
                    // FinishedDrawing stays false until a right release, a view change or
                    // deactivation finishes the cloud.
                    if (mShapeToDraw == Shapes.Cloud)
                        ((Markup_CloudShape)mActiveMarkUp.ActiveRedLine.Shape).FinishedDrawing = false;
                    // Draws the first frame; for lines and arrowed lines this call also seeds both
                    // end points at the press position.
                    DrawShape(mousePoint);
                }
            }
            return false;
        }

        /// <summary>
        /// Called before the view changes, and always returns true. It finishes an open cloud,
        /// saves, takes every document markup out of edit mode and hides it, and clears the
        /// selection and the active markup.
        /// </summary>
        public override bool AllowViewChange()
        {
            if (mActiveMarkUp != null)
            {
                if (mActiveMarkUp.ActiveRedLine != null && mShapeToDraw == Shapes.Cloud)
                {
                    ((Markup_CloudShape)mActiveMarkUp.ActiveRedLine.Shape).Validate();
                    if (((Markup_CloudShape)mActiveMarkUp.ActiveRedLine.Shape).MousePoints.Count < 2)
                    {
                        DeleteActiveRedLine();
                    }
                    else
                    {
                        ((Markup_CloudShape)mActiveMarkUp.ActiveRedLine.Shape).FinishedDrawing = true;
                    }
                    ActiveMarkUp.ActiveRedLine = null;
                }
                // Saving may set mActiveMarkUp to null when the markup has no redlines, which is
                // why it is tested again below.
                SaveActiveMarkupData();
                foreach (MarkUp markUp in mStruWalkerControl.StruWalkerDocument.MarkUps)
                {
                    markUp.Editing = false;
                    markUp.Visible = false;
                }
                if (mActiveMarkUp != null)
                {
                    if (mSelectedRedLine != null)
                    {
                        mSelectedRedLine.Editing = false;
                        mSelectedRedLine = null;
                    }
                    mActiveMarkUp.Editing = false;
                    mActiveMarkUp = null;
                }
            }
            return true;
        }

        /// <summary>
        /// Only clears the Editing flags on the active markup's redlines and hides the text box;
        /// callers clear mSelectedRedLine themselves.
        /// </summary>
        private void DisableAllRedlines()
        {
            if (ActiveMarkUp != null)
            {
                foreach (RedLine redLine in ActiveMarkUp.RedLines)
                {
                    redLine.Editing = false;
                }
            }
            CheckAndHideTextBox();
        }
        /// <summary>
        /// Rebuilds the open redline's geometry from mFirstMouseDown and the current point,
        /// switching on mShapeToDraw.
        /// </summary>
        private void BuildActiveRedLineShape(Shapes shape, Point pickPoint)
        {
            switch (mShapeToDraw)
            {
                case Shapes.Triangle:
                    ((Markup_TriangleShape)mActiveMarkUp.ActiveRedLine.Shape).MousePoints.Clear();
                    // Triangle puts the apex at the middle of the press row and the base along the
                    // current row. For example, a press at (100,200) and current point (160,140)
                    // give halfOfWidth 30 and points (130,200), (160,140), (100,140). Integer
                    // division truncates, so a width of 61 also gives 30.
                    int halfOfWidth = (pickPoint.X - mFirstMouseDown.X) / 2;
                    ((Markup_TriangleShape)mActiveMarkUp.ActiveRedLine.Shape).MousePoints.Add(new Point(mFirstMouseDown.X + halfOfWidth, mFirstMouseDown.Y));
                    ((Markup_TriangleShape)mActiveMarkUp.ActiveRedLine.Shape).MousePoints.Add(new Point(mFirstMouseDown.X +(pickPoint.X - mFirstMouseDown.X), pickPoint.Y));
                    ((Markup_TriangleShape)mActiveMarkUp.ActiveRedLine.Shape).MousePoints.Add(new Point(mFirstMouseDown.X, pickPoint.Y));
                    ((Markup_TriangleShape)mActiveMarkUp.ActiveRedLine.Shape).Validate();
                    break;
                case Shapes.Circle:
                    // Circle is centred on the press point, with the distance to the current point
                    // as radius; a press at (100,100) and current point (103,104) give radius 5.
                    double x1 = mFirstMouseDown.X - (double)pickPoint.X;
                    double y1 = mFirstMouseDown.Y - (double)pickPoint.Y;
                    double radius = Math.Sqrt(Math.Pow(x1, 2) + Math.Pow(y1, 2));
                    ((Markup_Circle)mActiveMarkUp.ActiveRedLine.Shape).Centre = new Vector2(mFirstMouseDown.X, mFirstMouseDown.Y);
                    ((Markup_Circle)mActiveMarkUp.ActiveRedLine.Shape).Radius = radius;
                    ((Markup_Circle)mActiveMarkUp.ActiveRedLine.Shape).Validate();
                    break;
                case Shapes.Rectangle:
                    // Rectangle corners are rebuilt from scratch on each call, in the order press
                    // corner, (x1,y2), opposite corner, (x2,y1).
                    int x1Pt = mFirstMouseDown.X;
                    int y1Pt = mFirstMouseDown.Y;
                    int x2Pt = pickPoint.X;
                    int y2Pt = pickPoint.Y;
                    ((Markup_RectangleShape)mActiveMarkUp.ActiveRedLine.Shape).MousePoints.Clear();
                    ((Markup_RectangleShape)mActiveMarkUp.ActiveRedLine.Shape).MousePoints.Add(new Point(x1Pt, y1Pt));
                    ((Markup_RectangleShape)mActiveMarkUp.ActiveRedLine.Shape).MousePoints.Add(new Point(x1Pt, y2Pt));
                    ((Markup_RectangleShape)mActiveMarkUp.ActiveRedLine.Shape).MousePoints.Add(new Point(x2Pt, y2Pt));
                    ((Markup_RectangleShape)mActiveMarkUp.ActiveRedLine.Shape).MousePoints.Add(new Point(x2Pt, y1Pt));
                    ((Markup_RectangleShape)mActiveMarkUp.ActiveRedLine.Shape).Validate();
                    break;
                case Shapes.ArrowedLine:
                    // For lines and arrowed lines, the first call (from OnMouseDown) seeds both
                    // ends at the press point; later calls move only the end at index 1.
                    if (((Markup_ArrowedLineShape)mActiveMarkUp.ActiveRedLine.Shape).MousePoints.Count == 0)
                    {
                        ((Markup_ArrowedLineShape)mActiveMarkUp.ActiveRedLine.Shape).MousePoints.Add(new Point(mFirstMouseDown.X, mFirstMouseDown.Y));
                        ((Markup_ArrowedLineShape)mActiveMarkUp.ActiveRedLine.Shape).MousePoints.Add(new Point(mFirstMouseDown.X, mFirstMouseDown.Y));
                    }
                    else
                    {
                        ((Markup_ArrowedLineShape)mActiveMarkUp.ActiveRedLine.Shape).MousePoints[1] = new Point(pickPoint.X, pickPoint.Y);
                    }
                    ((Markup_ArrowedLineShape)mActiveMarkUp.ActiveRedLine.Shape).Validate();
                    break;
                case Shapes.Line:
                    if (((Markup_LineShape)mActiveMarkUp.ActiveRedLine.Shape).MousePoints.Count == 0)
                    {
                        ((Markup_LineShape)mActiveMarkUp.ActiveRedLine.Shape).MousePoints.Add(new Point(mFirstMouseDown.X, mFirstMouseDown.Y));
                        ((Markup_LineShape)mActiveMarkUp.ActiveRedLine.Shape).MousePoints.Add(new Point(mFirstMouseDown.X, mFirstMouseDown.Y));
                    }
                    else
                    {
                        ((Markup_LineShape)mActiveMarkUp.ActiveRedLine.Shape).MousePoints[1] = pickPoint;
                    }
                    ((Markup_LineShape)mActiveMarkUp.ActiveRedLine.Shape).Validate();
                    break;
                // Freehand appends every point, so the stroke grows with each mouse move until the
                // release closes the redline.
                case Shapes.FreeHand:
                    ((Markup_FreeHandShape)mActiveMarkUp.ActiveRedLine.Shape).MousePoints.Add(pickPoint);
                    break;
                // Text geometry is set in OnMouseUp. Cloud has no case here, so its vertices come
                // only from left releases.
                case Shapes.Text:
                    break;
                
            }
        }       
        /// <summary>
        /// Ends the current gesture. A right release over an open text redline commits it.
        /// Otherwise, a selected redline gets a release other than right through its edit tool, or
        /// is deselected and saved on a right release. Then Pick mode selects or clears the
        /// highlighted redline, and drawing modes close the open redline as its shape requires.
        /// </summary>
        public override void OnMouseUp(MouseEventArgs e)
        {
            Point mousePoint = e.Location;
            mousePoint.Y = mControl.ClientRectangle.Height - mousePoint.Y;
           
            if (mActiveMarkUp != null && mActiveMarkUp.ActiveRedLine != null)
            {
                // Creating is cleared on every release, before any branch is chosen.
                mActiveMarkUp.ActiveRedLine.Creating = false;
            }
            if (mActiveMarkUp != null && mActiveMarkUp.ActiveRedLine != null && mActiveMarkUp.ActiveRedLine.RedLineShape == Shapes.Text && e.Button == MouseButtons.Right)
            {
                MarkupText_Finish(markuptextcontrol, new EventArgs());
                DisableAllRedlines();
                if (mSelectedRedLine != null)
                {
                    mSelectedRedLine.Editing = false;
                    mSelectedRedLine = null;
                }
                SaveActiveMarkupData();
            }
            else
            {
                if (mSelectedRedLine != null)
                {
                    if (e.Button != MouseButtons.Right)
                    {
                        if (mSelectedRedLine.Editing)
                        {
                            Markup_MouseUsedState state = Markup_MouseUsedState.NotUsed;
                            if (mSelectedRedLine.RedLineShape != Shapes.Text)
                            {
                                state = mSelectedRedLine.Shape.EditTool.MouseUp(mousePoint, e.Button, mSelectedRedLine.GetWindowModifier(mStruWalkerControl.View3DControl));
                            }
                            else
                            {
                                // Text edit tools also receive the shared text box and the client
                                // rectangle.
                                state = mSelectedRedLine.Shape.EditTool.MouseUp(mousePoint, e.Button, markuptextcontrol, mControl.ClientRectangle, mSelectedRedLine.GetWindowModifier(mStruWalkerControl.View3DControl));
                            }
                            // Deleted removes the selected redline from the active markup, saves,
                            // clears the selection and hides the text box.
                            if (state == Markup_MouseUsedState.Deleted)
                            {
                                for (int i = 0; i < ActiveMarkUp.RedLines.Count(); i++)
                                {
                                    if (ActiveMarkUp.RedLines[i] == mSelectedRedLine)
                                    {
                                        ActiveMarkUp.RedLines.RemoveAt(i);
                                        break;
                                    }
                                }
                                SaveActiveMarkupData();
                                mSelectedRedLine = null;
                                CheckAndHideTextBox();
                            }
                            // Deselect returns before the Pick and drawing logic, so this release
                            // neither selects another redline nor closes an open one.
                            if (state == Markup_MouseUsedState.Deselect)
                            {
                                return;
                            }
                        }
                    }
                    else
                    {
                        DisableAllRedlines();
                        if (mSelectedRedLine != null)
                        {
                            mSelectedRedLine.Editing = false;
                            mSelectedRedLine = null;
                        }
                        SaveActiveMarkupData();
                    }
                }
                // In Pick mode, a left release selects the last highlighted redline for editing;
                // any other button clears the selection.
                if (mShapeToDraw == Shapes.Pick)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        if (mHighlightedRedLine != null)
                        {

                            DisableAllRedlines();
                            mSelectedRedLine = mHighlightedRedLine;
                            mSelectedRedLine.Editing = true;
                            mControl.Invalidate();
                        }
                    }
                    else
                    {
                        DisableAllRedlines();
                        if (mSelectedRedLine != null)
                        {
                            mSelectedRedLine.Editing = false;
                            mSelectedRedLine = null;
                        }
                    }
                }
                else
                {
                    if (mActiveMarkUp != null && mActiveMarkUp.ActiveRedLine != null)
                    {
                        switch (mShapeToDraw)
                        {
                            // For a cloud, each left release adds a vertex. A right release
                            // validates and finishes it, discarding a cloud with fewer than two
                            // points.
                            case Shapes.Cloud:
                                switch (e.Button)
                                {
                                    case (MouseButtons.Left):
                                        ((Markup_CloudShape)mActiveMarkUp.ActiveRedLine.Shape).MousePoints.Add(mousePoint);
                                        break;
                                    case (MouseButtons.Right):
                                        ((Markup_CloudShape)mActiveMarkUp.ActiveRedLine.Shape).Validate();
                                        if (((Markup_CloudShape)mActiveMarkUp.ActiveRedLine.Shape).MousePoints.Count < 2)
                                        {
                                            DeleteActiveRedLine();
                                        }
                                        else
                                        {
                                            ((Markup_CloudShape)mActiveMarkUp.ActiveRedLine.Shape).FinishedDrawing = true;
                                        }
                                        ActiveMarkUp.ActiveRedLine = null;
                                        SaveActiveMarkupData();
                                        break;
                                }
                                break;
                            case Shapes.Text:
                                ((Markup_TextShape)mActiveMarkUp.ActiveRedLine.Shape).TextPoints = new Vector2((double)mousePoint.X,(double) mousePoint.Y);
                                // Open MarkUpText Dialog
                                ShowTextMarkup(new Point(e.X, e.Y), string.Empty);
                                ((Markup_TextShape)mActiveMarkUp.ActiveRedLine.Shape).Validate();
                                SaveActiveMarkupData();
                                break;
                            case Shapes.Line:
                            case Shapes.Circle:
                            case Shapes.Triangle:
                            case Shapes.FreeHand:
                            case Shapes.Rectangle:
                            case Shapes.ArrowedLine:
                                // These shapes are complete on release, so the redline is closed
                                // and the markup saved.
                                mActiveMarkUp.ActiveRedLine = null;
                                SaveActiveMarkupData();
                                break;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Tracks the pointer only while a markup is active. Y is flipped as in OnMouseDown and the
        /// cursor is reloaded for the mode. A left drag on a selected redline in edit mode goes to
        /// its edit tool; otherwise Pick mode picks under the pointer and drawing modes redraw the
        /// open redline.
        /// </summary>
        public override void OnMouseMove(MouseEventArgs e)
        {
            Point mousePoint = e.Location;
            mousePoint.Y = mControl.ClientRectangle.Height - mousePoint.Y;
            if (mActiveMarkUp == null)
                return;
            if (mShapeToDraw == Shapes.Text)
            {
                LoadCursor("Cursors.Annotation.cur");
            }
            else
            {
                LoadCursor("Cursors.PickPoint.cur");
            }
            if (mSelectedRedLine != null)
            {
                if (e.Button == MouseButtons.Left)
                    if (mSelectedRedLine.Editing)
                    {
                        mSelectedRedLine.Shape.EditTool.MouseMove(mousePoint, e.Button, mSelectedRedLine.GetWindowModifier(mStruWalkerControl.View3DControl));
                        mControl.Invalidate();
                        return;
                    }
            }
            if (mShapeToDraw == Shapes.Pick)
            {
                PickPosition(mousePoint);
            }
            else
            {
                // Between redlines, with no open redline, moving draws nothing.
                if (mActiveMarkUp.ActiveRedLine == null)
                    return;
                DrawShape(mousePoint);
            }
        }

        /// <summary>
        /// Saves a screenshot of the view to the temporary folder, named from the active markup's
        /// Overview. Rotate180FlipX is the same as a vertical flip, so the image is turned upside
        /// down before saving.
        /// </summary>
        public void TakeSnapShot()
        {
            string fileName = mActiveMarkUp.Overview;
            Bitmap image = mStruWalkerControl.View3DControl.GetScreenshot();
            image.RotateFlip(RotateFlipType.Rotate180FlipX);
            image.Save(TALLENEX.Shared.StruCad.ApplicationFolders.GetTemporaryFolder() + "\\" + fileName + "." + ImageFileFormat.Jpg.ToString()); 
        }

        /// <summary>
        /// Redraws the open redline into the scene overlay, rebuilding its geometry first and then
        /// drawing it with its Editing and Creating flags. Text and Pick are not handled here, and
        /// if the overlay cannot be started nothing is rebuilt or drawn. Exceptions end in the
        /// empty catch.
        /// </summary>
        private void DrawShape(Point pickPoint)
        {
            try
            {
                switch (mShapeToDraw)
                {
                    case Shapes.Line:
                    case Shapes.Circle:
                    case Shapes.Triangle:
                    case Shapes.FreeHand:
                    case Shapes.Rectangle:
                    case Shapes.ArrowedLine:
                    case Shapes.Cloud:
                        if (mControl.StartSceneOverlay())
                        {
                            BuildActiveRedLineShape(mShapeToDraw, pickPoint);
                            mActiveMarkUp.ActiveRedLine.Draw(mStruWalkerControl.View3DControl, mActiveMarkUp.ActiveRedLine.Editing, mActiveMarkUp.ActiveRedLine.Creating);
                            mPreviousMousePos = pickPoint;
                            mControl.EndSceneOverlay();
                            break;
                        }
                        else break;
                   
                }
            }
            catch (Exception)
            {
               
            }
        }
        #endregion
    }
}
