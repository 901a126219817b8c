/*
 * Shows one reply as a bordered box of three labels that callers fill through the setters: the
 * bold user name at the top left, the date at the top right, and the comment docked along the
 * bottom.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TALLENEX.Applications.StruWalker.Controls.MarkUps
{
	/// <summary>
	/// One reply of a markup's conversation: who wrote it and when on the first line, the comment
	/// below.
	/// </summary>
	public class WriteReply : UserControl
	{
		private readonly Label mUserNameLabel = new Label { AutoSize = true, Location = new Point(3, 3), Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold) };
		private readonly Label mDateTimeLabel = new Label { AutoSize = true, Anchor = AnchorStyles.Top | AnchorStyles.Right };
		private readonly Label mCommentLabel = new Label { Dock = DockStyle.Bottom, Height = 45, AutoEllipsis = true };

		public WriteReply()
		{
			BorderStyle = BorderStyle.FixedSingle;
			Controls.AddRange(new Control[] { mUserNameLabel, mDateTimeLabel, mCommentLabel });
		}

		public void SetDateTime(string dateTime)
		{
			mDateTimeLabel.Text = dateTime;
			// The label is placed by its own preferred width, so its right edge sits 3 pixels in
			// from the box's edge. OnResize repeats this whenever the box changes width.
			mDateTimeLabel.Location = new Point(ClientSize.Width - mDateTimeLabel.PreferredWidth - 3, 3);
		}

		public void SetUserName(string userName)
		{
			mUserNameLabel.Text = userName;
		}

		public void SetComment(string comment)
		{
			mCommentLabel.Text = comment;
		}

		protected override void OnResize(System.EventArgs e)
		{
			base.OnResize(e);
			mDateTimeLabel.Location = new Point(ClientSize.Width - mDateTimeLabel.PreferredWidth - 3, 3);
		}
	}
}
