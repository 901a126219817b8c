// Stand-in for Infragistics Infragistics.Win.Printing: a System.Drawing.Printing.PrintDocument that prints a page header on every page.
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;

namespace Infragistics.Win.Printing
{
	/// <summary>Texts printed left, centred and right; "[Page #]" and "[Total Pages]" are replaced.</summary>
	public class PageHeaderFooter
	{
		public string TextLeft { get; set; }
		public string TextCenter { get; set; }
		public string TextRight { get; set; }
	}

	/// <summary>
	/// Prints the header above the page margins, then raises PrintPage for
	/// the page body. Derived documents set TotalPages once they know it.
	/// </summary>
	public class UltraPrintDocument : PrintDocument
	{
		public UltraPrintDocument()
		{
		}

		public UltraPrintDocument(IContainer container) : this()
		{
			container.Add(this);
		}

		public PageHeaderFooter Header { get; } = new PageHeaderFooter();

		/// <summary>The number of the page being printed, from 1.</summary>
		protected int PageNumber { get; private set; }
		protected int TotalPages { get; set; }

		protected override void OnBeginPrint(PrintEventArgs e)
		{
			PageNumber = 0;
			TotalPages = 0;
			base.OnBeginPrint(e);
		}

		protected override void OnPrintPage(PrintPageEventArgs e)
		{
			PageNumber++;
			using (Font font = new Font(FontFamily.GenericSansSerif, 9f))
			{
				Rectangle margins = e.MarginBounds;
				int height = font.Height;
				DrawTexts(e.Graphics, font, Header, new Rectangle(margins.Left, margins.Top - height - 4, margins.Width, height));
			}
			base.OnPrintPage(e);
		}

		/// <summary>Draws the three texts of a header or legend into the band.</summary>
		protected void DrawTexts(Graphics graphics, Font font, PageHeaderFooter texts, Rectangle band)
		{
			DrawText(graphics, font, texts.TextLeft, band, StringAlignment.Near);
			DrawText(graphics, font, texts.TextCenter, band, StringAlignment.Center);
			DrawText(graphics, font, texts.TextRight, band, StringAlignment.Far);
		}

		void DrawText(Graphics graphics, Font font, string text, Rectangle band, StringAlignment alignment)
		{
			if (string.IsNullOrEmpty(text))
				return;
			text = text.Replace("[Page #]", PageNumber.ToString()).Replace("[Total Pages]", TotalPages.ToString());
			using (StringFormat format = new StringFormat { Alignment = alignment })
				graphics.DrawString(text, font, Brushes.Black, band, format);
		}
	}
}
