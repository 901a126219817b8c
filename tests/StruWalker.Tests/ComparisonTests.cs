/*
 * Checks how two revisions of the sample frame are compared. A revision is made by reading the
 * loaded control's file again and editing it. ComparisonAlgorithm.CompareTwoModels turns the pair
 * into a list of changes. The comparison panel's grid is then filtered by a toolbar state button
 * and read back as sorted "name change" text. A second test compares two freshly built documents
 * directly, to show how models are paired.
 */
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinToolbars;
using TALLENEX.Applications.StruWalker.Controls;
using TALLENEX.Applications.StruWalker.Controls.IO;
using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Graphics3D;
using Xunit;

namespace StruWalker.Tests
{
    public class ComparisonTests
    {
        /// <summary>The opened frame as revised: C1 re-profiled, C2 moved and re-phased, P1 gone, B2 new.</summary>
        private static StruWalkerDocument Revision(StruWalkerControl control)
        {
            CameraSetup? camera;
            StruWalkerDocument revision = BswxFile.Read(control.StruWalkerDocument.DocumentPath, out camera);
            StruWalkerModel model = revision.Models.Single();
            // Each edit below should yield one expected entry. The profile edit gives C1 Modified;
            // the new bounds plus phase give C2 Modified, Moved; the removal and AddPart give P1
            // Removed and B2 Added.
            model.Entities.Single(e => e.Name == "C1").SetAttribute("Profile", "UC254x254x73");
            Entity c2 = model.Entities.Single(e => e.Name == "C2");
            c2.Body.MinPoint = new Vector3(5500, 0, 0);
            c2.Body.MaxPoint = new Vector3(5703, 203, 3000);
            c2.SetAttribute("Phase", "3");
            model.RemoveEntity(model.Entities.Single(e => e.Name == "P1"));
            SampleModel.AddPart(model, "B2", "UB305x165x40", "2", new Vector3(0, 3000, 3000), new Vector3(5203, 3165, 3305));
            return revision;
        }

        [Theory]
        [InlineData("allStateButtonTool", "B2 Added; C1 Modified; C2 Modified, Moved; P1 Removed")]
        [InlineData("addedStateButtonTool", "B2 Added")]
        [InlineData("removedStateButtonTool", "P1 Removed")]
        [InlineData("modifiedStateButtonTool", "C1 Modified; C2 Modified, Moved")]
        [InlineData("movedStateButtonTool", "C2 Modified, Moved")]
        public void ComparisonGridListsThePartChangesOfTheChosenKind(string tool, string expected)
        {
            StruWalkerControl control = SampleModel.LoadedControl(out Form host);
            using (host)
            {
                using (ComparisonModeControl panel = new ComparisonModeControl(control))
                {
                    panel.ComparisonDocument = Revision(control);
                    // AllChanges gets the complete list for the pair before any filter tool is
                    // clicked.
                    panel.AllChanges = ComparisonAlgorithm.CompareTwoModels(panel.Document, panel.ComparisonDocument);
                    ((StateButtonTool)Ui.Field<UltraToolbarsManager>(panel, "mGridOptionsToolbarsManager").Tools[tool]).Checked = true;
                    Ui.Click(panel, "mGridOptionsToolbarsManager", "mGridOptionsToolbarsManager_ToolClick", tool);

                    // Only rows tagged with an Entity are kept, and each becomes its name plus the
                    // Change cell. Sorting makes grid row order irrelevant, so the all-changes
                    // case reads "B2 Added; C1 Modified; C2 Modified, Moved; P1 Removed".
                    string listed = string.Join("; ", Ui.DataRows(panel.GridCompare)
                        .Select(row => (UltraDataRow)row.ListObject)
                        .Where(row => row.Tag is Entity)
                        .Select(row => ((Entity)row.Tag).Name + " " + row["Change"])
                        .OrderBy(text => text));
                    Assert.Equal(expected, listed);
                }
            }
        }

        [Fact]
        public void ModelMatchedByNameWhenItsIdentifierDiffersAndUnmatchedModelsAreAddedOrRemoved()
        {
            StruWalkerDocument first = SampleModel.Build();
            StruWalkerDocument second = SampleModel.Build();
            second.Models[0].Identifier = "frame-rev";
            // Only the identifier differs, so the two models still pair up and no ModelChange
            // appears.
            Assert.DoesNotContain(ComparisonAlgorithm.CompareTwoModels(first, second), c => c is ModelChange);

            // The identifier is still "frame-rev" here. With the name now differing too, nothing
            // pairs the models, so the first side's Frame is reported Removed and the second's
            // Frame rev B Added.
            second.Models[0].Name = "Frame rev B";
            var changes = ComparisonAlgorithm.CompareTwoModels(first, second).OfType<ModelChange>()
                .Select(c => c.Model.Name + " " + c.ChangeType).OrderBy(t => t);
            Assert.Equal(new[] { "Frame Removed", "Frame rev B Added" }, changes);
        }
    }
}
