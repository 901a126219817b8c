/*
 * Builds the document that the tests work on and hands it over in three forms: as objects from
 * Build, as a .bswx file from Save, and as a shown, loaded control from LoadedControl. Each form
 * builds on the one before. The assembly attribute turns off parallel running, so test classes
 * that show windows and pump messages run one after another.
 */
using System;
using System.IO;
using System.Windows.Forms;
using TALLENEX.Applications.StruWalker.Controls;
using TALLENEX.Shared.Geometry;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace StruWalker.Tests
{
    /// <summary>
    /// A small portal frame: two columns and a beam with an end plate, each part its own
    /// assembly, marked and profiled as an importer would leave them.
    /// </summary>
    internal static class SampleModel
    {
        public static StruWalkerDocument Build()
        {
            // Build returns a new document on every call, so a test may change its copy without
            // affecting other tests.
            StruWalkerModel model = new StruWalkerModel { Identifier = "frame", Name = "Frame" };
            AddPart(model, "C1", "UC203x203x46", "1", new Vector3(0, 0, 0), new Vector3(203, 203, 3000));
            AddPart(model, "C2", "UC203x203x46", "1", new Vector3(5000, 0, 0), new Vector3(5203, 203, 3000));
            Entity beam = AddPart(model, "B1", "UB406x178x60", "2", new Vector3(0, 0, 3000), new Vector3(5203, 178, 3406));
            Entity plate = AddPart(model, "P1", "PL15", "2", new Vector3(5203, 0, 3000), new Vector3(5218, 178, 3406));
            // P1 is added to B1's assembly after AddPart has already given it an assembly of its
            // own, which links the plate to the beam.
            beam.ParentAssembly.AddEntity(plate);
            StruWalkerDocument document = new StruWalkerDocument();
            document.AddModel(model);
            return document;
        }

        /// <summary>
        /// Each part gets Mark, Profile and Phase attributes, and an axis-aligned body between min
        /// and max. Columns use phase "1" and the beam and plate use phase "2", which the sequence
        /// tests group into tasks.
        /// </summary>
        public static Entity AddPart(StruWalkerModel model, string mark, string profile, string phase, Vector3 min, Vector3 max)
        {
            Entity entity = new Entity { Name = mark };
            entity.Body.MinPoint = min;
            entity.Body.MaxPoint = max;
            entity.SetAttribute("Mark", mark);
            entity.SetAttribute("Profile", profile);
            entity.SetAttribute("Phase", phase);
            Assembly assembly = new Assembly();
            // The part's assembly carries the same mark as the part.
            assembly.SetAttribute("Mark", mark);
            model.AddAssembly(assembly);
            model.AddEntity(entity);
            // The assembly and the entity are both added to the model before the entity is linked
            // into the assembly.
            assembly.AddEntity(entity);
            return entity;
        }

        /// <summary>The sample saved as a .bswx in a new temporary folder.</summary>
        public static string Save()
        {
            // Every call makes a new folder named by a GUID in "N" form (32 hex digits, no
            // hyphens), so saves never overwrite one another. The folders are not deleted here.
            string folder = Path.Combine(Path.GetTempPath(), "StruWalkerTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, "frame.bswx");
            Build().SerializeToFile(path, StruWalkerDocument.FileFormat.Binary, null);
            return path;
        }

        /// <summary>A shown StruWalkerControl, as the main window hosts it, with the sample loaded.</summary>
        public static StruWalkerControl LoadedControl(out Form host)
        {
            host = new Form { Width = 800, Height = 600 };
            StruWalkerControl control = new StruWalkerControl { Dock = DockStyle.Fill };
            host.Controls.Add(control);
            // The form is shown and messages are pumped before LoadDocument, so the control is
            // created and laid out before the document loads. The second DoEvents lets the load
            // finish before the control is returned.
            host.Show();
            Application.DoEvents();
            control.LoadDocument(Save(), false, true, false);
            Application.DoEvents();
            return control;
        }
    }
}
