/*
 * The caller sets the caption, icon, names to refuse and warning text, shows the dialog, and reads
 * Name when the result is OK. The OK button carries no DialogResult of its own, so the form closes
 * through OkButton_Click only once the name passes its checks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using TALLENEX.Shared.Controls.Forms;

namespace TALLENEX.Applications.StruWalker.Forms
{
	/// <summary>
	/// Asks for a name. OK is refused, with InvalidNameWarning, for an empty name or one of
	/// InvalidNames (compared without regard to case).
	/// </summary>
	public class NameForm : BaseFormLite
	{
		private readonly TextBox mNameBox = new TextBox { Width = 260 };

		public NameForm()
		{
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
			// These defaults keep OkButton_Click working when the caller sets neither the list nor
			// the warning.
			InvalidNames = new List<string>();
			InvalidNameWarning = string.Empty;

			Button okButton = new Button { Text = "OK" };
			okButton.Click += OkButton_Click;
			Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
			AcceptButton = okButton;
			CancelButton = cancelButton;
			FlowLayoutPanel panel = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.TopDown, Padding = new Padding(8) };
			FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true };
			buttons.Controls.AddRange(new Control[] { okButton, cancelButton });
			panel.Controls.AddRange(new Control[] { mNameBox, buttons });
			Controls.Add(panel);
		}

		public string TitleCaption
		{
			get { return Text; }
			set { Text = value; }
		}

		public Icon TitleIcon
		{
			get { return Icon; }
			set { Icon = value; }
		}

		public string InvalidNameWarning { get; set; }

		public List<string> InvalidNames { get; set; }

		/// <summary>
		/// The name typed in the box (it hides the control's own Name).
		/// </summary>
		public new string Name
		{
			// The text is trimmed, so "  Level 1 " is returned, checked and compared as "Level 1".
			get { return mNameBox.Text.Trim(); }
			set { mNameBox.Text = value; }
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			// An empty name is refused silently, without a message.
			if (Name.Length == 0)
				return;
			// The check is ordinal and ignores case, so "Grid" is refused when the list holds
			// "GRID".
			if (InvalidNames.Any(n => string.Equals(n, Name, StringComparison.OrdinalIgnoreCase)))
			{
				MessageBox.Show(this, InvalidNameWarning, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			DialogResult = DialogResult.OK;
		}
	}
}
