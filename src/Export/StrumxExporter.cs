using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

using TALLENEX.Applications.StruWalker.Controls;
using TALLENEX.Applications.StruWalker.Controls.IO;

namespace TALLENEX.Applications.StruWalker.Export
{
	/// <summary>
	/// Writes the document's models (entities with their boxes, assemblies and attributes) as
	/// a STRUMX model exchange file.
	/// </summary>
	public class StrumxExporter
	{
		private readonly StruWalkerDocument mDocument;

		public StrumxExporter(StruWalkerDocument document)
		{
			mDocument = document;
		}

		/// <summary>Asks where to write the file, then writes it.</summary>
		public void ExportDocument()
		{
			using (SaveFileDialog dialog = new SaveFileDialog { Filter = "STRUMX (*.strumx)|*.strumx" })
			{
				if (dialog.ShowDialog() == DialogResult.OK)
					ExportDocument(dialog.FileName, true);
			}
		}

		/// <summary>Writes the file, unless it exists and may not be overwritten.</summary>
		public void ExportDocument(string filePath, bool overrideExisting)
		{
			if (File.Exists(filePath) && !overrideExisting)
				return;
			using (FileStream stream = File.Create(filePath))
			{
				WriteTo(mDocument, stream);
			}
		}

		public static void WriteTo(StruWalkerDocument document, Stream stream)
		{
			new XDocument(new XElement("STRUMX", document.Models.Select(BswxFile.WriteModel))).Save(stream);
		}
	}
}
