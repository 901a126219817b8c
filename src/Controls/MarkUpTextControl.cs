using System;
using System.Windows.Forms;

namespace TALLENEX.Applications.StruWalker.Controls
{
	/// <summary>
	/// The box a markup's text is typed into over the 3D view. Enter finishes (Shift+Enter starts
	/// a new line), Escape cancels; it takes the focus when shown.
	/// </summary>
	public class MarkUpTextControl : TextBox
	{
		public MarkUpTextControl()
		{
			Multiline = true;
			Width = 200;
			Height = 60;
		}

		public event EventHandler FinishEditEvent;
		public event EventHandler CancelEditEvent;

		public string MarkUpText
		{
			get { return Text; }
			set { Text = value; }
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (Visible)
			{
				Focus();
				SelectAll();
			}
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			EventHandler handler = null;
			if (e.KeyCode == Keys.Enter && !e.Shift)
				handler = FinishEditEvent;
			else if (e.KeyCode == Keys.Escape)
				handler = CancelEditEvent;
			if (handler != null)
			{
				e.SuppressKeyPress = true;
				handler(this, EventArgs.Empty);
			}
		}
	}
}
