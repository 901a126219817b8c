using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;

using TALLENEX.Shared.Graphics3D;

using TALLENEX.Applications.StruWalker.Controls.BIMShare.Models;
using TALLENEX.Applications.StruWalker.Controls.Clash;
using TALLENEX.Applications.StruWalker.Controls.IO;
using TALLENEX.Applications.StruWalker.Controls.MarkUps;
using TALLENEX.Applications.StruWalker.Controls.ViewPoints;

namespace TALLENEX.Applications.StruWalker.Controls.BIMShare
{
	/// <summary>
	/// A document shared through a folder that a sync client keeps in step between users. The
	/// folder holds the shared document as a .bswx file. Saving publishes the local document
	/// there; the folder is watched, and the differences between the shared and the local
	/// markups, clash jobs, viewpoints, annotations and models are counted; importing takes the
	/// shared markups, clash jobs, viewpoints and annotations into the local document.
	/// </summary>
	public class BIMShareProject
	{
		public delegate void ChangeDetectedDelegate(object o);

		private const string ShareFileName = "BIMShare.bswx";

		private readonly List<BIMShare_ModelController> mModels = new List<BIMShare_ModelController>();
		private readonly object mLock = new object();
		private StruWalkerDocument mDocument;
		private FileSystemWatcher mWatcher;
		private SynchronizationContext mContext;
		private DateTime mSyncedWriteTime;

		public BIMShareProject()
		{
			ProjectFileMonitor = new BIMShareFileMonitor(this);
			Markups = new BIMShareItems(() => Publish(shared =>
			{
				shared.MarkUps.Clear();
				shared.MarkUps.AddRange(mDocument.MarkUps);
			}));
			Clashes = new BIMShareItems(() => Publish(shared => shared.ClashJobs = CopyClashJobs(mDocument, shared)));
			Viewpoints = new BIMShareItems(() => Publish(shared => shared.ViewPoints = CopyViewPoints(mDocument, shared)));
		}

		/// <summary>Raised when the counts of differences have been worked out again.</summary>
		public event ChangeDetectedDelegate ChangeDetected;
		/// <summary>Raised after the shared items have been imported.</summary>
		public event ChangeDetectedDelegate FileReloaded;
		/// <summary>Raised before the shared items replace the local ones.</summary>
		public event ChangeDetectedDelegate BeforeChangesImport;

		public string FolderPath { get; private set; }
		public BIMShareFileMonitor ProjectFileMonitor { get; private set; }
		public BIMShareItems Markups { get; private set; }
		public BIMShareItems Clashes { get; private set; }
		public BIMShareItems Viewpoints { get; private set; }

		/// <summary>The differences of each local model.</summary>
		public List<BIMShare_ModelController> Models
		{
			get
			{
				lock (mLock)
				{
					foreach (StruWalkerModel model in mDocument.Models.Where(m => !mModels.Any(c => c.ID == m.Identifier)))
						mModels.Add(new BIMShare_ModelController(model.Identifier));
					return mModels.ToList();
				}
			}
		}

		private string ShareFilePath
		{
			get { return Path.Combine(FolderPath, ShareFileName); }
		}

		/// <summary>
		/// Shares the document through the folder. A folder that holds a shared document already
		/// is joined: its differences are counted and wait to be imported; otherwise the local
		/// document is published there.
		/// </summary>
		public void NewBimShareProject(StruWalkerDocument document, string folder)
		{
			mDocument = document;
			FolderPath = folder;
			mContext = SynchronizationContext.Current;
			if (File.Exists(ShareFilePath))
				Compare();
			else
				Save();

			mWatcher = new FileSystemWatcher(folder, ShareFileName);
			mWatcher.Changed += Watcher_Changed;
			mWatcher.Created += Watcher_Changed;
			mWatcher.Renamed += Watcher_Changed;
			mWatcher.EnableRaisingEvents = true;
		}

		/// <summary>Publishes the local document to the folder.</summary>
		public void Save()
		{
			BswxFile.Write(mDocument, ShareFilePath, null);
			mSyncedWriteTime = File.GetLastWriteTimeUtc(ShareFilePath);
			Compare();
		}

		/// <summary>
		/// Imports the shared markups, clash jobs, viewpoints and annotations into the local
		/// document, in place of its own.
		/// </summary>
		public void Reload()
		{
			CameraSetup? camera;
			DateTime writeTime = File.GetLastWriteTimeUtc(ShareFilePath);
			StruWalkerDocument shared = BswxFile.Read(ShareFilePath, out camera);

			Raise(BeforeChangesImport);
			mDocument.MarkUps.Clear();
			mDocument.MarkUps.AddRange(shared.MarkUps);
			mDocument.ClashJobs = CopyClashJobs(shared, mDocument);
			mDocument.ViewPoints = CopyViewPoints(shared, mDocument);
			List<Annotation> annotations = CopyAnnotations(shared, mDocument);
			mDocument.Annotations.Clear();
			mDocument.Annotations.AddRange(annotations);
			mSyncedWriteTime = writeTime;
			Compare();
			Raise(FileReloaded);
		}

		/// <summary>True while the shared document has changed since it was last saved or imported here.</summary>
		public bool RefreshRequired()
		{
			return ProjectFileMonitor.Changed;
		}

		internal bool SharedFileChanged
		{
			get { return FolderPath != null && File.Exists(ShareFilePath) && File.GetLastWriteTimeUtc(ShareFilePath) != mSyncedWriteTime; }
		}

		/// <summary>The comparison runs on the thread that shared the project, as the document's lists are not safe to read from another.</summary>
		private void Watcher_Changed(object sender, FileSystemEventArgs e)
		{
			if (mContext != null)
				mContext.Post(state => Compare(), null);
			else
				Compare();
		}

		/// <summary>Reads the shared document and counts its differences from the local one.</summary>
		private void Compare()
		{
			lock (mLock)
			{
				StruWalkerDocument shared = null;
				try
				{
					CameraSetup? camera;
					shared = BswxFile.Read(ShareFilePath, out camera);
				}
				catch (Exception)
				{
					// Written by another user's program (or still being written): an unreadable
					// file is shown as a failed update until it changes again.
				}
				bool failed = shared == null;
				ProjectFileMonitor.FailedUpdate = failed;
				foreach (BIMShareItems items in new[] { Markups, Clashes, Viewpoints })
					items.FailedUpdate = failed;
				mModels.Clear();
				foreach (StruWalkerModel model in mDocument.Models)
				{
					BIMShare_ModelController controller = new BIMShare_ModelController(model.Identifier);
					controller.Model.UpdateFailed = controller.Annotations.FailedUpdate = failed;
					mModels.Add(controller);
				}
				if (!failed)
				{
					Markups.Count(Keyed(mDocument.MarkUps, m => m.Identifier, MarkUpContent), Keyed(shared.MarkUps, m => m.Identifier, MarkUpContent));
					byte version = mDocument.DocumentFileVersion;
					Clashes.Count(Keyed(mDocument.ClashJobs, j => j.Identifier, j => Content(w => j.Serialize(w, version))),
						Keyed(shared.ClashJobs, j => j.Identifier, j => Content(w => j.Serialize(w, version))));
					Viewpoints.Count(Keyed(mDocument.ViewPoints, v => v.Identifier, v => Content(w => v.Serialize(w, version))),
						Keyed(shared.ViewPoints, v => v.Identifier, v => Content(w => v.Serialize(w, version))));
					foreach (BIMShare_ModelController controller in mModels)
					{
						StruWalkerModel local = mDocument.Models.First(m => m.Identifier == controller.ID);
						StruWalkerModel sharedModel = shared.Models.FirstOrDefault(m => m.Identifier == controller.ID);
						controller.Model.Changed = sharedModel == null || !XNode.DeepEquals(BswxFile.WriteModel(local), BswxFile.WriteModel(sharedModel));
						controller.Annotations.Count(AnnotationContents(mDocument, controller.ID), AnnotationContents(shared, controller.ID));
					}
				}
			}
			Raise(ChangeDetected);
		}

		/// <summary>Puts local items into the shared document and writes it back.</summary>
		private void Publish(Action<StruWalkerDocument> copy)
		{
			CameraSetup? camera;
			StruWalkerDocument shared = BswxFile.Read(ShareFilePath, out camera);
			copy(shared);
			BswxFile.Write(shared, ShareFilePath, null);
			mSyncedWriteTime = File.GetLastWriteTimeUtc(ShareFilePath);
			Compare();
		}

		private void Raise(ChangeDetectedDelegate handler)
		{
			if (handler != null)
				handler(this);
		}

		#region Copying between documents

		// Items refer to parts by model identifier and index, so an item written from one
		// document and read into another refers to the other document's parts.

		private static List<ClashJob> CopyClashJobs(StruWalkerDocument from, StruWalkerDocument to)
		{
			List<ClashJob> jobs = new List<ClashJob>();
			foreach (ClashJob job in from.ClashJobs)
			{
				ClashJob copy = new ClashJob(to.Units, to);
				Copy(writer => job.Serialize(writer, to.DocumentFileVersion), reader => copy.Deserialize(reader, to.Models, to.DocumentFileVersion));
				jobs.Add(copy);
			}
			return jobs;
		}

		private static List<ViewPoint> CopyViewPoints(StruWalkerDocument from, StruWalkerDocument to)
		{
			List<ViewPoint> viewPoints = new List<ViewPoint>();
			foreach (ViewPoint viewPoint in from.ViewPoints)
			{
				ViewPoint copy = new ViewPoint();
				Copy(writer => viewPoint.Serialize(writer, to.DocumentFileVersion), reader => copy.Deserialize(reader, to));
				viewPoints.Add(copy);
			}
			return viewPoints;
		}

		private static List<Annotation> CopyAnnotations(StruWalkerDocument from, StruWalkerDocument to)
		{
			List<Annotation> annotations = new List<Annotation>();
			foreach (Annotation annotation in from.Annotations)
			{
				Entity entity = null;
				Copy(writer => BinaryParts.WriteEntity(writer, annotation.Entity), reader => entity = BinaryParts.ReadEntity(reader, to.Models));
				annotations.Add(new Annotation(entity, annotation.StartPosition, annotation.EndPosition) { Text = annotation.Text, Category = annotation.Category, Color = annotation.Color });
			}
			return annotations;
		}

		private static void Copy(Action<BinaryWriter> write, Action<BinaryReader> read)
		{
			using (MemoryStream stream = new MemoryStream())
			{
				BinaryWriter writer = new BinaryWriter(stream);
				write(writer);
				writer.Flush();
				stream.Position = 0;
				read(new BinaryReader(stream));
			}
		}

		#endregion

		#region Comparing

		/// <summary>Items by identifier (the first of a repeated one) with their content.</summary>
		private static Dictionary<string, string> Keyed<T>(IEnumerable<T> items, Func<T, string> key, Func<T, string> content)
		{
			Dictionary<string, string> keyed = new Dictionary<string, string>();
			foreach (T item in items)
			{
				string itemKey = key(item) ?? string.Empty;
				if (!keyed.ContainsKey(itemKey))
					keyed.Add(itemKey, content(item));
			}
			return keyed;
		}

		private static string Content(Action<BinaryWriter> write)
		{
			using (MemoryStream stream = new MemoryStream())
			{
				BinaryWriter writer = new BinaryWriter(stream);
				write(writer);
				writer.Flush();
				return Convert.ToBase64String(stream.ToArray());
			}
		}

		private static string MarkUpContent(MarkUp markUp)
		{
			Rectangle display = markUp.DisplayRectangle;
			return string.Join("|", markUp.Notes, markUp.CreatedBy, markUp.MarkUpDateTime.ToBinary(), markUp.Visible, display.X, display.Y, display.Width, display.Height);
		}

		/// <summary>The model's annotations keyed by part and leader start, with their text, category, colour and text position.</summary>
		private static Dictionary<string, string> AnnotationContents(StruWalkerDocument document, string modelId)
		{
			Dictionary<string, string> contents = new Dictionary<string, string>();
			foreach (Annotation annotation in document.Annotations.Where(a => a.Entity != null && a.Entity.ParentModel != null && a.Entity.ParentModel.Identifier == modelId))
			{
				string key = annotation.Entity.ParentModel.Entities.IndexOf(annotation.Entity) + "|" + annotation.StartPosition;
				contents[key] = string.Join("|", annotation.Text, annotation.Category, annotation.Color.ToArgb(), annotation.EndPosition);
			}
			return contents;
		}

		#endregion
	}

	/// <summary>Whether the shared file has changed since this user last saved or imported it.</summary>
	public class BIMShareFileMonitor
	{
		private readonly BIMShareProject mProject;

		internal BIMShareFileMonitor(BIMShareProject project)
		{
			mProject = project;
		}

		public bool Changed
		{
			get { return mProject.SharedFileChanged; }
		}

		/// <summary>The shared file could not be read the last time it changed.</summary>
		public bool FailedUpdate { get; internal set; }
	}

	/// <summary>
	/// The differences of one kind of item between the shared and the local document: items only
	/// shared (new), shared with other content (edited), only local (deleted), and all shared.
	/// </summary>
	public class BIMShareItems
	{
		private readonly Action mPublish;

		internal BIMShareItems(Action publish)
		{
			mPublish = publish;
		}

		public int NewItemsCount { get; private set; }
		public int ChangedItemsCount { get; private set; }
		public int DeletedItemsCount { get; private set; }
		public int TotalItemsCount { get; private set; }
		public bool FailedUpdate { get; internal set; }

		/// <summary>Writes the local items of this kind into the shared file, in place of the shared ones.</summary>
		public void ImplementChangesToFile()
		{
			if (mPublish != null)
				mPublish();
		}

		internal void Count(Dictionary<string, string> local, Dictionary<string, string> shared)
		{
			NewItemsCount = shared.Keys.Count(key => !local.ContainsKey(key));
			ChangedItemsCount = shared.Count(pair => local.ContainsKey(pair.Key) && local[pair.Key] != pair.Value);
			DeletedItemsCount = local.Keys.Count(key => !shared.ContainsKey(key));
			TotalItemsCount = shared.Count;
		}
	}
}
