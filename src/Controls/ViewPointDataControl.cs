using System;
using System.Drawing;
using System.Windows.Forms;

using TALLENEX.Applications.StruWalker.Controls.ViewPoints;

namespace TALLENEX.Applications.StruWalker.Controls
{
	/// <summary>
	/// The large tile of a viewpoint: its picture, name, notes and date. Edit lets the name and
	/// notes be changed; leaving the edit stores them and raises ViewPointEditMadeEvent. View
	/// raises ViewPointViewEvent.
	/// </summary>
	public class ViewPointDataControl : UserControl
	{
		private readonly PictureBox mPicture = new PictureBox { Dock = DockStyle.Left, Width = 160, SizeMode = PictureBoxSizeMode.Zoom };
		private readonly TextBox mNameBox = new TextBox { Dock = DockStyle.Top, ReadOnly = true };
		private readonly Label mDateLabel = new Label { Dock = DockStyle.Top, Height = 18 };
		private readonly TextBox mNotesBox = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
		private readonly Button mEditButton = new Button { Text = "Edit", AutoSize = true };

		public ViewPointDataControl(ViewPoint viewPoint)
		{
			ViewPoint = viewPoint;
			mEditButton.Click += (s, e) =>
			{
				if (IsEditing)
					ExitEditing();
				else
					SetEditing(true);
			};
			Button viewButton = new Button { Text = "View", AutoSize = true };
			viewButton.Click += (s, e) =>
			{
				if (ViewPointViewEvent != null)
					ViewPointViewEvent(this, EventArgs.Empty);
			};
			FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
			buttons.Controls.AddRange(new Control[] { mEditButton, viewButton });
			Panel details = new Panel { Dock = DockStyle.Fill };
			details.Controls.AddRange(new Control[] { mNotesBox, mDateLabel, mNameBox, buttons });
			Controls.Add(details);
			Controls.Add(mPicture);
			RefreshData();
		}

		public event EventHandler ViewPointEditMadeEvent;
		public event EventHandler ViewPointViewEvent;

		public ViewPoint ViewPoint { get; private set; }

		public bool IsEditing
		{
			get { return !mNameBox.ReadOnly; }
		}

		/// <summary>
		/// Shows the viewpoint's current values, dropping an unfinished edit.
		/// </summary>
		public void RefreshData()
		{
			SetEditing(false);
			mPicture.Image = ViewPoint.ViewPointImage;
			mNameBox.Text = ViewPoint.Name;
			mNotesBox.Text = ViewPoint.Notes;
			mDateLabel.Text = ViewPoint.ModifiedDateTime.ToString();
		}

		/// <summary>
		/// Ends the edit, storing the name and notes when they changed.
		/// </summary>
		public void ExitEditing()
		{
			SetEditing(false);
			if (mNameBox.Text != ViewPoint.Name || mNotesBox.Text != ViewPoint.Notes)
			{
				ViewPoint.Name = mNameBox.Text;
				ViewPoint.Notes = mNotesBox.Text;
				ViewPoint.ModifiedDateTime = DateTime.Now;
				mDateLabel.Text = ViewPoint.ModifiedDateTime.ToString();
				if (ViewPointEditMadeEvent != null)
					ViewPointEditMadeEvent(this, EventArgs.Empty);
			}
		}

		private void SetEditing(bool editing)
		{
			mNameBox.ReadOnly = mNotesBox.ReadOnly = !editing;
			mEditButton.Text = editing ? "Done" : "Edit";
		}
	}
}
