/*
 * Part of StruWalkerControl that creates and wires the 3D view, recognises some import formats by
 * scanning text lines, and removes a model together with the clash jobs, clash selections and
 * viewpoints that refer to it. It also exports stored drawings and CAM files, either all at once
 * into a zip package or for the current selection into a folder. It handles keyboard, mouse,
 * drag-and-drop, settings and video capture events. Most handlers use mView3DControl, which stays
 * null until CreateView3DControl succeeds. Video recording state is shared through
 * mVideoRecordingProgressForm, and clash note editing through mSelectedClashResult, which
 * MouseMove sets and MouseDown reads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using TALLENEX.Applications.StruWalker.Controls.Clash;
using TALLENEX.Applications.StruWalker.Controls.ViewPoints;
using TALLENEX.Applications.StruWalker.Core;
using TALLENEX.Applications.StruWalker.Core.Properties;
using TALLENEX.Shared.Controls.BaseControls;
using TALLENEX.Shared.Controls.Forms;
using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Graphics3D;
using TALLENEX.Shared.Imports;
using TALLENEX.Shared.ModelObjects;
using TALLENEX.Shared.StruCad;
using TALLENEX.Shared.Utility;

namespace TALLENEX.Applications.StruWalker.Controls
{
    public partial class StruWalkerControl : BaseControl, IUnitsProvider
    {
        /// <summary>
        /// Read from the settings once, when the type is first used, and shared by every instance.
        /// Settings_PropertyChanged keeps it in step when the CadViewAnimation setting changes
        /// later.
        /// </summary>
        public static bool AnimateViews = StruWalkerSettings.Default.CadViewAnimation;
        public static bool DeveloperMode = false;

        #region Constants
        /// <summary>
        /// The entity X-Ray opacity is defined as a value ranging from 0 to 255, 0 = Fully Transparent.
        /// </summary>
        private static readonly byte EntityXRayFaceTransparency = 12;

        /// <summary>
        /// The entity X-Ray opacity is defined as a value ranging from 0 to 255, 0 = Fully Transparent.
        /// </summary>
        private static readonly byte EntityXRayEdgeTransparency = 80;
        #endregion

        #region Events
        /// <summary>
        /// Occurs when the current model changes.
        /// </summary>
        public event EventHandler CurrentModelChanged;
        #endregion

        #region Public Methods

        /// <summary>
        /// Raises the <see cref="CurrentModelChanged"/> event.
        /// </summary>
        public void UpdateModel()
        {
            // View3DControl can still be null before CreateView3DControl has run, so the redraw
            // request is skipped until then.
            if (View3DControl != null)
            {
                View3DControl.Invalidate();
            }

            // A delegate with no subscribers is null, so the event is raised only when something
            // is listening. ChangesMade below is set either way.
            if (CurrentModelChanged != null)
            {
                CurrentModelChanged(this, new EventArgs());
            }

            ChangesMade = true;
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components stays null when the designer has added no components, so there is nothing
            // to dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StruWalkerControl));
            this.SuspendLayout();
            // 
            // StruWalkerControl
            // 
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Name = "StruWalkerControl";
            this.DragOver += new System.Windows.Forms.DragEventHandler(this.StruWalkerControl_DragOver);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.StruWalkerControl_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.StruWalkerControl_DragEnter);
            this.ResumeLayout(false);
        }

        #endregion

        #endregion

        #region Public methods
        public bool CreateView3DControl()
        {
            // Starts as true, so a call with nothing to create also reports success. This covers a
            // view that already exists or an initialise flag that is already cleared. It becomes
            // false only when the View3DControl constructor throws.
            bool returnValue = true;

            if (mInitialise3DControl && mView3DControl == null)
            {
                try
                {
                    mView3DControl = new View3DControl(StruWalkerSettings.Default.RenderAPI, mLiteMode);
                }
                catch (Exception exception)
                {
                    string message = "";

                    // message is empty, so the box shows only the exception text.
                    MessageBox.Show(exception.Message + message, "Failed to create 3D view.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    // mInitialise3DControl is left set on failure, so a later call tries to create
                    // the view again.
                    mView3DControl = null;
                    returnValue = false;
                }

                if (mView3DControl != null)
                {
                    mView3DControl.BackColor = System.Drawing.Color.DarkBlue;
                    mView3DControl.DrawFullDetailAfterDelay = true;
                    mView3DControl.DrawLogo = false;
                    mView3DControl.MouseHoverEnabled = false;
                    mView3DControl.MouseHoverTime = 400;
                    mView3DControl.Dock = System.Windows.Forms.DockStyle.Fill;
                    // CurrentDrawMode is a static on Render, so this setting applies to all
                    // rendering and not only to this view.
                    TALLENEX.Shared.Graphics3D.Render.CurrentDrawMode = TALLENEX.Shared.Graphics3D.Render.DrawMode.Overlay2;

                    // Handlers are hooked before the control is added, shown and invalidated, so
                    // its first draw and update events already reach DrawCallback and the other
                    // callbacks.
                    AttachView3DControlHandlers();

                    this.Controls.Add(mView3DControl);
                    mView3DControl.BringToFront();
                    mView3DControl.Visible = true;
                    mView3DControl.Invalidate();

                    // Load any textures now that we have a main 3D control.
                    LoadTextures();

                    // Cleared only after a successful build. Repeated calls then skip creation and
                    // return true, so a second view is never added to Controls.
                    mInitialise3DControl = false;

                    // Default lights are set up only once a view exists, after textures are
                    // loaded.
                    StruWalkerDocument.SetupDefaultLights();
                }
            }

            return returnValue;
        }
        #endregion

        #region Private methods

        private void AttachView3DControlHandlers()
        {
            // Without a camera, its ViewChanged and CameraPath events are never hooked. Tooltip
            // hiding and the automatic stop of recording then do not happen.
            if (mView3DControl.Camera != null)
            {
                mView3DControl.Camera.ViewChanged += Camera_ViewChanged;
                mView3DControl.Camera.CameraPath.EnabledChanged += CameraPath_EnabledChanged;
            }

            mView3DControl.UpdateEvent += View3DControl_Update;

            mView3DControl.KeyDown += View3DControl_KeyDown;
            mView3DControl.DoCompressVideoEvent += View3DControl_DoCompressVideoEvent;
            mView3DControl.VideoCaptureStarted += View3DControl_VideoCaptureStarted;
            mView3DControl.VideoCaptureFinished += View3DControl_VideoCaptureFinished;

            mView3DControl.MouseMove += View3DControl_MouseMove;

            mView3DControl.DrawEvent += DrawCallback;
            mView3DControl.PickDrawEvent += PickDrawCallback;
            mView3DControl.PickResultEvent += PickResultCallback;
            mView3DControl.IdleEvent += IdleCallback;
            mView3DControl.ScreenDrawEvent += ScreenDrawCallback;

            // Lite mode starts with a RotateTool. Otherwise the view's multi-purpose select tool
            // is chosen.
            if (mLiteMode)
            {
                mView3DControl.SelectUserTool(new RotateTool(mView3DControl));
            }
            else
            {
                mView3DControl.SelectMultiPurposeSelectTool();
            }
        }

        private bool CheckCIS2File(string filePath)
        {
            // The reader is declared outside the try so the finally block can close it on a match,
            // at the end of the file, or on an exception. Errors opening the file are not caught
            // here and reach the caller.
            StreamReader streamReader = null;

            try
            {
                // Check for a file_schema line naming the structural frame or data section schema.
                // This is sufficiet to make a decision as to whether the file is AP225 CIS/2.
                string textLine = string.Empty;
                streamReader = new StreamReader(filePath);

                while ((textLine = streamReader.ReadLine()) != null)
                {
                    // Both patterns must match the same line: first the file-schema pattern, then
                    // either of the two schema patterns. A file with no such line is read to its
                    // end and gives false.
                    if (Regex.IsMatch(textLine, StepFileSchema))
                    {
                        if (Regex.IsMatch(textLine, StepStructuralFrameSchema) || Regex.IsMatch(textLine, StepDataSectionSchema))
                        {
                            return true;
                        }
                    }
                }
            }
            finally
            {
                if (streamReader != null)
                {
                    streamReader.Close();
                }
            }

            return false;
        }

        /// <summary>
        /// Same scan as CheckCIS2File with a single pattern. It returns true at the first matching
        /// line and closes the reader in finally.
        /// </summary>
        private bool CheckSD2File(string filePath)
        {
            StreamReader streamReader = null;

            try
            {
                // Check for presence of <SDS2_Data_Transfer> element.
                string textLine = string.Empty;
                streamReader = new StreamReader(filePath);

                while ((textLine = streamReader.ReadLine()) != null)
                {
                    if (Regex.IsMatch(textLine, DesignDataTransferElement))
                    {
                        return true;
                    }
                }
            }
            finally
            {
                if (streamReader != null)
                {
                    streamReader.Close();
                }
            }

            return false;
        }

        /// <summary>
        /// Same line-by-line scan, returning true at the first line that matches
        /// BocadTransferElement.
        /// </summary>
        private bool CheckBocadFile(string filePath)
        {
            StreamReader streamReader = null;

            try
            {
                // Check for presence of <BocadTransfer> element.
                string textLine = string.Empty;
                streamReader = new StreamReader(filePath);

                while ((textLine = streamReader.ReadLine()) != null)
                {
                    if (Regex.IsMatch(textLine, BocadTransferElement))
                    {
                        return true;
                    }
                }
            }
            finally
            {
                if (streamReader != null)
                {
                    streamReader.Close();
                }
            }

            return false;
        }

        public void RemoveModel(StruWalkerModel model)
        {
            // Nothing is changed unless the user answers Yes.
            if (MessageBox.Show(string.Format(StruCadSystemStrings.StruWalkerRemoveModelPromptCaption, model.Name), StruCadSystemStrings.StruWalkerRemoveModelTitleCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
            {
                if (model != null)
                {
                    // After a removal the list shifts down by one, so index-- makes the next pass
                    // look at the same position again. For example, removing job 2 of [0..4] moves
                    // old job 3 to index 2, and the loop checks index 2 next instead of skipping
                    // it.
                    for (int index = 0; index < StruWalkerDocument.ClashJobs.Count; index++)
                    {
                        ClashJob job = StruWalkerDocument.ClashJobs[index];

                        // A job is removed if any one of its selection groups refers to the model,
                        // even when its other groups refer to other models.
                        if (job.SelectionGroups.Where(group => group.ModelIdentifier == model.Identifier).Count() > 0)
                        {
                            StruWalkerDocument.ClashJobs.Remove(job);
                            index--;
                        }
                    }

                    for (int index = 0; index < StruWalkerDocument.ClashSelectionSets.Count; index++)
                    {
                        ClashSelection clashSelection = StruWalkerDocument.ClashSelectionSets[index];

                        if (clashSelection.ModelIdentifier == model.Identifier)
                        {
                            StruWalkerDocument.ClashSelectionSets.Remove(clashSelection);
                            index--;
                        }
                    }

                    for (int index = 0; index < StruWalkerDocument.ViewPoints.Count; index++)
                    {
                        ViewPoint viewPoint = StruWalkerDocument.ViewPoints[index];

                        // A viewpoint is dropped when the removed model is anywhere in its parent
                        // list, even if it also names other models.
                        if (viewPoint.ParentModelIdentifiers.Contains(model.Identifier))
                        {
                            StruWalkerDocument.ViewPoints.Remove(viewPoint);
                            index--;
                        }
                    }

                    // Items that refer to the model are cleared before the model itself is
                    // removed. OnModelChanged is then raised and the document is marked as
                    // changed.
                    StruWalkerDocument.RemoveModel(model);
                    OnModelChanged();
                    ChangesMade = true;
                }
            }
        }

        public void ExtractAllDrawingsToZip()
        {
            SaveFileDialog fileDialog = new SaveFileDialog();
            fileDialog.Filter = string.Concat(StruCadSystemStrings.ZipArchiveCaption, " (*.zip)|*.zip");

            if (fileDialog.ShowDialog(this) == DialogResult.OK)
            {
                string applicationCaption = StruCadSystemStrings.StruWalkerEvolutionApplicationCaption;
                if (ProductData.Initialised)
                {
                    // When product data is available, the fixed text in the caption is replaced by
                    // ProductName, matched without regard to case.
                    applicationCaption = applicationCaption.Replace("bim-review", ProductData.ProductName, StringComparison.InvariantCultureIgnoreCase);
                }
                // The question is asked before anything is written, but the answer is applied only
                // after the zip is complete. The drawings are therefore never removed before they
                // are saved.
                var result = MessageBox.Show(StruCadSystemStrings.RemoveDrawingsAfterExtractionCaption, applicationCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Information);

                // An existing file is deleted first, so Package.Open with OpenOrCreate starts an
                // empty package instead of adding parts to an old one.
                if (System.IO.File.Exists(fileDialog.FileName))
                {
                    System.IO.File.Delete(fileDialog.FileName);
                }

                using (System.IO.Packaging.Package zip = System.IO.Packaging.Package.Open(fileDialog.FileName, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite))
                {
                    foreach (StruWalkerModel model in mStruWalkerDocument.Models)
                    {
                        foreach (string file in model.DrawingsContainer.DrawingFiles.Keys)
                        {
                            string path = file;
                            // Each drawing key becomes a part URI rooted at "/". Spaces are
                            // replaced by underscores, so "Sheet 1.pdf" becomes "/Sheet_1.pdf".
                            // All other characters are kept as they are.
                            if (path.Contains(" "))
                            {
                                path = path.Replace(" ", "_");
                            }

                            Uri uri = new Uri("/" + path, UriKind.Relative);
                            // Every part is stored as application/octet-stream with maximum
                            // compression. The whole Data array is written in one call.
                            System.IO.Packaging.PackagePart part = zip.CreatePart(uri, "application/octet-stream", System.IO.Packaging.CompressionOption.Maximum);
                            part.GetStream().Write(model.DrawingsContainer.DrawingFiles[file].Data, 0, model.DrawingsContainer.DrawingFiles[file].Data.Length);
                        }
                    }

                    zip.Close();
                }

                // On Yes, each model's container is emptied and the "Drawing" attribute is removed
                // from every entity, entity body and assembly. Afterwards no object still names a
                // drawing that is gone.
                if (result == DialogResult.Yes)
                {
                    foreach (StruWalkerModel model in mStruWalkerDocument.Models)
                    {
                        model.DrawingsContainer.EmptyContainer();
                        foreach (Entity entity in model.Entities)
                        {
                            entity.RemoveAttribute("Drawing");
                            entity.Body.RemoveAttribute("Drawing");
                            // Only models from the ST source also carry a "ShaftDrawing" attribute
                            // on the body. It is removed the same way.
                            if (model.Source == StruWalkerModel.ModelSource.ST)
                                entity.Body.RemoveAttribute("ShaftDrawing");
                        }
                        foreach (Assembly assembly in model.Assemblies)
                        {
                            assembly.RemoveAttribute("Drawing");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as ExtractAllDrawingsToZip, but for CamFileContainer and the "CamFile"
        /// attribute. It has no per-source special case.
        /// </summary>
        public void ExtractAllCamFilesToZip()
        {
            SaveFileDialog fileDialog = new SaveFileDialog();
            fileDialog.Filter = string.Concat(StruCadSystemStrings.ZipArchiveCaption, " (*.zip)|*.zip");

            if (fileDialog.ShowDialog(this) == DialogResult.OK)
            {
                string applicationCaption = StruCadSystemStrings.StruWalkerEvolutionApplicationCaption;
                if (ProductData.Initialised)
                {
                    applicationCaption = applicationCaption.Replace("bim-review", ProductData.ProductName, StringComparison.InvariantCultureIgnoreCase);
                }
                var result = MessageBox.Show(StruCadSystemStrings.RemoveCamFilesAfterExtractionCaption, applicationCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Information);

                if (System.IO.File.Exists(fileDialog.FileName))
                {
                    System.IO.File.Delete(fileDialog.FileName);
                }

                using (System.IO.Packaging.Package zip = System.IO.Packaging.Package.Open(fileDialog.FileName, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite))
                {
                    foreach (StruWalkerModel model in mStruWalkerDocument.Models)
                    {
                        foreach (string file in model.CamFileContainer.CamFiles.Keys)
                        {
                            string path = file;
                            if (path.Contains(" "))
                            {
                                path = path.Replace(" ", "_");
                            }

                            Uri uri = new Uri("/" + path, UriKind.Relative);
                            System.IO.Packaging.PackagePart part = zip.CreatePart(uri, "application/octet-stream", System.IO.Packaging.CompressionOption.Maximum);
                            part.GetStream().Write(model.CamFileContainer.CamFiles[file].Data, 0, model.CamFileContainer.CamFiles[file].Data.Length);
                        }
                    }

                    zip.Close();
                }

                if (result == DialogResult.Yes)
                {
                    foreach (StruWalkerModel model in mStruWalkerDocument.Models)
                    {
                        model.CamFileContainer.EmptyContainer();
                        foreach (Entity entity in model.Entities)
                        {
                            entity.RemoveAttribute("CamFile");
                            entity.Body.RemoveAttribute("CamFile");
                        }
                        foreach (Assembly assembly in model.Assemblies)
                        {
                            assembly.RemoveAttribute("CamFile");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes exactly the named files of one model into the folder, each name used as a
        /// DrawingFiles key. Dependencies are not added here, unlike the selection-based overload.
        /// </summary>
        public void ExtractSelectedDrawings(StruWalkerModel model, string folder, List<string> drawings)
        {
            foreach (string file in drawings)
            {
                WriteDrawing(model, folder, file);
            }
        }

        public void ExtractSelectedDrawings()
        {
            FolderBrowserDialog folderDialog = new FolderBrowserDialog();

            if (folderDialog.ShowDialog(this) == DialogResult.OK)
            {
                // Selected entities are gathered from every model in the document. Each entity
                // then uses its own ParentModel to find the drawing.
                foreach (Entity entity in mStruWalkerDocument.Models.SelectMany(model => model.GetSelectedEntities()))
                {
                    string drawing = null;

                    // The drawing key is read from the entity's body, not from the entity. The key
                    // must exist in the parent model's DrawingFiles, because the indexer is used
                    // directly.
                    if (entity.Body.GetAttribute("Drawing", ref drawing))
                    {
                        DrawingFile drawingFile = entity.ParentModel.DrawingsContainer.DrawingFiles[drawing];
                        WriteDrawing(entity.ParentModel, folderDialog.SelectedPath, drawing);

                        // Each dependency is written too, looked up again in DrawingFiles by its
                        // RelativePath.
                        foreach (DrawingFile dependency in drawingFile.Dependencies)
                        {
                            WriteDrawing(entity.ParentModel, folderDialog.SelectedPath, dependency.RelativePath);
                        }
                    }

                    // For ST models, a second drawing named by the body's "ShaftDrawing" attribute
                    // is written with its dependencies in the same way.
                    if (entity.ParentModel.Source == StruWalkerModel.ModelSource.ST)
                    {
                        if (entity.Body.GetAttribute("ShaftDrawing", ref drawing))
                        {
                            DrawingFile drawingFile = entity.ParentModel.DrawingsContainer.DrawingFiles[drawing];
                            WriteDrawing(entity.ParentModel, folderDialog.SelectedPath, drawing);

                            foreach (DrawingFile dependency in drawingFile.Dependencies)
                            {
                                WriteDrawing(entity.ParentModel, folderDialog.SelectedPath, dependency.RelativePath);
                            }
                        }
                    }
                }

                // Selected assemblies carry the "Drawing" attribute on themselves rather than on a
                // body.
                foreach (Assembly assembly in mStruWalkerDocument.Models.SelectMany(model => model.GetSelectedAssemblies()))
                {
                    string drawing = null;

                    if (assembly.GetAttribute("Drawing", ref drawing))
                    {
                        DrawingFile drawingFile = assembly.ParentModel.DrawingsContainer.DrawingFiles[drawing];
                        WriteDrawing(assembly.ParentModel, folderDialog.SelectedPath, drawing);

                        foreach (DrawingFile dependency in drawingFile.Dependencies)
                        {
                            WriteDrawing(assembly.ParentModel, folderDialog.SelectedPath, dependency.RelativePath);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The file is looked up by key, but the output location comes from the file's
        /// RelativePath. When GetPathInsideFolder rejects that path, nothing is written and no
        /// error is shown. File.WriteAllBytes replaces any existing file of that name.
        /// </summary>
        private void WriteDrawing(StruWalkerModel model, string folder, string file)
        {
            DrawingFile drawingFile = model.DrawingsContainer.DrawingFiles[file];
            string outputPath = GetPathInsideFolder(folder, drawingFile.RelativePath);
            if (outputPath != null)
            {
                System.IO.File.WriteAllBytes(outputPath, drawingFile.Data);
            }
        }

        /// <summary>
        /// Resolves relativePath against folder and returns the full path only if it lies under
        /// that folder. An empty or null folder means the current directory. For example, folder
        /// C:\out with "sub\a.pdf" gives C:\out\sub\a.pdf, while "..\a.pdf" resolves to C:\a.pdf
        /// and gives null.
        /// </summary>
        private static string GetPathInsideFolder(string folder, string relativePath)
        {
            string basePath = System.IO.Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            string fullPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(basePath, relativePath));
            // A trailing separator is added before comparing, so a sibling such as C:\outside does
            // not count as inside C:\out merely because the text starts the same.
            string prefix = basePath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()) ? basePath : basePath + System.IO.Path.DirectorySeparatorChar;
            // The comparison ignores case, so C:\OUT\x and C:\out\x are treated as the same
            // folder.
            return fullPath.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) ? fullPath : null;
        }

        /// <summary>
        /// Like ExtractSelectedDrawings, but it writes only the single CAM file each selected
        /// entity body or assembly names, with no dependencies. Files whose RelativePath leaves the
        /// chosen folder are skipped by WriteCamFile.
        /// </summary>
        public void ExtractSelectedCamFiles()
        {
            FolderBrowserDialog folderDialog = new FolderBrowserDialog();

            if (folderDialog.ShowDialog(this) == DialogResult.OK)
            {
                foreach (Entity entity in mStruWalkerDocument.Models.SelectMany(model => model.GetSelectedEntities()))
                {
                    string camFile = null;

                    if (entity.Body.GetAttribute("CamFile", ref camFile))
                    {
                        WriteCamFile(entity.ParentModel, folderDialog.SelectedPath, camFile);
                    }
                }

                foreach (Assembly assembly in mStruWalkerDocument.Models.SelectMany(model => model.GetSelectedAssemblies()))
                {
                    string camFile = null;

                    if (assembly.GetAttribute("CamFile", ref camFile))
                    {
                        WriteCamFile(assembly.ParentModel, folderDialog.SelectedPath, camFile);
                    }
                }
            }
        }

        private void WriteCamFile(StruWalkerModel model, string folder, string file)
        {
            CamFile camFile = model.CamFileContainer.CamFiles[file];
            string outputPath = GetPathInsideFolder(folder, camFile.RelativePath);
            if (outputPath != null)
            {
                System.IO.File.WriteAllBytes(outputPath, camFile.Data);
            }
        }

        #region Event handlers

        /// <summary>
        /// Any camera movement hides the current tooltip, since it would no longer point at the
        /// right place on screen.
        /// </summary>
        private void Camera_ViewChanged(object sender, EventArgs e)
        {
            HideToolTip();
        }

        private void CameraPath_EnabledChanged(object sender, EventArgs e)
        {
            // Recording stops only when the camera path is switched off while a recording is
            // running. Switching it on does nothing here.
            var cameraPath = (sender as CameraPath);
            if (cameraPath != null && !cameraPath.Enabled && mView3DControl.VideoRecording)
            {
                // Camera path is not running, stop recording.
                mView3DControl.EndVideoCapture();
            }
        }

        private void AnnotationEditControl_Leave(object sender, EventArgs e)
        {
            FinishEditAnnotation(true);
        }

        private void AnnotationEditControl_FinishEditEvent(object sender, EventArgs e)
        {
            FinishEditAnnotation(true);
        }

        private void AnnotationEditControl_CancelEditEvent(object sender, EventArgs e)
        {
            FinishEditAnnotation(false);
        }

        private void MarkUpTextControl_Leave(object sender, EventArgs e)
        {
            FinishEditAnnotation(true);
        }

        private void MarkUpTextControl_FinishEditEvent(object sender, EventArgs e)
        {
            FinishEditMarkUp(true);
        }

        private void MarkUpTextControl_CancelEditEvent(object sender, EventArgs e)
        {
            FinishEditAnnotation(false);
        }

        private void MarkUpEditControl_Leave(object sender, EventArgs e)
        {
            FinishEditMarkUp(true);
        }

        private void MarkUpEditControl_OnRedLineDeleteClickedEvent(object sender, EventArgs e)
        {
            DeleteRedLine();
        }

        private void MarkUpEditControl_OnMarkUpCompleteClickedEvent(object sender, EventArgs e)
        {
            MarkUpCompleted(true);
        }

        /// <summary>
        /// Progress is the camera path's elapsed time as a percentage of its total time, truncated
        /// to an int. For example, 15 s of a 60 s path gives 25.
        /// </summary>
        private void View3DControl_Update(object sender, TimeSpan elapsedTime)
        {
            if (mVideoRecordingProgressForm != null)
            {
                double progress = 100.0 * (mView3DControl.Camera.CameraPath.Time.TotalSeconds / mView3DControl.Camera.CameraPath.TotalTime.TotalSeconds);

                mVideoRecordingProgressForm.ProgressValue = (int)progress;
            }

            // The erection sequence animation advances by the same elapsed time as the view
            // update, and only while the animator is enabled.
            if (mErectionSequenceAnimator.Enabled)
            {
                mErectionSequenceAnimator.Update(elapsedTime);
            }
        }

        private void View3DControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape is handled in order of precedence: leave full screen, else delete the active
            // annotation, else cancel the current tool action. If none of these apply, the
            // previous tool is restored, or failing that the default tool is chosen.
            if (e.KeyCode == Keys.Escape)
            {
                // In EmbeddedConsole mode Escape does nothing, but it is still marked as handled
                // below.
                if (mMode != StruWalkerMode.EmbeddedConsole)
                {
                    if (FullScreen)
                    {
                        SetFullScreen(false);
                    }
                    else if (mActiveAnnotation != null)
                    {
                        DeleteActiveAnnotation();
                    }
                    else if (!mView3DControl.CancelToolAction())
                    {
                        // Only when there is no action to cancel and no previous tool to restore
                        // does it fall back to the default tool, or deselect everything.
                        if (!mView3DControl.RestorePreviousTool())
                        {
                            if (mView3DControl.CurrentUserTool.GetType() != typeof(RotateTool))
                            {
                                // When no DefaultUserTool is set, a new RotateTool is created for
                                // the view each time.
                                if (DefaultUserTool == null) mView3DControl.SelectUserTool(new RotateTool(mView3DControl));
                                else mView3DControl.SelectUserTool(DefaultUserTool);
                            }
                            else
                            {
                                // If the rotate tool is the current user tool, deselect all entities.
                                StruWalkerDocument.DeselectAllEntities();
                                mView3DControl.Invalidate();
                            }
                        }
                    }
                }

                // Every Escape press is marked handled, whichever branch ran.
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.End)
            {
                // End fits the view to the transformed clipping box.
                FitViewToTransformedClippedBox();
                e.Handled = true;
            }
            else if(e.KeyCode == Keys.F5)
            {
                // F5 is passed to the parent form only when that form implements
                // IStruWalkerFormInterface. It is not marked as handled here.
                if (ParentForm is IStruWalkerFormInterface)
                {
                    //access the form interface directly - the control is not host controller
                    ((IStruWalkerFormInterface)ParentForm).KeyDown(Keys.F5);
                }
            }
        }

        private void StruWalkerDocument_BoundingBoxChanged(object sender, EventArgs e)
        {
            if (mView3DControl != null)
            {
                // The camera is told the new document bounds, so camera sizing follows the model
                // extent. Nothing happens before the 3D view exists.
                mView3DControl.Camera.UpdateModelSize(mStruWalkerDocument.BoundingBox);
            }
        }

        private void StruWalkerControl_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops get an effect. Any other data keeps the default effect, so it cannot
            // be dropped.
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
            {
                e.Effect = DragDropEffects.All;
            }
        }

        private void StruWalkerControl_DragDrop(object sender, DragEventArgs e)
        {
            string[] data = (string[])e.Data.GetData(DataFormats.FileDrop);

            if (data != null)
            {
                // Bit 8 of KeyState is the CTRL key. Its state is passed as the second argument to
                // LoadDocuments, with the two remaining flags always false.
                bool DragCopy = (e.KeyState & 8) == 8;
                LoadDocuments(data, DragCopy, false, false);
            }
        }

        private void StruWalkerControl_DragOver(object sender, DragEventArgs e)
        {
            // The cursor feedback is chosen again on every drag-over: Copy while CTRL is held,
            // Move otherwise.
            if ((e.KeyState & 8) == 8) //CTRL key
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.Move;
            }
        }

        private void View3DControl_DoCompressVideoEvent(object sender, CompressVideoEventArgs e)
        {
            // Compress the output.
            string compressVideoArguments = VideoCompressor.GetCompressVideoArguments(e.VideoCaptureSettings.TempPath, e.VideoCaptureSettings.OutputPath, e.VideoCaptureSettings.BitRate);

            // The compressor runs as an external command line with its own modal progress form.
            // The using block disposes the form once the dialog returns.
            using (CommandLineProgressForm commandLineProgressForm = new CommandLineProgressForm(VideoCompressor.CompressVideoExecutablePath, compressVideoArguments, StruCadSystemStrings.CompressVideoConvertCaption))
            {
                commandLineProgressForm.Text = StruCadSystemStrings.CompressingVideoCaption;

                commandLineProgressForm.ShowDetails = true;
                commandLineProgressForm.CloseAfterCompletion = true;

                commandLineProgressForm.ShowDialog(this);

                // The end-of-capture message with the output path is shown only when the command
                // reports success.
                if (commandLineProgressForm.CompletedSuccessfully)
                {
                    MessageBox.Show(this, StruCadSystemStrings.VideoCaptureEndedText + e.VideoCaptureSettings.OutputPath, StruCadSystemStrings.VideoCaptureEndedCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        private void View3DControl_VideoCaptureStarted(object sender, EventArgs e)
        {
            // The guard stops a second progress form from being created while one is already open.
            if (mVideoRecordingProgressForm == null)
            {
                // Setup the progress form.
                mVideoRecordingProgressForm = new ProgressForm(StruCadSystemStrings.VideoRecordingCaption, StruCadSystemStrings.RecordingProgressCaption, 100, false);
                mVideoRecordingProgressForm.ProgressPicture = StruCadImages.VIDEOCAMERA48;
                mVideoRecordingProgressForm.ProgressMinimum = 0;

                // ShowDialog blocks this handler until the form is closed. While it is open,
                // View3DControl_Update sets its progress and View3DControl_VideoCaptureFinished
                // closes it.
                mVideoRecordingProgressForm.ShowDialog(this);
            }
        }

        private void View3DControl_VideoCaptureFinished(object sender, CompressVideoEventArgs e)
        {
            // Close the progress form.
            if (mVideoRecordingProgressForm != null)
            {
                // The form is closed, disposed and cleared, so the next capture creates a fresh
                // one and the update handler stops reporting progress.
                mVideoRecordingProgressForm.Close();
                mVideoRecordingProgressForm.Dispose();
                mVideoRecordingProgressForm = null;
            }

            // With no TempPath the end message is shown here. The compression handler shows the
            // same message after a successful run.
            if (e.VideoCaptureSettings.TempPath == null)
            {
                MessageBox.Show(this, StruCadSystemStrings.VideoCaptureEndedText + e.VideoCaptureSettings.OutputPath, StruCadSystemStrings.VideoCaptureEndedCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void View3DControl_MouseMove(object sender, MouseEventArgs e)
        {
            bool moveCursor = false;

            // Cleared on every move, so a mouse press edits a clash note only when the pointer is
            // over one right now. GetKeyState is negative while a key is down, so the check below
            // runs only with SHIFT released.
            mSelectedClashResult = null;

            // If shift key is pressed then bypass this code, as the left mouse button is about to be used to pan the view.
            if ((TALLENEX.Shared.Imports.User32_DLL.GetKeyState(TALLENEX.Shared.Imports.User32_DLL.VK_SHIFT) >= 0))
            {
                // Only attempting to edit clash results if there is 1 active clashjob and change the cursor to an IBeam
                // for editable notes.
                var activeJobs = StruWalkerDocument.ClashJobs.Where(job => job.Active);
                // Note hit-testing needs clashes and their labels to be displayed, and at least
                // one active clash job.
                if (DisplayClashes && DisplayClashResultLabels && activeJobs.Count() > 0)
                {
                    // For each active clash, check if the mouse coordinates are in the text rectangles.
                    foreach (ClashResult result in activeJobs.SelectMany(job => job.Results).Where(result => result.Visible && result.Notes != string.Empty))
                    {
                        // Only visible results with non-empty notes are tested. The first one
                        // whose text rectangle contains the pointer wins, and the search stops
                        // there.
                        if (result.GetClashResultTextRectangle(mView3DControl).Contains(e.Location))
                        {
                            mSelectedClashResult = result;
                            moveCursor = true;
                            break;
                        }
                    }
                }
            }

            // The IBeam cursor marks an editable note. Otherwise the current tool's own cursor is
            // restored.
            if (moveCursor)
            {
                mView3DControl.Cursor = Cursors.IBeam;
            }
            else
            {
                mView3DControl.Cursor = mView3DControl.CurrentUserTool.ToolCursor;
            }
        }

        private void View3DControl_MouseDown(object sender, MouseEventArgs e)
        {
            // Uses the result found by the latest MouseMove. The view is redrawn whether or not an
            // edit starts.
            if (mSelectedClashResult != null)
            {
                EditClashResultText(mSelectedClashResult);
            }

            mView3DControl.Invalidate();
        }

        private void ClashEditControl_FinishEditEvent(object sender, EventArgs e)
        {
            FinishEditClashResultText(true);
        }

        private void ClashEditControl_CancelEditEvent(object sender, EventArgs e)
        {
            FinishEditClashResultText(false);
        }

        private void SaveWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The worker argument must be a list of document, byte, string and camera in that
            // order. A different order makes the casts throw, and an argument that is not a list
            // is ignored.
            List<object> arguments = e.Argument as List<object>;

            if (arguments != null)
            {
                SaveModelInBackground((StruWalkerDocument)arguments[0], (byte)arguments[1], (string)arguments[2], (Camera)arguments[3]);
            }
        }

        private void Settings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the CadViewAnimation setting is handled. The static flag and the view's
            // AnimateViews are updated together.
            if (e.PropertyName == "CadViewAnimation")
            {
                StruWalkerControl.AnimateViews = StruWalkerSettings.Default.CadViewAnimation;
                View3DControl.AnimateViews = StruWalkerControl.AnimateViews;
            }
        }
        #endregion
        #endregion

        #region Protected methods

        /// <summary>
        /// Raises the <see cref="KeyDown"/> event.
        /// </summary>
        /// <param name="e">
        /// The event data.
        /// </param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            //Check for F5 from the StrucWalker document parent
            if (e.KeyCode == Keys.F5)
            {
                //When F5 is click from any box, do not pass through
                if (ParentForm is IStruWalkerFormInterface)
                {
                    //access the form interface directly - the control is not host controller
                    ((IStruWalkerFormInterface)ParentForm).KeyDown(Keys.F5);
                }

                // F5 returns without calling the base method, so KeyDown subscribers of this
                // control never see F5.
                return;
            }

            base.OnKeyDown(e);
        }
        #endregion
    }
}
