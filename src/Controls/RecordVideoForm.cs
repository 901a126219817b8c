/*
 * Builds a dialog entirely in code, whose inputs are read back through the read-only properties
 * once the caller gets DialogResult.OK. The size boxes start at the view's client size. Ticking
 * the front-buffer box or the compress box turns off or on the inputs that no longer apply or now
 * apply.
 */
using System;
using System.Windows.Forms;

using TALLENEX.Shared.Controls.Forms;
using TALLENEX.Shared.Graphics3D;

namespace TALLENEX.Applications.StruWalker.Controls
{
	/// <summary>
	/// Asks how to record the camera path as a video: the file, the frame rate, the size (or the
	/// view as shown on screen), and whether to compress it and at what bit rate.
	/// </summary>
	public class RecordVideoForm : BaseForm
	{
		private readonly TextBox mFileNameBox = new TextBox { Width = 240 };
		private readonly NumericUpDown mFrameRateBox = new NumericUpDown { Minimum = 1, Maximum = 120, Value = 25 };
		private readonly CheckBox mFrontBufferBox = new CheckBox { Text = "Record the view as shown", AutoSize = true };
		private readonly NumericUpDown mWidthBox = new NumericUpDown { Minimum = 16, Maximum = 7680 };
		private readonly NumericUpDown mHeightBox = new NumericUpDown { Minimum = 16, Maximum = 4320 };
		private readonly CheckBox mCompressBox = new CheckBox { Text = "Compress", AutoSize = true, Checked = true };
		private readonly NumericUpDown mBitRateBox = new NumericUpDown { Minimum = 100, Maximum = 100000, Value = 5000, Increment = 500 };

		public RecordVideoForm(View3DControl view3DControl)
		{
			Text = "Record video";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
			// NumericUpDown rejects a Value outside its range, so the view size is clamped first.
			// A view 10000 pixels wide gives 7680, and one 10 pixels high gives 16.
			mWidthBox.Value = Math.Max(mWidthBox.Minimum, Math.Min(mWidthBox.Maximum, view3DControl.ClientSize.Width));
			mHeightBox.Value = Math.Max(mHeightBox.Minimum, Math.Min(mHeightBox.Maximum, view3DControl.ClientSize.Height));
			// These handlers run only when a tick changes. The starting states (size boxes on, bit
			// rate on) already match the unticked front-buffer box and the ticked compress box.
			mFrontBufferBox.CheckedChanged += (s, e) => mWidthBox.Enabled = mHeightBox.Enabled = !mFrontBufferBox.Checked;
			mCompressBox.CheckedChanged += (s, e) => mBitRateBox.Enabled = mCompressBox.Checked;

			Button browseButton = new Button { Text = "...", Width = 30 };
			browseButton.Click += BrowseButton_Click;
			Button okButton = new Button { Text = "Record" };
			okButton.Click += OkButton_Click;
			Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
			AcceptButton = okButton;
			CancelButton = cancelButton;

			TableLayoutPanel table = new TableLayoutPanel { AutoSize = true, ColumnCount = 3, Padding = new Padding(8) };
			AddRow(table, "File", mFileNameBox, browseButton);
			AddRow(table, "Frames per second", mFrameRateBox, null);
			AddRow(table, string.Empty, mFrontBufferBox, null);
			AddRow(table, "Width", mWidthBox, null);
			AddRow(table, "Height", mHeightBox, null);
			AddRow(table, string.Empty, mCompressBox, null);
			AddRow(table, "Bit rate (kbit/s)", mBitRateBox, null);
			AddRow(table, string.Empty, okButton, cancelButton);
			Controls.Add(table);
		}

		public string FileName
		{
			get { return mFileNameBox.Text; }
		}

		public int FrameRate
		{
			get { return (int)mFrameRateBox.Value; }
		}

		public bool FrontBufferCapture
		{
			get { return mFrontBufferBox.Checked; }
		}

		public int VideoWidth
		{
			get { return (int)mWidthBox.Value; }
		}

		public int VideoHeight
		{
			get { return (int)mHeightBox.Value; }
		}

		public bool CompressVideo
		{
			get { return mCompressBox.Checked; }
		}

		public int BitRate
		{
			get { return (int)mBitRateBox.Value; }
		}

		private static void AddRow(TableLayoutPanel table, string caption, Control control, Control extra)
		{
			// RowCount++ yields the old count, so the first row is 0 and each call grows the table
			// by one row.
			int row = table.RowCount++;
			table.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
			table.Controls.Add(control, 1, row);
			if (extra != null)
				table.Controls.Add(extra, 2, row);
		}

		private void BrowseButton_Click(object sender, EventArgs e)
		{
			// The dialog opens at the name already typed, and only an OK choice replaces it.
			using (SaveFileDialog dialog = new SaveFileDialog { Filter = "Video (*.avi)|*.avi", FileName = FileName })
			{
				if (dialog.ShowDialog(this) == DialogResult.OK)
					mFileNameBox.Text = dialog.FileName;
			}
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			// A blank name keeps the dialog open. Otherwise setting DialogResult closes the modal
			// form with OK.
			if (FileName.Trim().Length == 0)
			{
				MessageBox.Show(this, "Choose the file to record the video to.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			DialogResult = DialogResult.OK;
		}
	}
}
