using System;
using System.Windows.Forms;

namespace TALLENEX.Applications.StruWalker.Controls.Welding
{
	/// <summary>
	/// The weld panel: the specification of the weld being created, or of the one selected weld,
	/// whose edits change that weld.
	/// </summary>
	public class WeldControl : UserControl
	{
		private readonly PropertyGrid mPropertyGrid;

		public WeldControl()
		{
			mPropertyGrid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false };
			mPropertyGrid.PropertyValueChanged += PropertyGrid_PropertyValueChanged;
			Controls.Add(mPropertyGrid);
		}

		public AssemblyWelding AssemblyWelding { get; set; }

		/// <summary>The data shown; null shows nothing.</summary>
		public WeldInputData WeldInputData
		{
			get { return mPropertyGrid.SelectedObject as WeldInputData; }
			set { mPropertyGrid.SelectedObject = value; }
		}

		/// <summary>Drops the data of a weld that was deleted, else shows the data again.</summary>
		public void OnWeldEvent(object sender, EventArgs e)
		{
			WeldInputData data = WeldInputData;
			if (data != null && data.Weld != null && data.Weld.ParentAssembly == null)
				WeldInputData = null;
			else
				mPropertyGrid.Refresh();
		}

		private void PropertyGrid_PropertyValueChanged(object sender, PropertyValueChangedEventArgs e)
		{
			WeldInputData data = WeldInputData;
			if (data != null && data.Weld != null && AssemblyWelding != null)
				AssemblyWelding.ModifyWeld(data.Weld, data);
		}
	}
}
