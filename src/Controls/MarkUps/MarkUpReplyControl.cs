using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TALLENEX.Applications.StruWalker.Controls.MarkUps
{
	/// <summary>
	/// Writes a reply to a markup: the comment and the name of who writes it. Save hands the
	/// comment, the name and the time, in that order, to OnSaveClicked and clears the comment.
	/// </summary>
	public class MarkUpReplyControl : UserControl
	{
		public delegate void SaveButtonClickedHandler(List<object> strData);

		private readonly TextBox mCommentBox = new TextBox { Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Vertical };
		private readonly TextBox mCommentorBox = new TextBox { Width = 150, Text = Environment.UserName };

		public MarkUpReplyControl()
		{
			Button saveButton = new Button { Text = "Reply", AutoSize = true };
			saveButton.Click += SaveButton_Click;
			FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
			panel.Controls.AddRange(new Control[] { mCommentorBox, saveButton });
			Controls.Add(mCommentBox);
			Controls.Add(panel);
		}

		public event SaveButtonClickedHandler OnSaveClicked;

		private void SaveButton_Click(object sender, EventArgs e)
		{
			if (mCommentBox.Text.Trim().Length == 0 || OnSaveClicked == null)
				return;
			OnSaveClicked(new List<object> { mCommentBox.Text.Trim(), mCommentorBox.Text.Trim(), DateTime.Now });
			mCommentBox.Clear();
		}
	}
}
