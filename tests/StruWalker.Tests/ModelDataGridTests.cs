/*
 * Exercises the model data grid panel, either alone in a PanelHost or inside the main window,
 * through its non-public members reached with Ui.Field and Ui.Call. Cell finds a grid cell by
 * matching the weak references that columns and rows carry in their Tag to an attribute definition
 * and an entity. Phase reads the model value back, so each test can check that grid edits reached
 * the parts. Main-window tests press ribbon tools through ClickAnswering, which answers each modal
 * dialog in the order given; pressing EditAttributes and cancelling is how they get the panel
 * created.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using TALLENEX.Applications.StruWalker;
using TALLENEX.Applications.StruWalker.Controls;
using TALLENEX.Applications.StruWalker.Forms;
using TALLENEX.Shared.Controls;
using Xunit;

namespace StruWalker.Tests
{
    public class ModelDataGridTests
    {
        private static UltraGridCell Cell(ModelDataControl panel, string part, string attribute)
        {
            UltraGrid grid = Ui.Field<UltraGrid>(panel, "mUltraGrid");
            // Columns are keyed by generated keys, so the one wanted is found through the
            // attribute definition weakly held in its Tag; Single throws if no column, or more
            // than one, carries that name.
            string key = ((UltraDataSource)grid.DataSource).Band.Columns.Cast<UltraDataColumn>()
                .Single(c => ((c.Tag as WeakReference)?.Target as AttributeDefinition)?.Name == attribute).Key;
            // Rows are matched the same way, through the entity weakly held by each row's
            // UltraDataRow; a missing tag or collected target gives null, and that row is passed
            // over.
            return Ui.DataRows(grid).Single(r => (((r.ListObject as UltraDataRow)?.Tag as WeakReference)?.Target as Entity)?.Name == part).Cells[key];
        }

        private static object Phase(StruWalkerControl control, string part)
        {
            StruWalkerModel model = control.StruWalkerDocument.Models.Single();
            // The raw stored object is returned, so callers compare it with a value of the stored
            // type, a string for Phase in these tests.
            model.Entities.Single(e => e.Name == part).GetAttribute(model.AttributeDefinitions.Single(d => d.Name == "Phase"), out object value);
            return value;
        }

        /// <summary>Starts an edit of the cell as F2 does, types the text into the editor and leaves the edit as Enter does.</summary>
        private static void Type(UltraGrid grid, UltraGridCell cell, string text)
        {
            cell.Activate();
            // EnterEditMode must succeed, or the cell is not editable and the text below would go
            // nowhere.
            Assert.True(grid.PerformAction(UltraGridAction.EnterEditMode));
            // The grid hosts a DataGridView whose EditingControl exists only while a cell is being
            // edited, so this line depends on the step above.
            grid.Controls.OfType<DataGridView>().Single().EditingControl.Text = text;
            // Leaving edit mode commits the typed text, and the tests then expect it on the part.
            grid.PerformAction(UltraGridAction.ExitEditMode);
        }

        [Fact]
        public void TheModelDataGridHeadsItsColumnsWithTheAttributeNames()
        {
            StruWalkerControl control = SampleModel.LoadedControl(out Form host);
            using (host)
            {
                ModelDataControl panel = new ModelDataControl();
                using (new PanelHost(control, panel))
                {
                    panel.RefreshGrid();
                    // DoEvents runs the pending messages so that the grid's columns are in place
                    // before the headers are read.
                    Application.DoEvents();

                    DataGridView view = Ui.Field<UltraGrid>(panel, "mUltraGrid").Controls.OfType<DataGridView>().Single();
                    // Only the first three headers are checked, so attribute columns that come
                    // after them do not matter.
                    Assert.Equal(new[] { "Mark", "Profile", "Phase" }, view.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText).Take(3));
                }
            }
        }

        [Fact]
        public void AListAttributeGetsNoColumnAndTheColumnsAfterItKeepTheirNames()
        {
            StruWalkerControl control = SampleModel.LoadedControl(out Form host);
            using (host)
            {
                StruWalkerModel model = control.StruWalkerDocument.Models.Single();
                Entity column = model.Entities.Single(e => e.Name == "C1");
                // Holes holds a list, and its definition is inserted at index 0, so any column
                // made for it would come first and push the expected headers along.
                column.SetAttribute("Holes", new List<string> { "M20" });
                model.AttributeDefinitions.Insert(0, column.Attributes.Keys.Single(d => d.Key == "Holes"));
                ModelDataControl panel = new ModelDataControl();
                using (new PanelHost(control, panel))
                {
                    panel.RefreshGrid();
                    Application.DoEvents();

                    DataGridView view = Ui.Field<UltraGrid>(panel, "mUltraGrid").Controls.OfType<DataGridView>().Single();
                    Assert.Equal(new[] { "Mark", "Profile", "Phase" }, view.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText).Take(3));
                }
            }
        }

        [Fact]
        public void ATypedEditOfAColumnMadeEditableReachesThePart()
        {
            StruWalkerControl control = SampleModel.LoadedControl(out Form host);
            using (host)
            {
                ModelDataControl panel = new ModelDataControl();
                using (new PanelHost(control, panel))
                {
                    panel.RefreshGrid();
                    // Calls the handler that the column-editing dialog's Apply fires, making Phase
                    // editable without opening that dialog.
                    Ui.Call(panel, "EnableDisableColumnEditingForm_ApplyClicked", panel, new EditableAttributeKeysEventArgs(new[] { "Phase" }));

                    Type(Ui.Field<UltraGrid>(panel, "mUltraGrid"), Cell(panel, "C1", "Phase"), "3");

                    // C1 takes the typed text while C2 keeps its loaded "1", so the edit reached
                    // only the row typed into.
                    Assert.Equal("3", Phase(control, "C1"));
                    Assert.Equal("1", Phase(control, "C2"));
                }
            }
        }

        /// <summary>Clicks the ribbon tool; the dialogs it opens are answered in turn by <paramref name="answers"/>.</summary>
        private static void ClickAnswering(MainStruWalkerForm form, string key, params Action<Form>[] answers)
        {
            Ui.Answering(() => MainWindowTests.Click(form, key), answers);
        }

        private static ModelDataControl Panel(MainStruWalkerForm form)
        {
            return Ui.Field<ModelDataControl>(form, "mModelDataControl");
        }

        [Fact]
        public void EditAttributesInTheEmbeddedWindowMakesTheModelDataPanelWithoutItsExportTools()
        {
            MainStruWalkerForm form = MainWindowTests.StartWithSample(out ShellForm shell);
            using (shell)
            {
                // The first press, answered with Cancel, only creates the panel in the main
                // window; nothing is edited.
                ClickAnswering(form, "EditAttributes", dialog => dialog.DialogResult = DialogResult.Cancel);

                UltraToolbarsManager tools = Ui.Field<UltraToolbarsManager>(Panel(form), "mGridOptionsToolbarsManager");
                // Export, copy and print preview must all be hidden while the panel sits in the
                // main window.
                Assert.All(new[] { "Export", "CopyToClipboard", "PrintPreview" }, key => Assert.False(tools.Tools[key].SharedProps.Visible));
            }
        }

        [Fact]
        public void EditAttributesAfterAColumnIsMadeEditableChangesTheParts()
        {
            MainStruWalkerForm form = MainWindowTests.StartWithSample(out ShellForm shell);
            using (shell)
            {
                ClickAnswering(form, "EditAttributes", dialog => dialog.DialogResult = DialogResult.Cancel);
                // Phase is made editable on the panel the first press created; the dialog is then
                // expected to offer Phase but not Profile.
                Ui.Call(Panel(form), "EnableDisableColumnEditingForm_ApplyClicked", Panel(form), new EditableAttributeKeysEventArgs(new[] { "Phase" }));
                UltraGrid grid = Ui.Field<UltraGrid>(Panel(form), "mUltraGrid");
                Cell(Panel(form), "C1", "Phase").Activate();
                // C1 and B1 are selected while C2 is not, so the edit must go to the selected rows
                // only.
                grid.Selected.Rows.AddRange(new[] { Cell(Panel(form), "C1", "Phase").Row, Cell(Panel(form), "B1", "Phase").Row });
                Application.DoEvents();

                ClickAnswering(form, "EditAttributes", dialog =>
                {
                    ComboBox column = dialog.Controls.OfType<ComboBox>().Single();
                    Assert.DoesNotContain("Profile", column.Items.Cast<string>());
                    column.SelectedIndex = column.Items.IndexOf("Phase");
                    dialog.Controls.OfType<TextBox>().Single().Text = "4";
                    dialog.DialogResult = DialogResult.OK;
                });

                Assert.Equal("4", Phase(form.StruWalkerControl, "C1"));
                Assert.Equal("4", Phase(form.StruWalkerControl, "B1"));
                Assert.Equal("1", Phase(form.StruWalkerControl, "C2"));
                Application.DoEvents();
                // The two rows must still be selected after the edit.
                Assert.Equal(2, grid.Controls.OfType<DataGridView>().Single().SelectedRows.Count);
            }
        }

        [Fact]
        public void EditAttributesRefusesAValueOfTheWrongKindWithAMessageAndLeavesTheRows()
        {
            MainStruWalkerForm form = MainWindowTests.StartWithSample(out ShellForm shell);
            using (shell)
            {
                // Lot is stored as an int on every part, so text that is not a number is the wrong
                // kind for that column.
                foreach (Entity part in form.StruWalkerControl.GetAllEntities())
                    part.SetAttribute("Lot", 1);
                ClickAnswering(form, "EditAttributes", dialog => dialog.DialogResult = DialogResult.Cancel);
                Ui.Call(Panel(form), "EnableDisableColumnEditingForm_ApplyClicked", Panel(form), new EditableAttributeKeysEventArgs(new[] { "Lot" }));
                bool told = false;
                // The second answer takes the message box raised for "abc"; told proves that it
                // appeared.
                ClickAnswering(form, "EditAttributes", dialog =>
                {
                    ComboBox column = dialog.Controls.OfType<ComboBox>().Single();
                    column.SelectedIndex = column.Items.IndexOf("Lot");
                    dialog.Controls.OfType<TextBox>().Single().Text = "abc";
                    dialog.DialogResult = DialogResult.OK;
                }, message => { told = true; message.DialogResult = DialogResult.OK; });

                Assert.True(told);
                // The cell still holds the int 1, so the refused value never reached the row.
                Assert.Equal(1, Cell(Panel(form), "C1", "Lot").Value);
            }
        }

        [Fact]
        public void ACustomFilterOnANumberColumnComparesNumbers()
        {
            StruWalkerControl control = SampleModel.LoadedControl(out Form host);
            using (host)
            {
                // The weights are chosen so that text order and number order disagree: as strings
                // "5.5", "7.25" and "250.0" all sort after "200", but as numbers only 250 is
                // greater.
                foreach (var weight in new[] { ("C1", 5.5), ("C2", 7.25), ("B1", 12.0), ("P1", 250.0) })
                    MainWindowTests.Part(control, weight.Item1).SetAttribute("Weight", weight.Item2);
                ModelDataControl panel = new ModelDataControl();
                using (new PanelHost(control, panel))
                {
                    panel.RefreshGrid();
                    UltraGrid grid = Ui.Field<UltraGrid>(panel, "mUltraGrid");
                    UltraGridColumn column = Cell(panel, "C1", "Weight").Column;
                    // ShowDialog is modal, so Ui.Answering fills in the dialog's first condition
                    // row, GreaterThan with operand "200", and closes it with OK.
                    Ui.Answering(() => new CustomRowFiltersDialog(grid).ShowDialog(column.Band.ColumnFilters[column], grid.Rows), dialog =>
                    {
                        UltraGridRow condition = ((CustomRowFiltersDialog)dialog).Grid.Rows[0];
                        condition.Cells["Operator"].Value = FilterComparisionOperator.GreaterThan;
                        condition.Cells["Operand"].Value = "200";
                        dialog.DialogResult = DialogResult.OK;
                    });

                    // Only rows left unfiltered are kept, and each is mapped back to its entity
                    // through the row tags.
                    Assert.Equal(new[] { "P1" }, Ui.DataRows(grid).Where(r => !r.IsFilteredOut).Select(r => ((r.ListObject as UltraDataRow)?.Tag as WeakReference)?.Target)
                        .OfType<Entity>().Select(e => e.Name));
                }
            }
        }

        [Theory]
        [InlineData("ShowGridPanel", "mModelDataControl")]
        [InlineData("ShowGanttChartPanel", "mGanttChartControl")]
        public void ASecondClickOnAPanelTheDemoRefusedLeavesTheProgramRunning(string key, string panel)
        {
            MainStruWalkerForm form = MainWindowTests.StartWithSample(out ShellForm shell);
            using (shell)
            {
                // The first press is made with the button showing checked and the second with it
                // unchecked; neither may throw, and the panel field must stay null.
                StateButtonTool tool = (StateButtonTool)MainWindowTests.Toolbars(form).Tools[key];
                tool.InitializeChecked(true);
                MainWindowTests.Click(form, key);
                tool.InitializeChecked(false);

                MainWindowTests.Click(form, key);

                Assert.Null(Ui.Field<Control>(form, panel));
            }
        }

        [Fact]
        public void FullScreenMovesTheModelDataPanelIntoItsOwnWindowAndBack()
        {
            MainStruWalkerForm form = MainWindowTests.StartWithSample(out ShellForm shell);
            using (shell)
            {
                ClickAnswering(form, "EditAttributes", dialog => dialog.DialogResult = DialogResult.Cancel);
                ModelDataControl panel = Panel(form);

                // The same tool toggles full screen: the first press moves the panel into a
                // separate visible form, and the second puts it back in the main window.
                Ui.Click(panel, "mGridOptionsToolbarsManager", "FullScreen_ToolClick", "FullScreen");
                Assert.True(panel.FullScreen);
                Assert.NotSame(form, panel.FindForm());
                Assert.True(panel.FindForm().Visible);

                Ui.Click(panel, "mGridOptionsToolbarsManager", "FullScreen_ToolClick", "FullScreen");
                Assert.False(panel.FullScreen);
                Assert.Same(form, panel.FindForm());
            }
        }

        [Fact]
        public void UntickingALegendValueLeavesTheOtherPartsInTheColourTheyWereLoadedWith()
        {
            // Every part is made silver and saved to a new binary file beside the sample, so
            // loading that file gives parts whose loaded colour is known.
            StruWalkerDocument document = SampleModel.Build();
            foreach (Entity part in document.Models.Single().Entities)
                part.DisplayColor = Color.Silver;
            string path = Path.Combine(Path.GetDirectoryName(SampleModel.Save()), "silver.bswx");
            document.SerializeToFile(path, StruWalkerDocument.FileFormat.Binary, null);
            MainStruWalkerForm form = MainWindowTests.Start(out ShellForm shell);
            using (shell)
            {
                form.LoadDocument(path, false, false);
                PopupGalleryTool gallery = (PopupGalleryTool)MainWindowTests.Toolbars(form).Tools["ColorByAttribute"];
                gallery.SelectedItem = gallery.Items.Cast<GalleryToolItem>().First(i => (i.Tag as AttributeDefinition)?.Name == "Profile");
                // Calls the gallery's click handler directly to colour the parts by Profile, which
                // builds the colour legend read below.
                Ui.Call(form, "ColorByAttribute_GalleryToolItemClick", gallery, new GalleryToolItemEventArgs(gallery, gallery.SelectedItem, null));

                ListView legend = Ui.Field<Control>(form, "mAttributeColorLegend").Controls.OfType<ListView>().Single();
                // Unticks one profile value in the legend; C1 is then expected back in its loaded
                // silver.
                legend.Items.Cast<ListViewItem>().Single(i => Equals(i.Tag, "UB406x178x60")).Checked = false;

                // Compared through ToArgb because Color equality also compares names, and a colour
                // read back from a part need not be the named Silver.
                Assert.Equal(Color.Silver.ToArgb(), MainWindowTests.Part(form.StruWalkerControl, "C1").DisplayColor.ToArgb());
            }
        }
    }
}
