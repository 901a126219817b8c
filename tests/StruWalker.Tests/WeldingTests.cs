/*
 * xUnit tests that drive the StruWalker welding features against a loaded sample model: the weld
 * tool, weld creation and its rejections, the weld checker and fixer, the assembly weld grid,
 * batch edits, weld standard changes, part order and weld marking export. Most tests load a
 * control hosted in a form through SampleModel and dispose that host at the end. The private
 * helpers resolve parts by name, weld the end plate P1 to beam B1, and add an unwelded stiffener
 * to the beam's assembly. Grid tests build an AssemblyWeldGridControl in the host and reach
 * protected or private members through reflection to simulate clicks and filters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TALLENEX.Applications.StruWalker.Controls;
using TALLENEX.Applications.StruWalker.Controls.Welding;
using TALLENEX.Applications.StruWalker.Core.Properties;
using TALLENEX.Applications.StruWalker.Forms;
using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Utility;
using TALLENEX.Shared.Utility.Commands;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using TALLENEX.Applications.StruWalker;
using BindingFlags = System.Reflection.BindingFlags;
using Xunit;

namespace StruWalker.Tests
{
	public class WeldingTests
	{
		/// <summary>
		/// Single throws unless the document holds exactly one model and exactly one entity has the
		/// given name, so a duplicated or missing name fails the test here.
		/// </summary>
		private static Entity Part(StruWalkerControl control, string name)
		{
			return control.StruWalkerDocument.Models.Single().Entities.Single(e => e.Name == name);
		}

		/// <summary>
		/// The beam's assembly is the one every test welds in, found through B1's parent.
		/// </summary>
		private static Assembly BeamAssembly(StruWalkerControl control)
		{
			return Part(control, "B1").ParentAssembly;
		}

		/// <summary>The end plate welded to the beam along its top edge.</summary>
		private static Weld WeldPlate(StruWalkerControl control, AssemblyWelding welding)
		{
			// The segment runs 178 along Y at X 5203 and Z 3406. CreateWeld must report success,
			// and the weld it added is then taken as the last Weld entity of the assembly.
			Assert.True(welding.CreateWeld(Part(control, "B1"), Part(control, "P1"),
				new Segment3(new Vector3(5203, 0, 3406), new Vector3(5203, 178, 3406)), new WeldInputData()));
			return welding.CurrentAssembly.Entities.OfType<Weld>().Last();
		}

		/// <summary>A stiffener inside the beam's assembly that nothing is welded to.</summary>
		private static Entity AddStiffener(StruWalkerControl control)
		{
			StruWalkerModel model = control.StruWalkerDocument.Models.Single();
			// The part spans X 2500 to 2510 and Z 3010 to 3396, so it is 10 thick and 386 high.
			// The fixer test later checks both numbers.
			Entity stiffener = SampleModel.AddPart(model, "S1", "PL10", "2", new Vector3(2500, 0, 3010), new Vector3(2510, 80, 3396));
			// The part is taken out of the assembly AddPart gave it before being added to the
			// beam's, so it ends up in one assembly only.
			stiffener.ParentAssembly.RemoveEntity(stiffener);
			BeamAssembly(control).AddEntity(stiffener);
			return stiffener;
		}

		private static MouseEventArgs Click(Point point)
		{
			// A single left click at the point, with no wheel delta.
			return new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0);
		}

		[Fact]
		public void InDemoTheWeldingAndMarkingToolsAreNotOffered()
		{
			using (MainStruWalkerForm form = new MainStruWalkerForm(string.Empty))
			{
				// The toolbar manager is a private field of the form, read through reflection to
				// check the visibility of three tools.
				UltraToolbarsManager toolbars = (UltraToolbarsManager)typeof(MainStruWalkerForm)
					.GetField("mToolbarsManager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
				Assert.False(toolbars.Tools["ShowWeldPanel"].SharedProps.Visible);
				Assert.False(toolbars.Tools["Assembly Welding"].SharedProps.Visible);
				Assert.False(toolbars.Ribbon.Tabs["Marking"].Visible);
			}
		}

		[Fact]
		public void WeldToolWeldsTheSecondPartToTheMainPartAlongThePickedEdge()
		{
			StruWalkerControl control = SampleModel.LoadedControl(out Form host);
			using (host)
			{
				Entity beam = Part(control, "B1"), plate = Part(control, "P1");
				// Welding works on one assembly. Its CommandManager records the weld so the undo
				// at the end can remove it.
				AssemblyWelding welding = new AssemblyWelding(BeamAssembly(control));
				WeldTool tool = new WeldTool(control, welding) { InputData = new WeldInputData { Size = 8 } };
				control.View3DControl.SelectUserTool(tool);
				// The camera is fitted to a small box around the joint, so the projected pick
				// points fall on the intended faces.
				control.View3DControl.Camera.FitBox(new Box(new Vector3(5170, 60, 3380), new Vector3(5240, 120, 3430)), false);

				// The first pick at X 5185 lands on the beam and the second at X 5212 on the
				// plate, giving main and secondary part in that order. Both must be selected
				// before the edge is picked.
				tool.OnMouseDown(Click(control.View3DControl.GetClientPosition(new Vector3(5185, 89, 3406))));
				tool.OnMouseDown(Click(control.View3DControl.GetClientPosition(new Vector3(5212, 89, 3406))));
				Assert.True(beam.Selected && plate.Selected);
				Point edge = control.View3DControl.GetClientPosition(new Vector3(5203, 89, 3406));
				// A move before the press lets the tool find the edge under the cursor at X 5203,
				// which the press then welds along.
				tool.OnMouseMove(Click(edge));
				tool.OnMouseDown(Click(edge));

				Weld weld = BeamAssembly(control).Entities.OfType<Weld>().Single();
				Assert.Same(beam, weld.MainPart);
				Assert.Same(plate, weld.SecondaryPart);
				Assert.Equal(8.0, (double)weld.AbovePath.Size, 6);
				// Every point of the weld path must lie within 0.1 of X 5203, the picked edge.
				Assert.All(weld.AbovePath.Points, p => Assert.InRange(p.X, 5202.9, 5203.1));
				Assert.True(control.ChangesMade);
				// After the weld is made the tool clears the selection.
				Assert.False(beam.Selected);

				welding.CommandManager.Undo();
				Assert.Empty(BeamAssembly(control).Entities.OfType<Weld>());
			}
		}

		[Fact]
		public void SecondPartSameAsMainIsNotWelded()
		{
			StruWalkerControl control = SampleModel.LoadedControl(out Form host);
			using (host)
			{
				AssemblyWelding welding = new AssemblyWelding(BeamAssembly(control));
				Entity beam = Part(control, "B1");
				// Welding a part to itself is refused.
				Assert.False(welding.CreateWeld(beam, beam, new Segment3(new Vector3(0, 0, 3406), new Vector3(100, 0, 3406)), new WeldInputData()));
				// A segment whose two ends are equal has zero length and is refused as well.
				Assert.False(welding.CreateWeld(Part(control, "B1"), Part(control, "P1"), new Segment3(new Vector3(5203, 0, 3406), new Vector3(5203, 0, 3406)), new WeldInputData()));
				Assert.Empty(BeamAssembly(control).Entities.OfType<Weld>());
				// Neither failed call leaves a command to undo.
				Assert.False(welding.CommandManager.CanUndo);
			}
		}

		[Theory]
		[InlineData(false, Weld.WeldStatusEnum.OK, 0)]
		[InlineData(true, Weld.WeldStatusEnum.NotOK, 1)]
		public void CheckReportsAPartOfTheAssemblyLeftUnwelded(bool unweldedStiffener, Weld.WeldStatusEnum status, int errors)
		{
			StruWalkerControl control = SampleModel.LoadedControl(out Form host);
			using (host)
			{
				Weld weld = WeldPlate(control, new AssemblyWelding(BeamAssembly(control)));
				if (unweldedStiffener)
					AddStiffener(control);

				AssemblyWeldGridControl grid = ShowWeldGrid(control, host);

				// A static switch is set before CreateChecker so that the created checker includes
				// the missing-secondary check.
				WeldCheckForm._MissingSecondaryCheck = true;
				WeldChecker checker = WeldCheckForm.CreateChecker();
				checker.CheckAssemblies(new List<Assembly> { BeamAssembly(control) });
				// The grid is refreshed only for the assemblies the checker modified, and the
				// row's error count is read from that refresh.
				grid.UpdateAssemblies(checker.ModifiedAssemblies);

				Assert.Equal(status, weld.Status);
				Assert.Equal(errors, weld.ErrorCount);
				// The assembly counts as modified, and yields a command, only when the stiffener
				// is left unwelded.
				Assert.Equal(unweldedStiffener, checker.ModifiedAssemblies.Contains(BeamAssembly(control)) && checker.CreateCommand() != null);
				UltraGridRow row = grid.BoundGrid.Rows.Cast<UltraGridRow>().Single(r => ((UltraDataRow)r.ListObject).Tag == BeamAssembly(control));
				Assert.Equal(errors, Convert.ToInt32(row.Cells["NumberWeldErrors"].Value));
			}
		}

		[Fact]
		public void PartsPickedInTwoInstancesOfAnAssemblySelectNoWeldInTheGrid()
		{
			StruWalkerControl control = SampleModel.LoadedControl(out Form host);
			using (host)
			{
				// C2's assembly gets Mark C1. Picking C1 and C2 then spans two assemblies with
				// that mark, and the grid is expected to select no weld row.
				Part(control, "C2").ParentAssembly.SetAttribute("Mark", "C1");
				AssemblyWeldGridControl grid = ShowWeldGrid(control, host);

				grid.SelectEntities(new[] { Part(control, "C1"), Part(control, "C2") });
				Assert.Empty(grid.BoundGrid.Selected.Rows);
			}
		}

		/// <summary>The weld panel's grid shown in the host and filled from the model.</summary>
		private static AssemblyWeldGridControl ShowWeldGrid(StruWalkerControl control, Form host)
		{
			// The grid gets its own CommandManager, separate from any AssemblyWelding's.
			AssemblyWeldGridControl grid = new AssemblyWeldGridControl(control, new CommandManager()) { Dock = DockStyle.Bottom, Height = 200 };
			host.Controls.Add(grid);
			// Pending window messages are processed so the grid is created and laid out inside the
			// host before PopulateDataSource fills it.
			Application.DoEvents();
			grid.PopulateDataSource();
			return grid;
		}

		/// <summary>A left click at the point of the grid's inner view, as the view gets it from the mouse.</summary>
		internal static void ClickView(DataGridView view, Point point)
		{
			// The protected handlers are called in the order a real click raises them: down, up,
			// then click.
			foreach (string name in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
				typeof(DataGridView).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { Click(point) });
		}

		[Fact]
		public void AClickOnAnAssemblyRowsMarkShowsAndHidesItsWeldRows()
		{
			StruWalkerControl control = SampleModel.LoadedControl(out Form host);
			using (host)
			{
				WeldPlate(control, new AssemblyWelding(BeamAssembly(control)));
				AssemblyWeldGridControl grid = ShowWeldGrid(control, host);
				Application.DoEvents();
				// The UltraGrid hosts a single DataGridView, and the clicks go to that view.
				DataGridView view = grid.BoundGrid.Controls.OfType<DataGridView>().Single();
				// Exactly one top-level row is visible, the beam's assembly.
				UltraGridRow beam = grid.BoundGrid.Rows.Single(r => !r.Hidden);
				Rectangle header = view.GetRowDisplayRectangle(0, false);

				// The click lands 8 pixels into the first displayed row, at its vertical middle.
				ClickView(view, new Point(header.X + 8, header.Y + header.Height / 2));
				Application.DoEvents();
				Assert.True(beam.Expanded);
				// Expanding adds one row under the assembly row, so the view shows 2 rows;
				// collapsing brings it back to 1.
				Assert.Equal(2, view.RowCount);
				ClickView(view, new Point(header.X + 8, header.Y + header.Height / 2));
				Application.DoEvents();
				Assert.False(beam.Expanded);
				Assert.Equal(1, view.RowCount);
			}
		}

		[Fact]
		public void APickInTheModelLeavesNoWeldRowPaintedSelectedAndAClickSelectsItAgain()
		{
			StruWalkerControl control = SampleModel.LoadedControl(out Form host);
			using (host)
			{
				WeldPlate(control, new AssemblyWelding(BeamAssembly(control)));
				AssemblyWeldGridControl grid = ShowWeldGrid(control, host);
				UltraGridRow beam = grid.BoundGrid.Rows.Single(r => !r.Hidden);
				// Both the assembly row and its first child row are expanded, so the weld row
				// shows as the third row of the view.
				beam.Expanded = beam.ChildBands[0].Rows[0].Expanded = true;
				Application.DoEvents();
				DataGridView view = grid.BoundGrid.Controls.OfType<DataGridView>().Single();
				// Column 0 of view row 2 is the weld row's first cell, clicked 5 pixels inside its
				// corner.
				Rectangle weldCell = view.GetCellDisplayRectangle(0, 2, false);
				ClickView(view, new Point(weldCell.X + 5, weldCell.Y + 5));
				Application.DoEvents();
				Assert.Equal("Weld", grid.BoundGrid.Selected.Rows.Single().Band.Key);

				// Selecting C1 from the model must clear both the grid's selection and the rows
				// the inner view paints as selected.
				grid.SelectEntities(new[] { Part(control, "C1") });
				Application.DoEvents();
				Assert.Empty(grid.BoundGrid.Selected.Rows);
				Assert.Empty(view.SelectedRows);
				// The same cell is clicked again and must select a row once more.
				ClickView(view, new Point(weldCell.X + 5, weldCell.Y + 5));
				Assert.Single(grid.BoundGrid.Selected.Rows);
			}
		}

		[Fact]
		public void TheBlanksFilterOnAnAboveColumnKeepsAWeldBlankOnOneSide()
		{
			StruWalkerControl control = SampleModel.LoadedControl(out Form host);
			using (host)
			{
				WeldPlate(control, new AssemblyWelding(BeamAssembly(control)));
				AssemblyWeldGridControl grid = ShowWeldGrid(control, host);
				UltraGridBand band = grid.BoundGrid.DisplayLayout.Bands["Weld"];
				UltraGridRow weld = band.GetRowEnumerator(GridRowType.DataRow).Cast<UltraGridRow>().Single();
				// The plate is welded above only, so the weld's Below side is blank.
				FilterCondition blanks = new FilterCondition(band.Columns["AboveSize"], FilterComparisionOperator.Equals, BlanksClass.Value);
				// ChangeRowFilter is private, so it is invoked through reflection with the
				// AboveSize column filter and a one-element array holding the blanks condition.
				typeof(UltraGrid).GetMethod("ChangeRowFilter", BindingFlags.NonPublic | BindingFlags.Instance)
					.Invoke(grid.BoundGrid, new object[] { band.ColumnFilters["AboveSize"], new[] { blanks } });
				Assert.False(weld.IsFilteredOut);
			}
		}

		[Fact]
		public void FixInsertsTheMissingWeldSizedFromTheThicknessTableAndUndoes()
		{
			StruWalkerControl control = SampleModel.LoadedControl(out Form host);
			using (host)
			{
				WeldPlate(control, new AssemblyWelding(BeamAssembly(control)));
				Entity stiffener = AddStiffener(control);
				DataTable thickness = new DataTable("ByThickness");
				thickness.Columns.Add("FromThickness", typeof(Length));
				thickness.Columns.Add("ToThickness", typeof(Length));
				thickness.Columns.Add("SetSize", typeof(Length));
				thickness.Columns.Add("Type", typeof(Weld.WeldTypeEnum));
				// One row maps thickness 0 to 12 to a 5 continuous fillet. The stiffener is 10
				// thick, so it falls in this row.
				thickness.Rows.Add((Length)0.0, (Length)12.0, (Length)5.0, Weld.WeldTypeEnum.ContinuousFillet);

				// Both static settings are set before CreateFixer so the fixer is built with
				// missing-weld insertion on and this thickness table.
				WeldFixForm._InsertMissing = true;
				WeldFixForm._ThicknessData = thickness;
				WeldFixer fixer = WeldFixForm.CreateFixer();
				fixer.FixAssemblies(new List<Assembly> { BeamAssembly(control) });

				Weld inserted = BeamAssembly(control).Entities.OfType<Weld>().Single(w => w.SecondaryPart == stiffener || w.MainPart == stiffener);
				Assert.Equal(5.0, (double)inserted.AbovePath.Size, 6);
				// The inserted weld runs the stiffener's height: 3396 minus 3010 gives 386.
				Assert.Equal(386.0, inserted.AbovePath.Points[0].DistanceToPoint(inserted.AbovePath.Points[1]), 6);
				ICommand command = fixer.CreateCommand();
				Assert.NotNull(command);
				command.Undo();
				// Undoing the fixer's command removes the inserted weld, leaving only the plate
				// weld.
				Assert.Single(BeamAssembly(control).Entities.OfType<Weld>());
			}
		}

		[Fact]
		public void BatchUpdateSetsTheSizeOfEveryChosenWeld()
		{
			StruWalkerControl control = SampleModel.LoadedControl(out Form host);
			using (host)
			using (AssemblyWeldGridControl grid = new AssemblyWeldGridControl(control, new CommandManager()))
			{
				AssemblyWelding welding = new AssemblyWelding(BeamAssembly(control));
				Weld weld = WeldPlate(control, welding);
				using (WeldBatchUpdateForm form = new WeldBatchUpdateForm(new[] { weld }, control, grid))
				{
					form.Show();
					ComboBox property = (ComboBox)form.Controls.Find("propertyComboEditor", true).Single();
					((Infragistics.Win.UltraWinEditors.UltraComboEditor)property).Value = "Size";
					Infragistics.Win.UltraWinEditors.UltraComboEditor value = (Infragistics.Win.UltraWinEditors.UltraComboEditor)form.Controls.Find("valueComboEditor", true).Single();
					// The plate weld was made with default input, and its size shows as a value
					// starting with 6, the size restored after undo below.
					Assert.StartsWith("6", value.Text);
					value.Value = "10";
					((Button)form.Controls.Find("applyButton", true).Single()).PerformClick();

					Assert.Equal(10.0, (double)weld.AbovePath.Size, 6);
					// One apply yields exactly one command, and undoing it restores the size to 6.
					Assert.Single(form.CommandList);
					form.CommandList[0].Undo();
					Assert.Equal(6.0, (double)weld.AbovePath.Size, 6);
				}
			}
		}

		[Theory]
		[InlineData(2, 6.0 * 0.7071067811865476)]
		[InlineData(1, 6.0)]
		[InlineData(0, 6.0)]
		public void ChangingTheStandardToIsoConvertsFilletSizesOnlyWhenAsked(int option, double size)
		{
			StruWalkerControl control = SampleModel.LoadedControl(out Form host);
			using (host)
			{
				StruWalkerModel model = control.StruWalkerDocument.Models.Single();
				model.WeldStandard = Weld.WeldStandard.AISC;
				Weld weld = WeldPlate(control, new AssemblyWelding(BeamAssembly(control)));
				using (WeldStandardChangeForm form = new WeldStandardChangeForm(Weld.WeldStandard.ISO))
				{
					((RadioButton)form.Controls.Find("radioButton" + (option + 1), true).Single()).Checked = true;
					Assert.Equal((WeldBatchEditor.StandardChangeOptionEnum)option, form.Option);
					// The change is applied to all models, with the option read back from the
					// form.
					new WeldBatchEditor(control.StruWalkerDocument.Models).ChangeWeldStandard(control.StruWalkerDocument.Models, Weld.WeldStandard.ISO, form.Option);
				}
				Assert.Equal(Weld.WeldStandard.ISO, model.WeldStandard);
				Assert.Equal(size, (double)weld.AbovePath.Size, 6);
				// The model switches to ISO in every case. Only option 0 leaves the weld itself on
				// AISC.
				Assert.Equal(option == 0 ? Weld.WeldStandard.AISC : Weld.WeldStandard.ISO, weld.Standard);
			}
		}

		[Fact]
		public void PartOrderFromTheWeldGridStartsAtTheMainPartAndFollowsTheWelds()
		{
			StruWalkerControl control = SampleModel.LoadedControl(out Form host);
			using (host)
			{
				AssemblyWelding welding = new AssemblyWelding(BeamAssembly(control));
				// Before any weld exists, the status is the empty string.
				Assert.Equal(string.Empty, new PartOrder().GetPartOrderStatus(welding));
				WeldPlate(control, welding);
				Entity stiffener = AddStiffener(control);
				CommandManager commands = new CommandManager();
				AssemblyWeldGridControl grid = new AssemblyWeldGridControl(control, commands) { Dock = DockStyle.Bottom, Height = 200 };
				host.Controls.Add(grid);
				Application.DoEvents();
				grid.PopulateDataSource();

				// Clicking the grid's tool records its change in commands, which lets the undo
				// below clear the order again.
				ToolTests.ClickTool(grid, "Calculate Part Order");

				// B1 is ordered first, P1 second and the stiffener third.
				Assert.Equal(1, PartOrder.GetOrder(Part(control, "B1")));
				Assert.Equal(2, PartOrder.GetOrder(Part(control, "P1")));
				Assert.Equal(3, PartOrder.GetOrder(stiffener));
				Assert.Equal(TALLENEX.Shared.StruCad.StruCadSystemStrings.NeedsReviewCaption, new PartOrder().GetPartOrderStatus(new AssemblyWelding(BeamAssembly(control))));
				commands.Undo();
				// After undo, the part has no order at all.
				Assert.Null(PartOrder.GetOrder(Part(control, "B1")));
			}
		}

		[Fact]
		public void WeldMarkingExportWritesTheMainPartsNcFileWithTheWeldMarkedAsTheOptionsSay()
		{
			StruWalkerControl control = SampleModel.LoadedControl(out Form host);
			using (host)
			{
				AssemblyWelding welding = new AssemblyWelding(BeamAssembly(control));
				Weld weld = WeldPlate(control, welding);
				// A fin plate on the beam's side face: its layout mark outlines the 250 x 10 contact.
				Entity fin = SampleModel.AddPart(control.StruWalkerDocument.Models.Single(), "F1", "PL10", "3", new Vector3(1000, 178, 3200), new Vector3(1250, 278, 3210));
				fin.ParentAssembly.RemoveEntity(fin);
				BeamAssembly(control).AddEntity(fin);
				Assert.True(welding.CreateWeld(Part(control, "B1"), fin, new Segment3(new Vector3(1000, 178, 3200), new Vector3(1250, 178, 3200)), new WeldInputData()));
				weld.AbovePath.Size = 5.66;
				weld.RootOpening = 2;
				// A fresh GUID names the output file under the temp folder, so runs do not
				// collide.
				string file = Path.Combine(Path.GetTempPath(), "StruWalkerTests", Guid.NewGuid().ToString("N") + ".nc1");
				WeldMarkingDSTVExport export = new WeldMarkingDSTVExport();
				// The global setting is restored in finally, so a failing export does not leak it
				// into other tests.
				StruWalkerSettings.Default.RootOpeningInWeldMark = true;
				try { export.ExportWeldAndLayoutMarking(UnitsOfMeasurement.Metric, 16, BeamAssembly(control), file); }
				finally { StruWalkerSettings.Default.RootOpeningInWeldMark = false; }

				Assert.True(File.Exists(file));
				string nc = File.ReadAllText(file);
				Assert.StartsWith("ST", nc.TrimStart());
				Assert.Contains("EN", nc);
				Assert.Equal(0, export.NumFailedWelds);
				Assert.Contains("P1", export.ResultsLog);
				// Size 5.66 is written to one decimal as 5.7, followed by the root opening 2 in
				// parentheses, because RootOpeningInWeldMark is on.
				Assert.Contains("5.7 (2.0)", nc);
				Assert.Contains("h    1250.00     210.00", nc);
			}
		}
	}
}
