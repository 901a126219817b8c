// Stand-in for the maker's host shell program: an MDI window with a File menu that holds StruWalker windows.
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

namespace TALLENEX.Shared.Controls
{
	/// <summary>
	/// The host's part and no more: File menu (open or import a model, options, about, help, exit), print preview, and a plain
	/// viewer window for drawing and CAM files. What a menu item does to the hosted window is handed in.
	/// </summary>
	public class ShellForm : Form, IShellInterface, IStruWalkerShellInterface, IPrintPreviewInterface
	{
		/// <summary>Opens a model through the hosted window's own file dialog.</summary>
		public Action OpenModel { get; set; }

		/// <summary>Imports the chosen model file into the hosted window, with the host's export choices.</summary>
		public Action<string> ImportModel { get; set; }

		/// <summary>Loads the model file at the path into the hosted window.</summary>
		public Action<string> LoadModel { get; set; }

		/// <summary>Shows the hosted window's options at the named group (null for the first).</summary>
		public Action<string> ShowOptions { get; set; }

		/// <summary>Shows the hosted window's About box.</summary>
		public Action ShowAbout { get; set; }

		/// <summary>Shows the hosted window's help.</summary>
		public Action ShowHelp { get; set; }

		public bool PreventClose { get; set; }

		public ShellForm()
		{
			Text = "StruWalker";
			IsMdiContainer = true;
			ClientSize = new Size(1280, 900);
			MenuStrip menu = new MenuStrip();
			ToolStripMenuItem file = new ToolStripMenuItem("&File");
			file.DropDownItems.Add("&Open model...", null, (s, e) => OpenModel?.Invoke());
			file.DropDownItems.Add("&Import model...", null, (s, e) => PickModelToImport());
			file.DropDownItems.Add("O&ptions...", null, (s, e) => ShowOptions?.Invoke(null));
			file.DropDownItems.Add("&About...", null, (s, e) => ShowAbout?.Invoke());
			file.DropDownItems.Add("&Help", null, (s, e) => ShowHelp?.Invoke());
			file.DropDownItems.Add(new ToolStripSeparator());
			file.DropDownItems.Add("E&xit", null, (s, e) => Close());
			menu.Items.Add(file);
			MainMenuStrip = menu;
			Controls.Add(menu);
		}

		private void PickModelToImport()
		{
			using (OpenFileDialog dialog = new OpenFileDialog { Filter = "Models (*.bswx)|*.bswx|All files (*.*)|*.*" })
			{
				if (dialog.ShowDialog(this) == DialogResult.OK)
					ImportModel?.Invoke(dialog.FileName);
			}
		}

		public T GetApplicationInterface<T>() where T : class
		{
			return this as T;
		}

		public void LoadStruWalker(string path)
		{
			LoadModel?.Invoke(path);
		}

		public void LoadDrawing(string path)
		{
			ShowFile(path);
		}

		public void LoadCamFile(string path)
		{
			ShowFile(path);
		}

		public void ShowOptionsForm(string optionsGroup)
		{
			ShowOptions?.Invoke(optionsGroup);
		}

		public void ShowPrintPreview(PrintDocument document)
		{
			using (PrintPreviewDialog preview = new PrintPreviewDialog { Document = document })
				preview.ShowDialog(this);
		}

		/// <summary>A plain viewer: an image drawing as a picture, any other file (an NC file) as its text.</summary>
		private void ShowFile(string path)
		{
			Form viewer = new Form { Text = Path.GetFileName(path), MdiParent = this, Size = new Size(800, 600) };
			try
			{
				viewer.Controls.Add(new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom, Image = Image.FromFile(path) });
			}
			catch (Exception)
			{
				viewer.Controls.Add(new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Text = File.ReadAllText(path) });
			}
			viewer.Show();
		}
	}
}
