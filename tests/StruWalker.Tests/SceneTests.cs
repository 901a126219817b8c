/*
 * Checks the 3D scene settings that the ribbon drives: background choice, axis and grid colours, a
 * saved grid and its levels, clip planes, and fitting the view. Several tests call the form's
 * private gallery handlers through reflection with event args built by hand, instead of clicking.
 * Rendering is checked by Shows, which scans a screenshot for one exact colour. Start,
 * StartWithSample, Click, Select, Part and Toolbars come from MainWindowTests through the using
 * static.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;
using TALLENEX.Applications.StruWalker;
using TALLENEX.Applications.StruWalker.Controls;
using TALLENEX.Applications.StruWalker.Controls.Measurements;
using TALLENEX.Shared.Controls;
using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Graphics3D;
using Xunit;
using static StruWalker.Tests.MainWindowTests;

namespace StruWalker.Tests
{
    public class SceneTests
    {
        /// <summary>
        /// These flags locate the form's private instance event handlers by name.
        /// </summary>
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        /// <summary>
        /// The BackgroundGallery tool is always passed as the gallery, whatever handler is named.
        /// DoEvents afterwards lets the scene update before the assert.
        /// </summary>
        private static void GalleryEvent(MainStruWalkerForm form, string handler, GalleryToolItem item)
        {
            PopupGalleryTool gallery = (PopupGalleryTool)Toolbars(form).Tools["BackgroundGallery"];
            typeof(MainStruWalkerForm).GetMethod(handler, Private)
                .Invoke(form, new object[] { Toolbars(form), new GalleryToolItemEventArgs(gallery, item, null) });
            Application.DoEvents();
        }

        [Fact]
        public void TheBackgroundGalleryOffersATexturedAndASkyBoxSceneToChoose()
        {
            MainStruWalkerForm form = StartWithSample(out ShellForm shell);
            using (shell)
            {
                Click(form, "TexturedBackground");
                PopupGalleryTool gallery = (PopupGalleryTool)Toolbars(form).Tools["BackgroundGallery"];
                // Groups hold item keys, so the first key of each group is looked up again in
                // gallery.Items to get the item itself.
                GalleryToolItem textured = gallery.Items[gallery.Groups["texture"].Items.First()];
                GalleryToolItem skyBox = gallery.Items[gallery.Groups["skyboxes"].Items.First()];

                // The active-item change alone, with no click, must already set the textured
                // background.
                GalleryEvent(form, "BackgroundGallery_GalleryToolActiveItemChange", textured);
                Assert.IsType<TexturedBackground>(form.StruWalkerControl.Background);
                GalleryEvent(form, "BackgroundGallery_GalleryToolItemClick", skyBox);

                Assert.IsType<SkyBoxBackground>(form.StruWalkerControl.Background);
            }
        }

        /// <summary>
        /// Returns at the first pixel whose ARGB matches exactly, so shaded or blended shades of
        /// the colour do not count. A W×H shot is read up to W×H times.
        /// </summary>
        private static bool Shows(StruWalkerControl control, Color color)
        {
            using (Bitmap shot = control.View3DControl.GetScreenshot())
                for (int x = 0; x < shot.Width; x++)
                    for (int y = 0; y < shot.Height; y++)
                        if (shot.GetPixel(x, y).ToArgb() == color.ToArgb())
                            return true;
            return false;
        }

        [Fact]
        public void AxesAndGridAreDrawnInThePickedColours()
        {
            MainStruWalkerForm form = StartWithSample(out ShellForm shell);
            using (shell)
            {
                StruWalkerControl control = form.StruWalkerControl;
                // Build adds no grid lines, so one line is added outside the frame, at y = -1000,
                // to give the grid something to draw.
                control.StruWalkerDocument.Models.Single().Grid.Lines.Add(new GridLine("A", new Vector3(-1000, -1000, 0), new Vector3(6000, -1000, 0)));
                control.DisplayAxes = control.DisplayGrid = true;

                ((PopupColorPickerTool)Toolbars(form).Tools["AxesColour"]).SelectedColor = Color.Magenta;
                ((PopupColorPickerTool)Toolbars(form).Tools["GridColour"]).SelectedColor = Color.Lime;

                // Both picked colours must reach the picture exactly, because Shows accepts only
                // exact ARGB matches.
                Assert.True(Shows(control, Color.Magenta));
                Assert.True(Shows(control, Color.Lime));
            }
        }

        [Fact]
        public void AGridSavedWithTheModelComesBackAndItsLevelsCanBeChosen()
        {
            StruWalkerDocument document = SampleModel.Build();
            Grid grid = document.Models.Single().Grid;
            grid.Lines.Add(new GridLine("A", new Vector3(-1000, 100, 0), new Vector3(6000, 100, 0)));
            grid.GridLevels.Add("Ground", 0);
            grid.GridLevels.Add("Eaves", 3000);
            // Save is called here only to get a new temporary folder, and the grid document is
            // written next to the sample file in it.
            string path = Path.Combine(Path.GetDirectoryName(SampleModel.Save()), "grid.bswx");
            document.SerializeToFile(path, StruWalkerDocument.FileFormat.Binary, null);

            // Start opens the window with no model, so the grid can only come from the loaded
            // file.
            MainStruWalkerForm form = Start(out ShellForm shell);
            using (shell)
            {
                form.LoadDocument(path, false, false);
                Application.DoEvents();
                Grid loaded = form.StruWalkerControl.StruWalkerDocument.Models.Single().Grid;
                Assert.Equal(new[] { "A" }, loaded.Lines.Select(l => l.Name));
                Assert.Equal(new Vector3(6000, 100, 0), loaded.Lines[0].End);
                PopupGalleryTool gallery = (PopupGalleryTool)Toolbars(form).Tools["GridLevel"];
                // The level gallery lists the levels in the order they were added.
                Assert.Equal(new[] { "Ground", "Eaves" }, gallery.Items.Select(i => i.Title));

                // Clicking the second item, "Eaves", is passed with the first group and must set
                // CurrentLevel to 3000.
                typeof(MainStruWalkerForm).GetMethod("MainStruWalkerForm_GalleryToolItemClick", Private).Invoke(form,
                    new object[] { Toolbars(form), new GalleryToolItemEventArgs(gallery, gallery.Items[1], gallery.Groups[0]) });

                Assert.Equal(3000, loaded.CurrentLevel);
            }
        }

        [Fact]
        public void HidePlanesTakesTheClipPlaneOutOfTheView()
        {
            MainStruWalkerForm form = StartWithSample(out ShellForm shell);
            using (shell)
            {
                StruWalkerControl control = form.StruWalkerControl;
                control.StruWalkerDocument.SetupDefaultClipPlanes();
                // The tool is given the first default plane, enabled, and made the view's current
                // tool, so there is a plane to show or hide.
                ClipPlaneTool tool = new ClipPlaneTool(control.View3DControl) { ClipPlane = control.StruWalkerDocument.ClipPlanes[0] };
                tool.ClipPlane.Enabled = true;
                control.View3DControl.SelectUserTool(tool);
                StateButtonTool hidePlanes = (StateButtonTool)Toolbars(form).Tools["HidePlanes"];
                // Checked is set before each click, so the handler acts on the new state.
                // Unchecked must show orange, and checked must leave no orange pixel.
                hidePlanes.Checked = false;
                Click(form, "HidePlanes");
                Assert.True(Shows(control, Color.Orange));

                hidePlanes.Checked = true;
                Click(form, "HidePlanes");
                Assert.False(Shows(control, Color.Orange));
            }
        }

        [Fact]
        public void ALoadedModelHasTheDefaultClipPlanesForTheClipPanel()
        {
            MainStruWalkerForm form = StartWithSample(out ShellForm shell);
            using (shell)
            {
                StruWalkerDocument document = form.StruWalkerControl.StruWalkerDocument;
                // Loading gives six default planes, and the origin of the plane at index 1 equals
                // the document bounding box's maximum point.
                Assert.Equal(6, document.ClipPlanes.Count);
                Assert.Equal(document.BoundingBox.MaxPoint, document.ClipPlanes[1].Origin);

                ((PopupMenuTool)Toolbars(form).Tools["Clip"]).Checked = true;
                Click(form, "Clip");

                // After Clip, the current user tool must be a ClipPlaneTool on plane 0, and plane
                // 0 must be the only enabled plane.
                ClipPlaneTool tool = (ClipPlaneTool)form.StruWalkerControl.View3DControl.CurrentUserTool;
                Assert.Same(document.ClipPlanes[0], tool.ClipPlane);
                Assert.Equal(new[] { document.ClipPlanes[0] }, document.EnabledClipPlanes);
            }
        }

        [Fact]
        public void ResetPlanesWorksWithTheClipPanelNeverOpenedOrOnAHiddenTab()
        {
            MainStruWalkerForm form = StartWithSample(out ShellForm shell);
            using (shell)
            {
                StruWalkerDocument document = form.StruWalkerControl.StruWalkerDocument;
                document.ClipPlanes[0].Enabled = true;
                // ResetPlanes must clear every enabled plane even though the Clip panel has never
                // been opened.
                Click(form, "ResetPlanes");
                Assert.Empty(document.EnabledClipPlanes);

                // Another panel holds the right-hand tab group, so the Clip panel docks on a hidden tab.
                form.DockToolPanel(new UserControl(), DockedLocation.DockedRight, "Other", "Other");
                ((PopupMenuTool)Toolbars(form).Tools["Clip"]).Checked = true;
                Click(form, "Clip");
                Application.DoEvents();
                Click(form, "ResetPlanes");
                // With the Clip panel docked on a hidden tab, ResetPlanes must still run, leaving
                // six planes.
                Assert.Equal(6, document.ClipPlanes.Count);
            }
        }

        [Fact]
        public void FitViewToSelectionRedrawsTheView()
        {
            MainStruWalkerForm form = StartWithSample(out ShellForm shell);
            using (shell)
            {
                StruWalkerControl control = form.StruWalkerControl;
                Select(control, "B1");
                Application.DoEvents();
                int paints = 0;
                // The counter is attached only after the selection has settled, so only repaints
                // that follow FitViewToSelection are counted.
                control.View3DControl.Paint += (sender, e) => paints++;

                Click(form, "FitViewToSelection");

                // The camera target must equal B1's WorldCentre exactly.
                Assert.Equal(Part(control, "B1").WorldCentre, control.View3DControl.Camera.Target);
                Assert.True(paints > 0);
            }
        }
    }
}
