/*
 * Tests the tool panels and the tools they drive: typed property values, drags on the tools'
 * arrows, lights, measurement, mark-ups and BCF files. Type and Shown do what a property grid
 * does, going through each property's TypeConverter with a GridContext, so unit parsing and
 * display formatting run as they do on screen. Mouse turns a world point into a client point with
 * the view's own projection, so drags land on the arrows and parts the tools draw. ViewMouse
 * instead raises Control's protected handlers on the view, sending the event along the window's
 * path to the tool. Most tests use ToolTests.ToolHost, which loads the sample beside a panel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using TALLENEX.Applications.StruWalker;
using TALLENEX.Applications.StruWalker.Controls;
using TALLENEX.Applications.StruWalker.Controls.MarkUps;
using TALLENEX.Applications.StruWalker.Controls.Measurements;
using TALLENEX.Applications.StruWalker.Controls.ViewPoints;
using TALLENEX.Shared.Controls;
using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Graphics3D;
using TALLENEX.Shared.Graphics3D.Scene;
using Ionic.Zip;
using System.Xml.Linq;
using Xunit;

namespace StruWalker.Tests
{
	public class ToolPanelTests
	{
		/// <summary>What a property grid hands the converter: the object edited and the property.</summary>
		private sealed class GridContext : ITypeDescriptorContext
		{
			/// <summary>
			/// Converters read the edited object and the property from these two; Container and
			/// GetService give null, and change notifications do nothing.
			/// </summary>
			public object Instance { get; set; }
			public PropertyDescriptor PropertyDescriptor { get; set; }
			public IContainer Container { get { return null; } }
			public void OnComponentChanged() { }
			public bool OnComponentChanging() { return true; }
			public object GetService(Type serviceType) { return null; }
		}

		/// <summary>Text typed into a property grid's row: the property's converter reads it and the property takes it.</summary>
		private static void Type(object instance, string property, string text)
		{
			PropertyDescriptor descriptor = TypeDescriptor.GetProperties(instance)[property];
			// A read-only property fails here, where a grid would not let the text be typed.
			Assert.False(descriptor.IsReadOnly);
			GridContext context = new GridContext { Instance = instance, PropertyDescriptor = descriptor };
			Assert.True(descriptor.Converter.CanConvertFrom(context, typeof(string)));
			// Converted with a null culture, then set through the descriptor, so the property's
			// setter and any change handling it has run.
			descriptor.SetValue(instance, descriptor.Converter.ConvertFrom(context, null, text));
		}

		/// <summary>The text a property grid's row shows.</summary>
		private static string Shown(object instance, string property)
		{
			PropertyDescriptor descriptor = TypeDescriptor.GetProperties(instance)[property];
			// The current value formatted by the same converter, which is the text the row shows.
			return descriptor.Converter.ConvertToString(new GridContext { Instance = instance, PropertyDescriptor = descriptor }, descriptor.GetValue(instance));
		}

		private static MouseEventArgs Mouse(StruWalkerControl control, Vector3 world, MouseButtons button = MouseButtons.Left)
		{
			Point point = control.View3DControl.GetClientPosition(world);
			// A move with no button gets a click count of 0, as a plain move does; any button
			// gives 1.
			return new MouseEventArgs(button, button == MouseButtons.None ? 0 : 1, point.X, point.Y, 0);
		}

		private static void ClickButton(Control panel, string text)
		{
			// Only the panel's children and grandchildren are searched; Single throws if no
			// button, or more than one, has that text.
			Button button = panel.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).OfType<Button>().Single(b => b.Text == text);
			button.PerformClick();
		}

		[Fact]
		public void SectionBoxSizesTypedInTheGridResizeOnlyTheirOwnSide()
		{
			SectioningToolControl panel = new SectioningToolControl();
			using (ToolTests.ToolHost host = new ToolTests.ToolHost { Panel = panel })
			{
				StruWalkerControl control = host.StruWalkerControl;
				SectioningTool tool = new SectioningTool(control);
				control.View3DControl.SelectUserTool(tool);
				panel.SectioningTool = tool;
				control.StruWalkerDocument.SectioningBoxes.Add(tool.SectionBox);

				Type(tool, "Height", "1500");
				// The converter reads units: "1 m" is stored as 1000, as the Shown check below
				// confirms.
				Type(tool, "TranslateCentreX", "1 m");

				Vector3 size = control.StruWalkerDocument.SectioningBox.Size;
				// Only the height changes; the centre moves 1000 in X, from 2609 to 3609.
				Assert.Equal(new Vector3(5218, 203, 1500), size);
				Assert.Equal(2609 + 1000, control.StruWalkerDocument.SectioningBox.Centre.X, 6);
				Assert.Equal("1000", Shown(tool, "TranslateCentreX"));

				// The translation is set back to 0 before the screenshot, so the arrow is drawn at
				// the box's own +X face.
				Type(tool, "TranslateCentreX", "0");
				Bitmap shot = (Bitmap)control.View3DControl.GetScreenshotThumbnail(control.View3DControl.ClientSize.Width, control.View3DControl.ClientSize.Height, false);
				// Samples 16 points beyond the +X face, 50 apart; at least one must be red,
				// showing the arrow is drawn there.
				Assert.Contains(Enumerable.Range(1, 16).Select(i => control.View3DControl.GetClientPosition(new Vector3(5218 + i * 50, 101.5, 1703))), p => IsRed(shot.GetPixel(p.X, p.Y)));
				Vector3 arrow = new Vector3(5218 + 300, 101.5, 1703);
				// A drag of 500 in X from a point on the arrow: the maximum X grows from 5218 to
				// about 5718, so the range is 5700 to 5740, while the minimum X stays at 0.
				tool.OnMouseDown(Mouse(control, arrow));
				tool.OnMouseMove(Mouse(control, arrow + new Vector3(500, 0, 0), MouseButtons.Left));
				tool.OnMouseUp(Mouse(control, arrow + new Vector3(500, 0, 0)));
				Box box = control.StruWalkerDocument.SectioningBox;
				Assert.InRange(box.MaxPoint.X, 5700, 5740);
				Assert.Equal(0, box.MinPoint.X, 6);
				// Y and Z sizes are unchanged by the X drag.
				Assert.Equal(new Vector3(0, 203, 1500), new Vector3(0, box.Size.Y, box.Size.Z));
			}
		}

		[Fact]
		public void ASectionArrowDraggedInPerspectiveAtAFlatterAngleStillGrowsTheBox()
		{
			SectioningToolControl panel = new SectioningToolControl();
			using (ToolTests.ToolHost host = new ToolTests.ToolHost { Panel = panel })
			{
				StruWalkerControl control = host.StruWalkerControl;
				Camera camera = control.View3DControl.Camera;
				// A perspective camera looking almost along +X shortens the +X arrow on screen,
				// which is the flatter angle under test.
				camera.SetFieldOfView(Camera.PerspectiveAngle, false);
				camera.SetView(new Vector3(1, 0.2, -0.2), Vector3.ZAxis);
				SectioningTool tool = new SectioningTool(control);
				control.View3DControl.SelectUserTool(tool);
				panel.SectioningTool = tool;
				control.StruWalkerDocument.SectioningBoxes.Add(tool.SectionBox);

				// The +X arrow points away from the eye; the drag leaves its base nearly square to it, two pixels outwards.
				Point start = Mouse(control, new Vector3(5218 + 20, 101.5, 1703)).Location, tip = Mouse(control, new Vector3(5218 + 3000, 101.5, 1703)).Location;
				// (dx, dy) / length is the arrow's unit direction on screen, so end is 2 pixels
				// along it and 30 pixels across it.
				double dx = tip.X - start.X, dy = tip.Y - start.Y, length = Math.Sqrt(dx * dx + dy * dy);
				Point end = new Point(start.X + (int)Math.Round((2 * dx - 30 * dy) / length), start.Y + (int)Math.Round((2 * dy + 30 * dx) / length));
				tool.OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, start.X, start.Y, 0));
				tool.OnMouseMove(new MouseEventArgs(MouseButtons.Left, 1, end.X, end.Y, 0));
				double grown = control.StruWalkerDocument.SectioningBox.MaxPoint.X;
				// At least 50 units of growth from a move of just 2 pixels along the arrow on
				// screen.
				Assert.InRange(grown, 5218 + 50, 5218 + 1000);

				// Off the arrow now, the drag goes on outwards along it.
				tool.OnMouseMove(new MouseEventArgs(MouseButtons.Left, 1, end.X + (int)Math.Round(20 * dx / length), end.Y + (int)Math.Round(20 * dy / length), 0));
				tool.OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, end.X, end.Y, 0));
				Assert.InRange(control.StruWalkerDocument.SectioningBox.MaxPoint.X, grown + 500, grown + 5000);
				// Size Y and Z are compared together, with a zero third component; the drag must
				// not change them.
				Assert.Equal(new Vector3(203, 3406, 0), new Vector3(control.StruWalkerDocument.SectioningBox.Size.Y, control.StruWalkerDocument.SectioningBox.Size.Z, 0));
			}
		}

		[Fact]
		public void AMoveTypedInTheGridMovesTheModelBoxAndItsArrowsOnce()
		{
			StruWalkerControl control = SampleModel.LoadedControl(out Form host);
			using (host)
			{
				StruWalkerModel model = control.StruWalkerDocument.Models.Single();
				MoveTool tool = new MoveTool(control);
				control.View3DControl.SelectUserTool(tool);
				// Clicking on C1 selects its model for the move tool.
				tool.OnMouseDown(Mouse(control, new Vector3(101, 0, 1500)));
				tool.OnMouseUp(Mouse(control, new Vector3(101, 0, 1500)));

				Type(tool, "TranslationX", "1000");
				// The typed move shifts the document's box to 1000, while the model's own box
				// stays at 0.
				Assert.Equal(1000, control.StruWalkerDocument.BoundingBox.MinPoint.X, 6);
				Assert.Equal(0, model.BoundingBox.MinPoint.X, 6);

				// The arrow point is shifted by the 1000 already typed, so the drag starts on the
				// moved arrow.
				Vector3 arrow = new Vector3(1000 + 5218 + 300, 101.5, 1703);
				tool.OnMouseDown(Mouse(control, arrow));
				tool.OnMouseMove(Mouse(control, arrow + new Vector3(1000, 0, 0), MouseButtons.Left));
				tool.OnMouseUp(Mouse(control, arrow + new Vector3(1000, 0, 0)));
				// 1000 typed plus 1000 dragged gives about 2000; a typed move applied twice would
				// give about 3000.
				Assert.InRange(model.ModelTranslation.X, 1980, 2020);
			}
		}

		[Fact]
		public void TheLightsPanelListsTheDefaultLightsByNameAndFollowsTheGrid()
		{
			LightsToolControl panel = new LightsToolControl();
			using (ToolTests.ToolHost host = new ToolTests.ToolHost { Panel = panel })
			{
				View3DControl view = host.StruWalkerControl.View3DControl;
				LightTool tool = new LightTool(view);
				view.SelectUserTool(tool);
				panel.LightTool = tool;
				CheckedListBox list = panel.Controls.OfType<CheckedListBox>().Single();
				PropertyGrid grid = panel.Controls.OfType<PropertyGrid>().Single();

				// Two default lights, listed by name and both ticked.
				Assert.Equal(new[] { "Key light", "Fill light" }, list.Items.Cast<object>().Select(list.GetItemText));
				Assert.Equal(2, list.CheckedItems.Count);
				list.SelectedIndex = 0;
				Light light = (Light)grid.SelectedObject;
				Type(light, "Direction", "(0, 0, -1)");
				Type(light, "Enabled", "False");
				// Raises the grid's protected OnPropertyValueChanged, as the grid would after an
				// edit, so the panel applies the changes to the view.
				typeof(PropertyGrid).GetMethod("OnPropertyValueChanged", BindingFlags.NonPublic | BindingFlags.Instance)
					.Invoke(grid, new object[] { new PropertyValueChangedEventArgs(null, true) });

				Assert.Equal(-Vector3.ZAxis, view.Lights[0].Direction);
				Assert.False(view.Lights[0].Enabled);
				// The tick box follows the light's Enabled value.
				Assert.False(list.GetItemChecked(0));
			}
		}

		[Fact]
		public void AutoMeasureFromThePanelMeasuresThePickedPartsAndTheLegendListsTheLines()
		{
			MeasureToolControl panel = new MeasureToolControl();
			using (ToolTests.ToolHost host = new ToolTests.ToolHost { Panel = panel })
			{
				StruWalkerControl control = host.StruWalkerControl;
				MeasureTool tool = new MeasureTool(control);
				control.View3DControl.SelectUserTool(tool);
				panel.MeasureTool = tool;
				MeasurementLegend legend = new MeasurementLegend(control.StruWalkerDocument) { MeasureTool = tool };

				ClickButton(panel, "Auto measure objects");
				// A left click picks the first part; the right click at the second point ends the
				// picking.
				tool.OnMouseDown(Mouse(control, new Vector3(101, 0, 1500)));
				tool.OnMouseDown(Mouse(control, new Vector3(2600, 0, 500), MouseButtons.Right));
				ClickButton(panel, "Save");

				Measurement_Group group = control.StruWalkerDocument.Models.Single().MeasurementGroups.Single();
				// Three measurements of 203, 203 and 3000, rounded to six places.
				Assert.Equal(new[] { 203.0, 203, 3000 }, group.Measurements.Select(m => Math.Round(m.Points[0].DistanceToPoint(m.Points[1]), 6)));
				// The legend shows one group node holding three lines.
				UltraTreeNode node = legend.Controls.OfType<UltraTree>().Single().Nodes.Cast<UltraTreeNode>().Single();
				Assert.Equal(3, node.Nodes.Count);

				tool.OnMouseDown(Mouse(control, new Vector3(5101, 0, 1500)));
				// After saving, a click leaves the tool in line-length measuring.
				Assert.Equal(Measurement_Base.MeasurementType.LineLength, tool.MeasureToolActive);
			}
		}

		/// <summary>A mouse event as the view receives it from the window and hands on to its tool.</summary>
		private static void ViewMouse(View3DControl view, string handler, MouseButtons button, int x, int y)
		{
			// Calls Control's protected handler on the view, so the view passes the event on to
			// its tool.
			typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { new MouseEventArgs(button, 1, x, y, 0) });
		}

		private static bool IsRed(Color colour)
		{
			// Loose limits, so a lit or blended red still counts.
			return colour.R > 180 && colour.G < 90 && colour.B < 90;
		}

		[Fact]
		public void AMarkUpCircleDraggedInTheViewShowsThereAndInItsThumbnail()
		{
			StruWalkerControl control = SampleModel.LoadedControl(out Form host);
			using (host)
			{
				View3DControl view = control.View3DControl;
				MarkUpTool tool = new MarkUpTool(control);
				view.SelectUserTool(tool);
				tool.ChangeDrawShapeTool(Shapes.Circle);
				// A drag from (300, 200) to (360, 280) is 60 across and 80 down, so the distance
				// is 100, and the circle's radius is expected to be 100.
				ViewMouse(view, "OnMouseDown", MouseButtons.Left, 300, 200);
				ViewMouse(view, "OnMouseMove", MouseButtons.Left, 360, 280);
				ViewMouse(view, "OnMouseUp", MouseButtons.Left, 360, 280);

				MarkUp markUp = control.StruWalkerDocument.MarkUps.Single();
				Assert.True(markUp.Visible);
				Assert.Equal(100, ((Markup_Circle)markUp.RedLines.Single().Shape).Radius, 6);
				Bitmap shot = (Bitmap)view.GetScreenshotThumbnail(view.ClientSize.Width, view.ClientSize.Height, false);
				// (400, 200) lies one radius to the right of the centre; the pixel to its left is
				// also accepted for rounding.
				Assert.True(IsRed(shot.GetPixel(400, 200)) || IsRed(shot.GetPixel(399, 200)));
				Bitmap thumbnail = (Bitmap)markUp.ViewPointImage;
				// The thumbnail is 256 square, with the view fitted by one scale and centred. For
				// a 1000×500 client, scale is 0.256, x is 0 + 400 × 0.256 = 102 and y is (256 −
				// 128) / 2 + 200 × 0.256 = 115.
				double scale = Math.Min(256.0 / view.ClientSize.Width, 256.0 / view.ClientSize.Height);
				int x = (int)((256 - view.ClientSize.Width * scale) / 2 + 400 * scale), y = (int)((256 - view.ClientSize.Height * scale) / 2 + 200 * scale);
				// Any of the 5×5 pixels around that point that is clearly redder than it is green
				// will pass.
				Assert.Contains(Enumerable.Range(-2, 5).SelectMany(dx => Enumerable.Range(-2, 5).Select(dy => thumbnail.GetPixel(x + dx, y + dy))), colour => colour.R - colour.G > 40);
			}
		}

		[Fact]
		public void ABcfExportPutsFreeHandLinesWhereTheyWereDrawnAndImportReadsThemBack()
		{
			MarkUpToolControl panel = new MarkUpToolControl(new List<MarkUp>());
			using (ToolTests.ToolHost host = new ToolTests.ToolHost { Panel = panel })
			{
				StruWalkerControl control = host.StruWalkerControl;
				View3DControl view = control.View3DControl;
				MarkUp markUp = new MarkUp(new List<string> { "frame" }, view.DisplayRectangle) { Viewpoint = view.Camera.CameraSetup, ViewPointImage = new Bitmap(16, 16) };
				// A freehand line with two client points, added straight to the mark-up without
				// the mouse.
				RedLine line = new RedLine(Shapes.FreeHand, view.ClientRectangle);
				Point[] drawn = { new Point(100, 120), new Point(300, 160) };
				line.Shape.MousePoints.AddRange(drawn);
				markUp.RedLines.Add(line);
				string path = Path.Combine(Path.GetTempPath(), "StruWalkerTests", Guid.NewGuid().ToString("N") + ".bcfzip");
				Directory.CreateDirectory(Path.GetDirectoryName(path));
				// WriteBCFFile and ParseBCFFile are non-public instance methods of the panel,
				// called through reflection.
				MethodInfo write = typeof(MarkUpToolControl).GetMethod("WriteBCFFile", BindingFlags.NonPublic | BindingFlags.Instance);
				write.Invoke(panel, new object[] { path, markUp });

				XElement start;
				using (ZipFile zip = ZipFile.Read(path))
				using (MemoryStream stream = new MemoryStream())
				{
					// The first Line's StartPoint is read from the viewpoint.bcfv entry of the
					// zip.
					zip.Entries.Single(entry => entry.FileName.EndsWith("viewpoint.bcfv")).Extract(stream);
					stream.Position = 0;
					start = XDocument.Load(stream).Descendants("Line").First().Element("StartPoint");
				}
				// The file's coordinates are multiplied by 1000 before projecting them back into
				// the view.
				Vector3 world = new Vector3((double)start.Element("X"), (double)start.Element("Y"), (double)start.Element("Z")) * 1000;
				Point shown = view.GetClientPosition(world);
				Assert.InRange(shown.X, 99, 101);
				// GetClientPosition counts Y from the top, so the drawn Y of 120 is compared as
				// the distance from the bottom.
				Assert.InRange(view.ClientSize.Height - shown.Y, 119, 121);

				// Parsing adds the read mark-up to the document.
				typeof(MarkUpToolControl).GetMethod("ParseBCFFile", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(panel, new object[] { path });
				List<Point> read = control.StruWalkerDocument.MarkUps.Single().RedLines.Single().Shape.MousePoints;
				Assert.Equal(drawn.Length, read.Count);
				for (int i = 0; i < drawn.Length; i++)
				{
					// Each point read back must be within one pixel of the point drawn.
					Assert.InRange(read[i].X, drawn[i].X - 1, drawn[i].X + 1);
					Assert.InRange(read[i].Y, drawn[i].Y - 1, drawn[i].Y + 1);
				}
			}
		}
	}
}
