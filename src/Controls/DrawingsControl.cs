using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace TALLENEX.Applications.StruWalker.Controls
{
	/// <summary>
	/// The drawings panel: lists the drawing files stored in the document's models. Open (or a
	/// double click) and Print write the drawing and the files it needs to a temporary folder and
	/// hand it to the main form's drawing viewer.
	/// </summary>
	public class DrawingsControl : BaseToolControl
	{
		private readonly StruWalkerDocument mDocument;
		private readonly ListView mDrawingList = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false };
		private readonly FlowLayoutPanel mToolBar = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };

		public DrawingsControl(StruWalkerDocument document)
		{
			mDocument = document;
			mDrawingList.Columns.Add("Model", 150);
			mDrawingList.Columns.Add("Drawing", 300);
			mDrawingList.DoubleClick += (s, e) => OpenSelected(false);
			Button openButton = new Button { Text = "Open", AutoSize = true };
			openButton.Click += (s, e) => OpenSelected(false);
			Button printButton = new Button { Text = "Print", AutoSize = true };
			printButton.Click += (s, e) => OpenSelected(true);
			mToolBar.Controls.AddRange(new Control[] { openButton, printButton });
			Controls.Add(mDrawingList);
			Controls.Add(mToolBar);
			PopulateDrawings();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (!DesignMode)
				StruWalkerControl.ModelChanged += (s, a) => PopulateDrawings();
		}

		private void PopulateDrawings()
		{
			mDrawingList.BeginUpdate();
			mDrawingList.Items.Clear();
			foreach (StruWalkerModel model in mDocument.Models)
			{
				foreach (KeyValuePair<string, DrawingFile> drawing in model.DrawingsContainer.DrawingFiles)
					mDrawingList.Items.Add(new ListViewItem(new[] { model.Name, drawing.Key }) { Tag = drawing.Value });
			}
			mDrawingList.EndUpdate();
		}

		private void OpenSelected(bool print)
		{
			string folder = Path.Combine(Path.GetTempPath(), "StruWalkerDrawings");
			foreach (ListViewItem item in mDrawingList.SelectedItems)
			{
				DrawingFile drawing = (DrawingFile)item.Tag;
				foreach (DrawingFile dependency in drawing.Dependencies)
					WriteFile(folder, dependency);
				string path = WriteFile(folder, drawing);
				if (path == null)
					continue;
				if (print)
					StruWalkerForm.PrintDrawing(path, true);
				else
					StruWalkerForm.ShowDrawing(path);
			}
		}

		/// <summary>
		/// Writes the file under the folder and returns its path; null when its relative path
		/// would lead outside the folder.
		/// </summary>
		private static string WriteFile(string folder, DrawingFile file)
		{
			string basePath = Path.GetFullPath(folder) + Path.DirectorySeparatorChar;
			string path = Path.GetFullPath(Path.Combine(basePath, file.RelativePath));
			if (!path.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
				return null;
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllBytes(path, file.Data);
			return path;
		}
	}
}
