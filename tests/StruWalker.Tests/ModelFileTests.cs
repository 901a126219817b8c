/*
 * Round-trips the sample model through the binary file format. Each test saves the loaded document
 * beside its original path, loads that copy back into the same control and checks what survives.
 * The second test first attaches a basic Gantt chart built on the Phase attribute, so it also
 * covers charts stored with the model.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TALLENEX.Applications.StruWalker.Controls;
using Xunit;

namespace StruWalker.Tests
{
    public class ModelFileTests
    {
        [Fact]
        public void OpenedModelShowsItsPartsAndSavesBackTheSame()
        {
            StruWalkerControl control = SampleModel.LoadedControl(out Form host);
            using (host)
            {
                StruWalkerModel model = control.StruWalkerDocument.Models.Single();
                // The sample holds four parts, C1, C2, B1 and P1, which the reload must give back
                // by name.
                Assert.Equal(4, model.Entities.Count);
                Assert.True(control.StruWalkerDocument.BoundingBox.IsDefined);

                string copy = Path.Combine(Path.GetDirectoryName(control.StruWalkerDocument.DocumentPath), "copy.bswx");
                control.StruWalkerDocument.SerializeToFile(copy, StruWalkerDocument.FileFormat.Binary, null);
                control.LoadDocument(copy, false, true, false);
                // Names are sorted before comparison, since the order of entities after a load is
                // not what is being tested.
                Assert.Equal(new[] { "B1", "C1", "C2", "P1" }, control.GetAllEntities().Select(e => e.Name).OrderBy(n => n));
            }
        }

        [Fact]
        public void GanttChartComesBackFromTheFileWithItsTasksAndParts()
        {
            StruWalkerControl control = SampleModel.LoadedControl(out Form host);
            using (host)
            {
                StruWalkerModel model = control.StruWalkerDocument.Models.Single();
                AttributeDefinition phase = model.GetAttributeDefinition("Phase");
                GanttChartDocument chart = new GanttChartDocument(phase, model, "tester", "Erection", string.Empty, new System.DateTime(2026, 3, 2));
                chart.CreateBasicChart();
                // The chart is keyed by the attribute definition it was built on.
                model.GanttCharts.Add(phase, chart);
                string copy = Path.Combine(Path.GetDirectoryName(control.StruWalkerDocument.DocumentPath), "gantt.bswx");
                control.StruWalkerDocument.SerializeToFile(copy, StruWalkerDocument.FileFormat.Binary, null);

                control.LoadDocument(copy, false, true, false);
                StruWalkerModel loaded = control.StruWalkerDocument.Models.Single();
                GanttChartDocument read = loaded.GanttCharts.Values.Single();
                Assert.Equal("Erection", read.Description);
                System.Data.DataRow firstTask = read.GanttSource.Tables["Tasks"].Rows[0];
                // TaskID is held as a string in the tasks table, so it is parsed to a Guid before
                // asking which parts the task covers.
                Assert.Equal(new[] { "C1", "C2" }, read.RetrieveEntities(System.Guid.Parse((string)firstTask["TaskID"])).Select(e => e.Name).OrderBy(n => n));
            }
        }
    }
}
