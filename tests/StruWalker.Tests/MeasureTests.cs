/*
 * Drives the measure tool through simulated clicks on the loaded sample model and checks the
 * points it picks, the labels it draws and the groups it saves. Tests get a tool through
 * NewMeasureTool, which selects it on the view and calls CreateNew first, since clicks made before
 * CreateNew add no point. Click turns a world point into a pixel and sends a move and then a left
 * press there. DrawnTexts captures the tool's overlay text from one recorded DrawAfter pass.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TALLENEX.Applications.StruWalker.Controls;
using TALLENEX.Applications.StruWalker.Controls.Measurements;
using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Graphics3D;
using TALLENEX.Shared.Utility;
using Xunit;

namespace StruWalker.Tests
{
	public class MeasureTests
	{
		/// <summary>
		/// Two points on the ground line, 4797 apart along X (5000 - 203), which vertex snapping is
		/// expected to pick as the two corners being measured.
		/// </summary>
		private static readonly Vector3 C1Foot = new Vector3(203, 0, 0), C2Foot = new Vector3(5000, 0, 0);

		private static void Click(MeasureTool tool, StruWalkerControl control, Vector3 world)
		{
			Point point = control.View3DControl.GetClientPosition(world);
			// The move comes first, as with a real pointer, so anything the tool works out on
			// hover refers to the same pixel as the press.
			tool.OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, point.X, point.Y, 0));
			tool.OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0));
		}

		/// <summary>The texts the tool draws into the scene (the view's frame, recorded).</summary>
		internal static List<string> DrawnTexts(UserTool tool, View3DControl view)
		{
			// Render's primitive type is non-public, so the list that receives the recording is
			// built by reflection as a List of that type.
			Type primitive = typeof(Render).GetNestedType("Primitive", BindingFlags.NonPublic);
			IList drawn = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(primitive));
			Type impl = typeof(Render.Impl);
			impl.GetMethod("BeginRecording", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { drawn, view.Camera, false });
			try
			{
				tool.DrawAfter(view);
			}
			finally
			{
				// Recording is ended in finally so that a failing DrawAfter cannot leave it
				// switched on for later tests.
				impl.GetMethod("EndRecording", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
			}
			FieldInfo text = primitive.GetField("Text", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
			return drawn.Cast<object>().Select(p => (string)text.GetValue(p)).Where(t => t != null).ToList();
		}

		private static MeasureTool NewMeasureTool(StruWalkerControl control)
		{
			MeasureTool tool = new MeasureTool(control);
			control.View3DControl.SelectUserTool(tool);
			tool.CreateNew();
			return tool;
		}

		[Theory]
		[InlineData(UnitsOfMeasurement.Metric, "4797")]
		[InlineData(UnitsOfMeasurement.Imperial, "15'-8 7/8\"")]
		public void LineBetweenTwoSnappedCornersIsMeasuredAndSavedInTheUnitsShown(UnitsOfMeasurement units, string label)
		{
			StruWalkerControl control = SampleModel.LoadedControl(out Form host);
			using (host)
			{
				// The units are set before the tool is made so that its labels use them; the
				// imperial row expects the same 4797 written in feet, inches and sixteenths.
				control.Units = units;
				control.ImperialPrecision = 16;
				MeasureTool tool = NewMeasureTool(control);
				tool.Snaps = MeasureTool.SnapsFlag.Vertex;
				int changes = 0;
				tool.MeasureChanged += (s, e) => changes++;

				Click(tool, control, C1Foot);
				Click(tool, control, C2Foot);
				// This third click lands away from the parts; the asserts require it to leave the
				// start at the first corner and raise no third MeasureChanged.
				Click(tool, control, new Vector3(2600, -500, 0));

				Assert.Equal(C1Foot, tool.StartPosition);
				Assert.Equal(2, changes);
				Assert.Contains(label, DrawnTexts(tool, control.View3DControl));

				TALLENEX.Shared.Controls.MeasurementLegend legend = new TALLENEX.Shared.Controls.MeasurementLegend(control.StruWalkerDocument) { MeasureTool = tool };
				tool.SaveGroup("Feet");
				Assert.Equal("Feet", legend.Controls.OfType<Infragistics.Win.UltraWinTree.UltraTree>().Single().Nodes.Cast<Infragistics.Win.UltraWinTree.UltraTreeNode>().Single().Text);
				Measurement_Group group = control.StruWalkerDocument.Models.Single().MeasurementGroups.Single();
				Assert.Equal("Feet", group.GroupName);
				Measurement_Base measurement = group.Measurements.Single();
				Assert.Equal(Measurement_Base.MeasurementType.LineLength, measurement.MeasureType);
				Assert.Equal(4797, measurement.Points[0].DistanceToPoint(measurement.Points[1]), 6);
			}
		}

		[Fact]
		public void WithoutSnapsThePointIsWhereTheRayMeetsThePart()
		{
			StruWalkerControl control = SampleModel.LoadedControl(out Form host);
			using (host)
			{
				MeasureTool tool = NewMeasureTool(control);
				Vector3 onFace = new Vector3(101, 0, 1500);
				Click(tool, control, onFace);

				Assert.True(tool.StartPosition.HasValue);
				// Without vertex snaps the point is where the pick ray meets the part surface, so
				// it may lie up to 20 from the face point aimed at.
				Assert.InRange(tool.StartPosition.Value.DistanceToPoint(onFace), 0, 20);
			}
		}

		[Fact]
		public void ClicksOnEmptySpaceOrBeforeNewAddNoPoint()
		{
			StruWalkerControl control = SampleModel.LoadedControl(out Form host);
			using (host)
			{
				MeasureTool tool = new MeasureTool(control);
				control.View3DControl.SelectUserTool(tool);
				tool.Snaps = MeasureTool.SnapsFlag.Vertex;
				// Before CreateNew the tool holds no measure, so even a click on a snappable
				// corner records nothing.
				Click(tool, control, C1Foot);
				Assert.Null(tool.StartPosition);

				tool.CreateNew();
				// This point is expected to hit no part, so no start point is set after CreateNew
				// either, and the save below adds no group.
				Click(tool, control, new Vector3(2600, 0, 1500));
				Assert.Null(tool.StartPosition);
				tool.SaveGroup("Nothing");
				Assert.Empty(control.StruWalkerDocument.Models.Single().MeasurementGroups);
			}
		}

		[Theory]
		[InlineData(false, 5000)]
		[InlineData(true, 2600)]
		public void CentresOfGravityOfTwoPartsOrTheirAssembliesAreMeasured(bool assembly, double distance)
		{
			StruWalkerControl control = SampleModel.LoadedControl(out Form host);
			using (host)
			{
				StruWalkerModel model = control.StruWalkerDocument.Models.Single();
				Entity c1 = model.Entities.Single(e => e.Name == "C1"), b1 = model.Entities.Single(e => e.Name == "B1");
				// The centres of gravity are set directly so the distances are known: C1 to C2 is
				// 5000 along X (5101.5 - 101.5), and C1's assembly to B1's assembly is 2600
				// (2701.5 - 101.5).
				c1.SetAttribute("Centre Of Gravity", new Vector3(101.5, 101.5, 1500));
				model.Entities.Single(e => e.Name == "C2").SetAttribute("Centre Of Gravity", new Vector3(5101.5, 101.5, 1500));
				c1.ParentAssembly.SetAttribute("Centre Of Gravity", new Vector3(101.5, 101.5, 1500));
				b1.ParentAssembly.SetAttribute("Centre Of Gravity", new Vector3(2701.5, 101.5, 1500));
				MeasureTool tool = NewMeasureTool(control);
				int selected = 0;
				tool.COGSelectedEvent += (s, e) => selected++;

				tool.MeasureToCenterOfGravity(assembly);
				Click(tool, control, new Vector3(101, 0, 1500));
				tool.MeasureToCenterOfGravity(assembly);
				// In assembly mode the second click must reach a part of B1's assembly, the only
				// pick that gives 2600.
				Click(tool, control, assembly ? new Vector3(1000, 0, 3200) : new Vector3(5101, 0, 1500));
				Click(tool, control, new Vector3(2600, -500, 0));

				Assert.Equal(2, selected);
				tool.SaveGroup("COG");
				Measurement_Base measurement = model.MeasurementGroups.Single().Measurements.Single();
				Assert.Equal(new Vector3(101.5, 101.5, 1500), measurement.Points[0]);
				Assert.Equal(distance, measurement.Points[0].DistanceToPoint(measurement.Points[1]), 6);
			}
		}
	}
}
