// Stand-in for the maker's import libraries (TALLENEX.Shared.Imports): foreign formats can't be read in this build, and the user is told so.
using System.IO;
using System.Windows.Forms;

namespace TALLENEX.Shared.Imports
{
	public static class ModelImporter
	{
		/// <summary>Tells the user that the file's format can't be read in this build; nothing is loaded.</summary>
		public static void Import(string fileName)
		{
			string format = Path.GetExtension(fileName).TrimStart('.').ToUpperInvariant();
			MessageBox.Show(Form.ActiveForm,
				string.Format("{0} files can't be read in this build.\n\n{1}", format.Length == 0 ? "These" : format, fileName),
				"Import", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}
}
