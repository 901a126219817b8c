/*
 * Part of the main viewer control: it builds and drives the erection-sequence animation from Gantt
 * chart data, changes the transparency and selection of displayed entities, raises markup and
 * annotation events, keeps the recent-file list in application settings, and saves, clones,
 * unloads and loads documents. Most of the notification methods set ChangesMade. UnloadModel reads
 * that flag to decide whether to offer a save, and a save that writes the file clears it. Saving
 * runs on a BackgroundWorker while the UI thread keeps pumping messages, and prompts raised from
 * the background save reach the UI thread through Invoke. Loading picks an importer from the file
 * extension, puts the file into the recent list, and remembers its folder as the next save
 * directory.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;

using Ionic.Zip;

using TALLENEX.Shared.Controls.BaseControls;
using TALLENEX.Shared.Graphics3D;
using TALLENEX.Shared.StruCad;
using TALLENEX.Shared.Imports;
using TALLENEX.Shared.Utility;
using TALLENEX.Shared.ModelObjects.PieceImplementations;

using Infragistics.Shared;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinSchedule;


using TALLENEX.Applications.StruWalker.Controls.MarkUps;
using TALLENEX.Applications.StruWalker.Controls.Clash;
using TALLENEX.Applications.StruWalker.Controls.ViewPoints;
using TALLENEX.Applications.StruWalker.Controls.IO;
using TALLENEX.Applications.StruWalker.Core.Properties;

namespace TALLENEX.Applications.StruWalker.Controls
{
	/// <summary>
	/// UserControl that incorporates all of the main components of StruWalker.
	/// </summary>
	/// <remarks>
	/// If any algorithms in this class are placed onto other threads they will
	/// need to use <see cref="Control.BeginInvoke"/> and <see cref="Control.Invoke"/>
	/// to affect controls or call functions on this class. However, these should only
	/// be for UI events.
	/// e.g.
	/// 
	/// this.BeginInvoke(new System.Threading.ThreadStart(delegate()
	/// {
	/// ReRenderContents();
	/// }));
	/// 
	/// 
	/// </remarks>
	public partial class StruWalkerControl : BaseControl, IUnitsProvider
	{
		/// <summary>
		/// Generates an animation from the gantt chart data model.
		/// </summary>
		public void GenerateErectionSequenceFromGanttChart(GanttChartDocument document, UltraCalendarInfo calendar)
		{
			// Any previous animator is discarded, so each call starts a fresh sequence built only
			// from the given document and calendar.
			mErectionSequenceAnimator = null;

			// The animator receives this control, and the Gantt-specific generation call needs the
			// concrete type, hence the cast through the base field.
			mErectionSequenceAnimator = new GanttErectionSequenceAnimator(this);
			((GanttErectionSequenceAnimator)mErectionSequenceAnimator).GenerateErectionSequenceFromGanttChart(document, calendar);

			//  Initialize the date display(the date display shows the current date during the erection animation)
			if (mDateDisplayControl == null)
			{
				// The date display is created only once and then reused across later generations,
				// so its colours and style are fixed by the colour scheme active at first
				// creation.
				mDateDisplayControl = new DateDisplayControl();
				// The Black and Silver Office 2007 schemes both get the black footer colour; every
				// other scheme, including Blue, gets the blue one.
				if (Infragistics.Win.Office2007ColorTable.ColorScheme == Infragistics.Win.Office2007ColorScheme.Black ||
					Infragistics.Win.Office2007ColorTable.ColorScheme == Infragistics.Win.Office2007ColorScheme.Silver)
				{
					mDateDisplayControl.BackColor = Constants.UserInterface.DefaultBlackFooterColour;
				}
				else
				{
					mDateDisplayControl.BackColor = Constants.UserInterface.DefaultBlueFooterColour;
				}
				mDateDisplayControl.BorderStyle = BorderStyle.FixedSingle;
				// The display starts empty; the date text is filled in while the animation runs.
				mDateDisplayControl.DateString = string.Empty;
                mDateDisplayControl.FormBackgroundStyle = BackgroundStyle.NONE;
			}
		}


		#region Erection Animation Modifiers

		/// <summary>
		/// Starts the animation from the beginning.
		/// </summary>
		public void StartErectionSequenceAnimation()
		{
			// Each modifier in this region dereferences mErectionSequenceAnimator without a null
			// check, so an animator must have been assigned, as
			// GenerateErectionSequenceFromGanttChart does, before any of them is called. Starting
			// only enables the animator and keeps its current AnimationTime, so after a pause the
			// sequence continues from where it stopped.
			mErectionSequenceAnimator.Enabled = true;
		}

		/// <summary>
		/// Pauses the animation.
		/// </summary>
		public void PauseErectionSequenceAnimation()
		{
			// Pausing disables the animator but leaves AnimationTime and entity transparency as
			// they are, so enabling it again resumes.
			mErectionSequenceAnimator.Enabled = false;
		}

		/// <summary>
		/// Resets and stops the animation.
		/// </summary>
		public void StopErectionSequenceAnimation()
		{
			// Stopping differs from pausing: the animation time goes back to zero and every entity
			// is made fully visible again.
			mErectionSequenceAnimator.Enabled = false;
			mErectionSequenceAnimator.AnimationTime = TimeSpan.Zero;
			// Every entity is reset, not only the selected ones, because the animation may have
			// changed the transparency of any of them.
			foreach (Entity entity in GetAllEntities())
			{
				// 255 is the highest byte value, the same value type that SetSelectedTransparency
				// writes.
				entity.Transparency = 255;
			}
			// One invalidation after the whole loop, rather than one per entity, makes the view
			// redraw once.
			mView3DControl.Invalidate();
		}

		/// <summary>
		/// Sets the erection sequence speed to the desired multiplier.
		/// </summary>
		/// <param name="speedModifier"></param>
		public void SetErectionSequenceSpeed(Double speedModifier)
		{
			// The value is handed to the animator as is; how it scales playback is decided there.
			mErectionSequenceAnimator.AnimationSpeedModifier = speedModifier;
		}

		#endregion

		#region Transparency Modifiers

		/// <summary>
		/// Sets the transparency of the selected entities.
		/// </summary>
		/// <param name="alpha"></param>
		/// <param name="setEdgeTransparency">Whether or not to set edge transparency, which is a separate <see cref="System.Byte"/> value.</param>
		public void SetSelectedTransparency(byte alpha, bool setEdgeTransparency)
		{
			// Only one of the two byte values changes per call: edge transparency when
			// setEdgeTransparency is true, face transparency otherwise. Setting both needs two
			// calls.
			foreach (Entity entity in GetSelectedEntities())
			{
				if (setEdgeTransparency)
				{
					entity.EdgeTransparency = alpha;
				}
				else
				{
					entity.Transparency = alpha;
				}
			}
			// The view is invalidated even when nothing is selected; the redraw then simply shows
			// the same scene.
			mView3DControl.Invalidate();
		}

		#endregion

		#region Shopfitting Highlighter

		/// <summary>
		/// Identifies and highlights any child shopfitting components into the selection for each selected model.
		/// </summary>
		public void HighlightSelectedShopFittings()
		{
			// Tracks whether any child was newly selected, so the selection event is raised at
			// most once and only when something changed.
			bool bEntitiesHighlighted = false;
			foreach (Entity entity in GetSelectedEntities())
			{
				// Only direct children returned by GetChildEntities are checked; the selected
				// entity itself is never changed.
				foreach (Entity childEntity in entity.GetChildEntities())
				{
					// Starts from the enum's default value; GetAttribute overwrites it only when
					// the attribute is found.
					Fitting.OwnershipType ownershipType = new Fitting.OwnershipType();
					// The entity's own Ownership attribute is tried first, and its body is read
					// only when the entity has none. Children that are already selected are
					// skipped, so re-running the highlight changes nothing. Example: two selected
					// parents with three ClientOption children in total, one already selected,
					// gives two newly selected children and one OnSelectionChanged call.
					if ((childEntity.GetAttribute("Ownership", ref ownershipType) || childEntity.Body.GetAttribute("Ownership", ref ownershipType)) &&
						ownershipType == Fitting.OwnershipType.ClientOption &&
						childEntity.Selected == false)
					{
						childEntity.Selected = true;
						bEntitiesHighlighted = true;
					}
				}
			}

			if (bEntitiesHighlighted)
			{
				// Raised once after the whole loop so that listeners refresh once for the combined
				// change.
				OnSelectionChanged();
			}
		}

		#endregion

		#region Notification Events

		/// <summary>
		/// Each On... method copies the event delegate to a local before the null check, so a
		/// handler removed between the check and the call cannot leave a null delegate to invoke.
		/// ChangesMade is set whether or not anyone is subscribed.
		/// </summary>
		public void OnMarkUpAdded(MarkUp markup)
		{
			EventHandler<MarkUpEventArgs> markupAdded = this.MarkUpAdded;
			if (markupAdded != null)
			{
				markupAdded(this, new MarkUpEventArgs(markup));
			}

            ChangesMade = true;
		}

        public void OnMarkUpRemoved(MarkUp markup)
		{
			EventHandler<MarkUpEventArgs> markupRemoved = this.MarkUpRemoved;
			if (markupRemoved != null)
			{
				markupRemoved(this, new MarkUpEventArgs(markup));
			}

            ChangesMade = true;
		}

        public void OnMarkUpChanged(MarkUp markup)
		{
			EventHandler<MarkUpEventArgs> markupChanged = this.MarkUpChanged;
			if (markupChanged != null)
			{
				markupChanged(this, new MarkUpEventArgs(markup));
            }

            ChangesMade = true;
        }

        /// <summary>
        /// The text and font travel on the event args, set after construction, rather than being
        /// read back from the markup by the handler.
        /// </summary>
        public void OnMarkUpTextChanged(MarkUp markup, string markUpText, Font font)
        {
            EventHandler<MarkUpEventArgs> markupTextChanged = this.MarkUpTextChanged;
            if (markupTextChanged != null)
            {
                MarkUpEventArgs e = new MarkUpEventArgs(markup);
                e.MarkUpText = markUpText;
                e.MarkUpFont = font;
                markupTextChanged(this, e);
            }

            ChangesMade = true;
        }

        public void OnAnnotationAdded(Annotation annotation)
		{
			EventHandler<AnnotationEventArgs> annotationAdded = this.AnnotationAdded;
			if (annotationAdded != null)
			{
				annotationAdded(this, new AnnotationEventArgs(annotation));
            }

            ChangesMade = true;
        }

        public void OnAnnotationRemoved(Annotation annotation)
		{
			EventHandler<AnnotationEventArgs> annotationRemoved = this.AnnotationRemoved;
			if (annotationRemoved != null)
			{
				annotationRemoved(this, new AnnotationEventArgs(annotation));
            }

            ChangesMade = true;
        }

        public void OnAnnotationChanged(Annotation annotation)
		{
            // Category colours are reassigned before the event is raised, so handlers see the
            // annotation with its updated colour.
            AssignAnnotationColorsByCategory();

			EventHandler<AnnotationEventArgs> annotationChanged = this.AnnotationChanged;
			if (annotationChanged != null)
			{
				annotationChanged(this, new AnnotationEventArgs(annotation));
            }

            ChangesMade = true;
        }

		/// <summary>
		/// Unlike the other notifications, this one does not set ChangesMade, so a change of
		/// translations alone does not trigger the save prompt on unload.
		/// </summary>
		public void OnAnnotationTranslationsChanged()
		{
			EventHandler annotationTranslationsChanged = this.AnnotationTranslationsChanged;
			if (annotationTranslationsChanged != null)
			{
				annotationTranslationsChanged(this, new EventArgs());
			}
		}

		#endregion

	    #region Scene

	    public void ApplySceneSettings(SceneSettings scene)
	    {
	        // The document applies the settings; the view is invalidated afterwards so that it
	        // redraws with them.
	        mStruWalkerDocument.ApplySceneSettings(scene);
            mView3DControl.Invalidate();
	    }

	    #endregion

		#region File Functions

		/// <summary>
		/// Reload discards the in-memory settings and reads the persisted values again, so the list
		/// reflects what the last Save stored.
		/// </summary>
		public void LoadRecentList()
		{
			// Refresh the settings object.
			StruWalkerSettings.Default.Reload();

			// Clear what we have.
			mRecentList.Clear();

			// Add the values from the settings file.
			mRecentList = StruWalkerSettings.Default.MRU;
		}

		/// <summary>
		/// Keeps the list ordered oldest first, newest last, with no duplicate. A null or empty
		/// name leaves the list and the settings untouched.
		/// </summary>
		public void AddToMostRecent(string newFile)
		{
			if (String.IsNullOrEmpty(newFile))
			{
				return;
			}

			// Starts from the current settings value, not from whatever mRecentList held before.
			mRecentList = StruWalkerSettings.Default.MRU;

			// Check that the item doesn't already exist
			// If it does remove it from the list.
			if (mRecentList.Contains(newFile))
			{
				// A file that is already listed is removed and then added again, which moves it to
				// the newest position.
				mRecentList.Remove(newFile);
			}

			// Add the newFile to the list regardless
			// as it's a new item.
			mRecentList.Add(newFile);

			// Check if we have too many files in 
			// the list.
			if (mRecentList.Count > MaxRecentItems)
			{
				// Index 0 holds the oldest entry. Example with a limit of 3: [a, c, b] plus d
				// becomes [a, c, b, d] and then [c, b, d]. Only one entry is removed per call, so
				// a list that already exceeded the limit stays over it.
				mRecentList.RemoveAt(0);
			}

			// Set the new MRU list back and save it.
			StruWalkerSettings.Default.MRU = mRecentList;
			// Persists immediately, so the list survives even if the application ends before
			// closing normally.
			StruWalkerSettings.Default.Save();
		}

        /// <summary>
        /// When bPerformClashJobRunningCheck is true, the user is asked about running clash jobs:
        /// Yes stops them, No abandons the save. When it is false, every clash job is stopped
        /// without asking, which UnloadModel relies on after it has already asked.
        /// </summary>
        public void SaveModel(bool bPerformClashJobRunningCheck)
        {
            // If required, check for any running clashjobs
            if (bPerformClashJobRunningCheck)
            {
                List<ClashJob> clashJobs = new List<ClashJob>();
                // A result of None means no job was querying, and the save goes on without
                // stopping anything.
                DialogResult result = VerifyRunningClashJobs(ref clashJobs, StruCadSystemStrings.StruWalkerSaveStopClashCaption);

                if (result == DialogResult.Yes)
                {
                    foreach (ClashJob clashJob in clashJobs)
                    {
                        clashJob.Stop();
                    }
                }
                else if (result == DialogResult.No)
                {
                    return;
                }
            }
            else
            {
                mStruWalkerDocument.ClashJobs.ForEach(job => job.Stop());
            }

            // Get the save file name
            string saveTitle = StruCadSystemStrings.StruWalkerFileCaption;
            if (ProductData.Initialised)
            {
                // The caption text holds a placeholder that is replaced by the product name once
                // ProductData has been initialised; the same replacement is applied to every other
                // caption below.
                saveTitle = saveTitle.Replace("bim-review", ProductData.ProductName, StringComparison.InvariantCultureIgnoreCase);
            }

            SaveFileDialog sfd = new SaveFileDialog();
            // Ten filter entries, all with the same extension. The chosen entry selects the file
            // version written, through SaveIndexVersionMap.
            sfd.Filter = saveTitle + " V4 (*.bswx)|*.bswx|" +
                         saveTitle + " V5 (*.bswx)|*.bswx|" +
                         saveTitle + " V6 (*.bswx)|*.bswx|" +
                         saveTitle + " V7 (*.bswx)|*.bswx|" +
                         saveTitle + " V7.1 (*.bswx)|*.bswx|" +
                         saveTitle + " V7.2 (*.bswx)|*.bswx|" +
                         saveTitle + " V8 (*.bswx)|*.bswx|" +
                         saveTitle + " V8.2 (*.bswx)|*.bswx|" +
                         saveTitle + " V8.3 (*.bswx)|*.bswx|" +
                         saveTitle + " V8.4 (*.bswx)|*.bswx";
            // FilterIndex counts from 1, so the document's OriginalFileVersion preselects the
            // matching entry; for example, a value of 3 preselects the third entry.
            sfd.FilterIndex = mStruWalkerDocument.OriginalFileVersion;
            sfd.InitialDirectory = mInitialSaveDirectory;

            // Cancelling the dialog leaves the document, ChangesMade and the recent list
            // unchanged.
            if (sfd.ShowDialog(this) == DialogResult.OK)
            {
                //  Save the modified document with the desired name
                byte originalFileVersion = mStruWalkerDocument.DocumentFileVersion;
                Exception saveError = null;
                // Reset before the worker starts. Only a completed write sets it to true, so a
                // declined prompt or an exception leaves it false.
                mSaveWritten = false;
                string progressCaption = StruCadSystemStrings.SavingStruWalkerCaption;
                if (ProductData.Initialised)
                {
                    progressCaption = progressCaption.Replace("bim-review", ProductData.ProductName, StringComparison.InvariantCultureIgnoreCase);
                }
                using (ActivityIndicatorForm progress = new ActivityIndicatorForm(StruCadSystemStrings.SavingCaption, progressCaption))
                {
                    // The parent form is disabled so that the messages pumped by DoEvents below
                    // cannot start other commands while the save runs.
                    ParentForm.Enabled = false;
                    progress.Show(ParentForm);
                    BackgroundWorker saveWorker = new BackgroundWorker();
                    saveWorker.DoWork += new DoWorkEventHandler(SaveWorker_DoWork);
                    // An exception thrown in the worker is not rethrown here; it is captured and
                    // shown after the loop.
                    saveWorker.RunWorkerCompleted += (s, e) => saveError = e.Error;
                    // Document, version byte, file name and camera are passed positionally as one
                    // list. The camera is read here on the UI thread, and the version comes from
                    // the map at the chosen filter index.
                    List<object> parameters = new List<object>(new object[] { mStruWalkerDocument, StruWalkerDocument.SaveIndexVersionMap[sfd.FilterIndex], sfd.FileName, mView3DControl.Camera });
                    saveWorker.RunWorkerAsync(parameters);
                    // The UI thread polls instead of blocking. Each DoEvents pass lets Invoke
                    // calls from the save and the completion callback run on this thread, which a
                    // plain wait would hold up.
                    while (saveWorker.IsBusy)
                    {
                        Thread.Sleep(10);
                        Application.DoEvents();
                    }
                    ParentForm.Enabled = true;
                }
                // The background save overwrites DocumentFileVersion with the version chosen for
                // the file, so the in-memory document is set back to the version it had before
                // saving.
                mStruWalkerDocument.DocumentFileVersion = originalFileVersion;
                if (saveError != null)
                {
                    MessageBox.Show(saveError.Message, StruCadSystemStrings.ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                if (mSaveWritten)
                {
                    // ChangesMade stays true when nothing was written, for example when an
                    // older-version prompt is declined, and UnloadModel then treats the save as
                    // not done.
                    ChangesMade = false;
                }
            }
        }

        /// <summary>
        /// Replaces runningClashJobs with the jobs whose status is Querying. Returns None without a
        /// prompt when there are none; otherwise returns the Yes or No answer to the given message.
        /// </summary>
        private DialogResult VerifyRunningClashJobs(ref List<ClashJob> runningClashJobs, string message)
        {
            DialogResult result = DialogResult.None;

            runningClashJobs = mStruWalkerDocument.ClashJobs.Where(job => job.Status == ClashJob.ClashStatus.Querying).ToList();
            if (runningClashJobs.Count > 0)
            {
                result = MessageBox.Show(message, StruCadSystemStrings.ClashCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            }

            return result;
        }

		/// <summary>
		/// Written by the background save and read on the UI thread after the worker finishes;
		/// volatile keeps the UI thread from reading a stale value.
		/// </summary>
		private volatile bool mSaveWritten;

		/// <summary>
		/// Writes the binary format with the current camera and records the file in the recent
		/// list, without any dialog or clash-job check.
		/// </summary>
		private void SaveModelNoPrompts(string filename)
		{
			mStruWalkerDocument.SerializeToFile(filename, StruWalkerDocument.FileFormat.Binary,
								   new AdditionalSerialisedData { Camera = mView3DControl.Camera });
			AddToMostRecent(filename);
		}

		/// <summary>
		/// Saves the document in the selected version.
		/// </summary>
		/// <remarks>This method is called from a background thread; its prompts are shown on the UI thread.</remarks>
		/// <param name="document">The document instance.</param>
		/// <param name="fileVersion">The required model file version.</param>
		private void SaveModelInBackground(StruWalkerDocument document, byte fileVersion, string fileName, Camera camera)
        {
            // Set first, because the version decides both the prompt below and the format that
            // SerializeToFile writes.
            document.DocumentFileVersion = fileVersion;

            //  If saving an older version of the file then query the user about how drawing associations should be handled.
            if (fileVersion < 16)
            {
                string saveDocumentPromptCaption = StruCadSystemStrings.StruWalkerFileVersionSaveCaption;
                if (ProductData.Initialised)
                {
                    saveDocumentPromptCaption = saveDocumentPromptCaption.Replace("bim-review", ProductData.ProductName, StringComparison.InvariantCultureIgnoreCase);
                }
                // MessageBox is shown through Invoke, on the UI thread that owns this control.
                // Answering No returns before anything is written, so mSaveWritten stays false.
                if ((DialogResult)Invoke((Func<DialogResult>)(() => MessageBox.Show(this, saveDocumentPromptCaption, StruCadSystemStrings.SaveCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question))) ==
                                                                    DialogResult.No)
                {
                    return;
                }
            }
            
            //  If there are imported drawings or cam files in the document ask the user if they wish to preserve these
            //  links when saving - this prevents them having to be imported again
            Dictionary<StruWalkerModel, DrawingsContainer> importedDrawings = null;
            // Each of these three dictionaries stays null unless a model needs an entry; the
            // restore loop below checks for null before using them.
            Dictionary<StruWalkerModel, CamFileContainer> importedCamFiles = null;
            Dictionary<StruWalkerModel, Pair<HashSet<EntityDrawing>, HashSet<AssemblyDrawing>>> drawingsAndCamFiles = null;
            // Only models imported from the two XML sources take part in the drawing and cam-file
            // handling.
            IEnumerable<StruWalkerModel> xmlModels = mStruWalkerDocument.Models.Where(model => { return model.Source == StruWalkerModel.ModelSource.MBS_XML ||
                                                                                                        model.Source == StruWalkerModel.ModelSource.SD2_XML; });
            // CheckForStoredDrawingsAndCamFiles runs only when at least one XML model exists,
            // because && stops at the first false operand.
            if (xmlModels.Count() > 0 && CheckForStoredDrawingsAndCamFiles())
            {
                foreach (StruWalkerModel model in xmlModels)
                {
                    if (!model.DrawingsContainer.IsEmpty)
                    {
                        if (importedDrawings == null)
                        {
                            importedDrawings = new Dictionary<StruWalkerModel, DrawingsContainer>();
                        }
                        // Copies of the containers are kept, so whatever the prompt below removes
                        // can be put back after the file is written.
                        importedDrawings.Add(model, new DrawingsContainer(model.DrawingsContainer));
                    }

                    if (!model.CamFileContainer.IsEmpty)
                    {
                        if (importedCamFiles == null)
                        {
                            importedCamFiles = new Dictionary<StruWalkerModel, CamFileContainer>();
                        }
                        importedCamFiles.Add(model, new CamFileContainer(model.CamFileContainer));
                    }

                    if (drawingsAndCamFiles == null)
                    {
                        drawingsAndCamFiles = new Dictionary<StruWalkerModel, Pair<HashSet<EntityDrawing>, HashSet<AssemblyDrawing>>>();
                    }

                    // Snapshot of each body's drawing attributes, keyed by its Mark. Bodies
                    // without a Mark are left out, and any missing drawing attribute is stored as
                    // an empty string.
                    HashSet<EntityDrawing> dict = new HashSet<EntityDrawing>();
                    HashSet<AssemblyDrawing> assemblies;
                    foreach (Body body in model.GetBodies())
                    {
                        string mark = string.Empty;
                        if (body.GetAttribute("Mark", ref mark))
                        {
                            string ecv = string.Empty;
                            EntityDrawing entityDrawings = new EntityDrawing
                            {
                                Mark = mark,
                                FabricationDrawing = body.GetAttribute("Drawing", ref ecv) ? ecv : string.Empty,
                                ShaftDrawing = body.GetAttribute("ShaftDrawing", ref ecv) ? ecv : string.Empty,
                                CamFile = body.GetAttribute("CamFile", ref ecv) ? ecv : string.Empty
                            };
                            dict.Add(entityDrawings);
                        }
                    }

                    // The same snapshot for assemblies, which carry only one drawing attribute.
                    assemblies = new HashSet<AssemblyDrawing>();
                    foreach (Assembly assembly in model.Assemblies)
                    {
                        string mark = string.Empty;
                        if (assembly.GetAttribute("Mark", ref mark))
                        {
                            string drawing = string.Empty;
                            AssemblyDrawing entityDrawings = new AssemblyDrawing
                            {
                                Mark = mark,
                                Drawing = assembly.GetAttribute("Drawing", ref drawing) ? drawing : string.Empty
                            };
                            assemblies.Add(entityDrawings);
                        }
                    }

                    // Every XML model gets an entry, even one whose containers were empty, because
                    // the restore loop looks the snapshot up by model.
                    drawingsAndCamFiles.Add(model, new Pair<HashSet<EntityDrawing>, HashSet<AssemblyDrawing>>(dict, assemblies));
                }

                string saveDrawingsPromptCaption = StruCadSystemStrings.SaveDrawingsAndCamFilesMessageCaption;
                if (ProductData.Initialised)
                {
                    saveDrawingsPromptCaption = saveDrawingsPromptCaption.Replace("bim-review", ProductData.ProductName, StringComparison.InvariantCultureIgnoreCase);
                }
                DialogResult removeDrawings = (DialogResult)Invoke((Func<DialogResult>)(() => MessageBox.Show(this, saveDrawingsPromptCaption,
                                                              StruCadSystemStrings.SaveDrawingsTitleCaption,
                                                              MessageBoxButtons.YesNo, MessageBoxIcon.Question)));
                // Yes lets the user pick which drawings to keep in a form shown on the UI thread;
                // No strips drawings and cam files from every model in the document, not only the
                // XML ones. Any other answer saves with the links unchanged.
                if (removeDrawings == DialogResult.Yes)
                {
                    Invoke((Action)(() =>
                    {
                        using (DrawingSelectionForm drawingSelectionForm = new DrawingSelectionForm(document))
                        {
                            drawingSelectionForm.ShowDialog(this);
                        }
                    }));
                }
                else if (removeDrawings == DialogResult.No)
                {
                    foreach (StruWalkerModel model in document.Models)
                    {
                        model.RemoveDrawingsFromModel();
                        model.RemoveCamFilesFromModel();
                    }
                }
            }

            document.SerializeToFile(fileName, StruWalkerDocument.FileFormat.Binary,
                                               new AdditionalSerialisedData { Camera = camera });
			// Set only after SerializeToFile returns, so an exception during the write leaves it
			// false.
			mSaveWritten = true;
			AddToMostRecent(fileName);

			//	Restore the imported drawings and cam file containers - needed when the imported doc language is not the same
			// as the StruWalker document's
			for (Int32 i = 0; i < mStruWalkerDocument.Models.Count; ++i)
			{
				// For models that had a snapshot, the saved copies replace whatever containers the
				// save prompts left behind.
				if (importedDrawings != null && importedDrawings.ContainsKey(mStruWalkerDocument.Models[i]))
				{
					mStruWalkerDocument.Models[i].DrawingsContainer = importedDrawings[mStruWalkerDocument.Models[i]];
				}
				if (importedCamFiles != null && importedCamFiles.ContainsKey(mStruWalkerDocument.Models[i]))
				{
					mStruWalkerDocument.Models[i].CamFileContainer = importedCamFiles[mStruWalkerDocument.Models[i]];
				}

				// Entity attributes are rewritten from the snapshot taken before the prompts,
				// matched by Mark, so the in-memory model keeps its drawing links even if the
				// saved file dropped them.
				foreach (Entity entity in mStruWalkerDocument.Models[i].Entities)
				{
					string mark = string.Empty;
					if (entity.Body.GetAttribute<string>("Mark", ref mark) && drawingsAndCamFiles != null && drawingsAndCamFiles.ContainsKey(mStruWalkerDocument.Models[i]))
					{
						EntityDrawing entityDrawings = drawingsAndCamFiles[mStruWalkerDocument.Models[i]].First.First(drawing => drawing.Mark == mark);
						entity.Body.SetAttribute("Drawing", entityDrawings.FabricationDrawing);
						entity.Body.SetAttribute("ShaftDrawing", entityDrawings.ShaftDrawing);
						entity.Body.SetAttribute("CamFile", entityDrawings.CamFile);
					}
				}

				foreach (Assembly assembly in mStruWalkerDocument.Models[i].Assemblies)
				{
					string mark = string.Empty;
					if (assembly.GetAttribute<string>("Mark", ref mark) && drawingsAndCamFiles != null && drawingsAndCamFiles.ContainsKey(mStruWalkerDocument.Models[i]))
					{
						AssemblyDrawing entityDrawings = drawingsAndCamFiles[mStruWalkerDocument.Models[i]].Second.First(drawing => drawing.Mark == mark);
						assembly.SetAttribute("Drawing", entityDrawings.Drawing);
					}
				}
			}
		}

		/// <summary>
		/// Deep-copies a document by writing it to a memory stream and reading it back in the same
		/// order: first the object graph through BinaryFormatter, then hand-written blocks for the
		/// models and, for versions above 2, the clash jobs, clash selection sets and viewpoints.
		/// The written counts and data are taken from mStruWalkerDocument.
		/// </summary>
		private StruWalkerDocument CloneDocument(StruWalkerDocument document)
		{
			IFormatter formatter = new BinaryFormatter();
			Stream stream = new MemoryStream();
			//You should make sure the class you're trying to serialize is actually [Serializable].

			//  Need to cater for the fact that the StruWalkerModel objects are serialised further down the object tree
			//  Stream data for them manually before serialising and streaming back in after deserialisatino.
			formatter.Serialize(stream, document);
			// The writer appends to the same stream directly after the formatter output, so the
			// reader below must consume the blocks in exactly this order.
			BinaryWriter writer = new BinaryWriter(stream);
			writer.Write(mStruWalkerDocument.Models.Count);
			foreach (StruWalkerModel model in mStruWalkerDocument.Models)
			{
				model.Serialize(writer);
			}
			// The version check when writing must match the one used when reading, or the reader
			// would expect blocks that were never written.
			if (mStruWalkerDocument.DocumentFileVersion > 2)
			{
				writer.Write(mStruWalkerDocument.ClashJobs.Count);
                mStruWalkerDocument.ClashJobs.ForEach(job => job.Serialize(writer, mStruWalkerDocument.DocumentFileVersion));
				writer.Write(mStruWalkerDocument.ClashSelectionSets.Count);
				mStruWalkerDocument.ClashSelectionSets.ForEach(selectionSet => selectionSet.Serialize(writer));
				writer.Write(mStruWalkerDocument.ViewPoints.Count);
				mStruWalkerDocument.ViewPoints.ForEach(viewpoint => viewpoint.Serialize(writer, mStruWalkerDocument.DocumentFileVersion));
			}
			// The stream is rewound so the formatter reads the object graph from the start; the
			// reader then continues from where the formatter stopped.
			stream.Seek(0, SeekOrigin.Begin);
			StruWalkerDocument returnDocument = (StruWalkerDocument)formatter.Deserialize(stream);
			BinaryReader reader = new BinaryReader(stream);
			reader.ReadInt32(); //  This is to compensate for the fact that we read ahead the model list to stream it prior to serialisation.
			foreach (StruWalkerModel model in returnDocument.Models)
			{
				// Each model's data is read into the models the formatter recreated, in list
				// order, so the write order and the read order have to match.
				model.Deserialize(reader);
			}

			if (returnDocument.DocumentFileVersion > 2)
			{
				// Fresh lists are created so that only the data read from the stream fills them.
				returnDocument.ClashJobs = new List<ClashJob>();
                returnDocument.ClashSelectionSets = new List<ClashSelection>();
				returnDocument.ViewPoints = new List<ViewPoint>();

				int clashJobCount = reader.ReadInt32();
				for (int i = 0; i < clashJobCount; ++i)
				{
					// Each job is created with UnitA and then deserialized against the cloned
					// document's models, so it refers to the copies rather than to the source
					// models.
					ClashJob job = new ClashJob(UnitsOfMeasurement.UnitA);
					job.Deserialize(reader, returnDocument.Models, returnDocument.DocumentFileVersion);
					returnDocument.ClashJobs.Add(job);
				}
				int clashSelectionCount = reader.ReadInt32();
				for (int i = 0; i < clashSelectionCount; ++i)
				{
					ClashSelection selectionSet = new ClashSelection();
					selectionSet.Deserialize(reader);
					returnDocument.ClashSelectionSets.Add(selectionSet);
				}
				// The viewpoint block is read only while bytes remain in the stream. PeekChar
				// returns -1 at the end, so a stream that ends after the selection sets gives a
				// clone with an empty viewpoint list.
				if (reader.PeekChar() > -1)
				{
                    int viewpointCount = reader.ReadInt32();
					for (int i = 0; i < viewpointCount; ++i)
					{
						ViewPoint viewpoint = new ViewPoint();
						viewpoint.Deserialize(reader, returnDocument);
						returnDocument.ViewPoints.Add(viewpoint);
					}
				}
			}
			stream.Close();
            // The clone reports the version it was read as, which SaveModel later uses to
            // preselect its filter entry.
            returnDocument.OriginalFileVersion = returnDocument.DocumentFileVersion;
			return returnDocument;
		}

		/// <summary>
		/// cancel tells the caller whether the current document was kept. It is set when the user
		/// refuses to stop running clash jobs, cancels the save prompt, or chooses to save but the
		/// save does not write the file.
		/// </summary>
		public void UnloadModel(out bool cancel)
		{
			cancel = false;
			List<ClashJob> clashJobs = new List<ClashJob>();
			DialogResult result = VerifyRunningClashJobs(ref clashJobs, StruCadSystemStrings.StruWalkerClashJobsRunningExitCaption);
			// Yes is not acted on here; the running jobs are stopped later only if a save is made,
			// by SaveModel(false).
			if (result == DialogResult.No)
			{
				cancel = true;
				return;
			}

            // Don't save changes if the user is using StruMIS
            if (ChangesMade && mStruWalkerDocument.Models.Count > 0 && Mode != StruWalkerMode.StruMIS)
            {
                //  Check if user wants to save changes first
                string message = StruCadSystemStrings.SaveChangesMessageBoxCaption;
                if (ProductData.Initialised)
                {
                    message = message.Replace("bim-review", ProductData.ProductName, StringComparison.InvariantCultureIgnoreCase);
                }
                // Yes saves, No discards the changes, Cancel keeps the document open.
                result = MessageBox.Show(message,
                                         StruCadSystemStrings.SaveChangesMessageBoxTitle,
                                         MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information);

                if (result == DialogResult.Yes)
                {
                    // false skips SaveModel's own clash-job question, since it was already asked
                    // above, and stops every job directly.
                    SaveModel(false);
					//  If for any reason the changes were not saved by a previous function, cancel this function
					//  So that the user doesn't lose any information.
					if (ChangesMade)
					{
						cancel = true;
						return;
					}
                }
                else if (result == DialogResult.Cancel)
                {
                    cancel = true;
                    return;
                }
            }

			// The handler is removed from the old document before it is replaced, so the discarded
			// document no longer calls back into this control.
			mStruWalkerDocument.BoundingBoxChanged -= StruWalkerDocument_BoundingBoxChanged;
			mStruWalkerDocument = new StruWalkerDocument();
			OnModelChanged();
            // A forced collection reclaims the discarded document's memory straight away instead
            // of waiting for the next automatic collection.
            GC.Collect();
                        
        }

        /// <summary>
        /// .ifczip archives are unpacked next to the archive, and every extracted entry is loaded
        /// in place of the archive itself. One resulting file is passed on with the caller's flags.
        /// Several are loaded one after another into a single document. An empty list loads
        /// nothing.
        /// </summary>
        public void LoadDocuments(string[] files, bool importToExistingDocument, bool waitUntilFinished, bool useAlternateImportHandling)
        {
            List<string> filenames = new List<string>();

            foreach (string filename in files)
            {
                //Check if the file is a zipped model file.
                if (Path.GetExtension(filename).ToLower().Equals(".ifczip"))
                {
                    string outputPath = Path.GetDirectoryName(filename);
                    // A name without a folder part extracts into the current directory.
                    string outputRoot = Path.GetFullPath(string.IsNullOrEmpty(outputPath) ? "." : outputPath);
                    // The trailing separator makes the prefix check exact. Without it, an output
                    // root of C:\data would also match an entry that resolves to C:\dataX\a.ifc.
                    if (!outputRoot.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    {
                        outputRoot += Path.DirectorySeparatorChar;
                    }
                    using (ZipFile zip = ZipFile.Read(filename))
                    {
                        foreach (ZipEntry file in zip)
                        {
                            string entryPath = Path.GetFullPath(Path.Combine(outputRoot, file.FileName));
                            // An entry whose combined full path falls outside the output root, for
                            // example through .. segments or an absolute name, is skipped and
                            // neither extracted nor loaded.
                            if (!entryPath.StartsWith(outputRoot, StringComparison.OrdinalIgnoreCase))
                            {
                                continue;
                            }
                            // Existing files with the same name are overwritten without asking.
                            file.Extract(outputPath, ExtractExistingFileAction.OverwriteSilently);
                            filenames.Add(Path.Combine(outputPath, file.FileName));
                        }
                    }    
                }
                else
                {
                    filenames.Add(filename);
                }
            }

            bool bCancelled = false;

            if (filenames.Count() == 1)
            {
                // Open single model documents or StruWalker files.
                LoadDocument(filenames[0], importToExistingDocument, waitUntilFinished, useAlternateImportHandling);
            }
            else if (filenames.Count() > 1)
            {
                //  Import multiple single model documents into a single StruWalker file.
                if (!importToExistingDocument && !useAlternateImportHandling)
                {
                    //  If the user is currently working on a model check if they want to save changes.
                    UnloadModel(out bCancelled);
                }

                if (!bCancelled)
                {
                    foreach (string filename in filenames)
                    {
                        // Every file after the unload is imported into the same document, so the
                        // whole set ends up as one document even when importToExistingDocument was
                        // false.
                        LoadDocument(filename, true, waitUntilFinished, useAlternateImportHandling);
                    }
                }
            }
        }

		public void LoadDocument(string filename, bool importToExistingDocument, bool waitUntilFinished, bool useAlternateImportHandling)
        {
            //  Get the file extension to determine the stream type.
            string fileExtension = Path.GetExtension(filename).ToLower();
			// The file joins the recent list before the load refreshes the list, whatever the load's outcome.
			AddToMostRecent(filename);

			// Lower-casing the extension first makes the match case-insensitive, so .IFC and .ifc
			// go to the same importer.
			switch (fileExtension)
			{
				//  StruWalker Original File Formats
				case (".bswx"):
					LoadDocumentFromFile(filename, importToExistingDocument, waitUntilFinished, useAlternateImportHandling);
					break;
				case (".bsw"):
					LoadDocumentFromBsw(filename, importToExistingDocument, waitUntilFinished, useAlternateImportHandling);
					break;
				//  Standard model formats
				case (".wrl"):
					LoadDocumentFromVrml(filename, null, importToExistingDocument, 1, waitUntilFinished, useAlternateImportHandling);
					break;
				case (".stp"):
				case (".step"):
					// Both STEP extensions are checked for CIS/2 content first; any other STEP
					// file goes to the generic STEP importer.
					if (CheckCIS2File(filename))
					{
						LoadDocumentFromCis2(filename, importToExistingDocument, waitUntilFinished, useAlternateImportHandling);
					}
					else
					{
						LoadDocumentFromSTEP(filename, importToExistingDocument, waitUntilFinished, useAlternateImportHandling);
					}
					break;
				case (".ifc"):
					LoadDocumentFromIFC(filename, importToExistingDocument, waitUntilFinished, useAlternateImportHandling);
					break;
				case (".xml"):
					// XML files are checked in a fixed order: SD2 first, then Bocad, and anything
					// matching neither is read as MBS XML.
					if (CheckSD2File(filename))
						LoadDocumentFromSdsXml(filename, importToExistingDocument, waitUntilFinished, useAlternateImportHandling);
					else if (CheckBocadFile(filename))
						LoadDocumentFromBocadXml(filename, importToExistingDocument, waitUntilFinished, useAlternateImportHandling);
					else
						LoadDocumentFromMbsXml(filename, importToExistingDocument, waitUntilFinished, useAlternateImportHandling);
					break;
				case (".igs"):
				case (".iges"):
					LoadDocumentFromIGES(filename, importToExistingDocument, waitUntilFinished, useAlternateImportHandling);
					break;
				case (".dgn"):
                    // Only names ending in .i.dgn are loaded. Any other .dgn file is neither
                    // loaded nor reported, unlike unknown extensions, which get an error message.
                    if (filename.EndsWith(".i.dgn")) // Check for IModel dgn extension
                        LoadDocumentFromIModel(filename, importToExistingDocument, waitUntilFinished, useAlternateImportHandling);
                    break;
                case (".dxf"):
				case (".dwg"):
					LoadDocumentFromOpenDWG(filename, importToExistingDocument, waitUntilFinished, useAlternateImportHandling);
					break;
				case (".gtcx"):
				case (".smlx"):
					LoadDocumentFromGtc(filename, importToExistingDocument, waitUntilFinished, useAlternateImportHandling);
					break;
				case (".sat"):
					LoadDocumentFromSat(filename, importToExistingDocument, waitUntilFinished, useAlternateImportHandling);
					break;
				case (".asproj"):
					// Shared projects use their own loader, which takes no import flags.
					LoadDocumentFromSharedProject(filename, waitUntilFinished);
					break;

				default:
					// The unrecognised extension is appended to the message so the user can see
					// what was rejected.
					MessageBox.Show(StruCadSystemStrings.UnrecognisedFileExtensionCaption + fileExtension,
									StruCadSystemStrings.ErrorCaption,
									MessageBoxButtons.OK,
									MessageBoxIcon.Error);
					break;
			}

			// Every path through the switch, including an unknown extension, sets the save folder.
			mInitialSaveDirectory = Path.GetDirectoryName(filename);
		}
        		#endregion
	}
}
