/*
 * Exercises the docked tool panels as a user would. Docked saves the sample model, reloads it into
 * a viewer, builds a panel for the reloaded document and docks it in a right-hand area before
 * handing both to the test body. Clash panel tests press toolbar tools by handler name, edit grids
 * through their inner editing control, and check jobs, filters, results and selection sets in the
 * document. Viewpoint and camera path tests save and reopen files while a panel is open. The last
 * three start the full main window and check how shared and bottom dock areas show, bring forward
 * and resize panels.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using TALLENEX;
using TALLENEX.Applications.StruWalker;
using TALLENEX.Applications.StruWalker.Common;
using TALLENEX.Applications.StruWalker.Controls;
using TALLENEX.Applications.StruWalker.Controls.Clash;
using TALLENEX.Applications.StruWalker.Controls.IO;
using TALLENEX.Applications.StruWalker.Controls.ViewPoints;
using TALLENEX.Shared.Controls;
using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Graphics3D;
using TALLENEX.Shared.StruCad;
using TALLENEX.Shared.Utility;
using Xunit;

namespace StruWalker.Tests
{
    /// <summary>
    /// Tests that start a job from the panel install a WindowsForms synchronization context around
    /// Docked and restore the previous one afterwards.
    /// </summary>
    public class ClashViewpointPanelTests
    {
        /// <summary>Runs the body with the viewer showing the sample (changed first by <paramref name="change"/>) and the panel made for it docked as the main window docks it.</summary>
        private static void Docked<T>(Func<StruWalkerDocument, T> make, Action<StruWalkerDocument> change, Action<StruWalkerControl, T> body) where T : Control
        {
            StruWalkerDocument document = SampleModel.Build();
            // The change is made before saving, so the panel sees it only as it comes back from
            // the file.
            change(document);
            // Each call writes a uniquely named .bswx into a shared StruWalkerTests temp folder.
            // Later tests save into that folder without creating it, relying on the
            // CreateDirectory here.
            string path = Path.Combine(Path.GetTempPath(), "StruWalkerTests", Guid.NewGuid().ToString("N") + ".bswx");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            document.SerializeToFile(path, StruWalkerDocument.FileFormat.Binary, null);
            // LoadedControl gives a viewer already showing a sample on its host form, and
            // LoadDocument replaces that with the saved file.
            StruWalkerControl control = SampleModel.LoadedControl(out Form host);
            control.LoadDocument(path, false, true, false);
            using (host)
            using (PanelHost panelHost = new PanelHost(control, new Panel()))
            {
                // make receives control.StruWalkerDocument, the document read from the file and
                // not the one built above, so the panel binds to what the viewer shows.
                T panel = make(control.StruWalkerDocument);
                // The dock manager is hosted on the PanelHost, so the panel sits in a docked
                // layout like the one the main window gives it.
                UltraDockManager dock = new UltraDockManager { HostControl = panelHost };
                // The right-hand area is 450 by 600 pixels at the origin.
                DockAreaPane area = StruWalkerBusinessLogic.CreateDockAreaPane(dock, "Right", DockedLocation.DockedRight, new System.Drawing.Size(450, 600), System.Drawing.Point.Empty);
                StruWalkerBusinessLogic.DockRuntimeControl(panel, area, "Tool", "Tool", string.Empty);
                // DoEvents runs the pending layout and show messages, so the panel's controls
                // exist and are sized before the body reads them.
                Application.DoEvents();
                body(control, panel);
            }
        }

        [Fact]
        public void ClashPanelOpensOnItsJobsTabWithOnlyTheJobsToolbar()
        {
            // Nothing is changed before saving. Of all the toolbars, only the one keyed
            // ClashJobsToolbar is expected to be visible.
            Docked(document => new ClashToolControl(document.ClashJobs), document => { }, (control, panel) =>
            {
                var toolbars = Ui.Field<Infragistics.Win.UltraWinToolbars.UltraToolbarsManager>(panel, "mClashToolbarsManager").Toolbars;
                Assert.Equal(new[] { "ClashJobsToolbar" }, toolbars.Cast<Infragistics.Win.UltraWinToolbars.UltraToolbar>().Where(t => t.Visible).Select(t => t.Key));
            });
        }

        [Fact]
        public void OmitBoltsUntickedOnACatiaModelRemovesTheBoltFilterAndTickingAgainAddsOne()
        {
            Docked(document => new ClashToolControl(document.ClashJobs), document =>
            {
                StruWalkerModel model = document.Models.Single();
                // The model is marked as a CATIA model, and the bolt is identified by a Body Type
                // attribute. The first tick is expected to add one filter keyed on Body Type.
                model.Source = StruWalkerModel.ModelSource.CATIA;
                SampleModel.AddPart(model, "BT1", "M20", "2", new Vector3(5100, 50, 2950), new Vector3(5250, 100, 3050)).SetAttribute("Body Type", "Bolt M20");
                // Only the filters are checked here, so the job is not made active and the beam is
                // left where it is.
                ClashJob job = new ClashJob(UnitsOfMeasurement.Millimetres, document) { Name = "Columns v beam" };
                foreach (string phase in new[] { "1", "2" })
                    job.SelectionGroups.Add(new ClashGroup { ModelIdentifier = model.Identifier, GroupType = ClashGroup.SelectionGroupType.AttributeValue, SelectionKey = "Phase", SelectionValue = phase });
                document.ClashJobs.Add(job);
            }, (control, panel) =>
            {
                ClashJob job = control.StruWalkerDocument.ClashJobs.Single();
                UltraGrid jobs = Ui.Field<UltraGrid>(panel, "mJobGrid");
                // The job row is selected and the Filters tab shown before the checkbox is used,
                // so the checkbox acts on this job.
                Ui.DataRows(jobs).Single().Selected = true;
                UltraTabControl tabs = Ui.Field<UltraTabControl>(panel, "mClashToolTabControl");
                tabs.SelectedTab = tabs.Tabs["ClashFilters"];
                Application.DoEvents();
                ACUltraCheckBox omitBolts = Ui.Field<ACUltraCheckBox>(panel, "mOmitBoltsCheckBox");

                // Ticking, unticking and ticking again checks both directions, and that the second
                // tick leaves exactly one filter rather than a duplicate.
                omitBolts.Checked = true;
                Assert.Equal("Body Type", job.Filters.Single().AttributeKey);
                omitBolts.Checked = false;
                Assert.Empty(job.Filters);
                omitBolts.Checked = true;
                Assert.Single(job.Filters);
            });
        }

        [Fact]
        public void FilterGridColumnsFillTheGridTheFirstTimeTheFiltersTabIsShown()
        {
            Docked(document => new ClashToolControl(document.ClashJobs), document =>
            {
                // A job with one group is enough for the filters grid to be bound once its row is
                // selected.
                ClashJob job = new ClashJob(UnitsOfMeasurement.Millimetres, document) { Name = "Columns v beam" };
                job.SelectionGroups.Add(new ClashGroup { ModelIdentifier = document.Models.Single().Identifier, GroupType = ClashGroup.SelectionGroupType.AttributeValue, SelectionKey = "Phase", SelectionValue = "1" });
                document.ClashJobs.Add(job);
            }, (control, panel) =>
            {
                Ui.DataRows(Ui.Field<UltraGrid>(panel, "mJobGrid")).Single().Selected = true;
                UltraTabControl tabs = Ui.Field<UltraTabControl>(panel, "mClashToolTabControl");
                tabs.SelectedTab = tabs.Tabs["ClashFilters"];
                // After switching to the Filters tab, shown here for the first time, one round of
                // DoEvents is all the grid gets. Every column is then expected to exist and be
                // wider than 40 pixels.
                Application.DoEvents();
                DataGridView view = Ui.Field<UltraGrid>(panel, "mFiltersGrid").Controls.OfType<DataGridView>().Single();
                Assert.NotEmpty(view.Columns);
                Assert.All(view.Columns.Cast<DataGridViewColumn>(), column => Assert.True(column.Width > 40));
            });
        }

        [Fact]
        public void BatchUpdateOffersTheResultColumnsByCaptionAndSetsTheChosenStatusOnTheSelectedResult()
        {
            // A WindowsForms context is in place while the job runs from the panel, and the
            // earlier context is restored in finally.
            System.Threading.SynchronizationContext previous = System.Threading.SynchronizationContext.Current;
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            try
            {
                Docked(document => new ClashToolControl(document.ClashJobs), document =>
                {
                    StruWalkerModel model = document.Models.Single();
                    // With the beam bottom at 2900 overlapping the column tops, the run gives the
                    // two clashes C1|B1 and C2|B1.
                    model.Entities.Single(e => e.Name == "B1").Body.MinPoint = new Vector3(0, 0, 2900);
                    ClashJob job = new ClashJob(UnitsOfMeasurement.Millimetres, document) { Name = "Columns v beam", Active = true };
                    foreach (string phase in new[] { "1", "2" })
                        job.SelectionGroups.Add(new ClashGroup { ModelIdentifier = model.Identifier, GroupType = ClashGroup.SelectionGroupType.AttributeValue, SelectionKey = "Phase", SelectionValue = phase });
                    document.ClashJobs.Add(job);
                }, (control, panel) =>
                {
                    ClashJob job = control.StruWalkerDocument.ClashJobs.Single();
                    // Active is set again on the reloaded job, so the run does not depend on the
                    // flag set before saving coming back from the file.
                    job.Active = true;
                    Ui.Click(panel, "mClashToolbarsManager", "ClashToolbarsManager_ToolClick", "StartClashJob");
                    // Waiting for both the Complete status and two rows in the results grid makes
                    // sure the grid has been refilled before its rows are read.
                    Ui.WaitFor(() => job.Status == ClashJob.ClashStatus.Complete && Ui.DataRows(Ui.Field<ACUltraGrid>(panel, "mClashResultsGrid")).Count == 2);
                    ACUltraGrid results = Ui.Field<ACUltraGrid>(panel, "mClashResultsGrid");
                    UltraGridRow first = Ui.DataRows(results).First();
                    // Only the first row is selected, so the batch update should change one
                    // result.
                    first.Selected = true;

                    using (ClashResultBatchUpdateForm form = new ClashResultBatchUpdateForm(results))
                    {
                        ComboBox columns = Ui.Field<ComboBox>(form, "mColumnCombo");
                        // The form is expected to preselect the results grid's StatusText column,
                        // shown by its header caption rather than its key.
                        Assert.Equal(results.DisplayLayout.Bands[0].Columns["StatusText"].Header.Caption, columns.GetItemText(columns.SelectedItem));
                        ComboBox values = Ui.Field<ComboBox>(form, "mValueCombo");
                        // The value list holds status texts, and FindResultStatusText gives the
                        // text for Approved to pick.
                        values.SelectedItem = ClashBusinessLogic.FindResultStatusText(ClashResult.ResultStatus.Approved);
                        // Calling the OK handler directly applies the update without showing the
                        // form modally.
                        Ui.Call(form, "OkButton_Click", form, EventArgs.Empty);
                    }
                    // Ordered by Reference, the first result is expected to be Approved and the
                    // second still New. This expects the first grid row to be the result with the
                    // lower reference.
                    Assert.Equal(new[] { ClashResult.ResultStatus.Approved, ClashResult.ResultStatus.New }, job.Results.OrderBy(r => r.Reference).Select(r => r.Status).ToArray());
                });
            }
            finally
            {
                System.Threading.SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        [Fact]
        public void AFinishedRunShowsTheJobAsCompleteInTheJobList()
        {
            System.Threading.SynchronizationContext previous = System.Threading.SynchronizationContext.Current;
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            try
            {
                Docked(document => new ClashToolControl(document.ClashJobs), document =>
                {
                    ClashJob job = new ClashJob(UnitsOfMeasurement.Millimetres, document) { Name = "Columns v beam" };
                    foreach (string phase in new[] { "1", "2" })
                        job.SelectionGroups.Add(new ClashGroup { ModelIdentifier = document.Models.Single().Identifier, GroupType = ClashGroup.SelectionGroupType.AttributeValue, SelectionKey = "Phase", SelectionValue = phase });
                    document.ClashJobs.Add(job);
                }, (control, panel) =>
                {
                    ClashJob job = control.StruWalkerDocument.ClashJobs.Single();
                    job.Active = true;
                    Ui.Click(panel, "mClashToolbarsManager", "ClashToolbarsManager_ToolClick", "StartClashJob");
                    // The wait covers only the status, and the DoEvents after it lets the job grid
                    // redraw its status cell.
                    Ui.WaitFor(() => job.Status == ClashJob.ClashStatus.Complete);
                    Application.DoEvents();
                    // The expected cell text is ClashCompleteCaption formatted with the job's
                    // CompletedDataTime.
                    Assert.Equal(string.Format(StruCadSystemStrings.ClashCompleteCaption, job.CompletedDataTime), Ui.DataRows(Ui.Field<UltraGrid>(panel, "mJobGrid")).Single().Cells["ClashJobStatus"].Text);
                });
            }
            finally
            {
                System.Threading.SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        [Fact]
        public void ASecondJobAddedWhileTheFirstIsSelectedTakesTheNameTypedForIt()
        {
            Docked(document => new ClashToolControl(document.ClashJobs), document => { }, (control, panel) =>
            {
                UltraGrid jobs = Ui.Field<UltraGrid>(panel, "mJobGrid");
                DataGridView view = jobs.Controls.OfType<DataGridView>().Single();
                // Each name is typed into the grid's inner editing control and committed. The
                // first row is then reselected, so the second job is added while the first is
                // selected.
                foreach (string name in new[] { "Columns v beams", "Columns v bolts" })
                {
                    Ui.Click(panel, "mClashToolbarsManager", "ClashToolbarsManager_ToolClick", "AddClashJob");
                    view.EditingControl.Text = name;
                    jobs.PerformAction(UltraGridAction.ExitEditMode);
                    Ui.DataRows(jobs).First().Selected = true;
                }
                // The names are expected in the order added, each kept on its own job rather than
                // the second overwriting the first.
                Assert.Equal(new[] { "Columns v beams", "Columns v bolts" }, control.StruWalkerDocument.ClashJobs.Select(job => job.Name));
            });
        }

        [Fact]
        public void AJobJustNamedIsTheSelectedJob()
        {
            Docked(document => new ClashToolControl(document.ClashJobs), document => { }, (control, panel) =>
            {
                UltraGrid jobs = Ui.Field<UltraGrid>(panel, "mJobGrid");
                // The second is added while the first is selected.
                foreach (string name in new[] { "Columns v beams", "Columns v bolts" })
                {
                    Ui.Click(panel, "mClashToolbarsManager", "ClashToolbarsManager_ToolClick", "AddClashJob");
                    jobs.Controls.OfType<DataGridView>().Single().EditingControl.Text = name;
                    jobs.PerformAction(UltraGridAction.ExitEditMode);
                    Application.DoEvents();
                    // After each commit and a round of DoEvents, the panel's selected jobs are
                    // expected to be exactly the job just named.
                    Assert.Equal(name, panel.SelectedClashJobs.Single().Name);
                }
            });
        }

        [Fact]
        public void ViewpointRestoresItsClipPlanesAsSavedEachInTheSlotOfItsFace()
        {
            // AnimateViews is static, so it is turned off to make the viewpoint apply at once and
            // restored in finally for other tests.
            bool animate = StruWalkerControl.AnimateViews;
            StruWalkerControl.AnimateViews = false;
            try
            {
                Docked(document => new ViewPointControl(document.ViewPoints), document => { }, (control, panel) =>
                {
                    StruWalkerDocument document = control.StruWalkerDocument;
                    // SetupDefaultClipPlanes gives the six planes indexed below, and index 0 and
                    // index 5 are used as the left and top planes.
                    document.SetupDefaultClipPlanes();
                    ClipPlane left = document.ClipPlanes[0], top = document.ClipPlanes[5];
                    left.Enabled = top.Enabled = true;
                    // A top plane facing down through z 2000, with left and top enabled, is the
                    // state the new viewpoint records.
                    top.Plane = new Plane(-Vector3.ZAxis, new Vector3(0, 0, 2000));
                    Ui.Click(panel, "mViewPointToolbarsManager", "ViewPointToolbarsManager_ToolClick", "AddViewPoint");

                    // Moving the top plane to z 3400 and disabling the left one makes the
                    // viewpoint restore both the position and the enabled flags.
                    top.Plane = new Plane(-Vector3.ZAxis, new Vector3(0, 0, 3400));
                    left.Enabled = false;
                    Ui.Click(panel, "mViewPointToolbarsManager", "ViewPointToolbarsManager_ToolClick", "ViewViewPoint");
                    // Viewing is expected to re-enable left and top, leave the other four
                    // disabled, and put the top plane back at z 2000.
                    Assert.Equal(new[] { true, false, false, false, false, true }, document.ClipPlanes.Select(plane => plane.Enabled));
                    Assert.Equal(2000, document.ClipPlanes[5].Origin.Z);

                    // Disabling the top plane and viewing again checks that the enabled flags are
                    // restored on every view, not only the first.
                    document.ClipPlanes[5].Enabled = false;
                    Ui.Click(panel, "mViewPointToolbarsManager", "ViewPointToolbarsManager_ToolClick", "ViewViewPoint");
                    Assert.True(document.ClipPlanes[5].Enabled);
                });
            }
            finally
            {
                StruWalkerControl.AnimateViews = animate;
            }
        }

        [Fact]
        public void ViewpointPanelOpenWhileAFileWithTwoViewpointsIsOpenedListsThemAndDeletesTheOneWhoseCardIsOpen()
        {
            Docked(document => new ViewPointControl(document.ViewPoints), document =>
            {
                // Two viewpoints with 8 by 8 images, camera scales 1 and 2, and the parent model
                // identifier "frame" are saved into the file Docked loads.
                document.ViewPoints.Add(new ViewPoint { Name = "North", ViewPointImage = new System.Drawing.Bitmap(8, 8), Viewpoint = new CameraSetup { Scale = 1 }, ParentModelIdentifiers = { "frame" } });
                document.ViewPoints.Add(new ViewPoint { Name = "South", ViewPointImage = new System.Drawing.Bitmap(8, 8), Viewpoint = new CameraSetup { Scale = 2 }, ParentModelIdentifiers = { "frame" } });
            }, (control, panel) =>
            {
                // No directory is created here, because Docked already made the StruWalkerTests
                // folder when it saved.
                string path = Path.Combine(Path.GetTempPath(), "StruWalkerTests", Guid.NewGuid().ToString("N") + ".bswx");
                control.StruWalkerDocument.SerializeToFile(path, StruWalkerDocument.FileFormat.Binary, null);
                // Reloading while the panel is docked checks that an open panel picks up the
                // viewpoints of the newly opened file.
                control.LoadDocument(path, false, true, false);
                Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar bar = Ui.Field<Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar>(panel, "mModelVPExplorerBar");
                // The tiles are read from the first control of the explorer bar's active group and
                // expected in saved order.
                Infragistics.Win.Misc.UltraTilePanel tiles = (Infragistics.Win.Misc.UltraTilePanel)bar.ActiveGroup.Container.Controls[0];
                Assert.Equal(new[] { "North", "South" }, tiles.Tiles.Cast<Infragistics.Win.Misc.UltraTile>().Select(tile => ((ViewPoint)tile.Tag).Name));

                // Opening the earlier card after the later one leaves only it open, so Delete takes it.
                panel.ActivateViewPoint(control.StruWalkerDocument.ViewPoints[1], false);
                panel.ActivateViewPoint(control.StruWalkerDocument.ViewPoints[0], false);
                Ui.Click(panel, "mViewPointToolbarsManager", "ViewPointToolbarsManager_ToolClick", "DeleteViewPoint");
                Assert.Equal("South", control.StruWalkerDocument.ViewPoints.Single().Name);
            });
        }

        [Fact]
        public void AClosedSelectionSetsStateButtonOpensItsCardSoAddFromViewAddsToThatSet()
        {
            Docked(document => new ClashToolControl(document.ClashJobs), document =>
            {
                document.ClashJobs.Add(new ClashJob(UnitsOfMeasurement.Millimetres, document) { Name = "Columns v beam" });
                foreach (string name in new[] { "Columns", "Fit parts" })
                    document.ClashSelectionSets.Add(new ClashSelection { Name = name, ModelIdentifier = document.Models.Single().Identifier });
            }, (control, panel) =>
            {
                Ui.DataRows(Ui.Field<UltraGrid>(panel, "mJobGrid")).Single().Selected = true;
                UltraTabControl tabs = Ui.Field<UltraTabControl>(panel, "mClashToolTabControl");
                tabs.SelectedTab = tabs.Tabs["ClashSelections"];
                Application.DoEvents();
                Infragistics.Win.Misc.UltraTilePanel tiles = Ui.Field<Infragistics.Win.Misc.UltraTilePanel>(panel, "mSelectionSetTilePanel");
                Infragistics.Win.Misc.UltraTile fitParts = tiles.Tiles[1];
                // The button sits inside the tile's label. Pressing it on the second, closed tile
                // is expected to make that tile the only large one.
                fitParts.Controls.OfType<Label>().Single().Controls.OfType<Button>().Single().PerformClick();
                Assert.Equal(new[] { fitParts }, tiles.LargeTiles);

                // After MainWindowTests.Select is given C2, AddFromView is expected to add one
                // entity to Fit parts, whose card is open, and none to Columns.
                MainWindowTests.Select(control, "C2");
                Ui.Click(panel, "mClashToolbarsManager", "ClashToolbarsManager_ToolClick", "AddFromView");
                Assert.Equal(new[] { 0, 1 }, control.StruWalkerDocument.ClashSelectionSets.Select(set => set.EntityIndexes.Count()));
            });
        }

        [Fact]
        public void CameraPathKeyFramesAndLoopComeBackWhenTheSavedFileIsOpened()
        {
            Docked(document => new CameraPathToolControl(), document => { }, (control, panel) =>
            {
                // The tool is made on the viewer and selected there. The panel is handed it only
                // just before loading.
                CameraPathTool tool = new CameraPathTool(control.View3DControl);
                control.View3DControl.SelectUserTool(tool);
                tool.AddKeyFrame();
                // The second key frame is taken after switching to the orthographic plan view, so
                // the two frames differ.
                control.View3DControl.SetStandardView(Camera.StandardView.OrthoPlan, false);
                tool.AddKeyFrame();
                tool.SetLooped(true);
                CameraSetup[] saved = tool.CameraPath.CameraKeyFrames.Select(frame => frame.CameraSetup).ToArray();
                string path = Path.Combine(Path.GetTempPath(), "StruWalkerTests", Guid.NewGuid().ToString("N") + ".bswx");
                // The viewer's camera goes in the additional serialised data, and the key frames
                // and loop flag are expected to be saved with the document.
                control.StruWalkerDocument.SerializeToFile(path, StruWalkerDocument.FileFormat.Binary, new AdditionalSerialisedData { Camera = control.View3DControl.Camera });

                panel.CameraPathTool = tool;
                // Loading the file with the tool still selected is expected to restore the same
                // camera setups, compared in order, and the loop flag.
                control.LoadDocument(path, false, true, false);
                Assert.Equal(saved, tool.CameraPath.CameraKeyFrames.Select(frame => frame.CameraSetup));
                Assert.True(tool.CameraPath.Loop);

                // The main window closes the panel on loading and hands it the tool when shown again.
                panel.CameraPathTool = tool;
                // Once the tool is handed over again, the panel's list is expected to show both
                // frames and its loop checkbox to be ticked.
                Assert.Equal(2, Ui.Field<Infragistics.Win.UltraWinListView.UltraListView>(panel, "mKeyFramesListView").Items.Count);
                Assert.True(Ui.Field<ACUltraCheckBox>(panel, "mLoopAnimationCheckBox").Checked);
            });
        }

        [Fact]
        public void APanelOpenedInAnAreaWhereAnotherIsShownComesToTheFront()
        {
            // StartWithSample returns the main form, and the shell form it hands out is disposed
            // at the end.
            MainStruWalkerForm form = MainWindowTests.StartWithSample(out ShellForm shell);
            using (shell)
            {
                Panel data = new Panel(), tool = new Panel();
                // ShowToolPanel is non-public and reached through reflection. Both panels go to
                // the bottom area, the first with "Data" and the second with "Tool" as the third
                // argument.
                foreach (Panel panel in new[] { data, tool })
                    typeof(MainStruWalkerForm).GetMethod("ShowToolPanel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(form, new object[] { panel, DockedLocation.DockedBottom, panel == data ? "Data" : "Tool", "Tool" });
                Application.DoEvents();
                // The panel shown second is expected to be visible, brought in front of the first
                // in the shared area.
                Assert.True(tool.Visible);
            }
        }

        [Fact]
        public void MaterialsOpenedAgainAfterAnotherToolShowsItsPanel()
        {
            MainStruWalkerForm form = MainWindowTests.StartWithSample(out ShellForm shell);
            using (shell)
            {
                // Checking Materials, then Lights, then Materials again covers reopening Materials
                // after another tool was opened after it.
                foreach (string key in new[] { "Materials", "Lights", "Materials" })
                    ((StateButtonTool)MainWindowTests.Toolbars(form).Tools[key]).Checked = true;
                Application.DoEvents();
                // The materials panel is read by its field name and expected to be visible once
                // the events have run.
                Assert.True(Ui.Field<Control>(form, "mMaterialsToolControl").Visible);
            }
        }

        [Fact]
        public void DraggingTheBarAboveTheBottomPanelsMakesThemTallerAndTheSizeStays()
        {
            MainStruWalkerForm form = MainWindowTests.StartWithSample(out ShellForm shell);
            using (shell)
            {
                Panel tool = new Panel();
                // The panel goes to the bottom area. Show and DoEvents make the area visible
                // before its height and the viewer's height are measured.
                form.DockToolPanel(tool, DockedLocation.DockedBottom, "Tool", "Tool");
                DockableControlPane pane = Ui.Field<UltraDockManager>(form, "mDockManager").PaneFromControl(tool);
                pane.Show();
                Application.DoEvents();
                int height = pane.DockAreaPane.Size.Height, view = form.StruWalkerControl.Height;
                // The drag bar is taken to be the only visible, bottom-docked child of the form
                // that is exactly 3 pixels high, and Single throws if none or several match.
                Control bar = form.Controls.Cast<Control>().Single(c => c.Dock == DockStyle.Bottom && c.Visible && c.Height == 3);

                // Dragged up by 120 px, in two moves of the mouse.
                foreach (int y in new[] { -60, -60 })
                {
                    // OnMouseMove is protected, so it is invoked through reflection with the left
                    // button held and the pointer at x 10, y -60, which is above the bar's top.
                    typeof(Control).GetMethod("OnMouseMove", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(bar, new object[] { new MouseEventArgs(MouseButtons.Left, 0, 10, y, 0) });
                    Application.DoEvents();
                }
                // Showing the pane again must not undo the drag. The area is expected to end 120
                // pixels taller and the viewer 120 pixels shorter.
                pane.Show();
                Application.DoEvents();
                Assert.Equal(height + 120, pane.DockAreaPane.Size.Height);
                Assert.Equal(view - 120, form.StruWalkerControl.Height);
            }
        }
    }
}
