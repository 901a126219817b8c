using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;

namespace TALLENEX.Applications.StruWalker.Controls
{
	/// <summary>
	/// Prints a capture of the 3D view on one page: the model's file name and the date on top, the
	/// image below, scaled to the margins and kept in proportion.
	/// </summary>
	public class StruWalkerPrintDocument : PrintDocument
	{
		private readonly Image mImage;
		private readonly string mTitle;

		public StruWalkerPrintDocument(IContainer container, StruWalkerControl control, Image image)
		{
			if (container != null)
				container.Add(this);
			// The main window hands the view over flipped top to bottom, as printing takes it; it is
			// turned back once here, as every page drawn (preview, then print) draws the same image.
			mImage = image;
			mImage.RotateFlip(RotateFlipType.RotateNoneFlipY);
			string path = control.StruWalkerDocument.DocumentPath;
			mTitle = string.IsNullOrEmpty(path) ? string.Empty : Path.GetFileName(path);
			DocumentName = mTitle;
			DefaultPageSettings.Landscape = image.Width > image.Height;
		}

		protected override void OnPrintPage(PrintPageEventArgs e)
		{
			base.OnPrintPage(e);
			Rectangle bounds = e.MarginBounds;
			using (Font font = new Font(FontFamily.GenericSansSerif, 10))
			{
				string header = (mTitle + "    " + DateTime.Now.ToShortDateString()).Trim();
				e.Graphics.DrawString(header, font, Brushes.Black, bounds.Location);
				int headerHeight = (int)Math.Ceiling(e.Graphics.MeasureString(header, font).Height) + 4;
				bounds = new Rectangle(bounds.X, bounds.Y + headerHeight, bounds.Width, bounds.Height - headerHeight);
			}
			double scale = Math.Min((double)bounds.Width / mImage.Width, (double)bounds.Height / mImage.Height);
			int width = (int)(mImage.Width * scale);
			int height = (int)(mImage.Height * scale);
			e.Graphics.DrawImage(mImage, bounds.X + (bounds.Width - width) / 2, bounds.Y + (bounds.Height - height) / 2, width, height);
			e.HasMorePages = false;
		}
	}
}
