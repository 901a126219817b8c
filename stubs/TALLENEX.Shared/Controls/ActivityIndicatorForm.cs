// Stand-in for the maker's TALLENEX.Shared.Controls.BaseControls: ActivityIndicatorForm, a small "busy" window with a running bar.
using System.Drawing;
using System.Windows.Forms;

namespace TALLENEX.Shared.Controls.BaseControls
{
	public class ActivityIndicatorForm : Form
	{
		public ActivityIndicatorForm(string title, string caption)
		{
			Text = title;
			Size = new Size(340, 110);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ControlBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Controls.Add(new Label { Text = caption, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
			Controls.Add(new ProgressBar { Style = ProgressBarStyle.Marquee, Dock = DockStyle.Bottom });
		}
	}
}
