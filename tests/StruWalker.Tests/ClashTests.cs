/*
 * Runs clash detection end to end on the sample model. ColumnsAgainstBeam lowers beam B1 into the
 * column tops and builds a job comparing Phase 1 parts with Phase 2 parts. Run starts the job and
 * blocks until it leaves the Running state, and Pairs turns its results into sorted "A|B" strings
 * for comparison. Most tests change one input (group type, filters, exclude files, bolt filters or
 * minimum distance) and check which pairs remain. Others drive the panel's grids, check that a
 * rerun keeps reviews, and read a saved file back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using TALLENEX.Applications.StruWalker.Controls;
using TALLENEX.Applications.StruWalker.Controls.Clash;
using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Utility;
using Xunit;

namespace StruWalker.Tests
{
    /// <summary>
    /// Every test builds its own sample document, so jobs, sets and filters added in one test never
    /// reach another.
    /// </summary>
    public class ClashTests
    {
        /// <summary>The beam let down 100 mm into the column tops; phase 1 (columns) against phase 2 (beam, plate).</summary>
        private static ClashJob ColumnsAgainstBeam(StruWalkerDocument document)
        {
            // Single throws unless the sample holds exactly one model, so both groups below point
            // at that model's identifier.
            StruWalkerModel model = document.Models.Single();
            // Lowering the beam bottom to z 2900 creates the overlap, which puts the column tops
            // at 3000. The clearance test later lifts the bottom to 3010 to open a 10 mm gap
            // instead.
            model.Entities.Single(e => e.Name == "B1").Body.MinPoint = new Vector3(0, 0, 2900);
            // Active is set to true, as the panel tests also do before pressing StartClashJob.
            ClashJob job = new ClashJob(UnitsOfMeasurement.Millimetres, document) { Name = "Columns v beam", Active = true };
            // Group order matters. The first group (Phase 1, the columns) gives the A side and the
            // second (Phase 2, beam and plate) the B side. That is why pairs read "C1|B1", and why
            // the group-type theory edits SelectionGroups[1].
            foreach (string phase in new[] { "1", "2" })
            {
                job.SelectionGroups.Add(new ClashGroup
                {
                    ModelIdentifier = model.Identifier,
                    GroupType = ClashGroup.SelectionGroupType.AttributeValue,
                    SelectionKey = "Phase",
                    SelectionValue = phase
                });
            }
            // The job must already be in the document's list when the panel tests build
            // ClashToolControl from that list.
            document.ClashJobs.Add(job);
            return job;
        }

        private static void Run(ClashJob job, StruWalkerDocument document)
        {
            // Waiting for any status other than Running means the next assertions see a finished
            // run however Start schedules its work. A run that ends in a failed state also ends
            // the wait.
            job.Start(document);
            Ui.WaitFor(() => job.Status != ClashJob.ClashStatus.Running);
        }

        private static string[] Pairs(IEnumerable<ClashResult> results)
        {
            // Sorting makes the comparison independent of result order. A and B are never swapped,
            // so a pair reported the other way round would not match.
            return results.Select(r => r.ObjectAText + "|" + r.ObjectBText).OrderBy(p => p).ToArray();
        }

        [Fact]
        public void ClashJobRunFromThePanelListsTheColumnBeamClashesInTheResultsGrid()
        {
            StruWalkerControl control = SampleModel.LoadedControl(out Form host);
            SynchronizationContext previous = SynchronizationContext.Current;
            // A WindowsForms context is installed so that anything posted to
            // SynchronizationContext.Current during the run comes back through this thread's
            // message queue. The finally block puts the earlier context back for later tests on
            // the thread.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            try
            {
                using (host)
                {
                    ClashJob job = ColumnsAgainstBeam(control.StruWalkerDocument);
                    ClashToolControl panel = new ClashToolControl(control.StruWalkerDocument.ClashJobs);
                    using (PanelHost panelHost = new PanelHost(control, panel))
                    {
                        Ui.Click(panel, "mClashToolbarsManager", "ClashToolbarsManager_ToolClick", "StartClashJob");
                        // Waiting for the recorded ClashJobsChanged call, not only for the job
                        // status, lets the panel react to the finished run before its grids are
                        // read.
                        Ui.WaitFor(() => panelHost.Calls.Contains("ClashJobsChanged"));

                        Assert.Equal(ClashJob.ClashStatus.Complete, job.Status);
                        UltraGrid results = Ui.Field<UltraGrid>(panel, "mClashResultsGrid");
                        // Two results are expected, C1 and C2 each against B1. The plate P1 is in
                        // phase 2 but is not expected to clash at this beam height.
                        Assert.Equal(new[] { "C1|B1", "C2|B1" }, Pairs(Ui.DataRows(results).Select(row => (ClashResult)row.ListObject)));
                        // The job row's ClashJobTotal cell holds the count as a value compared
                        // with the int 2, not as text.
                        Assert.Equal(2, Ui.DataRows(Ui.Field<UltraGrid>(panel, "mJobGrid")).Single().Cells["ClashJobTotal"].Value);
                        // Running a job from the panel is expected to mark the viewer's document
                        // as changed.
                        Assert.True(control.ChangesMade);
                    }
                }
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        [Fact]
        public void ClashJobNamedInANewRowOfTheJobGridJoinsTheDocumentsJobs()
        {
            StruWalkerControl control = SampleModel.LoadedControl(out Form host);
            using (host)
            {
                ClashToolControl panel = new ClashToolControl(control.StruWalkerDocument.ClashJobs);
                using (new PanelHost(control, panel))
                {
                    // AddClashJob is expected to open an editable new row in the job grid. The
                    // row's inner DataGridView editing control takes the typed name.
                    Ui.Click(panel, "mClashToolbarsManager", "ClashToolbarsManager_ToolClick", "AddClashJob");
                    UltraGrid jobs = Ui.Field<UltraGrid>(panel, "mJobGrid");
                    jobs.Controls.OfType<DataGridView>().Single().EditingControl.Text = "Steel v steel";
                    // Leaving edit mode commits the text. Only then is the job expected to exist
                    // in the document under that name and to be the active row's Tag.
                    jobs.PerformAction(UltraGridAction.ExitEditMode);

                    ClashJob job = control.StruWalkerDocument.ClashJobs.Single();
                    Assert.Equal("Steel v steel", job.Name);
                    Assert.Same(job, jobs.ActiveRow.Tag);
                    Assert.True(control.ChangesMade);
                }
            }
        }

        [Fact]
        public void RerunKeepsTheReviewOfAClashStillThereAndDropsTheOneResolved()
        {
            StruWalkerDocument document = SampleModel.Build();
            ClashJob job = ColumnsAgainstBeam(document);
            Run(job, document);
            // The review is written on the result object itself, so the rerun must carry that same
            // object over for the later assertions to hold.
            ClashResult reviewed = job.Results.Single(r => r.ObjectAText == "C1");
            reviewed.Status = ClashResult.ResultStatus.Approved;
            reviewed.Notes = "cut on site";

            Entity c2 = document.Models.Single().Entities.Single(e => e.Name == "C2");
            // With the beam bottom at 2900, dropping C2's top to 2800 leaves a 100 mm gap, so on
            // the rerun only C1 still clashes.
            c2.Body.MaxPoint = new Vector3(5203, 203, 2800);
            Run(job, document);

            // Assert.Same checks identity: the rerun keeps the existing C1 result instead of
            // making a new one, drops C2's result, and leaves C1's Reference at 1.
            Assert.Same(reviewed, job.Results.Single());
            Assert.Equal(ClashResult.ResultStatus.Approved, reviewed.Status);
            Assert.Equal("cut on site", reviewed.Notes);
            Assert.Equal(1, reviewed.Reference);
        }

        /// <summary>
        /// Each row sets the second group's type and key, and the value is always "B1". All, the
        /// named set and Mark = B1 still reach the hidden beam. Visible does not, and an unknown
        /// set name selects nothing rather than everything.
        /// </summary>
        [Theory]
        [InlineData(ClashGroup.SelectionGroupType.All, "", "C1|B1 C2|B1")]
        [InlineData(ClashGroup.SelectionGroupType.Visible, "", "")]
        [InlineData(ClashGroup.SelectionGroupType.SelectionSet, "Beam set", "C1|B1 C2|B1")]
        [InlineData(ClashGroup.SelectionGroupType.SelectionSet, "No such set", "")]
        [InlineData(ClashGroup.SelectionGroupType.AttributeValue, "Mark", "C1|B1 C2|B1")]
        public void SecondGroupTakesTheEntitiesItsTypeNames(ClashGroup.SelectionGroupType type, string key, string expected)
        {
            StruWalkerDocument document = SampleModel.Build();
            ClashJob job = ColumnsAgainstBeam(document);
            StruWalkerModel model = document.Models.Single();
            Entity beam = model.Entities.Single(e => e.Name == "B1");
            // Hiding the beam changes the outcome only for the Visible group type.
            beam.DisplayFlags = Entity.DisplayFlag.Hidden;
            ClashSelection set = new ClashSelection { Name = "Beam set", ModelIdentifier = model.Identifier };
            // The set records the beam by its index in the model's entity list, together with the
            // model identifier.
            set.EntityIndexes.Add(model.Entities.IndexOf(beam));
            document.ClashSelectionSets.Add(set);
            ClashGroup second = job.SelectionGroups[1];
            second.GroupType = type;
            second.SelectionKey = key;
            second.SelectionValue = "B1";
            Run(job, document);
            Assert.Equal(expected, string.Join(" ", Pairs(job.Results)));
        }

        /// <summary>
        /// Each expected string lists the pairs left after the filter, space-joined and empty when
        /// none remain. Mark = C1 on either side drops C1's pair, but the same filter on Source2
        /// drops nothing, because C1 is on the first side. StartsWith "ub" on Source2 and the
        /// wildcard "C?" on Source1 each remove both pairs, while Contains "406" on Source1 keeps
        /// both.
        /// </summary>
        [Theory]
        [InlineData("Mark", ClashFilter.FilterOperator.Equal, "C1", StruWalkerModel.ModelSource.Source1Or2, "C2|B1")]
        [InlineData("Mark", ClashFilter.FilterOperator.Equal, "C1", StruWalkerModel.ModelSource.Source2, "C1|B1 C2|B1")]
        [InlineData("Profile", ClashFilter.FilterOperator.StartsWith, "ub", StruWalkerModel.ModelSource.Source2, "")]
        [InlineData("Mark", ClashFilter.FilterOperator.Wildcard, "C?", StruWalkerModel.ModelSource.Source1, "")]
        [InlineData("Profile", ClashFilter.FilterOperator.Contains, "406", StruWalkerModel.ModelSource.Source1, "C1|B1 C2|B1")]
        public void FiltersLeaveOutTheMatchingPartsOnTheirSide(string key, ClashFilter.FilterOperator op, string value, StruWalkerModel.ModelSource side, string expected)
        {
            StruWalkerDocument document = SampleModel.Build();
            ClashJob job = ColumnsAgainstBeam(document);
            job.Filters.Add(new ClashFilter { AttributeKey = key, Operator = op, FilterValue = value, Source = side });
            Run(job, document);
            Assert.Equal(expected, string.Join(" ", Pairs(job.Results)));
        }

        [Fact]
        public void MarksListedInTheExcludeFilesAreLeftOutWhenTheJobUsesThem()
        {
            // A fresh folder per run holds a single site.exc whose one mark is " c1 ", padded and
            // in lower case, followed by a blank line. It is expected to exclude C1.
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "StruWalkerTests", Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(folder);
            System.IO.File.WriteAllLines(System.IO.Path.Combine(folder, "site.exc"), new[] { " c1 ", "" });
            StruWalkerDocument document = SampleModel.Build();
            ClashJob job = ColumnsAgainstBeam(document);
            job.ExclusionFilesFolderPath = folder;
            // Reading the files is a separate step from running. The read returns true once the
            // folder is read, and the marks are not applied until UseStruCadExcludeFiles is set.
            Assert.True(ClashBusinessLogic.ReadClashExcludeFiles(job));

            Run(job, document);
            Assert.Equal(2, job.Results.Count);
            job.UseStruCadExcludeFiles = true;
            Run(job, document);
            Assert.Equal(new[] { "C2|B1" }, Pairs(job.Results));

            // Reading from a folder that does not exist returns false. The next run is then
            // expected to exclude nothing, even though UseStruCadExcludeFiles is still true.
            job.ExclusionFilesFolderPath = System.IO.Path.Combine(folder, "missing");
            Assert.False(ClashBusinessLogic.ReadClashExcludeFiles(job));
            Run(job, document);
            Assert.Equal(2, job.Results.Count);
        }

        [Fact]
        public void OmittingBoltsLeavesOutABoltThroughTheColumn()
        {
            StruWalkerDocument document = SampleModel.Build();
            ClashJob job = ColumnsAgainstBeam(document);
            StruWalkerModel model = document.Models.Single();
            // BT1 spans x 5100 to 5250, y 50 to 100 and z 2950 to 3050, and is expected to clash
            // with C2. Its Family attribute marks it as a bolt.
            SampleModel.AddPart(model, "BT1", "M20", "2", new Vector3(5100, 50, 2950), new Vector3(5250, 100, 3050))
                .SetAttribute("Family", "Bolt M20 8.8");
            Run(job, document);
            Assert.Contains("C2|BT1", Pairs(job.Results));

            // CreateBoltFilter is expected to return true and add a filter to the job.
            // CreateWeldFilter returns false, since the sample holds no welds. After the rerun,
            // only the two beam pairs are expected.
            Assert.True(ClashBusinessLogic.CreateBoltFilter(document.Models, job));
            Assert.False(ClashBusinessLogic.CreateWeldFilter(document.Models, job));
            Run(job, document);
            Assert.Equal(new[] { "C1|B1", "C2|B1" }, Pairs(job.Results));
        }

        [Fact]
        public void ClearanceIsReportedOnlyWhenMinimumDistanceIsChecked()
        {
            StruWalkerDocument document = SampleModel.Build();
            ClashJob job = ColumnsAgainstBeam(document);
            // Lifting the beam bottom to 3010 opens a 10 mm gap over the column tops at 3000, so a
            // plain run finds nothing.
            document.Models.Single().Entities.Single(e => e.Name == "B1").Body.MinPoint = new Vector3(0, 0, 3010);
            Run(job, document);
            Assert.Empty(job.Results);

            job.CheckMinimumDistance = true;
            // With a 20 mm minimum, the 10 mm gaps over both columns fall short, and so does one
            // gap between C2 and the plate. Each is expected as a Clearance result rather than a
            // clash.
            job.MinimumDistance = 20.0;
            Run(job, document);
            Assert.Equal(new[] { "C1|B1", "C2|B1", "C2|P1" }, Pairs(job.Results));
            Assert.All(job.Results, r => Assert.Equal(ClashResult.ResultType.Clearance, r.Type));
        }

        [Fact]
        public void JobWithResultsAndFiltersAndASelectionSetsPictureComeBackFromTheFile()
        {
            StruWalkerDocument document = SampleModel.Build();
            ClashJob job = ColumnsAgainstBeam(document);
            // The filter drops P1 from side 2. P1 is in none of the pairs, so here the filter only
            // has to survive the file round trip.
            job.Filters.Add(new ClashFilter { AttributeKey = "Mark", Operator = ClashFilter.FilterOperator.Equal, FilterValue = "P1", Source = StruWalkerModel.ModelSource.Source2 });
            Run(job, document);
            job.Results[0].Status = ClashResult.ResultStatus.Rejected;
            // A selection set with a 96 by 96 image checks that the picture is written and read
            // back at its size.
            document.ClashSelectionSets.Add(new ClashSelection { Name = "Beam set", SelectionImage = new System.Drawing.Bitmap(96, 96) });
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "StruWalkerTests", Guid.NewGuid().ToString("N") + ".bswx");
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
            // The file is written in binary format with no additional data. BswxFile.Read returns
            // a new document and gives the camera through a nullable out parameter.
            document.SerializeToFile(path, StruWalkerDocument.FileFormat.Binary, null);

            TALLENEX.Shared.Graphics3D.CameraSetup? camera;
            StruWalkerDocument readDocument = TALLENEX.Applications.StruWalker.Controls.IO.BswxFile.Read(path, out camera);
            ClashJob read = readDocument.ClashJobs.Single();
            Assert.Equal(new System.Drawing.Size(96, 96), readDocument.ClashSelectionSets.Single().SelectionImage.Size);
            // The read document is a separate object, so matching pairs, the Rejected status, the
            // single filter and both groups show these values came from the file.
            Assert.Equal(Pairs(job.Results), Pairs(read.Results));
            Assert.Equal(ClashResult.ResultStatus.Rejected, read.Results[0].Status);
            Assert.Equal("P1", read.Filters.Single().FilterValue);
            Assert.Equal(2, read.SelectionGroups.Count);
        }
    }
}
