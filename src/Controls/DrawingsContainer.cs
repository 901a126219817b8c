using System;
using System.Collections.Generic;
using System.IO;

namespace TALLENEX.Applications.StruWalker.Controls
{
	/// <summary>
	/// A drawing file stored in a model, with the files it needs.
	/// </summary>
	[Serializable]
	public class DrawingFile
	{
		private readonly List<DrawingFile> mDependencies = new List<DrawingFile>();

		public string RelativePath { get; set; }
		public byte[] Data { get; set; }

		public List<DrawingFile> Dependencies
		{
			get { return mDependencies; }
		}
	}

	/// <summary>
	/// The drawings stored in a model, by relative path.
	/// </summary>
	[Serializable]
	public class DrawingsContainer
	{
		private readonly Dictionary<string, DrawingFile> mDrawingFiles = new Dictionary<string, DrawingFile>();

		public DrawingsContainer()
		{
		}

		public DrawingsContainer(DrawingsContainer copy)
		{
			mDrawingFiles = new Dictionary<string, DrawingFile>(copy.mDrawingFiles);
		}

		public Dictionary<string, DrawingFile> DrawingFiles
		{
			get { return mDrawingFiles; }
		}

		public bool IsEmpty
		{
			get { return mDrawingFiles.Count == 0; }
		}

		public void EmptyContainer()
		{
			mDrawingFiles.Clear();
		}
	}

	/// <summary>
	/// A CAM (NC) file stored in a model.
	/// </summary>
	[Serializable]
	public class CamFile
	{
		public string RelativePath { get; set; }
		public byte[] Data { get; set; }
	}

	/// <summary>
	/// The CAM files stored in a model, by relative path.
	/// </summary>
	[Serializable]
	public class CamFileContainer
	{
		private readonly Dictionary<string, CamFile> mCamFiles = new Dictionary<string, CamFile>();

		public CamFileContainer()
		{
		}

		public CamFileContainer(CamFileContainer copy)
		{
			mCamFiles = new Dictionary<string, CamFile>(copy.mCamFiles);
		}

		public Dictionary<string, CamFile> CamFiles
		{
			get { return mCamFiles; }
		}

		public bool IsEmpty
		{
			get { return mCamFiles.Count == 0; }
		}

		public void EmptyContainer()
		{
			mCamFiles.Clear();
		}

		/// <summary>
		/// Writes the named CAM files to a temporary folder and returns their paths; unknown names are skipped.
		/// </summary>
		public List<string> ExtractCamFiles(List<string> camFiles)
		{
			List<string> paths = new List<string>();
			string folder = Path.Combine(Path.GetTempPath(), "StruWalkerCam");
			Directory.CreateDirectory(folder);
			foreach (string name in camFiles)
			{
				CamFile camFile;
				if (name != null && mCamFiles.TryGetValue(name, out camFile))
				{
					string path = Path.Combine(folder, Path.GetFileName(camFile.RelativePath));
					File.WriteAllBytes(path, camFile.Data);
					paths.Add(path);
				}
			}
			return paths;
		}
	}
}
