using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using TALLENEX.Applications.StruWalker;
using TALLENEX.Applications.StruWalker.Controls;
using TALLENEX.Applications.StruWalker.Controls.Measurements;
using TALLENEX.Applications.StruWalker.Controls.ViewPoints;
using TALLENEX.Shared.Controls;
using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Graphics3D;
using TALLENEX.Shared.Graphics3D.Scene;
using Xunit;

namespace StruWalker.Tests
{
	public class ToolPanelTests
	{
		/// <summary>The viewer with the sample loaded and a tool panel docked beside it, as the main window holds them.</summary>
		private sealed class PanelHost : Form, IStruWalkerFormInterface
		{
			public PanelHost(Control panel)
			{
				Width = 1000;
				Height = 600;
				StruWalkerControl = new StruWalkerControl { Dock = DockStyle.Fill };
				Controls.Add(StruWalkerControl);
				panel.Dock = DockStyle.Right;
				panel.Width = 250;
				Controls.Add(panel);
				Show();
				Application.DoEvents();
				StruWalkerControl.LoadDocument(SampleModel.Save(), false, true, false);
				Application.DoEvents();
			}

			public StruWalkerControl StruWalkerControl { get; private set; }
			public Form Form { get { return this; } }
			public StruWalkerModel GetSelectedModel() { return StruWalkerControl.StruWalkerDocument.Models.FirstOrDefault(); }
			public void ShowDrawing(string path) { }
			public void ShowCamFile(string path) { }
			public void PrintDrawing(string path, bool dialog) { }
			public void ClashJobsChanged() { }
			public void ShowClashes() { }
			public void ResetIsolateClashResult() { }
			public void RefreshResultGridRowsAfterDelete(string identifier) { }
			public void EnableViewPointTool(bool enable) { }
			public void ActivateViewPoint(ViewPoint viewPoint, bool newViewpoint) { }
			public void ViewViewPoint(ViewPoint viewPoint) { }
			public void StopAttributeSequenceAnimation() { }
			public void OpenWeldingEnvironment(TALLENEX.Applications.StruWalker.Controls.Assembly selectedAssembly = null) { }
			void IStruWalkerFormInterface.KeyDown(Keys key) { }
		}

		/// <summary>What a property grid hands the converter: the object edited and the property.</summary>
		private sealed class GridContext : ITypeDescriptorContext
		{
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
			Assert.False(descriptor.IsReadOnly);
			GridContext context = new GridContext { Instance = instance, PropertyDescriptor = descriptor };
			Assert.True(descriptor.Converter.CanConvertFrom(context, typeof(string)));
			descriptor.SetValue(instance, descriptor.Converter.ConvertFrom(context, null, text));
		}

		/// <summary>The text a property grid's row shows.</summary>
		private static string Shown(object instance, string property)
		{
			PropertyDescriptor descriptor = TypeDescriptor.GetProperties(instance)[property];
			return descriptor.Converter.ConvertToString(new GridContext { Instance = instance, PropertyDescriptor = descriptor }, descriptor.GetValue(instance));
		}

		private static MouseEventArgs Mouse(StruWalkerControl control, Vector3 world, MouseButtons button = MouseButtons.Left)
		{
			Point point = control.View3DControl.GetClientPosition(world);
			return new MouseEventArgs(button, button == MouseButtons.None ? 0 : 1, point.X, point.Y, 0);
		}

		private static void ClickButton(Control panel, string text)
		{
			Button button = panel.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).OfType<Button>().Single(b => b.Text == text);
			button.PerformClick();
		}

		[Fact]
		public void SectionBoxSizesTypedInTheGridResizeOnlyTheirOwnSide()
		{
			StruWalkerControl control = SampleModel.LoadedControl(out Form host);
			using (host)
			{
				SectioningTool tool = new SectioningTool(control);
				control.View3DControl.SelectUserTool(tool);

				Type(tool, "Height", "1500");
				Type(tool, "TranslateCentreX", "1 m");

				Vector3 size = control.StruWalkerDocument.SectioningBox.Size;
				Assert.Equal(new Vector3(5218, 203, 1500), size);
				Assert.Equal(2609 + 1000, control.StruWalkerDocument.SectioningBox.Centre.X, 6);
				Assert.Equal("1000", Shown(tool, "TranslateCentreX"));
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
				tool.OnMouseDown(Mouse(control, new Vector3(101, 0, 1500)));
				tool.OnMouseUp(Mouse(control, new Vector3(101, 0, 1500)));

				Type(tool, "TranslationX", "1000");
				Assert.Equal(1000, control.StruWalkerDocument.BoundingBox.MinPoint.X, 6);
				Assert.Equal(0, model.BoundingBox.MinPoint.X, 6);

				Vector3 arrow = new Vector3(1000 + 5218 + 300, 101.5, 1703);
				tool.OnMouseDown(Mouse(control, arrow));
				tool.OnMouseMove(Mouse(control, arrow + new Vector3(1000, 0, 0), MouseButtons.Left));
				tool.OnMouseUp(Mouse(control, arrow + new Vector3(1000, 0, 0)));
				Assert.InRange(model.ModelTranslation.X, 1980, 2020);
			}
		}

		[Fact]
		public void TheLightsPanelListsTheDefaultLightsByNameAndFollowsTheGrid()
		{
			LightsToolControl panel = new LightsToolControl();
			using (PanelHost host = new PanelHost(panel))
			{
				View3DControl view = host.StruWalkerControl.View3DControl;
				LightTool tool = new LightTool(view);
				view.SelectUserTool(tool);
				panel.LightTool = tool;
				CheckedListBox list = panel.Controls.OfType<CheckedListBox>().Single();
				PropertyGrid grid = panel.Controls.OfType<PropertyGrid>().Single();

				Assert.Equal(new[] { "Key light", "Fill light" }, list.Items.Cast<object>().Select(list.GetItemText));
				Assert.Equal(2, list.CheckedItems.Count);
				list.SelectedIndex = 0;
				Light light = (Light)grid.SelectedObject;
				Type(light, "Direction", "(0, 0, -1)");
				Type(light, "Enabled", "False");
				typeof(PropertyGrid).GetMethod("OnPropertyValueChanged", BindingFlags.NonPublic | BindingFlags.Instance)
					.Invoke(grid, new object[] { new PropertyValueChangedEventArgs(null, true) });

				Assert.Equal(-Vector3.ZAxis, view.Lights[0].Direction);
				Assert.False(view.Lights[0].Enabled);
				Assert.False(list.GetItemChecked(0));
			}
		}

		[Fact]
		public void AutoMeasureFromThePanelMeasuresThePickedPartsAndTheLegendListsTheLines()
		{
			MeasureToolControl panel = new MeasureToolControl();
			using (PanelHost host = new PanelHost(panel))
			{
				StruWalkerControl control = host.StruWalkerControl;
				MeasureTool tool = new MeasureTool(control);
				control.View3DControl.SelectUserTool(tool);
				panel.MeasureTool = tool;
				MeasurementLegend legend = new MeasurementLegend(control.StruWalkerDocument) { MeasureTool = tool };

				ClickButton(panel, "Auto measure objects");
				tool.OnMouseDown(Mouse(control, new Vector3(101, 0, 1500)));
				tool.OnMouseDown(Mouse(control, new Vector3(2600, 0, 500), MouseButtons.Right));
				ClickButton(panel, "Save");

				Measurement_Group group = control.StruWalkerDocument.Models.Single().MeasurementGroups.Single();
				Assert.Equal(new[] { 203.0, 203, 3000 }, group.Measurements.Select(m => Math.Round(m.Points[0].DistanceToPoint(m.Points[1]), 6)));
				UltraTreeNode node = legend.Controls.OfType<UltraTree>().Single().Nodes.Cast<UltraTreeNode>().Single();
				Assert.Equal(3, node.Nodes.Count);

				tool.OnMouseDown(Mouse(control, new Vector3(5101, 0, 1500)));
				Assert.Equal(Measurement_Base.MeasurementType.LineLength, tool.MeasureToolActive);
			}
		}
	}
}
