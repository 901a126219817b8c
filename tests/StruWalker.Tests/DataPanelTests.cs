/*
 * Tests the docked data panels, the drawing and import selection dialogs, and the attachment
 * lists, each driven the way its designer-wired events would drive it. PanelHost plays the main
 * form: it hosts one panel, hands it the loaded control and logs every call-back in Calls. Ui
 * reaches private fields, handlers and toolbar tools by reflection. A test therefore sets a
 * control's value and then calls the handler the event would have fired, in the order it would
 * fire. Grid rows are mapped back to the part or assembly they show through the WeakReference in
 * each row's Tag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinToolbars;
using TALLENEX.Applications.StruWalker;
using TALLENEX.Applications.StruWalker.Controls;
using TALLENEX.Applications.StruWalker.Controls.IO;
using TALLENEX.Applications.StruWalker.Controls.ViewPoints;
using Xunit;

namespace StruWalker.Tests
{
    /// <summary>
    /// A docked panel's window as the main form provides it: the panel finds the form through
    /// IStruWalkerFormInterface; calls back to the form are recorded.
    /// </summary>
    internal sealed class PanelHost : Form, IStruWalkerFormInterface
    {
        /// <summary>
        /// Each call-back appends its name, plus its argument for RefreshResultGridRowsAfterDelete
        /// and KeyDown, in call order.
        /// </summary>
        public readonly List<string> Calls = new List<string>();

        /// <summary>
        /// The panel fills the window, and showing it and pumping messages once creates its handles
        /// before the test touches it. The control is stored before Show, so it is already
        /// available if the panel asks for it while being shown.
        /// </summary>
        public PanelHost(StruWalkerControl control, Control panel)
        {
            StruWalkerControl = control;
            Width = 500;
            Height = 700;
            panel.Dock = DockStyle.Fill;
            Controls.Add(panel);
            Show();
            Application.DoEvents();
        }

        public StruWalkerControl StruWalkerControl { get; }
        public Form Form => this;
        /// <summary>
        /// The document's first model, or null when it has none.
        /// </summary>
        public StruWalkerModel GetSelectedModel() => StruWalkerControl.StruWalkerDocument.Models.FirstOrDefault();
        public void ShowDrawing(string path) => Calls.Add("ShowDrawing");
        public void ShowCamFile(string path) => Calls.Add("ShowCamFile");
        public void PrintDrawing(string path, bool dialog) => Calls.Add("PrintDrawing");
        public void ClashJobsChanged() => Calls.Add("ClashJobsChanged");
        public void ShowClashes() => Calls.Add("ShowClashes");
        public void ResetIsolateClashResult() => Calls.Add("ResetIsolateClashResult");
        public void RefreshResultGridRowsAfterDelete(string identifier) => Calls.Add("RefreshResultGridRowsAfterDelete " + identifier);
        public void EnableViewPointTool(bool enable) => Calls.Add("EnableViewPointTool");
        public void ActivateViewPoint(ViewPoint viewPoint, bool newViewpoint) => Calls.Add("ActivateViewPoint");
        public void ViewViewPoint(ViewPoint viewPoint) => Calls.Add("ViewViewPoint");
        public void StopAttributeSequenceAnimation() => Calls.Add("StopAttributeSequenceAnimation");
        public void OpenWeldingEnvironment(TALLENEX.Applications.StruWalker.Controls.Assembly selectedAssembly = null) => Calls.Add("OpenWeldingEnvironment");
        /// <summary>
        /// new hides Form's KeyDown event behind the interface method of the same name.
        /// </summary>
        public new void KeyDown(Keys key) => Calls.Add("KeyDown " + key);
    }

    /// <summary>Reaches a panel's own handlers and parts, as its designer wiring would.</summary>
    internal static class Ui
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>Runs <paramref name="act"/>; the dialogs it opens are answered in turn by <paramref name="answers"/>.</summary>
        public static void Answering(Action act, params Action<Form>[] answers)
        {
            // Dialogs already given an answer, so each modal form is answered once and answers go
            // out in the order the dialogs open.
            List<Form> answered = new List<Form>();
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                // A Windows Forms timer ticks on the UI thread, so it keeps firing inside the
                // message loop a modal dialog runs while act waits on it.
                timer.Tick += (s, e) =>
                {
                    // Each tick takes at most one new modal form; with none open, it tries again
                    // on the next tick, 50 ms later.
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && !answered.Contains(f));
                    if (dialog == null)
                        return;
                    answered.Add(dialog);
                    // The timer stops before the last answer runs, so dialogs opened after it are
                    // left alone. With no answers at all, the first dialog found makes answers[0]
                    // throw. If act opens fewer dialogs than there are answers, the timer keeps
                    // polling until it is disposed at the end of the using block.
                    if (answered.Count == answers.Length)
                        timer.Stop();
                    answers[answered.Count - 1](dialog);
                };
                timer.Start();
                act();
            }
        }

        public static object Call(object target, string method, params object[] args)
        {
            // Matches by name and argument count only; Single throws when no method, or more than
            // one, has that shape.
            MethodInfo info = target.GetType().GetMethods(Any).Single(m => m.Name == method && m.GetParameters().Length == args.Length);
            try
            {
                return info.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                // Rethrows the handler's own exception with its original stack, so Assert.Throws
                // and the test output see it rather than the reflection wrapper. Throw always
                // throws; the bare throw after it only closes the catch block.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        public static T Field<T>(object target, string name)
        {
            // Walks up the base types with DeclaredOnly, because private fields declared on a base
            // class are not returned by a lookup on the derived type. The first match, starting
            // from the most derived type, wins.
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, Any | BindingFlags.DeclaredOnly);
                // A field of another type fails the cast with InvalidCastException.
                if (field != null)
                    return (T)field.GetValue(target);
            }
            throw new MissingFieldException(name);
        }

        /// <summary>Clicks a toolbar tool: the panel's ToolClick handler gets the manager's tool.</summary>
        public static void Click(object panel, string manager, string handler, string key)
        {
            ToolBase tool = Field<UltraToolbarsManager>(panel, manager).Tools[key];
            // The panel goes in as sender, and the event arguments carry the manager's own tool
            // with no list item.
            Call(panel, handler, panel, new ToolClickEventArgs(tool, null));
        }

        /// <summary>Pumps the message loop until the condition holds (at most 10 s).</summary>
        public static void WaitFor(Func<bool> condition)
        {
            // The condition is polled every 10 ms while messages are pumped, so work that reports
            // back through the UI thread can finish.
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            // One last pump and check: a condition still false after 10 s fails the test through
            // Assert.True.
            Application.DoEvents();
            Assert.True(condition());
        }

        public static List<UltraGridRow> DataRows(UltraGrid grid)
        {
            // Only data rows are enumerated, so group-by and other non-data rows never reach the
            // caller.
            return grid.Rows.GetRowEnumerator(GridRowType.DataRow, null, null).Cast<UltraGridRow>().ToList();
        }
    }
    public class DataPanelTests
    {
        /// <summary>
        /// Null when the row's list object is not an UltraDataRow, its Tag is not a WeakReference,
        /// or the target has been collected.
        /// </summary>
        private static object Target(UltraGridRow row)
        {
            return ((row.ListObject as UltraDataRow)?.Tag as WeakReference)?.Target;
        }

        /// <summary>Types a value into the part's cell of the attribute's column and leaves the cell.</summary>
        private static void Edit(ModelDataControl panel, Entity entity, AttributeDefinition definition, object value)
        {
            UltraGrid grid = Ui.Field<UltraGrid>(panel, "mUltraGrid");
            // The column is found by its Tag's weak target being the attribute definition; Single
            // throws if no column, or several, show it.
            string key = ((UltraDataSource)grid.DataSource).Band.Columns.Cast<UltraDataColumn>().Single(c => (c.Tag as WeakReference)?.Target == definition).Key;
            UltraGridCell cell = Ui.DataRows(grid).Single(r => Target(r) == entity).Cells[key];
            // Activating the cell first ties the edit to this row and column. The two exit-edit
            // handlers then run in the order the grid raises them: Before with null arguments,
            // After with EventArgs.Empty.
            cell.Activate();
            cell.Value = value;
            Ui.Call(panel, "UltraGrid_BeforeExitEditMode", grid, null);
            Ui.Call(panel, "UltraGrid_AfterExitEditMode", grid, EventArgs.Empty);
        }

        [Fact]
        public void ModelDataGridShowsThePartsAndWritesAnEditedValueBackToThePart()
        {
            StruWalkerControl control = SampleModel.LoadedControl(out Form host);
            using (host)
            {
                StruWalkerModel model = control.StruWalkerDocument.Models.Single();
                // A user attribute no part has yet, so any value it gets can only come from the
                // grid edit.
                AttributeDefinition inspector = model.AddUserAttributeDefinition("Inspector", typeof(string));
                Entity c1 = model.Entities.Single(e => e.Name == "C1");
                ModelDataControl panel = new ModelDataControl();
                using (new PanelHost(control, panel))
                {
                    panel.RefreshGrid();
                    UltraGrid grid = Ui.Field<UltraGrid>(panel, "mUltraGrid");
                    List<UltraGridRow> rows = Ui.DataRows(grid);
                    // Entities and assemblies share the grid, and names are sorted because row
                    // order is not part of the check. Four assembly rows appear alongside the four
                    // parts.
                    Assert.Equal(new[] { "B1", "C1", "C2", "P1" }, rows.Select(Target).OfType<Entity>().Select(e => e.Name).OrderBy(n => n));
                    Assert.Equal(4, rows.Select(Target).OfType<TALLENEX.Applications.StruWalker.Controls.Assembly>().Count());

                    // Writing through the grid must set the value on C1 alone; C2 still has none
                    // afterwards.
                    Edit(panel, c1, inspector, "JB");

                    object value;
                    Assert.True(c1.GetAttribute(inspector, out value));
                    Assert.Equal("JB", value);
                    Assert.False(model.Entities.Single(e => e.Name == "C2").GetAttribute(inspector, out value));
                }
            }
        }

        [Fact]
        public void ModelDataEditOfABodyValueChangesTheBodyAndAClearedCellRemovesTheValue()
        {
            StruWalkerControl control = SampleModel.LoadedControl(out Form host);
            using (host)
            {
                StruWalkerModel model = control.StruWalkerDocument.Models.Single();
                Entity b1 = model.Entities.Single(e => e.Name == "B1");
                // Grade is set on B1's body rather than the entity, so the grid's edit has to land
                // on the body.
                b1.Body.SetAttribute("Grade", "S355");
                AttributeDefinition grade = model.AttributeDefinitions.Single(d => d.Name == "Grade");
                AttributeDefinition phase = model.AttributeDefinitions.Single(d => d.Name == "Phase");
                ModelDataControl panel = new ModelDataControl();
                using (new PanelHost(control, panel))
                {
                    panel.RefreshGrid();
                    Edit(panel, b1, grade, "S275");
                    // DBNull.Value is what a cleared cell holds; clearing Phase must remove the
                    // value from B1.
                    Edit(panel, b1, phase, DBNull.Value);

                    object value;
                    Assert.True(b1.Body.GetAttribute(grade, out value));
                    Assert.Equal("S275", value);
                    // The new Grade sits on the body only; the entity's own Attributes gain no
                    // Grade entry.
                    Assert.False(b1.Attributes.ContainsKey(grade));
                    Assert.False(b1.GetAttribute(phase, out value));
                }
            }
        }

        /// <summary>
        /// Each tool key is expected to give these counts from the sample's four parts and four
        /// assemblies. The two assembly filters agree and subAssemblies shows none, so all four
        /// assemblies count as top-level.
        /// </summary>
        [Theory]
        [InlineData("entities", 4, 0)]
        [InlineData("Assemblies", 0, 4)]
        [InlineData("topAssemblies", 0, 4)]
        [InlineData("subAssemblies", 0, 0)]
        [InlineData("All", 4, 4)]
        public void ModelDataGridFilterShowsTheChosenKindOfRow(string tool, int entities, int assemblies)
        {
            StruWalkerControl control = SampleModel.LoadedControl(out Form host);
            using (host)
            {
                ModelDataControl panel = new ModelDataControl();
                using (new PanelHost(control, panel))
                {
                    panel.RefreshGrid();
                    // The handler is named without the field's m prefix here, unlike the
                    // comparison panel's, so each panel's own handler name must be used.
                    Ui.Click(panel, "mGridOptionsToolbarsManager", "GridOptionsToolbarsManager_ToolClick", tool);
                    List<object> rows = Ui.DataRows(Ui.Field<UltraGrid>(panel, "mUltraGrid")).Select(Target).ToList();
                    Assert.Equal(entities, rows.OfType<Entity>().Count());
                    Assert.Equal(assemblies, rows.OfType<TALLENEX.Applications.StruWalker.Controls.Assembly>().Count());
                }
            }
        }

        /// <summary>Chooses Profile and the UC203x203x46 value in the panel, as a user does.</summary>
        private static void FindColumnProfile(StruWalkerControl control, FindByAttributeControl panel)
        {
            panel.PopulateAttributes(control.StruWalkerDocument.Models);
            AttributeDefinition profile = control.StruWalkerDocument.Models[0].AttributeDefinitions.Single(d => d.Name == "Profile");
            // Choosing the definition in the attribute combo fills the value combo, which the next
            // assertion checks before a value is picked.
            Ui.Field<UltraComboEditor>(panel, "mAttributeComboEditor").Value = profile;
            UltraComboEditor values = Ui.Field<UltraComboEditor>(panel, "mValueComboEditor");
            Assert.Contains("UC203x203x46", values.Items.Cast<ValueListItem>().Select(i => i.DataValue));
            values.Value = "UC203x203x46";
            // The search runs through the ValueChanged handler, called here after Value is set.
            Ui.Call(panel, "ValueComboEditor_ValueChanged", values, EventArgs.Empty);
        }

        [Fact]
        public void FindByAttributeSelectsThePartsWithTheChosenValue()
        {
            StruWalkerControl control = SampleModel.LoadedControl(out Form host);
            using (host)
            {
                FindByAttributeControl panel = new FindByAttributeControl { StruWalkerControl = control };
                using (new PanelHost(control, panel))
                {
                    FindColumnProfile(control, panel);

                    // Both columns carry UC203x203x46, so both end up selected.
                    Assert.Equal(new[] { "C1", "C2" }, control.GetSelectedEntities().Select(e => e.Name).OrderBy(n => n));
                }
            }
        }

        [Fact]
        public void PreviousAfterTheSelectionShrankStepsToThePartStillSelected()
        {
            StruWalkerControl control = SampleModel.LoadedControl(out Form host);
            using (host)
            {
                // Giving B1 the same profile makes three matching parts, so Next has parts to step
                // through.
                MainWindowTests.Part(control, "B1").SetAttribute("Profile", "UC203x203x46");
                FindByAttributeControl panel = new FindByAttributeControl { StruWalkerControl = control };
                using (new PanelHost(control, panel))
                {
                    FindColumnProfile(control, panel);
                    Ui.Call(panel, "NextButton_Click", panel, EventArgs.Empty);
                    Ui.Call(panel, "NextButton_Click", panel, EventArgs.Empty);
                    // After stepping, the selection is narrowed by hand to C2; Previous must then
                    // land on C2, the one part still selected.
                    MainWindowTests.Select(control, "C2");

                    Ui.Call(panel, "PreviousButton_Click", panel, EventArgs.Empty);
                    Assert.Equal(new[] { "C2" }, control.GetSelectedEntities().Select(e => e.Name));
                }
            }
        }

        [Fact]
        public void DrawingUntickedWhenSavingIsTakenOffEveryPartWithThatMark()
        {
            StruWalkerDocument document = SampleModel.Build();
            StruWalkerModel model = document.Models.Single();
            // Only C.pdf is stored in the model's drawing container; B1's Drawing attribute names
            // B1.pdf, which has no entry there.
            model.DrawingsContainer.DrawingFiles["C.pdf"] = new DrawingFile { RelativePath = "C.pdf", Data = new byte[1] };
            foreach (string name in new[] { "C1", "C2", "B1" })
            {
                Body body = model.Entities.Single(e => e.Name == name).Body;
                // C1 and C2 share mark C and B1 has its own, so the form shows two member rows.
                string mark = name == "B1" ? "B1" : "C";
                body.SetAttribute("BodyType", Body.BodyType.Member);
                body.SetAttribute("Mark", mark);
                body.SetAttribute("Drawing", mark + ".pdf");
                body.SetAttribute("CamFile", mark + ".nc");
            }

            using (DrawingSelectionForm form = new DrawingSelectionForm(document))
            {
                UltraDataSource source = Ui.Field<UltraDataSource>(form, "mModelDrawingDataSource");
                // Member rows hang as children of the first model row in MemberBand, one per mark.
                UltraDataRowsCollection members = source.Rows[0].GetChildRows("MemberBand");
                Assert.Equal(new[] { "B1", "C" }, members.Cast<UltraDataRow>().Select(r => (string)r["Mark"]).OrderBy(m => m));
                // Unticking FabricationDrawing on the C row must act on both parts with that mark
                // once OK is pressed.
                members.Cast<UltraDataRow>().Single(r => (string)r["Mark"] == "C")["FabricationDrawing"] = false;
                Ui.Call(form, "OKButton_Click", form, EventArgs.Empty);
            }

            object value;
            // Drawing is gone from both C parts while CamFile stays, so only the drawing choice
            // was applied; B1 keeps its drawing.
            foreach (string name in new[] { "C1", "C2" })
            {
                Body body = model.Entities.Single(e => e.Name == name).Body;
                Assert.False(body.GetAttribute("Drawing", out value));
                Assert.True(body.GetAttribute("CamFile", out value));
            }
            Assert.True(model.Entities.Single(e => e.Name == "B1").Body.GetAttribute("Drawing", out value));
        }

        [Fact]
        public void ImportChoicesProposeAFreeFileNameAndLeaveOutUntickedClashesAndAttachments()
        {
            // A fresh folder under the temp path, named by a GUID, keeps runs apart; the model is
            // saved into its StruWalk subfolder.
            string folder = Path.Combine(Path.GetTempPath(), "StruWalkerTests", Guid.NewGuid().ToString("N"), "Tower");
            Directory.CreateDirectory(Path.Combine(folder, "StruWalk"));
            string existing = Path.Combine(folder, "StruWalk", "Tower.bswx");
            StruWalkerDocument document = SampleModel.Build();
            // One clash job and one file attachment give the two options that get unticked
            // something to leave out.
            document.ClashJobs.Add(new TALLENEX.Applications.StruWalker.Controls.Clash.ClashJob(TALLENEX.Shared.Utility.UnitsOfMeasurement.Millimetres, document) { Name = "All" });
            File.WriteAllText(Path.Combine(folder, "note.txt"), "weld procedure");
            FileListAttribute files = new FileListAttribute();
            files.Files.Add(new FileAttribute(Path.Combine(folder, "note.txt")));
            document.Models[0].Entities[0].SetAttribute("FileAttachments", files);
            document.SerializeToFile(existing, StruWalkerDocument.FileFormat.Binary, null);

            ImportSelectionResult result;
            using (ImportSelectionForm form = new ImportSelectionForm(folder))
            {
                // Tower.bswx already exists, so the proposed name is Tower1.bswx in the same
                // folder.
                Assert.Equal(Path.Combine(folder, "StruWalk", "Tower1.bswx"), Ui.Field<Control>(form, "mFilePathTextBox").Text);
                Ui.Field<CheckBox>(form, "mClashesCheckBox").Checked = false;
                Ui.Field<CheckBox>(form, "mFileAttachmentsCheckBox").Checked = false;
                // OK must close with DialogResult.OK and expose the choices as Result, which
                // LoadDocument then applies.
                Ui.Call(form, "OKButton_Click", form, EventArgs.Empty);
                Assert.Equal(DialogResult.OK, form.DialogResult);
                result = form.Result;
            }

            using (Form host = new Form())
            {
                StruWalkerControl control = new StruWalkerControl { Dock = DockStyle.Fill };
                host.Controls.Add(control);
                host.Show();
                // Loading with the result leaves out clash jobs and attachments but keeps all four
                // parts; files is reused only as the out target.
                control.LoadDocument(existing, false, true, false, result);
                Assert.Empty(control.StruWalkerDocument.ClashJobs);
                Assert.All(control.GetAllEntities(), e => Assert.False(e.GetAttribute("FileAttachments", out files)));
                Assert.Equal(4, control.GetAllEntities().Count());
            }
        }

        [Fact]
        public void DeletingAnAttachedFileOrLinkFromItsListTellsTheOwner()
        {
            string path = Path.Combine(Path.GetTempPath(), "StruWalkerTests", Guid.NewGuid().ToString("N") + ".txt");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, "weld procedure");
            FileListAttribute files = new FileListAttribute();
            files.Files.Add(new FileAttribute(path));
            // Two file entries share one path and are told apart by the second's FileName.
            files.Files.Add(new FileAttribute(path) { FileName = "second.txt" });
            LinkListAttribute links = new LinkListAttribute();
            links.Links.Add(new LinkAttribute("http://example.com/a", "A"));
            links.Links.Add(new LinkAttribute("http://example.com/b", "B"));

            using (Form host = new Form())
            {
                FileAttributeControl fileControl = new FileAttributeControl { Dock = DockStyle.Top };
                LinkAttributeControl linkControl = new LinkAttributeControl { Dock = DockStyle.Bottom };
                host.Controls.Add(fileControl);
                host.Controls.Add(linkControl);
                host.Show();
                fileControl.FileListAttribute = files;
                linkControl.LinkListAttribute = links;
                // Counts FilesChanged and LinksChanged together; each deletion must raise its
                // event once, for a total of 2.
                int changes = 0;
                fileControl.FilesChanged += (s, e) => changes++;
                linkControl.LinksChanged += (s, e) => changes++;

                UltraListView fileList = Ui.Field<UltraListView>(fileControl, "mFilesListView");
                fileList.Items[0].Selected = true;
                // Delete on the selected first file, and later on the selected second link, is
                // sent straight to each list's KeyDown handler.
                Ui.Call(fileControl, "FilesListView_KeyDown", fileList, new KeyEventArgs(Keys.Delete));
                UltraListView linkList = Ui.Field<UltraListView>(linkControl, "mLinkListView");
                linkList.Items[1].Selected = true;
                Ui.Call(linkControl, "LinkListView_KeyDown", linkList, new KeyEventArgs(Keys.Delete));

                Assert.Equal(2, changes);
                // The second file and the first link remain, and the file list view drops to one
                // item.
                Assert.Equal(new[] { "second.txt" }, files.Files.Select(f => f.FileName));
                Assert.Equal(new[] { "http://example.com/a" }, links.Links.Select(l => l.Link));
                Assert.Single(fileList.Items.Cast<object>());
            }
        }

        [Fact]
        public void AttachedFileAndLinkComeBackFromTheFileWithTheirPart()
        {
            string path = Path.Combine(Path.GetTempPath(), "StruWalkerTests", Guid.NewGuid().ToString("N") + ".txt");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, "weld procedure");
            StruWalkerDocument document = SampleModel.Build();
            Entity b1 = document.Models[0].Entities.Single(e => e.Name == "B1");
            FileListAttribute files = new FileListAttribute();
            files.Files.Add(new FileAttribute(path));
            LinkListAttribute links = new LinkListAttribute();
            links.Links.Add(new LinkAttribute("http://example.com/b1", "Beam sheet"));
            b1.SetAttribute("FileAttachments", files);
            b1.SetAttribute("LinkAttachments", links);

            // Saved beside the text file under the same name with a .bswx extension.
            string saved = Path.ChangeExtension(path, ".bswx");
            document.SerializeToFile(saved, StruWalkerDocument.FileFormat.Binary, null);
            TALLENEX.Shared.Graphics3D.CameraSetup? camera;
            Entity read = BswxFile.Read(saved, out camera).Models[0].Entities.Single(e => e.Name == "B1");

            FileListAttribute readFiles;
            LinkListAttribute readLinks;
            Assert.True(read.GetAttribute("FileAttachments", out readFiles));
            // The attachment read back carries the text file's bytes in Data, decoded here as
            // UTF-8, and the link keeps its display text.
            Assert.Equal("weld procedure", System.Text.Encoding.UTF8.GetString(readFiles.Files.Single().Data));
            Assert.True(read.GetAttribute("LinkAttachments", out readLinks));
            Assert.Equal("Beam sheet", readLinks.Links.Single().LinkText);
        }
    }
}
