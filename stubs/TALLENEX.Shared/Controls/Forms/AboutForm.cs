// Stand-in for the maker's TALLENEX.Shared.Controls.Forms: AboutForm, the product's about box with a table of details.
using System.Drawing;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TALLENEX.Shared.Controls.Forms
{
	public class AboutForm : BaseForm
	{
		private readonly Label mTitle = new Label { Dock = DockStyle.Top, Height = 32, Font = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold) };
		private readonly Label mContact = new Label { Dock = DockStyle.Top, Height = 64 };
		private readonly Label mCopyright = new Label { Dock = DockStyle.Bottom, Height = 24 };
		private readonly ListView mDetails = new ListView { Dock = DockStyle.Fill, View = View.Details, HeaderStyle = ColumnHeaderStyle.None, FullRowSelect = true };

		public AboutForm(Form owner)
		{
			Owner = owner;
			Size = new Size(440, 360);
			StartPosition = FormStartPosition.CenterParent;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			mDetails.Columns.Add(string.Empty, 160);
			mDetails.Columns.Add(string.Empty, 240);
			Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
			AcceptButton = CancelButton = ok;
			Controls.AddRange(new Control[] { mDetails, mContact, mTitle, mCopyright, ok });
		}

		public string TitleText
		{
			get => mTitle.Text;
			set => Text = mTitle.Text = value;
		}

		public void AddDetailsData(string name, string value) => mDetails.Items.Add(new ListViewItem(new[] { name, value }));

		/// <summary>Shows the contact text (its HTML markup reduced to plain lines) and the copyright notice; the title only with showTitle.</summary>
		public void InitialiseProductSpecificAppearance(string contactHtml, string copyright, bool showTitle)
		{
			string text = Regex.Replace(contactHtml ?? string.Empty, "<br/?>", "\n", RegexOptions.IgnoreCase);
			text = Regex.Replace(Regex.Replace(text, "<[^>]*>", string.Empty), "&edsp;", string.Empty);
			mContact.Text = WebUtility.HtmlDecode(text).Trim();
			mCopyright.Text = copyright;
			mTitle.Visible = showTitle;
		}
	}
}
