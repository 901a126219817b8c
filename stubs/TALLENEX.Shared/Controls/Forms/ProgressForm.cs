// Stand-in for the maker's TALLENEX.Shared.Controls.Forms: ProgressForm and CommandLineProgressForm, progress dialogs.
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace TALLENEX.Shared.Controls.Forms
{
	/// <summary>A picture, a caption and a progress bar; the owner moves the bar and closes the form.</summary>
	public class ProgressForm : BaseForm
	{
		private readonly PictureBox mPicture = new PictureBox { Dock = DockStyle.Left, Width = 56, SizeMode = PictureBoxSizeMode.CenterImage };
		private readonly ProgressBar mProgressBar = new ProgressBar { Dock = DockStyle.Bottom };

		public ProgressForm(string title, string caption, int maximum, bool allowCancel)
		{
			Text = title;
			Size = new Size(360, 130);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			ControlBox = allowCancel;
			mProgressBar.Maximum = maximum;
			Controls.Add(new Label { Text = caption, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft });
			Controls.Add(mPicture);
			Controls.Add(mProgressBar);
		}

		public Image ProgressPicture
		{
			get => mPicture.Image;
			set => mPicture.Image = value;
		}

		public int ProgressMinimum
		{
			get => mProgressBar.Minimum;
			set => mProgressBar.Minimum = value;
		}

		/// <summary>The bar's position, kept within its range; may be set from any thread.</summary>
		public int ProgressValue
		{
			get => mProgressBar.Value;
			set
			{
				if (InvokeRequired)
					BeginInvoke(new Action(() => ProgressValue = value));
				else
					mProgressBar.Value = Math.Max(mProgressBar.Minimum, Math.Min(mProgressBar.Maximum, value));
			}
		}
	}

	/// <summary>Runs a program when shown and lists what it prints; CompletedSuccessfully tells whether it ran and exited with 0.</summary>
	public class CommandLineProgressForm : BaseForm
	{
		private readonly string mFileName;
		private readonly string mArguments;
		private readonly TextBox mDetails = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill };

		public CommandLineProgressForm(string fileName, string arguments, string caption)
		{
			mFileName = fileName;
			mArguments = arguments;
			Size = new Size(480, 300);
			StartPosition = FormStartPosition.CenterParent;
			Controls.Add(mDetails);
			Controls.Add(new Label { Text = caption, Dock = DockStyle.Top });
		}

		public bool ShowDetails
		{
			get => mDetails.Visible;
			set => mDetails.Visible = value;
		}

		public bool CloseAfterCompletion { get; set; }

		public bool CompletedSuccessfully { get; private set; }

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			try
			{
				var info = new ProcessStartInfo(mFileName, mArguments) { UseShellExecute = false, CreateNoWindow = true, RedirectStandardOutput = true, RedirectStandardError = true };
				using (Process process = Process.Start(info))
				{
					mDetails.Text = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
					process.WaitForExit();
					CompletedSuccessfully = process.ExitCode == 0;
				}
			}
			catch (Exception ex)
			{
				mDetails.Text = ex.Message;
			}
			if (CloseAfterCompletion && CompletedSuccessfully)
				Close();
		}
	}
}
