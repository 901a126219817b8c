/*
 * Covers weld standards, weld persistence, drawing export and the BIM connection tool against the
 * sample model and the main window. WeldPlate welds plate P1 to beam B1 through an AssemblyWelding
 * on B1's assembly along x 5203, z 3406 from y 0 to 178, and returns the newest weld there. The
 * save test writes the document beside the sample's path and opens it in a second, fresh control,
 * so its asserts see only what the file kept. Private fields of the main form are read by
 * reflection to reach the BIM panel and dock manager.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;
using TALLENEX.Applications.StruWalker;
using TALLENEX.Applications.StruWalker.Controls;
using TALLENEX.Applications.StruWalker.Controls.UserTools;
using TALLENEX.Applications.StruWalker.Controls.Welding;
using TALLENEX.Applications.StruWalker.Forms;
using TALLENEX.Shared.Controls;
using TALLENEX.Shared.Geometry;
using Xunit;

namespace StruWalker.Tests
{
	public class WeldDrawingTests
	{
		/// <summary>
		/// Single throws unless the document has exactly one model holding exactly one entity with
		/// that name.
		/// </summary>
		private static Entity Part(StruWalkerControl control, string name)
		{
			return control.StruWalkerDocument.Models.Single().Entities.Single(e => e.Name == name);
		}

		private static Weld WeldPlate(StruWalkerControl control, double size)
		{
			AssemblyWelding welding = new AssemblyWelding(Part(control, "B1").ParentAssembly);
			// The bool result is asserted so a refused weld fails here, not later at the Last
			// call.
			Assert.True(welding.CreateWeld(Part(control, "B1"), Part(control, "P1"),
				new Segment3(new Vector3(5203, 0, 3406), new Vector3(5203, 178, 3406)), new WeldInputData { Size = size }));
			// Last picks the weld just added even when the assembly already holds others.
			return welding.CurrentAssembly.Entities.OfType<Weld>().Last();
		}

		/// <summary>
		/// Walks the control tree depth first: direct radio buttons of the control, then those of
		/// each child, to any depth.
		/// </summary>
		private static IEnumerable<RadioButton> RadioButtons(Control control)
		{
			return control.Controls.OfType<RadioButton>().Concat(control.Controls.Cast<Control>().SelectMany(RadioButtons));
		}

		[Fact]
		public void ChangingToIsoSaysLegToThroatAsTheSizesAreConverted()
		{
			// Every Fillet option offered when changing to ISO must say its sizes go from leg to
			// throat; the other options are not checked.
			using (WeldStandardChangeForm form = new WeldStandardChangeForm(Weld.WeldStandard.ISO))
				Assert.All(RadioButtons(form).Where(r => r.Text.Contains("Fillet")), r => Assert.Contains("from Leg to Throat", r.Text));
		}

		[Fact]
		public void WeldsMadeInTheSessionAreSavedAndReopened()
		{
			StruWalkerControl control = SampleModel.LoadedControl(out Form host);
			string path;
			using (host)
			{
				// ISO is set before the weld is made; after the reload both the model and the weld
				// must report ISO.
				control.StruWalkerDocument.Models.Single().WeldStandard = Weld.WeldStandard.ISO;
				WeldPlate(control, 8);
				// The file sits beside the loaded sample's path, and the second control below
				// opens it, so nothing from this session is in memory.
				path = Path.Combine(Path.GetDirectoryName(control.StruWalkerDocument.DocumentPath), "welded.bswx");
				control.StruWalkerDocument.SerializeToFile(path, StruWalkerDocument.FileFormat.Binary, null);
			}
			control = SampleModel.LoadedControl(out host);
			using (host)
			{
				control.LoadDocument(path, false, true, false);
				Assert.Equal(Weld.WeldStandard.ISO, control.StruWalkerDocument.Models.Single().WeldStandard);
				// Single shows exactly one weld came back, in B1's assembly.
				Weld weld = Part(control, "B1").ParentAssembly.Entities.OfType<Weld>().Single();
				Assert.Same(Part(control, "B1"), weld.MainPart);
				Assert.Same(Part(control, "P1"), weld.SecondaryPart);
				Assert.Equal(Weld.WeldStandard.ISO, weld.Standard);
				// Size is cast to double and compared to six decimal places.
				Assert.Equal(8.0, (double)weld.AbovePath.Size, 6);
				Assert.Equal(new[] { new Vector3(5203, 0, 3406), new Vector3(5203, 178, 3406) }, weld.AbovePath.Points);
				// Only the above side was welded, so no below path may appear.
				Assert.Null(weld.BelowPath);

				// The weld grid is built and filled from the reloaded model; this part passes as
				// long as nothing throws.
				AssemblyWeldGridControl grid = new AssemblyWeldGridControl(control, new TALLENEX.Shared.Utility.Commands.CommandManager()) { Dock = DockStyle.Bottom };
				host.Controls.Add(grid);
				Application.DoEvents();
				grid.PopulateDataSource();
			}
		}

		[Fact]
		public void ShowDrawingsWritesADependencyKeptInASubFolder()
		{
			StruWalkerControl control = SampleModel.LoadedControl(out Form host);
			using (host)
			{
				StruWalkerModel model = control.StruWalkerDocument.Models.Single();
				DrawingFile drawing = new DrawingFile { RelativePath = "B1.pdf", Data = new byte[] { 1 } };
				// The GUID-named subfolder means the expected file cannot be left over from
				// another run.
				string dependency = Path.Combine("refs" + System.Guid.NewGuid().ToString("N"), "title.png");
				drawing.Dependencies.Add(new DrawingFile { RelativePath = dependency, Data = new byte[] { 2 } });
				// The drawing is stored under the key "B1.pdf", the value the beam's Drawing
				// attribute points to below.
				model.DrawingsContainer.DrawingFiles["B1.pdf"] = drawing;
				Entity beam = Part(control, "B1");
				beam.Body.SetAttribute("Drawing", "B1.pdf");
				// Only selected parts have their drawings shown, so B1 is selected first.
				beam.Selected = true;

				control.ShowSelectedDrawings(StruWalkerControl.DrawingType.Fabrication);

				// The dependency is expected under the temp StruWalkerDrawings folder with its
				// subfolder kept.
				Assert.True(File.Exists(Path.Combine(Path.GetTempPath(), "StruWalkerDrawings", dependency)));
			}
		}

		[Fact]
		public void BimConnectIsAUserToolWhosePanelOpensAndClosesWithIt()
		{
			MainStruWalkerForm form = MainWindowTests.StartWithSample(out ShellForm shell);
			using (shell)
			{
				UltraToolbarsManager toolbars = MainWindowTests.Toolbars(form);
				((StateButtonTool)toolbars.Tools["BIMConnect"]).Checked = true;

				// Checking the BIMConnect button must make a BIMConnectionTool the view's current
				// user tool.
				BIMConnectionTool tool = Assert.IsType<BIMConnectionTool>(form.StruWalkerControl.View3DControl.CurrentUserTool);
				BIMConnectToolControl panel = (BIMConnectToolControl)typeof(MainStruWalkerForm)
					.GetField("mBIMConnectToolControl", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form);
				UltraDockManager dock = (UltraDockManager)typeof(MainStruWalkerForm)
					.GetField("mDockManager", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form);
				// The docked panel must hold the very tool instance that became current, and its
				// pane must be visible.
				Assert.Same(tool, panel.UserTool);
				Assert.True(dock.PaneFromControl(panel).IsVisible);

				((StateButtonTool)toolbars.Tools["RotateView"]).Checked = true;
				// Checking another view tool unchecks BIMConnect and hides its pane, so the panel
				// is shown only while the tool is active.
				Assert.False(((StateButtonTool)toolbars.Tools["BIMConnect"]).Checked);
				Assert.False(dock.PaneFromControl(panel).IsVisible);
			}
		}
	}
}
