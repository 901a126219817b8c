/*
 * Acts on clash results from the clash tool: it fits the 3D camera to clashes and isolates their
 * entities, shows or hides results, paints the status colour swatch, hit-tests the result under
 * the mouse and stores results as viewpoints. When a caller passes null, most methods fall back to
 * the selected results of the active jobs in mClashJobs; the FitIsolate methods also require those
 * results to be Visible. Both FitIsolate overloads call ResetIsolate first, then grow one Box from
 * model-transformed bounding boxes, then fit the camera and invalidate the view.
 * IsolateClashResultActive is set by the result-based FitIsolate and read by SaveClashViewpoint.
 */
using TALLENEX.Applications.StruWalker.Controls.Clash;
using TALLENEX.Applications.StruWalker.Controls.ViewPoints;
using TALLENEX.Shared.Controls;
using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.StruCad;
using TALLENEX.Shared.Utility;
using Infragistics.Win;
using Infragistics.Win.Misc;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TALLENEX.Applications.StruWalker.Controls
{
    public partial class ClashToolControl : BaseToolControl
    {
        #region Implementation

        /// <summary>
        /// With null input, the ObjectA and ObjectB entities of visible, selected results in active
        /// jobs are gathered, and Union drops an entity that appears in several results. Null
        /// entities are skipped when the fit box is built.
        /// </summary>
        private void FitIsolate(IEnumerable<Entity> clashingEntities, bool bIsolate)
        {
            // ResetIsolate runs on every call, including fit-only calls where bIsolate is false.
            this.StruWalkerControl.ResetIsolate(true);

            Box fitBox = new Box();
            if (clashingEntities == null)
            {
                // The query is lazy: clashingEntities is re-evaluated by the foreach, by Count()
                // and again by IsolateEntities.
                var activeClashJobs = mClashJobs.Where(job => job.Active);
                clashingEntities = activeClashJobs.SelectMany(job => job.Results, (job, result) => new { job = job, result = result }).Where(a => (a.result.Visible && a.result.Selected)).Select(a => a.result.ObjectA)
                                                 .Union(activeClashJobs.SelectMany(job => job.Results, (job, result) => new { job = job, result = result }).Where(a => (a.result.Visible && a.result.Selected)).Select(a => a.result.ObjectB));
            }

            foreach (Entity entity in clashingEntities)
            {
                // Each box is moved into world space through its parent model's ModelTransform, so
                // entities from different models share one fit box.
                if (entity != null)
                    fitBox.Expand(entity.BoundingBox.GetTransformedBox(entity.ParentModel.ModelTransform));
            }

            if (bIsolate && clashingEntities.Count() > 0)
                this.StruWalkerControl.IsolateEntities(clashingEntities, true);

            // IsDefined stays false when nothing expanded the box, for example with empty input or
            // all-null entities; the camera is then left unchanged.
            if (fitBox.IsDefined)
            {
                this.StruWalkerControl.View3DControl.Camera.FitBox(fitBox, StruWalkerControl.AnimateViews);
                this.StruWalkerControl.View3DControl.Invalidate();
            }
        }


        /// <summary>
        /// With fitToClash, a pair is fitted to the smaller of its two boxes by diagonal length, so
        /// the camera zooms in on the contact. For example, a box with diagonal 10 against one with
        /// diagonal 2 fits the second box. Otherwise both boxes are included.
        /// </summary>
        private void FitIsolate(IEnumerable<ClashResult> selectedResults, bool bIsolate, bool fitToClash)
        {
            this.StruWalkerControl.ResetIsolate(true);
          
            Box fitBox = new Box();
            if (selectedResults == null)
                selectedResults = mClashJobs.Where(job => job.Active).SelectMany(job => job.Results, (job, result) => new { job = job, result = result }).Where(a => (a.result.Visible && a.result.Selected)).Select(a => a.result);
            // When there is nothing to act on, only the message is shown, but the isolation reset
            // above has already happened.
            if (selectedResults.Count() > 0)
            {
                foreach (ClashResult result in selectedResults)
                {
                    // A result with no ObjectA has no entity bounds, so a box around its Location
                    // is used instead.
                    if (result.ObjectA != null)
                    {
                        var a = result.ObjectA.BoundingBox.GetTransformedBox(result.ObjectA.ParentModel.ModelTransform);

                        if (result.ObjectB != null)
                        {
                            var b = result.ObjectB.BoundingBox.GetTransformedBox(result.ObjectB.ParentModel.ModelTransform);
                            if (fitToClash)
                                fitBox.Expand(a.Size.Length() > b.Size.Length() ? b : a);
                            else
                            {
                                fitBox.Expand(a);
                                fitBox.Expand(b);
                            }
                        }
                        else
                            fitBox.Expand(a);
                    }
                    else
                    {
                        var resultBox = new Box();
                        resultBox.Expand(result.Location);

                        // The inflation scales with the whole document's bounding-box diagonal, so
                        // doubling the model size doubles the margin around the location.
                        var modelLength = this.StruWalkerControl.StruWalkerDocument.BoundingBox.Size.Length();
                        resultBox.Inflate(modelLength * ClashResultBoxScaleFactor );

                        fitBox.Expand(resultBox);
                    }
                }

                if (bIsolate)
                {
                    // Visible is filtered again here because a caller may pass hidden results
                    // explicitly. Union removes entities that are shared between results.
                    var isolatingEntities = selectedResults.Where(result => result.Visible).Select(result => result.ObjectA).Union(selectedResults.Where(result => result.Visible).Select(result => result.ObjectB));
                    this.StruWalkerControl.IsolateEntities(isolatingEntities,true);

                    // SaveClashViewpoint reads this flag to store the isolated pair in the
                    // viewpoint.
                    IsolateClashResultActive = true;
                }

                if (fitBox.IsDefined)
                {
                    this.StruWalkerControl.View3DControl.Camera.FitBox(fitBox, StruWalkerControl.AnimateViews);
                    this.StruWalkerControl.View3DControl.Invalidate();
                }
            }
            else
                MessageBox.Show(StruCadSystemStrings.ClashNoVisibleResultSelectedWarningCaption, StruCadSystemStrings.ClashCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// With null input, every selected result of the active jobs is changed, whether visible or
        /// not. ToList forces the query to run before Visible is modified.
        /// </summary>
        private void ToggleClashResultVisibility(IEnumerable<ClashResult> selectedResults, bool visibie)
        {
            if (selectedResults == null)
                selectedResults = mClashJobs.Where(job => job.Active).SelectMany(job => job.Results, (job, result) => new { job = job, result = result }).Where(a => (a.result.Selected)).Select(a => a.result);
            selectedResults.ToList().ForEach(result => result.Visible = visibie);
            // The grid and the 3D view are redrawn so both reflect the new visibility.
            mClashResultsGrid.Refresh();
            this.StruWalkerControl.View3DControl.Invalidate();
        }

        private void ShowAllClashResults()
        {
            // This covers every result of every job in the document, including jobs that are not
            // active.
            this.StruWalkerControl.StruWalkerDocument.ClashJobs.SelectMany(job => job.Results).ToList().ForEach(result => result.Visible = true);
            mClashResultsGrid.Refresh();
            this.StruWalkerControl.View3DControl.Invalidate();
        }

        private void AssignColourPickerDropDownImage(ClashResult.ResultStatus selectedValue)
        {
            // The fill covers pixels 2 through 13. DrawRectangle with a size of 11 also outlines
            // pixels 2 through 13, because it draws one pixel wider than its size, so the black
            // border sits exactly on the coloured square.
            Bitmap image = new Bitmap(16, 16);
            using (Graphics graphic = Graphics.FromImage(image))
            {
                graphic.FillRectangle(new SolidBrush(mCurrentClashJob.ClashStatusColours[selectedValue]), 2, 2, 12, 12);
                graphic.DrawRectangle(new Pen(Color.Black), 2, 2, 11, 11);

                // The same bitmap is used for the normal and pressed looks, so the swatch does not
                // change when the button is clicked.
                mColourPickerDropDownButton.Appearance.Image = image;
                mColourPickerDropDownButton.PressedAppearance.Image = image;
            }
        }

        /// <summary>
        /// This is an iterator that yields at most one result: the first visible result of an
        /// active job whose screen rectangle contains the mouse. Nothing runs until the sequence is
        /// enumerated, and it is empty when mStruWalkerControl is null.
        /// </summary>
        private IEnumerable<ClashResult> GetPickedClashResult()
        {
            if (mStruWalkerControl != null)
            {
                // A stored mMousePosition takes priority over the live cursor position. Either one
                // is converted to client coordinates before the rectangle test.
                var mousePos = mStruWalkerControl.PointToClient(mMousePosition.HasValue? mMousePosition.Value:Control.MousePosition);

                var r =  this.StruWalkerControl.StruWalkerDocument.ClashJobs.Where(job => job.Active)
                              .SelectMany(activeJob => activeJob.Results)
                              .Where(result => result.Visible);
                foreach (var result in r)
                {
                    if (result.GetClashResultRectangle(this.StruWalkerControl.View3DControl).Contains(mousePos))
                    {
                        yield return result;
                        // Stopping after the first hit means that when results overlap, the
                        // earliest in job and result order wins.
                        break;
                    }
                }

            }
        }

        private void SaveClashViewpoint(ClashResult pickedResult)
        {
            IEnumerable<ClashResult> selectedResults = null;
            // Without a picked result, the selected results of the active jobs are used without
            // any Visible check.
            if (pickedResult == null)
                selectedResults = mClashJobs.Where(job => job.Active).SelectMany(job => job.Results, (job, result) => new { job = job, result = result }).Where(a => a.result.Selected).Select(a => a.result);
            else
                selectedResults =  new List<ClashResult> { pickedResult }.AsEnumerable();

            if (selectedResults.Count() > 0)
            {
                ViewPoint newClashViewpoint = null;
                ViewPoint updateClashPoint = null;

                // The model list is captured once and used only when a new viewpoint has no parent
                // models of its own.
                var AllModels = StruWalkerControl.StruWalkerDocument.Models.ToList();
                foreach (var result in selectedResults)
                {
                    bool bUpdatedExistingViewpoint = false;

                    if (!string.IsNullOrEmpty(result.ViewpointIdentifier))
                    {
                        var oldViewpoint = StruWalkerControl.StruWalkerDocument.ViewPoints.Find(viewpoint => viewpoint.Identifier == result.ViewpointIdentifier); ;
                        if (oldViewpoint != null)
                        {
                            // A linked viewpoint is overwritten only if it holds a camera setup.
                            // If the identifier matches nothing, or the viewpoint has no setup,
                            // the result falls through to the new-viewpoint path below.
                            if (oldViewpoint.Viewpoint.HasValue)
                            {
                                oldViewpoint.Viewpoint = this.StruWalkerControl.View3DControl.Camera.CameraSetup;
                                oldViewpoint.ViewPointImage = this.StruWalkerControl.View3DControl.GetScreenshotThumbnail(256, 256, true);
                                oldViewpoint.HiddenEntities = this.StruWalkerControl.StruWalkerDocument.HiddenEntities;
                                oldViewpoint.EnabledClipPlanes = this.StruWalkerControl.StruWalkerDocument.EnabledClipPlanes;

                                if (IsolateClashResultActive)
                                {
                                    oldViewpoint.IsolatedClashEntities = new Pair<Entity, Entity>(result.ObjectA, result.ObjectB);
                                }

                                oldViewpoint.ModifiedDateTime = DateTime.Now;
                                // Existing notes are kept; the result's notes fill the field only
                                // when the viewpoint has none.
                                if (string.IsNullOrEmpty(oldViewpoint.Notes) && !string.IsNullOrEmpty(result.Notes))
                                    oldViewpoint.Notes = result.Notes;

                                updateClashPoint = oldViewpoint;
                                bUpdatedExistingViewpoint = true;

                                oldViewpoint.SetEntityVisualSettings(this.StruWalkerControl.StruWalkerDocument);
                            }
                        }
                    }

                    if (!bUpdatedExistingViewpoint)
                    {
                        // All results without an updatable viewpoint share one new viewpoint. It
                        // is named and noted from the first such result, and later results only
                        // receive its Identifier.
                        if (newClashViewpoint == null)
                        {
                            newClashViewpoint = new ViewPoint();
                            newClashViewpoint.ModifiedDateTime = DateTime.Now;

                            newClashViewpoint.Name = result.ReferenceText;
                            newClashViewpoint.Notes = result.Notes;
                            newClashViewpoint.Viewpoint = this.StruWalkerControl.View3DControl.Camera.CameraSetup;

                            if (result.ObjectA != null)
                                newClashViewpoint.ParentModelIdentifiers.Add(result.ObjectA.ParentModel.Identifier);
                            if (result.ObjectB != null)
                                newClashViewpoint.ParentModelIdentifiers.Add(result.ObjectB.ParentModel.Identifier);

                            newClashViewpoint.ViewPointImage = this.StruWalkerControl.View3DControl.GetScreenshotThumbnail(256, 256, true);

                            // When neither object exists, the viewpoint is scoped to every model
                            // in the document.
                            if (newClashViewpoint.ParentModelIdentifiers.Count == 0)
                                newClashViewpoint.ParentModelIdentifiers = AllModels.Select(model => model.Identifier).ToList();

                            newClashViewpoint.HiddenEntities = this.StruWalkerControl.StruWalkerDocument.HiddenEntities;
                            newClashViewpoint.EnabledClipPlanes = this.StruWalkerControl.StruWalkerDocument.EnabledClipPlanes;

                            if (IsolateClashResultActive)
                            {
                                newClashViewpoint.IsolatedClashEntities = new Pair<Entity, Entity>(result.ObjectA, result.ObjectB);
                            }

                            newClashViewpoint.SetEntityVisualSettings(this.StruWalkerControl.StruWalkerDocument);
                            newClashViewpoint.SetEntityVisualSettings(this.StruWalkerControl.StruWalkerDocument);

                            this.StruWalkerControl.StruWalkerDocument.ViewPoints.Add(newClashViewpoint);
                        }
                        result.ViewpointIdentifier = newClashViewpoint.Identifier;
                    }
                }

                RefreshSelectGridRows(selectedResults);

                var strWalkForm = this.StruWalkerForm;
                if (strWalkForm != null)
                {
                    strWalkForm.EnableViewPointTool(true);
                    // Every result either updates a viewpoint or links to the new one, so at least
                    // one of the two is non-null here. The new viewpoint is preferred; otherwise
                    // the last updated viewpoint is activated, and the second argument is true
                    // only when a viewpoint was created.
                    strWalkForm.ActivateViewPoint(newClashViewpoint != null? newClashViewpoint: updateClashPoint,newClashViewpoint != null);
                }
            }
            else
                MessageBox.Show(StruCadSystemStrings.ClashSelectResultWarningCaption, StruCadSystemStrings.ClashCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        #endregion
    }
}
