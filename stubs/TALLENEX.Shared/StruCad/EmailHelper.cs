// Stand-in for the maker's TALLENEX.Shared.StruCad: EmailHelper. No mail client is installed in this build.
using System.Windows.Forms;

namespace TALLENEX.Shared.StruCad
{
	public static class EmailHelper
	{
		public static bool OutlookInstalled => false;

		/// <summary>Tells the user that no mail client is available to send the attachment.</summary>
		public static void SendMessageLocal(string recipient, string attachment)
		{
			MessageBox.Show("No mail client is installed. The file was saved as:\n" + attachment, StruCadSystemStrings.InformationCaption,
				MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}
}
