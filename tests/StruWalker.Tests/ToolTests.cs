/*
 * Exercises the viewer's interactive tools and their side panels on a loaded sample, then document
 * sharing through a folder. Tools get their mouse handlers called with client points projected
 * from world coordinates by Mouse, and results are read by picking with SelectAt, so what is
 * hidden by a section box or clip plane shows as an empty selection. Panels are driven through
 * their toolbar items, found by walking the control tree, by reflection on private fields and
 * handlers, or by ToolHost, which docks a panel beside the viewer. The sharing tests put each
 * run's files in a fresh temporary folder, and one of them has two loaded copies exchange an
 * annotation through it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using TALLENEX.Applications.StruWalker;
using TALLENEX.Applications.StruWalker.Controls;
using TALLENEX.Applications.StruWalker.Controls.BIMShare;
using TALLENEX.Applications.StruWalker.Controls.MarkUps;
using TALLENEX.Applications.StruWalker.Controls.UserTools;
using TALLENEX.Applications.StruWalker.Controls.ViewPoints;
using TALLENEX.Shared.Controls;
using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Graphics3D;
using Xunit;

namespace StruWalker.Tests
{
	public class ToolTests
	{
		/// <summary>A main window in miniature: the viewer with the sample loaded and a tool panel docked beside it.</summary>
		internal sealed class ToolHost : Form, IStruWalkerFormInterface
		{
			public ToolHost()
			{
				Width = 1000;
				Height = 600;
				StruWalkerControl = new StruWalkerControl { Dock = DockStyle.Fill };
				Controls.Add(StruWalkerControl);
				// Shown before loading so the control has a window and size; each DoEvents lets
				// pending window messages run before the next step.
				Show();
				Application.DoEvents();
				StruWalkerControl.LoadDocument(SampleModel.Save(), false, true, false);
				Application.DoEvents();
			}

			/// <summary>
			/// Only a setter: the panel is docked right at width 250 beside the filled viewer, then
			/// laid out by DoEvents.
			/// </summary>
			public Control Panel
			{
				set
				{
					value.Dock = DockStyle.Right;
					value.Width = 250;
					Controls.Add(value);
					Application.DoEvents();
				}
			}

			public StruWalkerControl StruWalkerControl { get; private set; }
			public Form Form { get { return this; } }
			/// <summary>
			/// First model of the document, or null if none is loaded.
			/// </summary>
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

		private static Entity Part(StruWalkerControl control, string name)
		{
			return control.StruWalkerDocument.Models.Single().Entities.Single(e => e.Name == name);
		}

		private static MouseEventArgs Mouse(StruWalkerControl control, Vector3 world, MouseButtons button = MouseButtons.Left)
		{
			Point point = control.View3DControl.GetClientPosition(world);
			// A move event, signalled by MouseButtons.None, carries a click count of 0; any button
			// press carries 1.
			return new MouseEventArgs(button, button == MouseButtons.None ? 0 : 1, point.X, point.Y, 0);
		}

		/// <summary>What a click of the selection tool at a world point selects.</summary>
		private static List<string> SelectAt(StruWalkerControl control, Vector3 world)
		{
			Point point = control.View3DControl.GetClientPosition(world);
			// Pick measures y from the bottom of the client area, so a point 100 pixels down in a
			// 600-pixel-high view is passed as 500; the selection left by the pick is returned.
			control.View3DControl.Pick(new Vector2(point.X, control.View3DControl.ClientSize.Height - point.Y), View3DControl.PickType.Pick);
			return control.GetSelectedEntities().Select(e => e.Name).ToList();
		}

		/// <summary>Clicks the panel's toolbar button (the menu or toolbar item showing the tool).</summary>
		internal static void ClickTool(Control root, string key)
		{
			// Matches items whose Tag is a ToolBase with the key; First throws if the panel has no
			// such item.
			ToolStripItem item = Items(root).First(i => i.Tag is ToolBase && ((ToolBase)i.Tag).Key == key);
			item.PerformClick();
		}

		private static IEnumerable<ToolStripItem> Items(Control root)
		{
			// Takes a ToolStrip's own items, then repeats for every child control, so strips
			// nested at any depth are found.
			IEnumerable<ToolStripItem> items = root is ToolStrip ? Items(((ToolStrip)root).Items) : Enumerable.Empty<ToolStripItem>();
			return items.Concat(root.Controls.Cast<Control>().SelectMany(Items));
		}

		private static IEnumerable<ToolStripItem> Items(ToolStripItemCollection collection)
		{
			foreach (ToolStripItem item in collection)
			{
				yield return item;
				// Drop-down children are walked after their parent, so menu entries are found as
				// well as top-level buttons.
				if (item is ToolStripDropDownItem)
					foreach (ToolStripItem child in Items(((ToolStripDropDownItem)item).DropDownItems))
						yield return child;
			}
		}

		private static UltraToolbarsManager Toolbars(Control panel)
		{
			// GetFields on the runtime type with NonPublic does not return private fields declared
			// in base classes, so the manager must be a field of the panel's own class; First
			// throws if none holds one.
			return panel.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
				.Select(f => f.GetValue(panel)).OfType<UltraToolbarsManager>().First();
		}

		private static void PressKey(Control control, Keys key)
		{
			// Calling the protected OnKeyDown runs the box's key handlers without it needing focus
			// or a real key message.
			typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { new KeyEventArgs(key) });
		}

		[Theory]
		[InlineData(Keys.Enter, "Splice here")]
		[InlineData(Keys.Escape, null)]
		public void AnnotateToolPinsALabelToThePickedPart(Keys key, string kept)
		{
			StruWalkerControl control = SampleModel.LoadedControl(out Form host);
			using (host)
			{
				AnnotateTool tool = new AnnotateTool(control);
				control.View3DControl.SelectUserTool(tool);
				// The first press lands on C1 and sets the anchor; the move and second press place
				// the label's other end.
				tool.OnMouseDown(Mouse(control, new Vector3(101, 0, 1500)));
				tool.OnMouseMove(Mouse(control, new Vector3(-800, 0, 2000), MouseButtons.None));
				tool.OnMouseDown(Mouse(control, new Vector3(-800, 0, 2000)));

				Annotation annotation = control.StruWalkerDocument.Annotations.Single();
				Assert.Same(Part(control, "C1"), annotation.Entity);
				// The anchor comes from a pixel pick, so it is allowed up to 20 units from the
				// world point aimed at.
				Assert.InRange(annotation.StartPosition.DistanceToPoint(new Vector3(101, 0, 1500)), 0, 20);
				AnnotationEditControl editor = control.Controls.OfType<AnnotationEditControl>().Single();
				Assert.True(editor.Visible);
				editor.AnnotationText = "Splice here";
				editor.CategoryText = "Site";
				// Searches the editor's children and their children, one level deep, and sends the
				// key to the first TextBox.
				PressKey(editor.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.Cast<Control>())).OfType<TextBox>().First(), key);

				Assert.False(editor.Visible);
				Assert.Equal(kept, control.StruWalkerDocument.Annotations.Select(a => a.Text).SingleOrDefault());
			}
		}

		[Fact]
		public void MarkUpToolKeepsADrawnCircleWithTheViewItWasDrawnOn()
		{
			StruWalkerControl control = SampleModel.LoadedControl(out Form host);
			using (host)
			{
				MarkUpTool tool = new MarkUpTool(control);
				control.View3DControl.SelectUserTool(tool);
				tool.ChangeDrawShapeTool(Shapes.Circle);
				// Raw pixel positions are used since the mark-up is drawn on the screen, not
				// placed on a part.
				tool.OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, 300, 200, 0));
				tool.OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, 360, 240, 0));
				tool.OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, 360, 240, 0));

				MarkUp markUp = control.StruWalkerDocument.MarkUps.Single();
				Assert.Equal(Shapes.Circle, markUp.RedLines.Single().RedLineShape);
				Assert.Equal(new[] { "frame" }, markUp.ParentModelIdentifiers);
				// The mark-up stores the camera rotation current when it was drawn, along with a
				// 256 by 256 snapshot of the view.
				Assert.Equal(control.View3DControl.Camera.CameraSetup.Rotation, markUp.Viewpoint.Value.Rotation);
				Assert.Equal(new Size(256, 256), markUp.ViewPointImage.Size);
			}
		}

		[Fact]
		public void DraggingTheMoveArrowTranslatesThePickedModel()
		{
			StruWalkerControl control = SampleModel.LoadedControl(out Form host);
			using (host)
			{
				StruWalkerModel model = control.StruWalkerDocument.Models.Single();
				MoveTool tool = new MoveTool(control);
				control.View3DControl.SelectUserTool(tool);
				int moved = 0;
				tool.ModelMoved += (s, e) => moved++;

				// A click on C1 selects its model; the next drag starts on the move arrow's point
				// and pulls 1000 along X.
				tool.OnMouseDown(Mouse(control, new Vector3(101, 0, 1500)));
				tool.OnMouseUp(Mouse(control, new Vector3(101, 0, 1500)));
				Assert.Same(model, tool.SelectedModel);
				Vector3 arrow = new Vector3(5218 + 300, 101.5, 1703);
				tool.OnMouseDown(Mouse(control, arrow));
				tool.OnMouseMove(Mouse(control, arrow + new Vector3(1000, 0, 0), MouseButtons.Left));
				tool.OnMouseUp(Mouse(control, arrow + new Vector3(1000, 0, 0)));

				// 980 to 1020 allows for the drag passing through whole pixels; Y and Z must stay
				// at zero.
				Assert.InRange(model.ModelTranslation.X, 980, 1020);
				Assert.Equal(0, model.ModelTranslation.Y, 6);
				Assert.Equal(0, model.ModelTranslation.Z, 6);
				Assert.True(moved > 0);
				// C1, first picked at X 101, is now found at 1101, so the translation reached the
				// drawn geometry.
				Assert.Equal(new[] { "C1" }, SelectAt(control, new Vector3(1101, 0, 1500)));
			}
		}

		[Fact]
		public void TwoSectionBoxesShowOnlyTheHalfChosenOrTheRestWhenInverted()
		{
			SectioningToolControl panel = new SectioningToolControl();
			using (ToolHost host = new ToolHost())
			{
				StruWalkerControl control = host.StruWalkerControl;
				SectioningTool tool = new SectioningTool(control);
				control.View3DControl.SelectUserTool(tool);
				panel.SectioningTool = tool;
				host.Panel = panel;
				UltraToolbarsManager toolbars = Toolbars(panel);

				((ComboBoxTool)toolbars.Tools["NumberOfBoxesComboBox"]).Value = 2;

				Assert.Equal(2, control.StruWalkerDocument.SectioningBoxes.Count);
				Assert.Equal(2609, control.StruWalkerDocument.SectioningBox.MaxPoint.X, 6);
				Assert.Same(control.StruWalkerDocument.SectioningBox, tool.SectionBox);
				Vector3 c1 = new Vector3(101, 0, 1500), c2 = new Vector3(5101, 0, 1500);
				Assert.Equal(new[] { "C1" }, SelectAt(control, c1));
				Assert.Empty(SelectAt(control, c2));

				((StateButtonTool)toolbars.Tools["Invert"]).Checked = true;
				Assert.True(control.StruWalkerDocument.SectioningInverted);
				Assert.Empty(SelectAt(control, c1));
				Assert.Equal(new[] { "C2" }, SelectAt(control, c2));

				((ComboBoxTool)toolbars.Tools["CurrentBoxComboBox"]).Value = 2;
				Assert.Equal(2609, control.StruWalkerDocument.SectioningBox.MinPoint.X, 6);
			}
		}

		[Fact]
		public void AClipPlaneChosenInThePanelCutsAwayWhatLiesBeyondItUntilDisabled()
		{
			ClipPlaneToolControl panel = new ClipPlaneToolControl();
			using (ToolHost host = new ToolHost())
			{
				StruWalkerControl control = host.StruWalkerControl;
				control.StruWalkerDocument.SetupDefaultClipPlanes();
				ClipPlaneTool tool = new ClipPlaneTool(control.View3DControl);
				control.View3DControl.SelectUserTool(tool);
				panel.ClipPlaneTool = tool;
				host.Panel = panel;
				ComboBox planes = panel.Controls.Find("mCurrentPlaneCombo", true).OfType<ComboBox>().Single();
				// Choosing index 1 in the panel makes plane 1 the tool's plane and enables it.
				planes.SelectedIndex = 1;
				ClipPlane plane = control.StruWalkerDocument.ClipPlanes[1];
				Assert.Same(plane, tool.ClipPlane);
				Assert.Contains(plane, control.StruWalkerDocument.EnabledClipPlanes);

				// Dragging the plane's origin to X 2600 moves the cut, marks the document changed,
				// and hides C2 beyond it.
				tool.OnMouseDown(Mouse(control, plane.Origin));
				tool.OnMouseMove(Mouse(control, new Vector3(2600, plane.Origin.Y, plane.Origin.Z), MouseButtons.Left));
				tool.OnMouseUp(Mouse(control, new Vector3(2600, plane.Origin.Y, plane.Origin.Z)));
				Assert.InRange(control.StruWalkerDocument.ClipPlanes[1].Origin.X, 2500, 2700);
				Assert.True(control.ChangesMade);
				Vector3 c1 = new Vector3(101, 0, 1500), c2 = new Vector3(5101, 0, 1500);
				Assert.Equal(new[] { "C1" }, SelectAt(control, c1));
				Assert.Empty(SelectAt(control, c2));

				// Disabling the plane makes C2 pickable again without moving it.
				control.StruWalkerDocument.ClipPlanes[1].Enabled = false;
				Assert.Equal(new[] { "C2" }, SelectAt(control, c2));
			}
		}

		[Fact]
		public void CameraPathPanelRecordsTheViewAsKeyFrames()
		{
			CameraPathToolControl panel = new CameraPathToolControl();
			using (ToolHost host = new ToolHost())
			{
				StruWalkerControl control = host.StruWalkerControl;
				CameraPathTool tool = new CameraPathTool(control.View3DControl);
				control.View3DControl.SelectUserTool(tool);
				panel.CameraPathTool = tool;
				host.Panel = panel;
				// Recording is disabled before key frames exist and enabled once two are added.
				Assert.False(Toolbars(panel).Tools["RecordAnimation"].SharedProps.Enabled);

				ClickTool(panel, "AddKeyFrame");
				CameraSetup first = control.View3DControl.Camera.CameraSetup;
				// The view is changed between the two frames so their rotations differ and each
				// can be matched.
				control.View3DControl.SetStandardView(Camera.StandardView.OrthoPlan, false);
				ClickTool(panel, "AddKeyFrame");

				List<CameraKeyFrame> frames = tool.CameraPath.CameraKeyFrames.ToList();
				Assert.Equal(2, frames.Count);
				Assert.Equal(first.Rotation, frames[0].CameraSetup.Rotation);
				Assert.Equal(control.View3DControl.Camera.CameraSetup.Rotation, frames[1].CameraSetup.Rotation);
				Assert.True(Toolbars(panel).Tools["RecordAnimation"].SharedProps.Enabled);
			}
		}

		[Fact]
		public void MaterialAddedInThePanelIsAppliedToTheSelectedPart()
		{
			MaterialsToolControl panel = new MaterialsToolControl();
			using (ToolHost host = new ToolHost())
			{
				StruWalkerControl control = host.StruWalkerControl;
				MaterialsTool tool = new MaterialsTool(control.View3DControl);
				control.View3DControl.SelectUserTool(tool);
				host.Panel = panel;
				// The material list is filled before AddMaterial, which appends the material
				// checked below as Last.
				panel.PopulateMaterialCombo();

				ClickTool(panel, "AddMaterial");
				StruWalkerModel model = control.StruWalkerDocument.Models.Single();
				Material material = model.Materials.Last();
				tool.OnMouseDown(Mouse(control, new Vector3(101, 0, 1500)));
				tool.OnMouseUp(Mouse(control, new Vector3(101, 0, 1500)));
				Assert.Equal(new[] { "C1" }, control.GetSelectedEntities().Select(e => e.Name));
				ClickTool(panel, "ApplyMaterial");

				Assert.Same(material, Part(control, "C1").Material);
				Assert.NotSame(material, Part(control, "C2").Material);
				Assert.True(control.ChangesMade);

				material.MaterialName = "Steel";
				material.BlendTextureWithColor = false;
				material.Texture = Render.Factory.CreateTexture(Path.Combine(View3DControl.GetTexturesPath(), "Materials", "Metal", "Steel.png"), false);
				// Saved next to the document as binary and read back, so the name, blend flag,
				// texture file and image, and C1's link all pass through the file.
				string saved = Path.Combine(Path.GetDirectoryName(control.StruWalkerDocument.DocumentPath), "materials.bswx");
				control.StruWalkerDocument.SerializeToFile(saved, StruWalkerDocument.FileFormat.Binary, null);
				StruWalkerModel read = TALLENEX.Applications.StruWalker.Controls.IO.BswxFile.Read(saved, out CameraSetup? camera).Models.Single();
				Material readMaterial = read.Materials.Single();
				Assert.Equal(new object[] { "Steel", false, material.Texture.Filename }, new object[] { readMaterial.MaterialName, readMaterial.BlendTextureWithColor, readMaterial.Texture.Filename });
				Assert.NotNull(readMaterial.Texture.Image);
				Assert.Same(readMaterial, read.Entities.Single(e => e.Name == "C1").Material);
				// C2 held no added material before saving and reads back with none.
				Assert.Null(read.Entities.Single(e => e.Name == "C2").Material);

				ClickTool(panel, "RemoveMaterial");
				// Removing with C1 still selected returns it to the shared default material.
				Assert.Same(Material.DefaultMaterial, Part(control, "C1").Material);
			}
		}

		[Fact]
		public void APresetAddedTwiceGivesTwoMaterialsAndATextureWithoutItsFileIsPreviewedFromItsImage()
		{
			MaterialsToolControl panel = new MaterialsToolControl();
			using (ToolHost host = new ToolHost())
			{
				host.Panel = panel;
				panel.PopulateMaterialCombo();
				PopupGalleryTool gallery = (PopupGalleryTool)Toolbars(panel).Tools["PresetMaterials"];
				GalleryToolItem item = gallery.Items.Cast<GalleryToolItem>().First();
				string presetName = ((Material)item.Tag).MaterialName;
				// Calls the private gallery handler twice with the same item, as two clicks on one
				// preset.
				for (int i = 0; i < 2; i++)
					typeof(MaterialsToolControl).GetMethod("MaterialGallery_GalleryToolItemClick", BindingFlags.NonPublic | BindingFlags.Instance)
						.Invoke(panel, new object[] { gallery, new GalleryToolItemEventArgs(gallery, item, null) });

				List<Material> materials = host.StruWalkerControl.StruWalkerDocument.Models.Single().Materials;
				Assert.NotSame(materials[0], materials[1]);
				materials[1].MaterialName = "Edited";
				// The two results are separate instances, and renaming one leaves the preset's own
				// material unchanged.
				Assert.Equal(presetName, ((Material)item.Tag).MaterialName);

				Bitmap image = new Bitmap(4, 4);
				// The path has no file, so the preview must come from the bitmap held in the
				// texture.
				materials[0].Texture = new Texture(Path.Combine(Path.GetTempPath(), "not-on-this-machine.png"), image);
				Ui.Field<Infragistics.Win.UltraWinEditors.UltraComboEditor>(panel, "mCurrentMaterialCombo").SelectedIndex = 0;
				Assert.Same(image, Ui.Field<Infragistics.Win.UltraWinEditors.UltraPictureBox>(panel, "mMaterialPreview").Image);
			}
		}

		[Fact]
		public void BimSharePublishesToTheFolderAndAnotherCopyImportsTheChange()
		{
			// A new folder per run keeps these files from meeting those of any other run.
			string folder = Path.Combine(Path.GetTempPath(), "StruWalkerTests", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			StruWalkerControl mine = SampleModel.LoadedControl(out Form myHost);
			StruWalkerControl theirs = SampleModel.LoadedControl(out Form theirHost);
			using (myHost)
			using (theirHost)
			{
				StruWalkerDocument myDocument = mine.StruWalkerDocument, theirDocument = theirs.StruWalkerDocument;
				myDocument.BIMShareProject = new BIMShareProject();
				myDocument.BIMShareProject.NewBimShareProject(myDocument, folder);
				theirDocument.BIMShareProject = new BIMShareProject();
				theirDocument.BIMShareProject.NewBimShareProject(theirDocument, folder);
				// After reloading, the second copy is up to date and reports no refresh needed.
				theirDocument.BIMShareProject.Reload();
				Assert.False(theirDocument.BIMShareProject.RefreshRequired());

				mine.AddAnnotation(new Annotation(Part(mine, "B1"), new Vector3(2600, 0, 3406), new Vector3(2600, -500, 3800)) { Text = "Check camber" });
				// Hides the annotation editor on the control before publishing.
				mine.Controls.OfType<AnnotationEditControl>().Single().Visible = false;
				myDocument.BIMShareProject.Save();

				// Saving from the first copy makes the second see a newer share, and one reload
				// imports it.
				Assert.True(theirDocument.BIMShareProject.RefreshRequired());
				int imported = 0;
				theirDocument.BIMShareProject.FileReloaded += o => imported++;
				theirDocument.BIMShareProject.Reload();

				Assert.Equal(1, imported);
				Annotation annotation = theirDocument.Annotations.Single();
				Assert.Equal("Check camber", annotation.Text);
				// The imported annotation points at the second copy's own B1, not at the first
				// copy's part.
				Assert.Same(Part(theirs, "B1"), annotation.Entity);
				Assert.False(theirDocument.BIMShareProject.RefreshRequired());
			}
		}

		[Fact]
		public void JoiningAShareWhoseFileCannotBeReadMarksTheUpdateFailed()
		{
			string folder = Path.Combine(Path.GetTempPath(), "StruWalkerTests", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			// The share file holds text that is not a readable document, so joining cannot load
			// it.
			File.WriteAllText(Path.Combine(folder, "BIMShare.bswx"), "half written");
			StruWalkerControl control = SampleModel.LoadedControl(out Form host);
			using (host)
			{
				BIMShareProject project = new BIMShareProject();
				project.NewBimShareProject(control.StruWalkerDocument, folder);

				// The file monitor, the viewpoints and the shared model each mark their update as
				// failed.
				Assert.True(project.ProjectFileMonitor.FailedUpdate);
				Assert.True(project.Viewpoints.FailedUpdate);
				Assert.True(project.Models.Single().Model.UpdateFailed);
			}
		}
	}
}
