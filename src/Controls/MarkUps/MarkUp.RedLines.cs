using System;
using System.Collections.Generic;

using TALLENEX.Shared.Graphics3D;
using TALLENEX.Shared.StruCad;

namespace TALLENEX.Applications.StruWalker.Controls.MarkUps
{
	/// <summary>
	/// The markup's red lines, its review state and replies, its attachments, and sending its
	/// snapshot.
	/// </summary>
	public partial class MarkUp
	{
		public delegate void MarkUpChangedEventHandler(object sender, EventArgs e);

		private List<RedLine> mRedLines;
		private List<MarkUpCommentInfo> mReplies;
		private RedLine mActiveRedLine;
		private string mStatus;
		private string mOverview;

		/// <summary>Raised when the line being drawn, the status or the overview changes.</summary>
		public event MarkUpChangedEventHandler OnMarkUpChanged;

		public List<RedLine> RedLines
		{
			get { return mRedLines ?? (mRedLines = new List<RedLine>()); }
		}

		/// <summary>The red line being drawn or edited, if any.</summary>
		public RedLine ActiveRedLine
		{
			get { return mActiveRedLine; }
			set
			{
				mActiveRedLine = value;
				RaiseChanged();
			}
		}

		public bool Editing { get; set; }

		/// <summary>The name of a MarkUpStatus value; Open until set.</summary>
		public string Status
		{
			get { return mStatus ?? MarkUpStatus.Open.ToString(); }
			set
			{
				mStatus = value;
				RaiseChanged();
			}
		}

		/// <summary>The markup's title; it also names its snapshot file.</summary>
		public string Overview
		{
			get { return mOverview ?? "MarkUp"; }
			set
			{
				mOverview = value;
				RaiseChanged();
			}
		}

		public List<MarkUpCommentInfo> MarUpReplies
		{
			get { return mReplies ?? (mReplies = new List<MarkUpCommentInfo>()); }
		}

		public MarkupFileList Attachment { get; set; }

		public void Draw(View3DControl view)
		{
			if (!Visible)
				return;
			foreach (RedLine redLine in RedLines)
				redLine.Draw(view, redLine.Editing, redLine.Creating);
		}

		/// <summary>Hands the snapshot the markup tool wrote (TakeSnapShot) to the mail client.</summary>
		public void SendEmail()
		{
			EmailHelper.SendMessageLocal(string.Empty, ApplicationFolders.GetTemporaryFolder() + "\\" + Overview + "." + ImageFileFormat.Jpg);
		}

		private void RaiseChanged()
		{
			if (OnMarkUpChanged != null)
				OnMarkUpChanged(this, EventArgs.Empty);
		}
	}
}
