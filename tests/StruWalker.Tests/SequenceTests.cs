/*
 * Tests how a sample model's parts C1, C2, B1 and P1 are ordered and animated in an erection
 * sequence built either from a Gantt chart of the Phase attribute or straight from an attribute's
 * values. Each animation test advances the animator by a given time and reads part transparency: 0
 * for a part not yet reached, 1 to 254 for one partway, 255 for one finished. The Gantt tests
 * build a chart, register it on the model and select it in the panel's toolbar, then drive play
 * and task membership from there. The last two tests check MarkSorter and CompareAttributeValue,
 * the comparers behind these orderings.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinToolbars;
using TALLENEX.Applications.StruWalker.Controls;
using Xunit;

namespace StruWalker.Tests
{
    public class SequenceTests
    {
        /// <summary>
        /// Single throws when no part or more than one part has the name, so a sample change fails
        /// here rather than later.
        /// </summary>
        private static Entity Part(StruWalkerControl control, string name)
        {
            return control.GetAllEntities().Single(e => e.Name == name);
        }

        /// <summary>A chart made from the Phase attribute (task "1": the columns, task "2": beam and plate), chosen in the Gantt panel.</summary>
        private static GanttChartDocument ShowPhaseChart(StruWalkerControl control, GanttChartControl panel)
        {
            StruWalkerModel model = control.StruWalkerDocument.Models.Single();
            AttributeDefinition phase = model.AttributeDefinitions.Single(d => d.Name == "Phase");
            GanttChartDocument chart = new GanttChartDocument(phase, model, "tester", "Erection", string.Empty, new DateTime(2026, 3, 2));
            // The chart is built and registered under the Phase definition before the panel hears
            // of the model, and only then is the first entry chosen in AvailableCharts.
            chart.CreateBasicChart();
            model.GanttCharts.Add(phase, chart);
            panel.SelectedModelChanged(model);
            UltraToolbarsManager tools = Ui.Field<UltraToolbarsManager>(panel, "mToolbarsManager");
            ((ComboBoxTool)tools.Tools["AvailableCharts"]).SelectedIndex = 0;
            return chart;
        }

        [Fact]
        public void GanttSequenceFadesInTheColumnsBeforeTheBeamByTaskDate()
        {
            // The host form owns the loaded control; disposing it cleans up each test.
            StruWalkerControl control = SampleModel.LoadedControl(out Form host);
            using (host)
            {
                GanttChartControl panel = new GanttChartControl();
                // PanelHost ties the panel to the control for the length of the using block.
                using (new PanelHost(control, panel))
                {
                    ShowPhaseChart(control, panel);
                    // Checking PlaySequence is what turns the control's animator into the Gantt
                    // one and enables it.
                    UltraToolbarsManager tools = Ui.Field<UltraToolbarsManager>(panel, "mToolbarsManager");
                    ((StateButtonTool)tools.Tools["PlaySequence"]).Checked = true;

                    BaseSequenceAnimator animator = control.SequenceAnimator;
                    Assert.IsType<GanttErectionSequenceAnimator>(animator);
                    Assert.True(animator.Enabled);
                    // With the speed modifier at 1, the transparencies asserted below follow only
                    // from the times passed to Update.
                    animator.AnimationSpeedModifier = 1;
                    // At half a second C1, in task "1", is partway in while B1, in task "2", has
                    // not started, so task order decides who fades in first.
                    animator.Update(TimeSpan.FromSeconds(0.5));
                    Assert.InRange(Part(control, "C1").Transparency, 1, 254);
                    Assert.Equal(0, Part(control, "B1").Transparency);
                    // After this one-second update C2 is finished while P1, in task "2", is
                    // partway.
                    animator.Update(TimeSpan.FromSeconds(1));
                    Assert.Equal(255, Part(control, "C2").Transparency);
                    Assert.InRange(Part(control, "P1").Transparency, 1, 254);

                    ((StateButtonTool)tools.Tools["PlaySequence"]).Checked = false;
                    // Unchecking the same button turns the animator off.
                    Assert.False(animator.Enabled);
                }
            }
        }

        [Fact]
        public void PartAddedToATaskLeavesItsOldTaskAndTakesTheTaskName()
        {
            StruWalkerControl control = SampleModel.LoadedControl(out Form host);
            using (host)
            {
                GanttChartControl panel = new GanttChartControl();
                using (new PanelHost(control, panel))
                {
                    GanttChartDocument chart = ShowPhaseChart(control, panel);
                    UltraCalendarInfo calendar = Ui.Field<UltraCalendarInfo>(panel, "mCalendarInfo");
                    Task columns = calendar.Tasks.Cast<Task>().Single(t => t.Name == "1");
                    Task beam = calendar.Tasks.Cast<Task>().Single(t => t.Name == "2");
                    Entity plate = Part(control, "P1");

                    // The first add moves the plate and returns true; the repeated add returns
                    // false, so a duplicate leaves the task unchanged.
                    Assert.True(chart.AddEntityToTask(columns, plate));
                    Assert.False(chart.AddEntityToTask(columns, plate));
                    // Sorted before comparing so the check does not depend on the order
                    // RetrieveEntities returns.
                    Assert.Equal(new[] { "C1", "C2", "P1" }, chart.RetrieveEntities(columns.Id).Select(e => e.Name).OrderBy(n => n));
                    // The plate is no longer listed under task "2", so adding it to one task
                    // removed it from the other.
                    Assert.Equal(new[] { "B1" }, chart.RetrieveEntities(beam.Id).Select(e => e.Name));
                    // Guid.Empty names no task, and the result is an empty list rather than an
                    // exception.
                    Assert.Empty(chart.RetrieveEntities(Guid.Empty));
                    string phase;
                    // The plate's Phase attribute now holds the name of the task it joined.
                    Assert.True(plate.GetAttribute("Phase", out phase));
                    Assert.Equal("1", phase);
                }
            }
        }

        [Fact]
        public void SequenceByMarkFadesInB9BeforeB10()
        {
            StruWalkerControl control = SampleModel.LoadedControl(out Form host);
            using (host)
            {
                // As plain text "B10" sorts before "B9", so this order shows digit runs compared
                // as numbers.
                Part(control, "C1").SetAttribute("Mark", "B10");
                Part(control, "C2").SetAttribute("Mark", "B9");
                AttributeDefinition mark = control.StruWalkerDocument.Models[0].AttributeDefinitions.Single(d => d.Name == "Mark");
                control.GenerateErectionSequenceFromAttribute(mark);
                control.StartErectionSequenceAnimation();

                // At 4.5 seconds C2 (B9) is halfway at 127 while C1 (B10) has not started.
                control.SequenceAnimator.Update(TimeSpan.FromSeconds(4.5));
                Assert.Equal(255, Part(control, "B1").Transparency);
                Assert.Equal(127, Part(control, "C2").Transparency);
                Assert.Equal(0, Part(control, "C1").Transparency);
                Assert.Equal(0, Part(control, "P1").Transparency);
            }
        }

        [Fact]
        public void SequenceByMarkIsMadeWhenOnePartHasAnEmptyMarkAndAnotherNone()
        {
            StruWalkerControl control = SampleModel.LoadedControl(out Form host);
            using (host)
            {
                // One mark is null and the other empty; generating must still succeed and give
                // both parts a place in the sequence.
                Part(control, "C1").SetAttribute<string>("Mark", null);
                Part(control, "C2").SetAttribute("Mark", string.Empty);
                AttributeDefinition mark = control.StruWalkerDocument.Models[0].AttributeDefinitions.Single(d => d.Name == "Mark");
                control.GenerateErectionSequenceFromAttribute(mark);
                control.StartErectionSequenceAnimation();

                // Both parts are partway in at 4.5 seconds, while B1 stays at 0.
                control.SequenceAnimator.Update(TimeSpan.FromSeconds(4.5));
                Assert.InRange(Part(control, "C1").Transparency, 1, 254);
                Assert.InRange(Part(control, "C2").Transparency, 1, 254);
                Assert.Equal(0, Part(control, "B1").Transparency);
            }
        }

        [Fact]
        public void SequenceByALengthOrdersValuesLessThanAMillimetreApart()
        {
            StruWalkerControl control = SampleModel.LoadedControl(out Form host);
            using (host)
            {
                // C1 and C2 differ by 0.6, so a comparison that treated them as equal would start
                // both together.
                Part(control, "C1").SetAttribute("Top of steel", (TALLENEX.Shared.Utility.Length)3000.8);
                Part(control, "C2").SetAttribute("Top of steel", (TALLENEX.Shared.Utility.Length)3000.2);
                // B1 and P1 share one value and stand after both columns.
                Part(control, "B1").SetAttribute("Top of steel", (TALLENEX.Shared.Utility.Length)3406.0);
                Part(control, "P1").SetAttribute("Top of steel", (TALLENEX.Shared.Utility.Length)3406.0);
                AttributeDefinition top = control.StruWalkerDocument.Models[0].AttributeDefinitions.Single(d => d.Name == "Top of steel");
                control.GenerateErectionSequenceFromAttribute(top);
                control.StartErectionSequenceAnimation();

                // At 1.5 seconds C2, the lower value, is halfway at 127 and C1 has not started.
                control.SequenceAnimator.Update(TimeSpan.FromSeconds(1.5));
                Assert.Equal(127, Part(control, "C2").Transparency);
                Assert.Equal(0, Part(control, "C1").Transparency);
            }
        }

        /// <summary>
        /// Each row gives the expected sign of Compare(x, y): B010 equals B10 as leading zeros add
        /// nothing, A2B3 precedes A2B10 as the second digit run is compared too, B1A follows B1 as
        /// the longer string, null precedes any text, and C1 follows B12 since the letters decide
        /// before the numbers.
        /// </summary>
        [Theory]
        [InlineData("B9", "B10", -1)]
        [InlineData("b10", "B9", 1)]
        [InlineData("B010", "B10", 0)]
        [InlineData("A2B3", "A2B10", -1)]
        [InlineData("B1A", "B1", 1)]
        [InlineData(null, "A", -1)]
        [InlineData("C1", "B12", 1)]
        public void MarkSorterComparesDigitRunsAsNumbers(string x, string y, int sign)
        {
            Assert.Equal(sign, Math.Sign(new MarkSorter().Compare(x, y)));
            // The reversed call must give the opposite sign, so the comparer is checked for both
            // argument orders.
            Assert.Equal(-sign, Math.Sign(new MarkSorter().Compare(y, x)));
        }

        [Fact]
        public void CompareAttributeValueOrdersNumbersAndQuantitiesLessThanOneApart()
        {
            // Each pair differs by 0.6; the signs show such values are ordered, not treated as
            // equal, for a float and for the Mass, Area and Volume casts.
            CompareAttributeValue compare = new CompareAttributeValue();
            Assert.True(compare.Compare(0.2f, 0.8f) < 0);
            Assert.True(compare.Compare((TALLENEX.Shared.Utility.Mass)0.8, (TALLENEX.Shared.Utility.Mass)0.2) > 0);
            Assert.True(compare.Compare((TALLENEX.Shared.Utility.Area)0.2, (TALLENEX.Shared.Utility.Area)0.8) < 0);
            Assert.True(compare.Compare((TALLENEX.Shared.Utility.Volume)0.8, (TALLENEX.Shared.Utility.Volume)0.2) > 0);
        }
    }
}
