using System;

namespace TALLENEX.Applications.StruWalker.Controls.MarkUps
{
	/// <summary>One reply to a markup: who wrote what, and when.</summary>
	[Serializable]
	public class MarkUpCommentInfo
	{
		public MarkUpCommentInfo()
		{
			Guid = System.Guid.NewGuid().ToString();
			Comment = Commentor = string.Empty;
			CommentDateAndTime = DateTime.Now;
		}

		public string Guid { get; set; }
		public string Comment { get; set; }
		public string Commentor { get; set; }
		public DateTime CommentDateAndTime { get; set; }
	}
}
