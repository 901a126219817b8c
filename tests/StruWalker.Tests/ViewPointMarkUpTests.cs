/*
 * Checks that viewpoints and mark-ups kept in a StruWalkerDocument survive both the panels that
 * create them and a binary save and reload. Panels are driven through their private toolbar and
 * click handlers with the Ui helper while hosted beside a loaded sample control in a PanelHost,
 * whose Calls list records which host callbacks fired. SaveAndRead writes each round trip to its
 * own temporary .bswx file, so a test reads back only what it wrote. The viewpoint test turns off
 * the static AnimateViews flag so camera changes are complete before the asserts, and puts the old
 * value back in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinExplorerBar;
using TALLENEX.Applications.StruWalker.Controls;
using TALLENEX.Applications.StruWalker.Controls.IO;
using TALLENEX.Applications.StruWalker.Controls.MarkUps;
using TALLENEX.Applications.StruWalker.Controls.ViewPoints;
using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Graphics3D;
using Xunit;

namespace StruWalker.Tests
{
    public class ViewPointMarkUpTests
    {
        /// <summary>
        /// Writes the document in binary form to a GUID-named .bswx file under the temp folder and
        /// reads it back with BswxFile.Read, so the returned document is built only from what the
        /// file holds. The camera setup that Read also returns is ignored by every caller.
        /// </summary>
        private static StruWalkerDocument SaveAndRead(StruWalkerDocument document)
        {
            string path = Path.Combine(Path.GetTempPath(), "StruWalkerTests", Guid.NewGuid().ToString("N") + ".bswx");
            // CreateDirectory does nothing when the folder already exists, so it can run before
            // every write.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            document.SerializeToFile(path, StruWalkerDocument.FileFormat.Binary, null);
            CameraSetup? camera;
            return BswxFile.Read(path, out camera);
        }

        [Fact]
        public void ViewpointSavedFromThePanelRestoresCameraAndHiddenPartsAndIsDeleted()
        {
            // The control comes from the shared sample fixture together with the form hosting it,
            // and that form is disposed by the using block below.
            StruWalkerControl control = SampleModel.LoadedControl(out Form host);
            // AnimateViews is static and shared with other tests, so its value is saved here and
            // restored in the finally block however the test ends.
            bool animate = StruWalkerControl.AnimateViews;
            StruWalkerControl.AnimateViews = false;
            try
            {
                using (host)
                {
                    StruWalkerDocument document = control.StruWalkerDocument;
                    Entity c1 = control.GetAllEntities().Single(e => e.Name == "C1");
                    // The panel is built on the document's own ViewPoints list, so a viewpoint
                    // added from its toolbar shows up in document.ViewPoints.
                    ViewPointControl panel = new ViewPointControl(document.ViewPoints);
                    using (PanelHost panelHost = new PanelHost(control, panel))
                    {
                        // The state AddViewPoint must capture: target (100, 200, 300), scale 7 and
                        // C1 hidden.
                        Camera camera = control.View3DControl.Camera;
                        camera.SetTarget(new Vector3(100, 200, 300), false);
                        camera.SetScale(7, false);
                        c1.DisplayFlags = Entity.DisplayFlag.Hidden;
                        Ui.Click(panel, "mViewPointToolbarsManager", "ViewPointToolbarsManager_ToolClick", "AddViewPoint");
                        // Single also proves that one click added exactly one viewpoint.
                        ViewPoint saved = document.ViewPoints.Single();

                        // Camera and C1 are set to other values first, so the asserts after
                        // ViewViewPoint pass only if the viewpoint restored them.
                        camera.SetTarget(Vector3.Zero, false);
                        camera.SetScale(1, false);
                        c1.DisplayFlags = Entity.DisplayFlag.Displayed;
                        Ui.Click(panel, "mViewPointToolbarsManager", "ViewPointToolbarsManager_ToolClick", "ViewViewPoint");
                        Assert.Equal(new Vector3(100, 200, 300), camera.Target);
                        Assert.Equal(7, camera.Scale);
                        Assert.True(c1.Hidden);
                        // C2 was visible when the viewpoint was saved, so restoring it must leave
                        // C2 shown rather than hide every part.
                        Assert.False(control.GetAllEntities().Single(e => e.Name == "C2").Hidden);

                        Ui.Click(panel, "mViewPointToolbarsManager", "ViewPointToolbarsManager_ToolClick", "DeleteViewPoint");
                        Assert.Empty(document.ViewPoints);
                        // Deleting must also reach the host, which logs the call with the deleted
                        // viewpoint's Identifier appended.
                        Assert.Contains("RefreshResultGridRowsAfterDelete " + saved.Identifier, panelHost.Calls);
                    }
                }
            }
            finally
            {
                StruWalkerControl.AnimateViews = animate;
            }
        }

        [Fact]
        public void ViewpointComesBackFromTheFileWithItsCameraAndHiddenParts()
        {
            StruWalkerDocument document = SampleModel.Build();
            Entity c1 = document.Models[0].Entities.Single(e => e.Name == "C1");
            // C1 is hidden before the viewpoint is built, so document.HiddenEntities includes it
            // when assigned below.
            c1.DisplayFlags = Entity.DisplayFlag.Hidden;
            ViewPoint viewPoint = new ViewPoint
            {
                Name = "North elevation",
                Viewpoint = new CameraSetup { Target = new Vector3(1, 2, 3), Scale = 4, Fov = 45 },
                ParentModelIdentifiers = new List<string> { "frame" },
                HiddenEntities = document.HiddenEntities
            };
            document.ViewPoints.Add(viewPoint);

            // Single fails if the file gives back more or fewer viewpoints than the one added.
            ViewPoint read = SaveAndRead(document).ViewPoints.Single();
            Assert.Equal(viewPoint.Identifier, read.Identifier);
            Assert.Equal("North elevation", read.Name);
            Assert.Equal(new Vector3(1, 2, 3), read.Viewpoint.Value.Target);
            Assert.Equal(4, read.Viewpoint.Value.Scale);
            // Hidden parts are compared by name on the reloaded document, so the reader must tie
            // them to entities of the reloaded model.
            Assert.Equal(new[] { "C1" }, read.HiddenEntities.Select(e => e.Name));
        }

        [Fact]
        public void RedLineDrawnWithTheMarkUpToolIsListedAndComesBackWithItsReplyFromTheFile()
        {
            StruWalkerControl control = SampleModel.LoadedControl(out Form host);
            using (host)
            {
                StruWalkerDocument document = control.StruWalkerDocument;
                // As with viewpoints, the panel works on the document's own MarkUps list.
                MarkUpToolControl panel = new MarkUpToolControl(document.MarkUps);
                using (new PanelHost(control, panel))
                {
                    // The tool has to be the view's current user tool before the mouse events
                    // below are fed to it.
                    MarkUpTool tool = new MarkUpTool(control);
                    control.View3DControl.SelectUserTool(tool);
                    tool.ChangeDrawShapeTool(Shapes.Line);
                    // The drag goes from (100, 100) through (200, 150) to (250, 180); the line
                    // keeps only the press and release points, which the X values 100 and 250
                    // confirm.
                    tool.OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, 100, 100, 0));
                    tool.OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, 200, 150, 0));
                    tool.OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, 250, 180, 0));
                    tool.OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, 250, 180, 0));
                    // Lets pending window messages run before the document and panel are
                    // inspected.
                    Application.DoEvents();

                    MarkUp markUp = document.MarkUps.Single();
                    Assert.Equal(Shapes.Line, markUp.RedLines.Single().RedLineShape);
                    Assert.Equal(new[] { 100, 250 }, markUp.RedLines[0].Shape.MousePoints.Select(p => p.X));
                    // The new mark-up records the loaded model's identifier, the same "frame" the
                    // file test gives its viewpoint.
                    Assert.Equal(new[] { "frame" }, markUp.ParentModelIdentifiers);
                    Assert.Same(markUp, panel.ActiveMarkup);

                    // Notes are set straight on the object and checked again after the reload.
                    markUp.Notes = "Check the cap plate";
                    UltraExplorerBar bar = Ui.Field<UltraExplorerBar>(panel, "mModelVPExplorerBar");
                    // The explorer bar's active group holds a tile panel with exactly one tile,
                    // the new mark-up's.
                    UltraTile tile = ((UltraTilePanel)bar.ActiveGroup.Container.Controls[0]).Tiles.Cast<UltraTile>().Single();
                    // The private click handler is called with the tile's control as sender;
                    // afterwards tile.Control must be a MarkUpDataControl, which IsType checks and
                    // returns.
                    Ui.Call(panel, "PanelMode_Click", tile.Control, new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
                    MarkUpDataControl card = Assert.IsType<MarkUpDataControl>(tile.Control);
                    // A click on the picture while it is the current cell, then on Notes, leaves the picture.
                    DataGridView view = Ui.Field<Control>(card, "mMarkUpGrid").Controls.OfType<DataGridView>().Single();
                    Rectangle picture = view.GetCellDisplayRectangle(view.Columns["ViewPointImage"].Index, 0, false);
                    Rectangle notes = view.GetCellDisplayRectangle(view.Columns["Notes"].Index, 0, false);
                    WeldingTests.ClickView(view, new Point(picture.X + 5, picture.Y + 5));
                    WeldingTests.ClickView(view, new Point(picture.X + 5, picture.Y + 5));
                    WeldingTests.ClickView(view, new Point(notes.X + 5, notes.Y + 5));
                    // Same rather than Equal: the cell must still format to the very image object
                    // the mark-up holds.
                    Assert.Same(markUp.ViewPointImage, view.Rows[0].Cells["ViewPointImage"].FormattedValue);
                    MarkUpReplyControl reply = Ui.Field<MarkUpReplyControl>(card, "mMarkUpReplyControl");
                    Ui.Field<TextBox>(reply, "mCommentBox").Text = "Plate is 15 thick";
                    Ui.Field<TextBox>(reply, "mCommentorBox").Text = "site";
                    // The reply fields are filled first, because the save handler reads them and
                    // appends one reply to the mark-up.
                    Ui.Call(reply, "SaveButton_Click", reply, EventArgs.Empty);
                    Assert.Equal("site", markUp.MarUpReplies.Single().Commentor);

                    // The reload covers notes, image, red line and reply in one file.
                    MarkUp read = SaveAndRead(document).MarkUps.Single();
                    Assert.Equal(markUp.Identifier, read.Identifier);
                    Assert.Equal("Check the cap plate", read.Notes);
                    // Only the presence of the image is checked, not its pixels.
                    Assert.NotNull(read.ViewPointImage);
                    Assert.Equal(Shapes.Line, read.RedLines.Single().RedLineShape);
                    // The points are compared in order, element by element.
                    Assert.Equal(markUp.RedLines[0].MousePoints, read.RedLines[0].MousePoints);
                    Assert.Equal("Plate is 15 thick", read.MarUpReplies.Single().Comment);
                }
            }
        }
    }
}
