using System.Windows.Forms;

using TALLENEX.Applications.StruWalker.Controls;

namespace TALLENEX.Applications.StruWalker
{
	/// <summary>
	/// Export of the document as IFC. The IFC writer is the maker's export library, which is not
	/// part of this build, so the export tells the user so.
	/// </summary>
	public class IfcExport
	{
		private readonly StruWalkerDocument mDocument;

		public IfcExport(StruWalkerDocument document)
		{
			mDocument = document;
		}

		public void ExportDocument()
		{
			if (mDocument == null)
				return;
			MessageBox.Show("IFC export is not available in this build.", "Export IFC file", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}
}
