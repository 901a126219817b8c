using System;
using System.Windows.Forms;

namespace TALLENEX.Applications.StruWalker.Controls
{
	/// <summary>
	/// Panel of the move tool: the way a model is moved (arrows or two picked points) and a
	/// property grid with the selected model's translation, rotation and scale.
	/// </summary>
	public class MoveToolControl : BaseToolControl
	{
		private MoveTool mMoveTool;
		private readonly ComboBox mModeCombo = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
		private readonly PropertyGrid mPropertyGrid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false };

		public MoveToolControl()
		{
			mModeCombo.Items.AddRange(new object[] { MoveTool.MoveToolMode.Default, MoveTool.MoveToolMode.ByTwoPoints });
			mModeCombo.SelectedIndex = 0;
			mModeCombo.SelectedIndexChanged += (s, e) =>
			{
				if (mMoveTool != null)
					mMoveTool.SetToolMoveMode((MoveTool.MoveToolMode)mModeCombo.SelectedItem);
			};
			Controls.Add(mPropertyGrid);
			Controls.Add(mModeCombo);
		}

		/// <summary>
		/// The tool shown in the grid; null detaches the panel from it.
		/// </summary>
		public MoveTool MoveTool
		{
			get { return mMoveTool; }
			set
			{
				if (mMoveTool != null)
				{
					mMoveTool.SelectedModelChanged -= MoveTool_Changed;
					mMoveTool.ModelMoved -= MoveTool_Changed;
				}
				mMoveTool = value;
				if (mMoveTool != null)
				{
					mMoveTool.SelectedModelChanged += MoveTool_Changed;
					mMoveTool.ModelMoved += MoveTool_Changed;
					mModeCombo.SelectedIndex = 0;
				}
				mPropertyGrid.SelectedObject = mMoveTool;
			}
		}

		private void MoveTool_Changed(object sender, EventArgs e)
		{
			mPropertyGrid.Refresh();
		}
	}
}
