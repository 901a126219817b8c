using System;

namespace TALLENEX.Applications.StruWalker.Controls.MarkUps
{
	/// <summary>
	/// The kinds of red line a markup is drawn with, and the markup tool's mode for picking a drawn
	/// red line to edit it. The toolbar names Arrow and Edit are the same values as ArrowedLine and
	/// Pick.
	/// </summary>
	public enum Shapes
	{
		FreeHand,
		Cloud,
		Text,
		Circle,
		Line,
		ArrowedLine,
		Rectangle,
		Triangle,
		Pick,
		Arrow = ArrowedLine,
		Edit = Pick
	}

	/// <summary>Where the review of a markup stands; stored on the markup as the name.</summary>
	public enum MarkUpStatus
	{
		Open,
		InProgress,
		Resolved,
		Closed
	}

	/// <summary>What a mouse release did to the red line being edited.</summary>
	public enum Markup_MouseUsedState
	{
		NotUsed,
		Deleted,
		Deselect
	}

	/// <summary>The picture formats a markup's snapshot is written in; the name is the file extension.</summary>
	public enum ImageFileFormat
	{
		Jpg
	}

	public delegate void MarkUpViewEventHandler(object sender, EventArgs e);

	public delegate void MarkUpEditMadeEventHandler(object sender, EventArgs e);
}
