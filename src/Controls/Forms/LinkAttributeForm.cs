/*
 * Builds a fixed-size dialog with address and text boxes in a two-column table. OK is handled in
 * code so that the dialog closes with OK only once a non-blank address has produced a
 * LinkAttribute, while Cancel closes it directly.
 */
using System;
using System.Windows.Forms;

using TALLENEX.Shared.Controls.Forms;

namespace TALLENEX.Applications.StruWalker.Controls.Forms
{
	/// <summary>
	/// Asks for a web link and the text it is shown with; Link is null until OK is pressed with
	/// an address.
	/// </summary>
	public class LinkAttributeForm : BaseFormLite
	{
		private readonly TextBox mLinkBox = new TextBox { Width = 300 };
		private readonly TextBox mTextBox = new TextBox { Width = 300 };

		public LinkAttributeForm()
		{
			Text = "Add link";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;

			// The OK button has no DialogResult of its own, so a click closes nothing unless
			// OkButton_Click sets one.
			Button okButton = new Button { Text = "OK" };
			okButton.Click += OkButton_Click;
			Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
			AcceptButton = okButton;
			CancelButton = cancelButton;
			TableLayoutPanel table = new TableLayoutPanel { AutoSize = true, ColumnCount = 2, Padding = new Padding(8) };
			table.Controls.Add(new Label { Text = "Address", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
			table.Controls.Add(mLinkBox, 1, 0);
			table.Controls.Add(new Label { Text = "Text", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
			table.Controls.Add(mTextBox, 1, 1);
			FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true };
			buttons.Controls.AddRange(new Control[] { okButton, cancelButton });
			table.Controls.Add(buttons, 1, 2);
			Controls.Add(table);
		}

		public LinkAttribute Link { get; private set; }

		private void OkButton_Click(object sender, EventArgs e)
		{
			string address = mLinkBox.Text.Trim();
			// An address that is empty or only whitespace returns here, leaving the dialog open
			// and Link unchanged.
			if (address.Length == 0)
				return;
			// The display text is trimmed too and may end up empty.
			Link = new LinkAttribute(address, mTextBox.Text.Trim());
			// Setting DialogResult on a modal form closes it with this result.
			DialogResult = DialogResult.OK;
		}
	}
}
