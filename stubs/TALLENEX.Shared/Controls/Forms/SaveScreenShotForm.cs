// Stand-in for the maker's TALLENEX.Shared.Controls.Forms: SaveScreenShotForm, asks for the size and file of a 3D view screenshot and saves it.
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using TALLENEX.Shared.Graphics3D;

namespace TALLENEX.Shared.Controls.Forms
{
	public class SaveScreenShotForm : BaseForm
	{
		private readonly View3DControl mView;
		private readonly NumericUpDown mWidth = new NumericUpDown { Maximum = 10000, Minimum = 16, Dock = DockStyle.Top };
		private readonly NumericUpDown mHeight = new NumericUpDown { Maximum = 10000, Minimum = 16, Dock = DockStyle.Top };

		public SaveScreenShotForm(View3DControl view)
		{
			mView = view;
			Text = "Screenshot";
			Size = new Size(280, 150);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			mWidth.Value = System.Math.Max(16, view.ClientSize.Width);
			mHeight.Value = System.Math.Max(16, view.ClientSize.Height);
			var ok = new Button { Text = StruCad.StruCadSystemStrings.OKCaption, DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
			Controls.AddRange(new Control[] { mHeight, mWidth, ok });
			AcceptButton = ok;
		}

		/// <summary>Where the screenshot goes; when empty, OK asks for a file.</summary>
		public string FileName { get; set; }

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			if (DialogResult == DialogResult.OK && string.IsNullOrEmpty(FileName))
				using (var dialog = new SaveFileDialog { Filter = "PNG (*.png)|*.png|JPEG (*.jpg)|*.jpg|Bitmap (*.bmp)|*.bmp" })
				{
					if (dialog.ShowDialog(this) == DialogResult.OK)
						FileName = dialog.FileName;
					else
						e.Cancel = true;
				}
			base.OnFormClosing(e);
		}

		/// <summary>Renders the view at the chosen size and saves it in the format of the file's extension.</summary>
		public void TakeScreenshot()
		{
			string extension = Path.GetExtension(FileName).ToLowerInvariant();
			ImageFormat format = extension == ".jpg" || extension == ".jpeg" ? ImageFormat.Jpeg : extension == ".bmp" ? ImageFormat.Bmp : ImageFormat.Png;
			using (Bitmap shot = mView.GetScreenshot((int)mWidth.Value, (int)mHeight.Value))
				shot.Save(FileName, format);
		}
	}
}
