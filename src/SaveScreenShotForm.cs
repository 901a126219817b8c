/*
 * Lets the user choose where to save a screenshot of the 3D view and at what pixel size, then
 * writes it on request. The constructor starts the size at the view's current client size and
 * builds a three-column table of label, input and button. The browse button only fills the file
 * box. The OK button closes the dialog only when the name is not blank and its folder exists. The
 * caller shows the dialog modally and calls TakeScreenshot only after it returns OK, because
 * TakeScreenshot reads the boxes without checking them again.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

using TALLENEX.Shared.Controls.Forms;
using TALLENEX.Shared.Graphics3D;

namespace TALLENEX.Applications.StruWalker
{
	/// <summary>
	/// Asks for the file and the size of a screenshot of the 3D view; TakeScreenshot then renders
	/// the view at that size and saves it in the format the file's extension names.
	/// </summary>
	public class SaveScreenShotForm : BaseForm
	{
		private readonly View3DControl mView3DControl;
		private readonly TextBox mFileNameBox = new TextBox { Width = 260 };
		private readonly NumericUpDown mWidthBox = new NumericUpDown { Minimum = 1, Maximum = 10000 };
		private readonly NumericUpDown mHeightBox = new NumericUpDown { Minimum = 1, Maximum = 10000 };

		public SaveScreenShotForm(View3DControl view3DControl)
		{
			mView3DControl = view3DControl;
			Text = "Save screenshot";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
			// The clamp keeps the start values within the boxes' 1 to 10000 range, because setting
			// a NumericUpDown value outside Minimum or Maximum throws. A view with zero height
			// starts at 1, and a 12000-pixel-wide view starts at 10000.
			mWidthBox.Value = Math.Max(1, Math.Min(10000, view3DControl.ClientSize.Width));
			mHeightBox.Value = Math.Max(1, Math.Min(10000, view3DControl.ClientSize.Height));

			Button browseButton = new Button { Text = "...", Width = 30 };
			browseButton.Click += BrowseButton_Click;
			// OK has no DialogResult of its own, so clicking it or pressing Enter leaves the form
			// open until OkButton_Click has checked the name and set one.
			Button okButton = new Button { Text = "OK" };
			okButton.Click += OkButton_Click;
			// Cancel's DialogResult closes the modal form without a handler, and Escape does the
			// same through CancelButton.
			Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
			AcceptButton = okButton;
			CancelButton = cancelButton;

			TableLayoutPanel table = new TableLayoutPanel { AutoSize = true, ColumnCount = 3, Padding = new Padding(8) };
			table.Controls.Add(new Label { Text = "File", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
			table.Controls.Add(mFileNameBox, 1, 0);
			table.Controls.Add(browseButton, 2, 0);
			table.Controls.Add(new Label { Text = "Width", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
			table.Controls.Add(mWidthBox, 1, 1);
			table.Controls.Add(new Label { Text = "Height", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 2);
			table.Controls.Add(mHeightBox, 1, 2);
			table.Controls.Add(okButton, 1, 3);
			table.Controls.Add(cancelButton, 2, 3);
			Controls.Add(table);
		}

		public string FileName
		{
			get { return mFileNameBox.Text; }
			set { mFileNameBox.Text = value; }
		}

		/// <summary>
		/// Call this only after the dialog returned OK, since only OkButton_Click checks the file
		/// name. Bitmap.Save throws if the file cannot be written.
		/// </summary>
		public void TakeScreenshot()
		{
			using (Bitmap screenshot = mView3DControl.GetScreenshot((int)mWidthBox.Value, (int)mHeightBox.Value))
				screenshot.Save(FileName, GetImageFormat(FileName));
		}

		private static ImageFormat GetImageFormat(string fileName)
		{
			// Extensions are matched regardless of case, so "Shot.JPG" gives Jpeg. A name with no
			// extension, or one not listed, such as ".webp", is saved as PNG data under the name
			// as typed.
			switch (Path.GetExtension(fileName).ToLowerInvariant())
			{
				case ".jpg":
				case ".jpeg":
					return ImageFormat.Jpeg;
				case ".bmp":
					return ImageFormat.Bmp;
				case ".gif":
					return ImageFormat.Gif;
				case ".tif":
				case ".tiff":
					return ImageFormat.Tiff;
				default:
					return ImageFormat.Png;
			}
		}

		private void BrowseButton_Click(object sender, EventArgs e)
		{
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.Filter = "PNG (*.png)|*.png|JPEG (*.jpg)|*.jpg|Bitmap (*.bmp)|*.bmp|TIFF (*.tif)|*.tif|GIF (*.gif)|*.gif";
				// The save dialog opens on the current text, so an earlier choice is preselected.
				// Cancelling it leaves the box unchanged.
				dialog.FileName = FileName;
				if (dialog.ShowDialog(this) == DialogResult.OK)
					FileName = dialog.FileName;
			}
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			// A relative name is resolved against the current directory before its folder is
			// checked. For example, "out\a.png" is refused unless an "out" folder exists there.
			if (FileName.Trim().Length == 0 || !Directory.Exists(Path.GetDirectoryName(Path.GetFullPath(FileName))))
			{
				MessageBox.Show(this, "Choose the file to save the screenshot to.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// Setting DialogResult closes the modal form. On the warning path above, the form
			// stays open so the name can be corrected.
			DialogResult = DialogResult.OK;
		}
	}
}
