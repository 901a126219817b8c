using System;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using TALLENEX.Applications.StruWalker.Controls;
using TALLENEX.Applications.StruWalker.Forms;
using Xunit;

namespace StruWalker.Tests
{
    public class ModelDataGridTests
    {
        private static UltraGridCell Cell(ModelDataControl panel, string part, string attribute)
        {
            UltraGrid grid = Ui.Field<UltraGrid>(panel, "mUltraGrid");
            string key = ((UltraDataSource)grid.DataSource).Band.Columns.Cast<UltraDataColumn>()
                .Single(c => ((c.Tag as WeakReference)?.Target as AttributeDefinition)?.Name == attribute).Key;
            return Ui.DataRows(grid).Single(r => (((r.ListObject as UltraDataRow)?.Tag as WeakReference)?.Target as Entity)?.Name == part).Cells[key];
        }

        private static object Phase(StruWalkerControl control, string part)
        {
            StruWalkerModel model = control.StruWalkerDocument.Models.Single();
            model.Entities.Single(e => e.Name == part).GetAttribute(model.AttributeDefinitions.Single(d => d.Name == "Phase"), out object value);
            return value;
        }

        /// <summary>Starts an edit of the cell as F2 does, types the text into the editor and leaves the edit as Enter does.</summary>
        private static void Type(UltraGrid grid, UltraGridCell cell, string text)
        {
            cell.Activate();
            Assert.True(grid.PerformAction(UltraGridAction.EnterEditMode));
            grid.Controls.OfType<DataGridView>().Single().EditingControl.Text = text;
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
                    Ui.Call(panel, "EnableDisableColumnEditingForm_ApplyClicked", panel, new EditableAttributeKeysEventArgs(new[] { "Phase" }));

                    Type(Ui.Field<UltraGrid>(panel, "mUltraGrid"), Cell(panel, "C1", "Phase"), "3");

                    Assert.Equal("3", Phase(control, "C1"));
                    Assert.Equal("1", Phase(control, "C2"));
                }
            }
        }
    }
}
