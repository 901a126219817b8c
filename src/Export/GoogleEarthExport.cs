/*
 * Builds a KML document in memory with one placemark per model, zips it as doc.kml together with a
 * PNG of the 3D view, and saves the archive to the given path. The parameterless ExportDocument
 * asks for that path and passes it to the overload that does the work. The control supplies the
 * dialog owner and the screenshot, and the document supplies the models.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

using Ionic.Zip;

using TALLENEX.Applications.StruWalker.Controls;

namespace TALLENEX.Applications.StruWalker.Export
{
	/// <summary>
	/// Writes a Google Earth .kmz: a placemark for each model, described by its name and size
	/// and by a picture of the current view.
	/// </summary>
	public class GoogleEarthExport
	{
		private static readonly XNamespace Kml = "http://www.opengis.net/kml/2.2";
		private readonly StruWalkerControl mControl;
		private readonly StruWalkerDocument mDocument;

		public GoogleEarthExport(StruWalkerControl control, StruWalkerDocument document)
		{
			mControl = control;
			mDocument = document;
		}

		/// <summary>Asks where to write the file, then writes it.</summary>
		public void ExportDocument()
		{
			using (SaveFileDialog dialog = new SaveFileDialog { Filter = "Google Earth (*.kmz)|*.kmz" })
			{
				if (dialog.ShowDialog(mControl) == DialogResult.OK)
					ExportDocument(dialog.FileName);
			}
		}

		public void ExportDocument(string fileName)
		{
			// The KML document takes its name from the target file, so "C:\Out\Site.kmz" is named
			// "Site".
			XElement kmlDocument = new XElement(Kml + "Document", new XElement(Kml + "name", Path.GetFileNameWithoutExtension(fileName)));
			foreach (StruWalkerModel model in mDocument.Models)
			{
				// Every placemark sits at 0,0,0. Its description is CDATA so the HTML break and
				// image tag stay markup, and the image points at the view.png entry written below.
				kmlDocument.Add(new XElement(Kml + "Placemark",
					new XElement(Kml + "name", model.Name),
					new XElement(Kml + "description", new XCData(string.Format("{0} entities, {1} assemblies<br/><img src=\"view.png\"/>", model.Entities.Count, model.Assemblies.Count))),
					new XElement(Kml + "Point", new XElement(Kml + "coordinates", "0,0,0"))));
			}

			using (ZipFile zip = new ZipFile())
			{
				MemoryStream kml = new MemoryStream();
				new XDocument(new XElement(Kml + "kml", kmlDocument)).Save(kml);
				zip.AddEntry("doc.kml", kml.ToArray());
				if (mControl.View3DControl != null)
				{
					using (Bitmap view = mControl.View3DControl.GetScreenshot())
					using (MemoryStream picture = new MemoryStream())
					{
						view.Save(picture, ImageFormat.Png);
						zip.AddEntry("view.png", picture.ToArray());
					}
				}
				zip.Save(fileName);
			}
		}
	}
}
