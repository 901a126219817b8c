/*
 * Drives the application from its startup to its main window, and checks what the shell and main
 * form do with real models. Start calls the program's non-public static Start through reflection,
 * shows the returned shell and pumps messages once, standing in for the message loop. WhenShown
 * polls the open forms on a timer so that dialogs, modal ones included, are answered from inside
 * their own message loop. Each test arms WhenShown before the action that opens the dialog.
 * Settings changed on StruWalkerSettings.Default are put back and saved in a finally block, so
 * later tests start from the defaults.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinToolbars;
using TALLENEX.Applications.StruWalker;
using TALLENEX.Applications.StruWalker.Controls;
using TALLENEX.Applications.StruWalker.Controls.Clash;
using TALLENEX.Applications.StruWalker.Controls.IO;
using TALLENEX.Applications.StruWalker.Controls.Measurements;
using TALLENEX.Applications.StruWalker.Controls.ViewPoints;
using TALLENEX.Applications.StruWalker.Core.Properties;
using TALLENEX.Shared.Controls;
using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Graphics3D;
using TALLENEX.Shared.Utility;
using Xunit;

namespace StruWalker.Tests
{
    public class StartTests
    {
        /// <summary>Answers the next window of that type that opens, modal ones included.</summary>
        private static void WhenShown(string typeName, Action<Form> answer)
        {
            // A WinForms timer ticks on the UI thread, and it goes on ticking while a modal
            // dialog's loop runs, so the handler can reach a window whose ShowDialog has not yet
            // returned.
            Timer timer = new Timer { Interval = 20 };
            timer.Tick += (s, e) =>
            {
                // Forms are matched by the runtime type's simple name, and only once Visible, so a
                // form that is built but not yet shown is left for a later tick.
                Form shown = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == typeName && f.Visible);
                if (shown == null)
                    return;
                // Disposing before answering makes each call answer one window only, even if
                // answer opens another window of the same type; if no such window ever appears,
                // the timer keeps polling.
                timer.Dispose();
                answer(shown);
            };
            timer.Start();
        }

        /// <summary>
        /// src/Program.cs's start, as far as its message loop, with the registration prompt answered
        /// Continue and its notice OK. Counts the prompts and notices.
        /// </summary>
        private static ShellForm Start(out MainStruWalkerForm form, out int prompts, params string[] args)
        {
            int shown = 0;
            // The notice watcher is armed inside the prompt handler, before Continue is clicked,
            // because that click is what opens the notice. Each answered window adds one to shown,
            // so a prompt followed by its notice counts 2.
            WhenShown("RegistrationPromptForm", prompt =>
            {
                WhenShown("MessageBoxForm", notice => { shown++; notice.Close(); });
                shown++;
                Ui.Field<Button>(prompt, "mContinueButton").PerformClick();
            });
            // The program's Start is static and non-public, and its one parameter is the argument
            // array, so the array goes in as the single element of the invoke arguments.
            MethodInfo start = typeof(MainStruWalkerForm).Assembly.GetType("TALLENEX.Applications.StruWalker.Program")
                .GetMethod("Start", BindingFlags.Static | BindingFlags.NonPublic);
            ShellForm shell = (ShellForm)start.Invoke(null, new object[] { args });
            // Showing the shell and one DoEvents pass run the start-up work the message loop would
            // run; Single then throws unless exactly one MDI child, the main form, is open.
            shell.Show();
            Application.DoEvents();
            form = (MainStruWalkerForm)shell.MdiChildren.Single();
            // shown is copied after the start has returned, so the count covers only windows
            // answered during startup.
            prompts = shown;
            return shell;
        }

        /// <summary>
        /// For tests that need no count of the startup prompts.
        /// </summary>
        private static ShellForm Start(out MainStruWalkerForm form, params string[] args)
        {
            return Start(out form, out int prompts, args);
        }

        private static void Load(MainStruWalkerForm form, string path)
        {
            // The load is followed by a DoEvents pass so pending messages are handled before the
            // test asserts.
            form.LoadDocument(path, false, false);
            Application.DoEvents();
        }

        private static Entity Part(StruWalkerModel model, string name, Body.BodyType kind)
        {
            // Every part gets the same corner and size; only the name and the body type set below
            // differ, which is what the import choices in the tests select on.
            Entity part = SampleModel.AddPart(model, name, "P", "1", new Vector3(0, 0, 0), new Vector3(100, 100, 100));
            part.Body.SetAttribute("BodyType", kind);
            return part;
        }

        [Fact]
        public void InDemoTheStartShowsTheRegistrationPromptOnceAndContinueGoesOnInDemo()
        {
            string sample = SampleModel.Save();
            using (Start(out MainStruWalkerForm form, out int prompts, sample))
            {
                Application.DoEvents();

                // One registration prompt plus its one notice, each counted once by the handler in
                // Start.
                Assert.Equal(2, prompts);
                Assert.Equal(LicenseChecker.LicenseState.Demo, form.LicenseState);
                // The model path given as the start argument is loaded during startup, and its
                // four entities are all present.
                Assert.Equal(4, form.StruWalkerControl.GetAllEntities().Count());
            }
        }

        [Fact]
        public void LiteModeSavedInTheOptionsRefusesTheLiteGatedToolsAfterARestart()
        {
            // The setting is written before the start, so the start reads lite mode as a restart
            // would.
            StruWalkerSettings.Default.LiteMode = true;
            try
            {
                using (Start(out MainStruWalkerForm form))
                {
                    Load(form, SampleModel.Save());

                    Assert.True(form.StruWalkerControl.LiteMode);
                    // Lite mode disables Lights but leaves Measure enabled.
                    Assert.False(MainWindowTests.Toolbars(form).Tools["Lights"].SharedProps.Enabled);
                    Assert.True(MainWindowTests.Toolbars(form).Tools["Measure"].SharedProps.Enabled);
                }
            }
            finally
            {
                StruWalkerSettings.Default.LiteMode = false;
                StruWalkerSettings.Default.Save();
            }
        }

        [Fact]
        public void TheShellsAboutShowsTheWindowsOwnAboutBox()
        {
            using (ShellForm shell = Start(out MainStruWalkerForm form))
            {
                string title = null;
                // Armed before the click, because the About box may be modal and the click would
                // not return until it closes.
                WhenShown("AboutForm", about => { title = about.Text; about.Close(); });
                // Only one level of each top menu's drop-down items is searched, and the text must
                // match exactly, mnemonic ampersand included.
                shell.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>()).Single(i => i.Text == "&About...").PerformClick();

                Assert.Equal("About bim-review", title);
            }
        }

        [Fact]
        public void TheShellsImportLeavesOutTheUntickedPartsAndClashesAndColoursTheRestInWhatIsLoadedAndSaved()
        {
            // A new GUID folder per run keeps files from other runs out of the import; the model
            // itself goes in a Tower folder inside it.
            string folder = Path.Combine(Path.GetTempPath(), "StruWalkerTests", Guid.NewGuid().ToString("N"), "Tower");
            Directory.CreateDirectory(folder);
            StruWalkerModel model = new StruWalkerModel { Identifier = "tower", Name = "Tower" };
            // Only C1 carries an EUA attribute, so the last assertion sees whether EUAs are
            // stripped from entities as well as from the definitions.
            Part(model, "C1", Body.BodyType.Member).SetAttribute("EUAOwner", "Site");
            Part(model, "B1", Body.BodyType.Member);
            Part(model, "P1", Body.BodyType.Plate);
            Part(model, "K1", Body.BodyType.Bolt);
            model.Grid.Lines.Add(new GridLine("A", new Vector3(0, 0, 0), new Vector3(0, 5000, 0)));
            StruWalkerDocument document = new StruWalkerDocument();
            document.AddModel(model);
            // One clash job, one grid line, a plate and a bolt give every unticked choice
            // something to remove.
            document.ClashJobs.Add(new ClashJob(UnitsOfMeasurement.Millimetres, document) { Name = "All" });
            string path = Path.Combine(folder, "tower.bswx");
            document.SerializeToFile(path, StruWalkerDocument.FileFormat.Binary, null);

            using (ShellForm shell = Start(out MainStruWalkerForm form))
            {
                WhenShown("ImportSelectionForm", choices =>
                {
                    // Unticks everything but members, so only the two Member parts, C1 and B1,
                    // survive the import.
                    foreach (string box in new[] { "mPlatesCheckBox", "mBoltsCheckBox", "mClashesCheckBox", "mByLayerCheckBox", "mGridsCheckBox", "mEuasCheckBox" })
                        Ui.Field<CheckBox>(choices, box).Checked = false;
                    Control member = Ui.Field<Control>(choices, "mMemberColorButton");
                    // Runs the colour button's handlers in the order the UI raises them: drop
                    // down, choose orange in the picker tool, close up. The closing handler is
                    // what gives members the chosen colour.
                    Ui.Call(choices, "ColorButton_DroppingDown", member, new CancelEventArgs());
                    ((PopupColorPickerTool)Ui.Field<UltraToolbarsManager>(choices, "mToolbarsManager").Tools["ColorPicker"]).SelectedColor = Color.Orange;
                    Ui.Call(choices, "ColorButton_ClosedUp", member, EventArgs.Empty);
                    Ui.Field<Button>(choices, "mOKButton").PerformClick();
                });
                // The dialog is answered by the watcher above while ImportModel waits on it.
                shell.ImportModel(path);
                Application.DoEvents();

                // The import writes its copy to a StruWalk folder beside the source, named after
                // the model's Name, Tower, not after the file name tower.
                string saved = Path.Combine(folder, "StruWalk", "Tower.bswx");
                // The same checks run on the document in memory and on the file read back from
                // disk.
                foreach (StruWalkerDocument result in new[] { form.StruWalkerControl.StruWalkerDocument, BswxFile.Read(saved, out CameraSetup? camera) })
                {
                    Assert.Equal(new[] { "B1", "C1" }, result.AllEntities.Select(e => e.Name).OrderBy(n => n));
                    Assert.All(result.AllEntities, e => Assert.Equal(Color.Orange.ToArgb(), e.DisplayColor.ToArgb()));
                    Assert.Empty(result.ClashJobs);
                    Assert.Empty(result.Models.Single().Grid.Lines);
                    // Both the model's attribute definitions and every entity's attribute keys are
                    // searched for EUA names.
                    Assert.DoesNotContain(result.Models.Single().AttributeDefinitions.Concat(result.AllEntities.SelectMany(e => e.Attributes.Keys)), d => d.Key.StartsWith("EUA"));
                }
            }
        }

        [Fact]
        public void FilterOnLoadRefusesNoTickedRowsLoadsNothingOnCancelAndOnlyTheTickedPartsOnOk()
        {
            string sample = SampleModel.Save();
            // With the filter on, every load shows the filter dialog first.
            StruWalkerSettings.Default.FilterModelOnLoad = true;
            try
            {
                using (Start(out MainStruWalkerForm form))
                {
                    int notices = 0;
                    WhenShown("ModelImportFilterForm", filter =>
                    {
                        WhenShown("MessageBoxForm", notice => { notices++; notice.Close(); });
                        // OK with no rows ticked raises a notice, which the watcher armed above
                        // counts and closes.
                        Ui.Field<Button>(filter, "mDeselectAllButton").PerformClick();
                        Ui.Field<Button>(filter, "mOkButton").PerformClick();
                        // Cancel is posted with BeginInvoke, so it runs only after the OK click
                        // has returned, and it closes the filter that is still open.
                        filter.BeginInvoke(new Action(Ui.Field<Button>(filter, "mCancelButton").PerformClick));
                    });
                    Load(form, sample);

                    // One refusal notice, and the cancelled load added no model.
                    Assert.Equal(1, notices);
                    Assert.Empty(form.StruWalkerControl.StruWalkerDocument.Models);

                    WhenShown("ModelImportFilterForm", filter =>
                    {
                        UltraGrid grid = Ui.Field<UltraGrid>(filter, "mFilterGrid");
                        // The flat view lists P1 once, after its assembly.
                        Ui.DataRows(grid).Single(r => ((WeakReference)((Infragistics.Win.UltraWinDataSource.UltraDataRow)r.ListObject).Tag).Target is Entity e && e.Name == "P1").Cells[0].Value = false;
                        Ui.Field<Button>(filter, "mOkButton").PerformClick();
                    });
                    Load(form, sample);

                    // P1 is left out; B1, C1 and C2 load.
                    Assert.Equal(new[] { "B1", "C1", "C2" }, form.StruWalkerControl.GetAllEntities().Select(e => e.Name).OrderBy(n => n));
                }
            }
            finally
            {
                StruWalkerSettings.Default.FilterModelOnLoad = false;
                StruWalkerSettings.Default.Save();
            }
        }

        [Fact]
        public void TheRecentListShowsTheModelJustOpened()
        {
            string sample = SampleModel.Save();
            using (Start(out MainStruWalkerForm form))
            {
                Load(form, sample);

                // The first item of the recent list is the full path just opened.
                Assert.Equal(sample, ((ListTool)MainWindowTests.Toolbars(form).Tools["MostRecentList"]).ListToolItems[0].Text);
            }
        }

        [Fact]
        public void EnquireAttributesListsTheSelectedModelsAttributesToChooseForTheTooltip()
        {
            using (Start(out MainStruWalkerForm form))
            {
                Load(form, SampleModel.Save());

                UltraListView list = Ui.Field<UltraListView>(form, "mEnquireAttributesListView");
                // Sorted, the list shows the sample's three attribute names.
                Assert.Equal(new[] { "Mark", "Phase", "Profile" }, list.Items.Cast<UltraListViewItem>().Select(i => i.Text).OrderBy(t => t));
            }
        }

        [Fact]
        public void TheViewpointPanelRefilledByAnOpenDisposesItsOldTilePanels()
        {
            StruWalkerControl control = SampleModel.LoadedControl(out Form host);
            // A viewpoint on model frame, with an image, so the panel builds a tile for it.
            control.StruWalkerDocument.ViewPoints.Add(new ViewPoint { Name = "North", ViewPointImage = new Bitmap(8, 8), Viewpoint = new CameraSetup { Scale = 1 }, ParentModelIdentifiers = { "frame" } });
            string path = Path.Combine(Path.GetTempPath(), "StruWalkerTests", Guid.NewGuid().ToString("N") + ".bswx");
            control.StruWalkerDocument.SerializeToFile(path, StruWalkerDocument.FileFormat.Binary, null);
            ViewPointControl panel = new ViewPointControl(control.StruWalkerDocument.ViewPoints);
            using (host)
            using (new PanelHost(control, panel))
            {
                // The tile panel is taken before the reopen; after LoadDocument refills the
                // viewpoint panel, that old panel must be disposed.
                Control tiles = Ui.Field<UltraExplorerBar>(panel, "mModelVPExplorerBar").ActiveGroup.Container.Controls[0];
                control.LoadDocument(path, false, true, false);
                Application.DoEvents();

                Assert.True(tiles.IsDisposed);
            }
        }
    }
}
