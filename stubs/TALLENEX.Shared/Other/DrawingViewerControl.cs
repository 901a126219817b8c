// Stand-in for the maker's drawing viewer (TALLENEX.Applications.DrawingViewer.Controls): loads a drawing and prints it; only image drawings can be read in this build.
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

namespace TALLENEX.Applications.DrawingViewer.Controls
{
	public class DrawingViewerControlOld : UserControl
	{
		private Image mDrawing;
		private string mPath;

		/// <summary>Reads the drawing; a file GDI+ can't read (DWG, PDF...) leaves nothing to print.</summary>
		public void LoadDrawing(string path)
		{
			mPath = path;
			mDrawing?.Dispose();
			mDrawing = null;
			try
			{
				using (Image image = Image.FromFile(path))
					mDrawing = new Bitmap(image);
			}
			catch (Exception e) when (e is OutOfMemoryException || e is FileNotFoundException || e is ArgumentException)
			{
				// Not an image GDI+ can read.
			}
		}

		/// <summary>Prints after the user has chosen a printer.</summary>
		public void Print()
		{
			using (PrintDocument document = CreateDocument())
			using (PrintDialog dialog = new PrintDialog { Document = document, UseEXDialog = true })
			{
				if (document != null && dialog.ShowDialog(this) == DialogResult.OK)
					document.Print();
			}
		}

		/// <summary>Prints on the default printer.</summary>
		public void QuickPrint()
		{
			using (PrintDocument document = CreateDocument())
				document?.Print();
		}

		private PrintDocument CreateDocument()
		{
			if (mDrawing == null)
			{
				MessageBox.Show(string.Format("The drawing {0} can't be read in this build.", Path.GetFileName(mPath)), "Print", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return null;
			}
			PrintDocument document = new PrintDocument { DocumentName = Path.GetFileName(mPath) };
			document.PrintPage += (sender, e) =>
			{
				// Fit the drawing into the margins, keeping its proportions.
				Rectangle bounds = e.MarginBounds;
				double scale = Math.Min((double)bounds.Width / mDrawing.Width, (double)bounds.Height / mDrawing.Height);
				int width = (int)(mDrawing.Width * scale), height = (int)(mDrawing.Height * scale);
				e.Graphics.DrawImage(mDrawing, bounds.Left + (bounds.Width - width) / 2, bounds.Top + (bounds.Height - height) / 2, width, height);
			};
			return document;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				mDrawing?.Dispose();
			base.Dispose(disposing);
		}
	}
}
