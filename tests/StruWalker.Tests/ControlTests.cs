/*
 * Exercises StruWalkerControl's file loading and saving, plus the enquire form, against the sample
 * frame. Each test hosts the control in a shown form, through ShownControl or
 * SampleModel.LoadedControl. It writes its input files beside the saved sample, then checks the
 * document the control holds afterwards. The background save is reached by invoking its private
 * DoWork handler directly with a four-item argument list, and the enquire form's rows are read
 * from its private data source.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDataSource;
using Ionic.Zip;
using TALLENEX.Applications.StruWalker;
using TALLENEX.Applications.StruWalker.Controls;
using Xunit;

namespace StruWalker.Tests
{
    public class ControlTests
    {
        /// <summary>
        /// Private instance members, used to reach the save handler and the enquire form's data
        /// source by reflection.
        /// </summary>
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        /// <summary>
        /// Builds an empty control in a shown 800×600 form; DoEvents lets pending creation and
        /// layout messages run before the test uses it. The caller owns host and disposes it.
        /// </summary>
        private static StruWalkerControl ShownControl(out Form host)
        {
            host = new Form { Width = 800, Height = 600 };
            StruWalkerControl control = new StruWalkerControl { Dock = DockStyle.Fill };
            host.Controls.Add(control);
            host.Show();
            Application.DoEvents();
            return control;
        }

        [Fact]
        public void AnIfcZipEntryThatClimbsOutOfTheFolderIsNotExtractedAndTheProperOneLoads()
        {
            StruWalkerControl control = ShownControl(out Form host);
            using (host)
            {
                string model = SampleModel.Save();
                string folder = Path.Combine(Path.GetDirectoryName(model), "inner");
                Directory.CreateDirectory(folder);
                string outside = Path.Combine(Path.GetDirectoryName(model), "outside.bswx");
                StruWalkerDocument kept = SampleModel.Build();
                // The outside file gets its own identifier "kept", so a load that took it would
                // show kept rather than frame.
                kept.Models.Single().Identifier = "kept";
                kept.SerializeToFile(outside, StruWalkerDocument.FileFormat.Binary, null);
                byte[] before = File.ReadAllBytes(outside);
                string archive = Path.Combine(folder, "frame.ifczip");
                using (ZipFile zip = new ZipFile())
                {
                    // The first entry's name leads one folder up, straight onto outside.bswx; the
                    // second is the model that should load. Both hold the same saved sample bytes.
                    zip.AddEntry("..\\outside.bswx", File.ReadAllBytes(model));
                    zip.AddEntry("frame.bswx", File.ReadAllBytes(model));
                    zip.Save(archive);
                }

                control.LoadDocuments(new[] { archive }, false, true, false);

                // The outside file must be byte-for-byte untouched, the proper entry must sit in
                // the archive's folder, and the loaded model must be the frame one.
                Assert.Equal(before, File.ReadAllBytes(outside));
                Assert.True(File.Exists(Path.Combine(folder, "frame.bswx")));
                Assert.Equal("frame", control.StruWalkerDocument.Models.Single().Identifier);
            }
        }

        [Fact]
        public void ADgnFileThatIsNotAnIModelLeavesTheDocumentAsItWas()
        {
            StruWalkerControl control = SampleModel.LoadedControl(out Form host);
            using (host)
            {
                StruWalkerDocument before = control.StruWalkerDocument;
                string dgn = Path.Combine(Path.GetDirectoryName(SampleModel.Save()), "plan.dgn");
                // Plain text under a .dgn extension, so loading it must fail without replacing
                // anything.
                File.WriteAllText(dgn, "not a model");

                control.LoadDocument(dgn, false, true, false);

                // Assert.Same checks reference identity: the control must keep the very same
                // document object, still with its four parts.
                Assert.Same(before, control.StruWalkerDocument);
                Assert.Equal(4, control.GetAllEntities().Count());
            }
        }

        [Fact]
        public void SeveralFilesOpenedTogetherEndUpInOneNewDocument()
        {
            StruWalkerControl control = SampleModel.LoadedControl(out Form host);
            using (host)
            {
                StruWalkerModel annex = new StruWalkerModel { Identifier = "annex", Name = "Annex" };
                SampleModel.AddPart(annex, "C9", "UC152x152x23", "3", new TALLENEX.Shared.Geometry.Vector3(9000, 0, 0), new TALLENEX.Shared.Geometry.Vector3(9152, 152, 3000));
                StruWalkerDocument document = new StruWalkerDocument();
                document.AddModel(annex);
                string frame = SampleModel.Save();
                string annexPath = Path.Combine(Path.GetDirectoryName(frame), "annex.bswx");
                document.SerializeToFile(annexPath, StruWalkerDocument.FileFormat.Binary, null);

                // annex is listed first, and the resulting models follow the order of the paths
                // given.
                control.LoadDocuments(new[] { annexPath, frame }, false, true, false);

                Assert.Equal(new[] { "annex", "frame" }, control.StruWalkerDocument.Models.Select(m => m.Identifier));
            }
        }

        [Fact]
        public void TheBackgroundSaveWritesTheVersionOfTheChosenDialogEntry()
        {
            StruWalkerControl control = SampleModel.LoadedControl(out Form host);
            using (host)
            {
                string path = Path.Combine(Path.GetDirectoryName(SampleModel.Save()), "v8.bswx");
                // Dialog entry 7 is looked up in the map to get the file version byte the save
                // should write.
                byte version = StruWalkerDocument.SaveIndexVersionMap[7];
                // The handler receives this list as its Argument: document, version, target path
                // and camera, in that order. The sender is passed as null.
                List<object> arguments = new List<object> { control.StruWalkerDocument, version, path, control.View3DControl.Camera };

                typeof(StruWalkerControl).GetMethod("SaveWorker_DoWork", Private).Invoke(control, new object[] { null, new DoWorkEventArgs(arguments) });
                control.LoadDocument(path, false, true, false);

                // Reloading the written file shows the chosen version on the document,
                // OriginalFileVersion is expected to read 7, and all four parts survive.
                Assert.Equal(version, control.StruWalkerDocument.DocumentFileVersion);
                Assert.Equal(7, control.StruWalkerDocument.OriginalFileVersion);
                Assert.Equal(4, control.GetAllEntities().Count());
            }
        }

        [Fact]
        public void EnquireShowsOnlyTheValuesTheSelectedPartsShare()
        {
            StruWalkerControl control = SampleModel.LoadedControl(out Form host);
            using (host)
            {
                // Both columns, C1 and C2, are passed to the form together.
                List<Entity> columns = control.GetAllEntities().Where(e => e.Name.StartsWith("C")).ToList();

                using (EntityEnquireForm enquire = new EntityEnquireForm(columns, control))
                {
                    UltraDataSource rows = (UltraDataSource)typeof(EntityEnquireForm).GetField("mAttributeDataSource", Private).GetValue(enquire);
                    // ToDictionary throws on a repeated attribute name, so each attribute must
                    // appear in the form only once.
                    Dictionary<string, object> values = rows.Rows.Cast<UltraDataRow>().ToDictionary(r => r["AttributeName"].ToString(), r => r["AttributeValue"]);

                    // Profile and Phase hold the same value on both columns, so the form shows
                    // that common value.
                    Assert.Equal("UC203x203x46", values["Profile"]);
                    Assert.Equal("1", values["Phase"]);
                    // No Mark row is listed for the two selected columns.
                    Assert.False(values.ContainsKey("Mark"));
                }
            }
        }
    }
}
