// Stand-in for the maker's TALLENEX.Shared.Controls.BaseControls: DateDisplayControl, a small panel showing a date string.
using System.Drawing;
using System.Windows.Forms;

namespace TALLENEX.Shared.Controls.BaseControls
{
	public class DateDisplayControl : BaseControl
	{
		private readonly Label mLabel = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, ForeColor = Color.White, BackColor = Color.Transparent };

		public DateDisplayControl()
		{
			Size = new Size(160, 28);
			Controls.Add(mLabel);
		}

		public string DateString
		{
			get => mLabel.Text;
			set => mLabel.Text = value;
		}
	}
}
