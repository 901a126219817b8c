/*
 * Keeps a check list of the view's Light objects in step with a property grid, changes those
 * lights in place and redraws the view after every change. The list's ItemCheck handler and the
 * grid's PropertyValueChanged handler keep each tick and its light's Enabled value the same.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using TALLENEX.Shared.Geometry;
using TALLENEX.Shared.Graphics3D;
using TALLENEX.Shared.Graphics3D.Scene;

namespace TALLENEX.Applications.StruWalker.Controls
{
	/// <summary>
	/// Panel of the lights tool: lists the view's lights (ticked when on), edits the selected one
	/// in a property grid, and adds or removes lights. A new light shines from a corner of the
	/// light tool's model box towards its centre.
	/// </summary>
	public class LightsToolControl : BaseToolControl
	{
		private LightTool mLightTool;
		private readonly CheckedListBox mLightList = new CheckedListBox { Dock = DockStyle.Top, Height = 120, CheckOnClick = true, IntegralHeight = false };
		private readonly PropertyGrid mPropertyGrid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false };
		private readonly FlowLayoutPanel mToolBar = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };

		public LightsToolControl()
		{
			Button addButton = new Button { Text = "Add", AutoSize = true };
			addButton.Click += (s, e) => AddLight();
			Button removeButton = new Button { Text = "Remove", AutoSize = true };
			removeButton.Click += (s, e) => RemoveLight();
			mToolBar.Controls.AddRange(new Control[] { addButton, removeButton });
			mLightList.ItemCheck += LightList_ItemCheck;
			// Picking an item puts that Light object itself in the grid, so a grid edit changes
			// the light held in the view's list.
			mLightList.SelectedIndexChanged += (s, e) => mPropertyGrid.SelectedObject = mLightList.SelectedItem;
			mLightList.DisplayMember = "Name";
			mPropertyGrid.PropertyValueChanged += PropertyGrid_PropertyValueChanged;
			// Docked controls are laid out from the last one added back to the first. The toolbar
			// therefore takes the top, the list sits under it, and the grid, added first, fills
			// what is left.
			Controls.Add(mPropertyGrid);
			Controls.Add(mLightList);
			Controls.Add(mToolBar);
		}

		/// <summary>
		/// The tool whose view's lights are edited.
		/// </summary>
		public LightTool LightTool
		{
			get { return mLightTool; }
			set
			{
				mLightTool = value;
				PopulateLights();
			}
		}

		private View3DControl View
		{
			get { return ParentForm == null ? null : StruWalkerForm.StruWalkerControl.View3DControl; }
		}

		private void PopulateLights()
		{
			// The list is rebuilt from the view's lights after each add or remove, so its items
			// always match View.Lights. The grid is emptied because the light it showed may be
			// gone.
			mLightList.Items.Clear();
			mPropertyGrid.SelectedObject = null;
			if (View == null)
				return;
			foreach (Light light in View.Lights)
				mLightList.Items.Add(light, light.Enabled);
		}

		private void AddLight()
		{
			if (View == null)
				return;
			Vector3 direction = -Vector3.ZAxis;
			if (mLightTool != null && mLightTool.ModelBoundingBox != null && mLightTool.ModelBoundingBox.IsDefined)
			{
				Box box = mLightTool.ModelBoundingBox;
				Vector3[] corners = box.GetCorners();
				// The corner is chosen by the light count before the add, so successive lights
				// take successive corners. If the box gives 8 corners and there are 3 lights, the
				// new light uses corners[3]; the ninth light wraps round to corners[0].
				Vector3 toCentre = box.Centre - corners[View.Lights.Count % corners.Length];
				// In a box of zero size the corner and the centre coincide, and the light keeps
				// pointing down the negative Z axis.
				if (toCentre.Length() > 0)
					direction = toCentre.GetNormalizedCopy();
			}
			View.Lights.Add(new Light { Name = "Light " + (View.Lights.Count + 1), Direction = direction, Color = Color.White, Enabled = true });
			PopulateLights();
			mLightList.SelectedIndex = mLightList.Items.Count - 1;
			UpdateView();
		}

		private void RemoveLight()
		{
			if (View != null && mLightList.SelectedItem != null)
			{
				View.Lights.Remove((Light)mLightList.SelectedItem);
				PopulateLights();
				UpdateView();
			}
		}

		/// <summary>
		/// NewValue is the tick about to be applied; the list itself has not changed yet. Enabled
		/// is set from NewValue, and the grid is refreshed so it shows that value.
		/// </summary>
		private void LightList_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			((Light)mLightList.Items[e.Index]).Enabled = e.NewValue == CheckState.Checked;
			mPropertyGrid.Refresh();
			UpdateView();
		}

		/// <summary>The tick follows the grid's Enabled.</summary>
		private void PropertyGrid_PropertyValueChanged(object sender, PropertyValueChangedEventArgs e)
		{
			Light light = mLightList.SelectedItem as Light;
			// SetItemChecked is called only on a mismatch, because it raises ItemCheck, and that
			// handler writes the same Enabled value back.
			if (light != null && mLightList.GetItemChecked(mLightList.SelectedIndex) != light.Enabled)
				mLightList.SetItemChecked(mLightList.SelectedIndex, light.Enabled);
			UpdateView();
		}

		private void UpdateView()
		{
			if (View != null)
				View.Invalidate();
		}
	}
}
