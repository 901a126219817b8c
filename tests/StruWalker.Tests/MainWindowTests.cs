/*
 * Drives the main window through its ribbon as a user would, and checks what each tool does to the
 * loaded document, the 3D view, the selection, the window title and which tools are enabled. Start
 * builds the shell and the embedded main window, and StartWithSample also loads the sample
 * document. Later steps reach the toolbars manager, private fields and private click handlers by
 * reflection. After each step they pump the message loop with Application.DoEvents, so work the
 * form has queued runs before any assertion. Parts are found by name, so each name must be unique
 * across every loaded model.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using TALLENEX.Applications.StruWalker;
using TALLENEX.Applications.StruWalker.Controls;
using TALLENEX.Applications.StruWalker.Core.Properties;
using TALLENEX.Applications.StruWalker.Forms;
using TALLENEX.Shared.Controls;
using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Graphics3D;
using TALLENEX.Shared.StruCad;
using TALLENEX.Shared.Utility;
using Xunit;

namespace StruWalker.Tests
{
    public class MainWindowTests
    {
        /// <summary>
        /// Every reflective lookup here passes these flags, which find instance members that are
        /// not public; a renamed field or handler makes GetField or GetMethod return null and the
        /// call after it throw.
        /// </summary>
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        /// <summary>The main window as the program starts it: an embedded MDI child of the shell.</summary>
        internal static MainStruWalkerForm Start(out ShellForm shell, string licenseKey = "")
        {
            // With the default empty licenseKey the form ends up in the Demo licence state, as
            // DemoRefusesTheClashPanel asserts; a key that no server can verify gives Invalid
            // instead.
            shell = new ShellForm();
            MainStruWalkerForm form = new MainStruWalkerForm(licenseKey);
            // The form is given its MDI parent before it is shown, so it opens inside the shell
            // rather than as a window of its own.
            form.MdiParent = shell;
            form.CurrentMode = StruWalkerControl.StruWalkerMode.Embedded;
            shell.Show();
            form.Show();
            // Lets the messages posted while the two windows were shown be handled before the
            // caller starts clicking.
            Application.DoEvents();
            return form;
        }

        internal static MainStruWalkerForm StartWithSample(out ShellForm shell)
        {
            MainStruWalkerForm form = Start(out shell);
            // A false second argument opens the file in place of the current document rather than
            // importing it beside it; SampleModel.Save returns the path of the saved sample.
            form.LoadDocument(SampleModel.Save(), false, false);
            Application.DoEvents();
            return form;
        }

        internal static UltraToolbarsManager Toolbars(MainStruWalkerForm form)
        {
            // The field is private to the form's base class, and reflection does not return a base
            // class's private fields from the derived type, so the lookup goes through BaseType.
            return (UltraToolbarsManager)typeof(MainStruWalkerForm).BaseType.GetField("mToolbarsManager", Private).GetValue(form);
        }

        /// <summary>A ribbon click: the tool of that key handed to the form's ToolClick handler.</summary>
        internal static void Click(MainStruWalkerForm form, string key)
        {
            // Throws if no tool has this key.
            ToolBase tool = Toolbars(form).Tools[key];
            // The form's handler is called directly instead of the tool being clicked, so a state
            // tool keeps whatever Checked value the test set beforehand; that is why several tests
            // set Checked or call InitializeChecked before Click.
            typeof(MainStruWalkerForm).GetMethod("ToolbarsManager_ToolClick", Private)
                .Invoke(form, new object[] { Toolbars(form), new ToolClickEventArgs(tool, null) });
            Application.DoEvents();
        }

        /// <summary>A click on the gallery item whose attribute is named <paramref name="attribute"/>.</summary>
        private static void GalleryClick(MainStruWalkerForm form, string galleryKey, string handler, string attribute)
        {
            // The gallery's items carry their AttributeDefinition in Tag; First throws when no
            // item's attribute has the requested name.
            PopupGalleryTool gallery = (PopupGalleryTool)Toolbars(form).Tools[galleryKey];
            GalleryToolItem item = gallery.Items.Cast<GalleryToolItem>().First(i => (i.Tag as AttributeDefinition)?.Name == attribute);
            // The item is selected before the handler runs, so the gallery's selection and the
            // event's item agree.
            gallery.SelectedItem = item;
            // Each gallery has its own private handler, so its name is passed in rather than fixed
            // here.
            typeof(MainStruWalkerForm).GetMethod(handler, Private)
                .Invoke(form, new object[] { Toolbars(form), new GalleryToolItemEventArgs(gallery, item, null) });
            Application.DoEvents();
        }

        private static bool Enabled(MainStruWalkerForm form, string key)
        {
            // SharedProps holds the state shared by every instance of the tool, so this reads
            // whether the tool is enabled wherever it appears.
            return Toolbars(form).Tools[key].SharedProps.Enabled;
        }

        internal static Entity Part(StruWalkerControl control, string name)
        {
            // Single throws when no part, or more than one, has the name.
            return control.GetAllEntities().Single(e => e.Name == name);
        }

        internal static void Select(StruWalkerControl control, params string[] names)
        {
            // Clearing first makes the selection exactly the names given, whatever was selected
            // before.
            control.StruWalkerDocument.DeselectAllEntities();
            foreach (string name in names)
                Part(control, name).Selected = true;
            // Called once, after every named part is marked.
            control.OnSelectionChanged();
        }

        private static string[] SelectedNames(StruWalkerControl control)
        {
            // Sorted by name so comparisons with the expected arrays do not depend on the order in
            // which parts were selected.
            return control.GetSelectedEntities().Select(e => e.Name).OrderBy(n => n).ToArray();
        }

        /// <summary>A second model, "annex", with one column, saved as its own .bswx.</summary>
        private static string SaveAnnex()
        {
            // The lower-case identifier is what tests compare; the capitalised Name is what
            // appears in the window title, as in "[Annex]".
            StruWalkerModel model = new StruWalkerModel { Identifier = "annex", Name = "Annex" };
            SampleModel.AddPart(model, "C9", "UC152x152x23", "3", new Vector3(9000, 0, 0), new Vector3(9152, 152, 3000));
            StruWalkerDocument document = new StruWalkerDocument();
            document.AddModel(model);
            // Written beside the sample file, so it uses the same folder that SampleModel.Save
            // returns.
            string path = Path.Combine(Path.GetDirectoryName(SampleModel.Save()), "annex.bswx");
            document.SerializeToFile(path, StruWalkerDocument.FileFormat.Binary, null);
            return path;
        }

        [Fact]
        public void OpeningAModelEnablesTheRibbonAndNamesTheWindow()
        {
            MainStruWalkerForm form = Start(out ShellForm shell);
            using (shell)
            {
                // Nothing is loaded yet, so saving is not offered.
                Assert.False(Enabled(form, "SaveStruWalkerModelToFile"));

                form.LoadDocument(SampleModel.Save(), false, false);
                Application.DoEvents();

                // The sample holds four parts: B1, C1, C2 and P1.
                Assert.Equal(4, form.StruWalkerControl.StruWalkerDocument.AllEntities.Count());
                Assert.True(Enabled(form, "SaveStruWalkerModelToFile"));
                Assert.True(Enabled(form, "ImportStruWalkerModel"));
                // Stays disabled straight after loading, while no model is selected.
                Assert.False(Enabled(form, "RemoveSelectedModel"));
                // The title ends with the loaded model's name in brackets.
                Assert.EndsWith("[Frame]", form.Text);
                // Loading alone does not count as a change to the document.
                Assert.False(form.StruWalkerControl.ChangesMade);
            }
        }

        [Fact]
        public void UnloadingTheModelDisablesTheRibbonAndTakesItsNameOffTheWindow()
        {
            MainStruWalkerForm form = StartWithSample(out ShellForm shell);
            using (shell)
            {
                form.StruWalkerControl.UnloadModel(out bool cancel);
                Application.DoEvents();

                // false means the unload went ahead.
                Assert.False(cancel);
                Assert.False(Enabled(form, "SaveStruWalkerModelToFile"));
                Assert.DoesNotContain("[Frame]", form.Text);
            }
        }

        [Fact]
        public void TheUnitsToggleNamesTheSavedImperialUnitsFromTheStart()
        {
            // The saved units are user settings shared with every other test, so the old value is
            // kept and put back in the finally block even if the assertion fails.
            UnitsOfMeasurement saved = StruWalkerSettings.Default.Units;
            StruWalkerSettings.Default.Units = UnitsOfMeasurement.Imperial;
            try
            {
                MainStruWalkerForm form = Start(out ShellForm shell);
                // The caption is read before any click, so it shows the toggle already follows the
                // saved units when the window opens.
                using (shell)
                    Assert.Equal(StruCadSystemStrings.ImperialCaption, Toolbars(form).Tools["Imperial"].SharedProps.Caption);
            }
            finally
            {
                StruWalkerSettings.Default.Units = saved;
            }
        }

        [Fact]
        public void ImportAddsAModelToTheOpenDocument()
        {
            MainStruWalkerForm form = StartWithSample(out ShellForm shell);
            using (shell)
            {
                // true imports: the annex model is added beside the open frame model rather than
                // replacing it.
                form.LoadDocument(SaveAnnex(), true, false);
                Application.DoEvents();

                // Identifiers are sorted so the check does not depend on the order of Models.
                Assert.Equal(new[] { "annex", "frame" }, form.StruWalkerControl.StruWalkerDocument.Models.Select(m => m.Identifier).OrderBy(i => i));
                // The sample's four parts plus the annex's one column.
                Assert.Equal(5, form.StruWalkerControl.GetAllEntities().Count());
                // With more than one model loaded, the title names the first and then "...".
                Assert.EndsWith("[Frame, ...]", form.Text);
            }
        }

        [Fact]
        public void OpeningAnotherModelWithoutImportReplacesTheDocument()
        {
            MainStruWalkerForm form = StartWithSample(out ShellForm shell);
            using (shell)
            {
                // Without import the annex replaces the sample, so exactly one model is left.
                form.LoadDocument(SaveAnnex(), false, false);
                Application.DoEvents();

                Assert.Equal("annex", form.StruWalkerControl.StruWalkerDocument.Models.Single().Identifier);
                Assert.EndsWith("[Annex]", form.Text);
            }
        }

        [Fact]
        public void AutoSaveWritesTheLoadedModelWithoutPrompting()
        {
            MainStruWalkerForm form = Start(out ShellForm shell);
            using (shell)
            {
                string source = SampleModel.Save();
                string target = Path.Combine(Path.GetDirectoryName(source), "autosaved.bswx");

                // The last two arguments ask for the loaded document to be saved automatically to
                // target.
                form.LoadDocument(source, false, false, true, target);
                Application.DoEvents();

                Assert.True(File.Exists(target));
                // Loading the written file back shows it holds the same four parts as the source.
                form.LoadDocument(target, false, false);
                Assert.Equal(new[] { "B1", "C1", "C2", "P1" }, form.StruWalkerControl.GetAllEntities().Select(e => e.Name).OrderBy(n => n));
                // The automatically saved path is added to the recent files list.
                Assert.Contains(target, form.StruWalkerControl.RecentFileList.Cast<string>());
            }
        }

        [Fact]
        public void DemoRefusesTheClashPanel()
        {
            MainStruWalkerForm form = StartWithSample(out ShellForm shell);
            using (shell)
            {
                // Started with no licence key, so the form is in demo mode.
                Assert.Equal(LicenseChecker.LicenseState.Demo, form.LicenseState);
                ((PopupMenuTool)Toolbars(form).Tools["Clash"]).Checked = true;

                Click(form, "Clash");

                // The clash panel field is still null, so the panel was never created.
                Assert.Null(typeof(MainStruWalkerForm).GetField("mClashTool", Private).GetValue(form));
            }
        }

        [Theory]
        [InlineData("Viewpoints", "mViewPointTool")]
        [InlineData("ShowGridPanel", "mModelDataControl")]
        [InlineData("ShowGanttChartPanel", "mGanttChartControl")]
        public void DemoRefusesTheLicensedPanels(string key, string panel)
        {
            MainStruWalkerForm form = StartWithSample(out ShellForm shell);
            using (shell)
            {
                StateButtonTool tool = (StateButtonTool)Toolbars(form).Tools[key];
                // The tool is checked before the click, so the handler sees a request to show the
                // panel.
                tool.InitializeChecked(true);

                Click(form, key);

                // Each panel's field stays null in demo mode.
                Assert.Null(typeof(MainStruWalkerForm).GetField(panel, Private).GetValue(form));
            }
        }

        [Fact]
        public void DemoRefusesToShowTheCamFileOfTheSelection()
        {
            MainStruWalkerForm form = StartWithSample(out ShellForm shell);
            using (shell)
            {
                StruWalkerControl control = form.StruWalkerControl;
                // Puts a CAM file into the model's container, keyed by its relative path; C1's
                // CamFile attribute then points at that key.
                control.StruWalkerDocument.Models.Single().CamFileContainer.CamFiles["C1.nc1"] =
                    new CamFile { RelativePath = "C1.nc1", Data = System.Text.Encoding.ASCII.GetBytes("ST\n  C1\nEN\n") };
                Part(control, "C1").Body.SetAttribute("CamFile", "C1.nc1");
                Select(control, "C1");
                int windows = shell.MdiChildren.Length;

                // Through the ribbon in demo mode, no new window opens.
                Click(form, "ShowCamFile");
                Assert.Equal(windows, shell.MdiChildren.Length);

                // The control itself does open the file, one MDI window for the one selected part,
                // so the refusal happens on the ribbon's path and not in the control.
                control.ShowSelectedCamFiles();
                Assert.Equal(windows + 1, shell.MdiChildren.Length);
            }
        }

        [Fact]
        public void AKeyNoServerVerifiesLeavesOnlyTheFreeTools()
        {
            // A well-formed key that no server verifies.
            MainStruWalkerForm form = Start(out ShellForm shell, "ABCD-EFGH-IJKL-MNOP");
            using (shell)
            {
                form.LoadDocument(SampleModel.Save(), false, false);
                Application.DoEvents();

                Assert.Equal(LicenseChecker.LicenseState.Invalid, form.LicenseState);
                // The form hands its licence state on to the control.
                Assert.Equal(LicenseChecker.LicenseState.Invalid, form.StruWalkerControl.LicenseState);
                // Saving stays available, while importing and clash checking are turned off.
                Assert.True(Enabled(form, "SaveStruWalkerModelToFile"));
                Assert.False(Enabled(form, "ImportStruWalkerModel"));
                Assert.False(Enabled(form, "Clash"));
            }
        }

        [Fact]
        public void StandardViewsTurnTheCamera()
        {
            MainStruWalkerForm form = StartWithSample(out ShellForm shell);
            using (shell)
            {
                // The same camera object is read after each click, so each view changes it in
                // place.
                Camera camera = form.StruWalkerControl.View3DControl.Camera;
                Click(form, "PlanView");
                Vector3 plan = camera.Forward;
                Click(form, "FrontView");
                Vector3 front = camera.Forward;
                Click(form, "IsoView");
                Vector3 iso = camera.Forward;

                // Plan looks straight along Z, front looks level with no Z component, and iso has
                // a clear component on every axis.
                Assert.True(Math.Abs(plan.Z) > 0.99);
                Assert.True(Math.Abs(front.Z) < 0.01);
                Assert.True(Math.Abs(iso.X) > 0.1 && Math.Abs(iso.Y) > 0.1 && Math.Abs(iso.Z) > 0.1);
            }
        }

        [Fact]
        public void FitViewFramesOnlyTheShownParts()
        {
            MainStruWalkerForm form = StartWithSample(out ShellForm shell);
            using (shell)
            {
                StruWalkerControl control = form.StruWalkerControl;
                Select(control, "C1", "C2");
                // C1 and C2 are hidden, leaving only B1 and P1 shown.
                Click(form, "SelectionHidden");

                // FitView frames only the parts still shown.
                Click(form, "FitView");

                Vector3 target = control.View3DControl.Camera.Target;
                // The last argument is the number of decimal places compared, so the target must
                // match to three decimals.
                Assert.Equal(2609, target.X, 3);
                Assert.Equal(89, target.Y, 3);
                Assert.Equal(3203, target.Z, 3);
            }
        }

        [Fact]
        public void ThePrintedPageShowsTheViewUprightAndWithinThePage()
        {
            // A control with the sample loaded, hosted in a plain form rather than the main
            // window.
            StruWalkerControl control = SampleModel.LoadedControl(out Form host);
            using (host)
            using (Bitmap view = new Bitmap(2400, 1600))
            {
                using (Graphics graphics = Graphics.FromImage(view))
                {
                    graphics.Clear(Color.Blue);
                    // Red fills the top half of the image and blue the bottom half.
                    graphics.FillRectangle(Brushes.Red, 0, 0, 2400, 800);
                }
                view.RotateFlip(RotateFlipType.Rotate180FlipX); // as the main window hands the capture over
                // Given the flipped image, the print document must turn it back over for the page
                // to show red above blue.
                StruWalkerPrintDocument document = new StruWalkerPrintDocument(null, control, view);
                using (Bitmap page = new Bitmap(1100, 850))
                using (Graphics graphics = Graphics.FromImage(page))
                {
                    graphics.Clear(Color.White);
                    // The margin bounds (100, 100, 900, 650) sit inside the full 1100 by 850 page.
                    typeof(StruWalkerPrintDocument).GetMethod("OnPrintPage", Private).Invoke(document, new object[] {
                        new PrintPageEventArgs(graphics, new Rectangle(100, 100, 900, 650), new Rectangle(0, 0, 1100, 850), document.DefaultPageSettings) });
                    int x = page.Width / 2;
                    // Walks down the middle column of the page, keeping pixels with any channel
                    // below 250 and treating paler ones as blank paper.
                    List<Color> column = Enumerable.Range(0, page.Height).Select(y => page.GetPixel(x, y)).Where(c => c.R < 250 || c.G < 250 || c.B < 250).ToList();
                    // The first coloured pixel from the top is red and the last is blue, so the
                    // view was printed upright.
                    Assert.Equal(Color.Red.ToArgb(), column.First().ToArgb());
                    Assert.Equal(Color.Blue.ToArgb(), column.Last().ToArgb());
                    // The bottom-right corner stays white, so the picture did not run past the
                    // margins.
                    Assert.Equal(Color.White.ToArgb(), page.GetPixel(page.Width - 1, page.Height - 1).ToArgb());
                }
            }
        }

        [Theory]
        [InlineData("PartSelection", new[] { "B1" })]
        [InlineData("AssemblySelection", new[] { "B1", "P1" })]
        [InlineData("TopAssemblySelection", new[] { "B1", "P1" })]
        public void APickSelectsWhatTheSelectionModeCovers(string mode, string[] expected)
        {
            MainStruWalkerForm form = StartWithSample(out ShellForm shell);
            using (shell)
            {
                StruWalkerControl control = form.StruWalkerControl;
                // The mode is chosen before the view is turned to plan, so the pick from above is
                // made under that mode.
                Click(form, mode);
                Click(form, "PlanView");
                View3DControl view = control.View3DControl;
                // Where B1's centre falls in the view's client area.
                Point point = view.GetClientPosition(Part(control, "B1").WorldCentre);

                // Client Y counts down from the top, so it is turned round against the view height
                // for the pick point.
                view.Pick(new Vector2(point.X, view.Height - point.Y), View3DControl.PickType.Pick);

                // In the sample, B1 and P1 form one assembly, so both assembly modes pick both.
                Assert.Equal(expected, SelectedNames(control));
            }
        }

        [Fact]
        public void AWindowOverTheWholeViewSelectsEveryPart()
        {
            MainStruWalkerForm form = StartWithSample(out ShellForm shell);
            using (shell)
            {
                StruWalkerControl control = form.StruWalkerControl;
                View3DControl view = control.View3DControl;

                // The window covers the whole view, so every part lies inside it.
                view.Pick(new Vector2(view.Width / 2.0, view.Height / 2.0), new Vector2(view.Width, view.Height), View3DControl.PickType.XWindowPick);

                Assert.Equal(new[] { "B1", "C1", "C2", "P1" }, SelectedNames(control));
            }
        }

        [Fact]
        public void TheEnquireToolTurnsHoverEnquiryOnUntilAnotherToolIsChosen()
        {
            MainStruWalkerForm form = StartWithSample(out ShellForm shell);
            using (shell)
            {
                StruWalkerControl control = form.StruWalkerControl;

                ((StateButtonTool)Toolbars(form).Tools["Enquire"]).Checked = true;
                // Checking Enquire by itself, with no Click, turns hover enquiry on.
                Assert.True(control.EnquireEnabled);
                Assert.True(control.View3DControl.MouseHoverEnabled);

                ((StateButtonTool)Toolbars(form).Tools["PanView"]).Checked = true;
                // Choosing another tool turns enquiry off and makes panning the current tool.
                Assert.False(control.EnquireEnabled);
                Assert.IsType<PanTool>(control.View3DControl.CurrentUserTool);
            }
        }

        [Fact]
        public void SelectAssemblySelectsThePartsOfThePickedPartsAssembly()
        {
            MainStruWalkerForm form = StartWithSample(out ShellForm shell);
            using (shell)
            {
                Select(form.StruWalkerControl, "P1");

                Click(form, "SelectAssembly");

                // P1's assembly is B1 and P1.
                Assert.Equal(new[] { "B1", "P1" }, SelectedNames(form.StruWalkerControl));
            }
        }

        [Fact]
        public void IsolateShowsOnlyTheSelectionUntilTheViewIsReset()
        {
            MainStruWalkerForm form = StartWithSample(out ShellForm shell);
            using (shell)
            {
                StruWalkerControl control = form.StruWalkerControl;
                Select(control, "B1");

                Click(form, "Isolate");
                // Isolate hides every part except the selection.
                Assert.Equal(new[] { "B1" }, control.GetAllEntities().Where(e => !e.Hidden).Select(e => e.Name));

                Click(form, "ResetView");
                // ResetView shows every part again.
                Assert.All(control.GetAllEntities(), e => Assert.False(e.Hidden));
            }
        }

        [Fact]
        public void AHiddenPartComesBackWhenAllAreShownWithEdgesAndFaces()
        {
            MainStruWalkerForm form = StartWithSample(out ShellForm shell);
            using (shell)
            {
                StruWalkerControl control = form.StruWalkerControl;
                Select(control, "C1");

                Click(form, "SelectionHidden");
                Assert.True(Part(control, "C1").Hidden);
                // Hiding the selection also deselects it.
                Assert.Empty(control.GetSelectedEntities());

                Click(form, "AllEdgesandFaces");
                // Shows every part again, with both edges and faces on.
                Assert.All(control.GetAllEntities(), e => Assert.True(!e.Hidden && e.ShowEdges && e.ShowFaces));
            }
        }

        [Fact]
        public void TransparencyAndColourChangeOnlyTheSelection()
        {
            MainStruWalkerForm form = StartWithSample(out ShellForm shell);
            using (shell)
            {
                StruWalkerControl control = form.StruWalkerControl;
                Select(control, "C2");
                Color before = Part(control, "C1").DisplayColor;

                ((UltraTrackBar)((PopupControlContainerTool)Toolbars(form).Tools["EntityTransparency"]).Control).Value = 100;
                ((PopupColorPickerTool)Toolbars(form).Tools["SelectedDisplayColour"]).SelectedColor = Color.Lime;
                Click(form, "SelectedDisplayColour");

                Assert.Equal(100, Part(control, "C2").Transparency);
                Assert.Equal(Color.Lime.ToArgb(), Part(control, "C2").DisplayColor.ToArgb());
                // C1 was not selected, so it keeps the value 255 these tests read as opaque, and
                // keeps its colour.
                Assert.Equal(255, Part(control, "C1").Transparency);
                Assert.Equal(before, Part(control, "C1").DisplayColor);
            }
        }

        [Fact]
        public void ColourByAttributeGivesEachValueItsOwnColour()
        {
            MainStruWalkerForm form = StartWithSample(out ShellForm shell);
            using (shell)
            {
                StruWalkerControl control = form.StruWalkerControl;

                GalleryClick(form, "ColorByAttribute", "ColorByAttribute_GalleryToolItemClick", "Profile");

                // C1 and C2 share a profile and so share a colour.
                Assert.Equal(Part(control, "C1").DisplayColor, Part(control, "C2").DisplayColor);
                // C1, B1 and P1 have three different profiles and so get three different colours.
                Assert.Equal(3, new[] { "C1", "B1", "P1" }.Select(n => Part(control, n).DisplayColor).Distinct().Count());
                // Recolouring counts as a change to the document, unlike loading.
                Assert.True(control.ChangesMade);
            }
        }

        [Fact]
        public void AColourTemplateMadeWithTheFormsDefaultsAndReadFromItsFileRecoloursItsPartsOpaque()
        {
            MainStruWalkerForm form = StartWithSample(out ShellForm shell);
            using (shell)
            using (ColourByAttributeTemplateForm editor = new ColourByAttributeTemplateForm(form.StruWalkerControl.StruWalkerDocument))
            {
                // One rule is built through the editor's private controls: attribute Profile,
                // value UC203x203x46. Its colour is left at the editor's default.
                Ui.Field<TextBox>(editor, "mNameBox").Text = "Columns";
                ComboBox attributes = Ui.Field<ComboBox>(editor, "mAttributeCombo");
                attributes.SelectedItem = attributes.Items.Cast<AttributeDefinition>().Single(a => a.Name == "Profile");
                Ui.Field<TextBox>(editor, "mValueBox").Text = "UC203x203x46";
                Ui.Call(editor, "AddButton_Click", null, EventArgs.Empty);
                string path = Path.GetTempFileName();
                ((AttributeTemplate)Ui.Call(editor, "CreateTemplate")).Write(path);
                AttributeTemplate read = new AttributeTemplate();
                read.Read(path);
                File.Delete(path);

                form.ApplyTemplate(read);

                Entity column = Part(form.StruWalkerControl, "C2");
                // C2 has the matching profile, so it takes the rule's default colour, red.
                Assert.Equal(Color.Red.ToArgb(), column.DisplayColor.ToArgb());
                Assert.Equal(255, column.Transparency);
                // B1's profile differs, so the rule leaves it alone.
                Assert.NotEqual(Color.Red.ToArgb(), Part(form.StruWalkerControl, "B1").DisplayColor.ToArgb());
            }
        }

        [Fact]
        public void AGradientOverAValueThatIsNotANumberFallsBackToAColourPerValue()
        {
            MainStruWalkerForm form = StartWithSample(out ShellForm shell);
            using (shell)
            {
                StruWalkerControl control = form.StruWalkerControl;
                StateButtonTool gradient = (StateButtonTool)Toolbars(form).Tools["ColorGradient"];
                // The gradient is checked before a non-numeric attribute is chosen.
                gradient.InitializeChecked(true);

                GalleryClick(form, "ColorByAttribute", "ColorByAttribute_GalleryToolItemClick", "Profile");

                // Profile values are not numbers, so the gradient is switched off and each value
                // gets its own colour.
                Assert.False(gradient.Checked);
                Assert.Equal(Part(control, "C1").DisplayColor, Part(control, "C2").DisplayColor);
                Assert.NotEqual(Part(control, "C1").DisplayColor, Part(control, "B1").DisplayColor);
            }
        }

        [Fact]
        public void AGradientOverANumberRunsFromTheSmallestToTheLargestValue()
        {
            MainStruWalkerForm form = Start(out ShellForm shell);
            using (shell)
            {
                StruWalkerDocument document = SampleModel.Build();
                foreach (Entity entity in document.AllEntities)
                    entity.SetAttribute("Length", entity.Name == "P1" ? 15.0 : entity.Name == "B1" ? 5203.0 : 3000.0);
                string path = Path.Combine(Path.GetDirectoryName(SampleModel.Save()), "lengths.bswx");
                // Saved beside the sample and loaded, so the numbers come in as attribute values
                // like any other file's.
                document.SerializeToFile(path, StruWalkerDocument.FileFormat.Binary, null);
                form.LoadDocument(path, false, false);
                Application.DoEvents();
                StruWalkerControl control = form.StruWalkerControl;
                StateButtonTool gradient = (StateButtonTool)Toolbars(form).Tools["ColorGradient"];
                gradient.InitializeChecked(true);

                GalleryClick(form, "ColorByAttribute", "ColorByAttribute_GalleryToolItemClick", "Length");

                Assert.True(gradient.Checked);
                Color shortest = Part(control, "P1").DisplayColor, longest = Part(control, "B1").DisplayColor, column = Part(control, "C1").DisplayColor;
                // Along the gradient, blue falls and red rises from smallest to largest: P1 at 15
                // is bluest, B1 at 5203 is reddest, and C1 at 3000 lies strictly between on both
                // channels.
                Assert.True(shortest.B > column.B && column.B > longest.B);
                Assert.True(shortest.R < column.R && column.R < longest.R);
            }
        }

        [Fact]
        public void LabelByAttributeLabelsTheSelectedParts()
        {
            MainStruWalkerForm form = StartWithSample(out ShellForm shell);
            using (shell)
            {
                StruWalkerControl control = form.StruWalkerControl;
                Select(control, "B1");

                GalleryClick(form, "Label by Attribute", "LabelByAttribute_GalleryToolItemClick", "Profile");

                // Labelling B1 adds exactly one annotation to the model.
                Annotation label = control.StruWalkerDocument.Models.Single().AttributeAnnotations.Single();
                // The label text holds B1's profile.
                Assert.Contains("UB406x178x60", label.Text);
                // The gallery is left checked after labelling.
                Assert.True(((PopupGalleryTool)Toolbars(form).Tools["Label by Attribute"]).Checked);
            }
        }

        [Fact]
        public void UncheckingLabelByAttributeTakesTheLabelsAway()
        {
            MainStruWalkerForm form = StartWithSample(out ShellForm shell);
            using (shell)
            {
                StruWalkerControl control = form.StruWalkerControl;
                Select(control, "B1");
                GalleryClick(form, "Label by Attribute", "LabelByAttribute_GalleryToolItemClick", "Profile");

                ((PopupGalleryTool)Toolbars(form).Tools["Label by Attribute"]).Checked = false;
                // The gallery is unchecked first, so the handler reads the click as turning labels
                // off.
                Click(form, "Label by Attribute");

                Assert.Empty(control.StruWalkerDocument.Models.Single().AttributeAnnotations);
            }
        }

        /// <summary>The main window's find-by-attribute panel, searching the sample for the column profile.</summary>
        private static FindByAttributeControl FindColumns(MainStruWalkerForm form)
        {
            // PopulateAttributes fills the panel's attribute list from the loaded models before a
            // choice is made.
            FindByAttributeControl find = (FindByAttributeControl)typeof(MainStruWalkerForm).GetField("mFindByAttributeControl", Private).GetValue(form);
            find.PopulateAttributes(form.StruWalkerControl.StruWalkerDocument.Models);
            UltraComboEditor attributes = (UltraComboEditor)typeof(FindByAttributeControl).GetField("mAttributeComboEditor", Private).GetValue(find);
            UltraComboEditor values = (UltraComboEditor)typeof(FindByAttributeControl).GetField("mValueComboEditor", Private).GetValue(find);
            // The attribute is chosen before the value; these assignments alone start the search,
            // as the next test shows with no further call.
            attributes.Value = form.StruWalkerControl.StruWalkerDocument.Models.Single().AttributeDefinitions.Single(a => a.Name == "Profile");
            values.Value = "UC203x203x46";
            return find;
        }

        [Fact]
        public void FindByAttributeSelectsAndIsolatesTheMatchingParts()
        {
            MainStruWalkerForm form = StartWithSample(out ShellForm shell);
            using (shell)
            {
                StruWalkerControl control = form.StruWalkerControl;

                FindColumns(form);

                // The search selects C1 and C2, the two parts with this profile.
                Assert.Equal(new[] { "C1", "C2" }, SelectedNames(control));
                // It also hides every part that does not match.
                Assert.Equal(new[] { "C1", "C2" }, control.GetAllEntities().Where(e => !e.Hidden).Select(e => e.Name).OrderBy(n => n));
            }
        }

        [Fact]
        public void NextStepsTheViewThroughTheFoundPartsAndWrapsRound()
        {
            MainStruWalkerForm form = StartWithSample(out ShellForm shell);
            using (shell)
            {
                StruWalkerControl control = form.StruWalkerControl;
                FindByAttributeControl find = FindColumns(form);
                // The private handler behind the panel's Next button, called directly with no
                // sender.
                MethodInfo next = typeof(FindByAttributeControl).GetMethod("NextButton_Click", Private);

                next.Invoke(find, new object[] { null, EventArgs.Empty });
                // The first Next moves the camera target to C2, the second found part.
                Assert.Equal(Part(control, "C2").WorldCentre.X, control.View3DControl.Camera.Target.X, 3);

                next.Invoke(find, new object[] { null, EventArgs.Empty });
                // The second Next wraps round to C1.
                Assert.Equal(Part(control, "C1").WorldCentre.X, control.View3DControl.Camera.Target.X, 3);
                // Stepping moves only the view; both found parts stay selected.
                Assert.Equal(new[] { "C1", "C2" }, SelectedNames(control));
            }
        }
    }
}
