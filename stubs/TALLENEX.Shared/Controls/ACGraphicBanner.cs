// Stand-in for the maker's TALLENEX.Shared.Controls: ACGraphicBanner, a dialog's heading: an icon beside a caption.
using System.Drawing;
using System.Windows.Forms;

namespace TALLENEX.Shared.Controls
{
	public class ACGraphicBanner : UserControl
	{
		public ACGraphicBanner()
		{
			TextLabel = new Label { Dock = DockStyle.Fill, ImageAlign = ContentAlignment.MiddleLeft, TextAlign = ContentAlignment.MiddleLeft, BackColor = Color.Transparent };
			Controls.Add(TextLabel);
			Height = 40;
		}

		public Label TextLabel { get; }

		public string LabelValue
		{
			get => TextLabel.Text;
			set => TextLabel.Text = value;
		}

		/// <summary>The icon at the left; the caption starts after it.</summary>
		public Image IconImage
		{
			get => TextLabel.Image;
			set
			{
				TextLabel.Image = value;
				TextLabel.Padding = new Padding(value == null ? 0 : value.Width + 6, 0, 0, 0);
			}
		}

		public float FontSize
		{
			get => TextLabel.Font.Size;
			set => TextLabel.Font = new Font(TextLabel.Font.FontFamily, value, FontStyle.Bold);
		}

		/// <summary>Colour of the caption; Color.Empty keeps the control's fore colour.</summary>
		public Color TextColor
		{
			get => TextLabel.ForeColor == ForeColor ? Color.Empty : TextLabel.ForeColor;
			set => TextLabel.ForeColor = value.IsEmpty ? ForeColor : value;
		}
	}
}
