using System;
using System.Linq;
using System.Windows.Forms;

using TALLENEX.Applications.StruWalker.Controls.Measurements;

namespace TALLENEX.Applications.StruWalker.Controls
{
	/// <summary>
	/// Panel of the measure tool: the kind of measurement, the snaps, the commands of the current
	/// set and the list of saved measurement groups. Picking a saved group shows it in the view and
	/// locks the toolbar until Reset or New.
	/// </summary>
	public class MeasureToolControl : BaseToolControl
	{
		private static readonly Measurement_Base.MeasurementType[] MeasureTypes =
		{
			Measurement_Base.MeasurementType.LineLength,
			Measurement_Base.MeasurementType.Angle,
			Measurement_Base.MeasurementType.TargetAngle,
			Measurement_Base.MeasurementType.AxisSnap,
			Measurement_Base.MeasurementType.ValueAlongAxis,
			Measurement_Base.MeasurementType.MeasurementSelection
		};

		private MeasureTool mMeasureTool;
		private bool mUpdating;
		private readonly FlowLayoutPanel mToolBar = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
		private readonly FlowLayoutPanel mSnapsPanel = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
		private readonly ComboBox mTypeCombo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 150 };
		private readonly TextBox mGroupNameBox = new TextBox { Width = 120, Text = "Measurements" };
		private readonly ListBox mGroupList = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };

		public MeasureToolControl()
		{
			foreach (Measurement_Base.MeasurementType type in MeasureTypes)
				mTypeCombo.Items.Add(type);
			mTypeCombo.SelectedIndex = 0;
			mTypeCombo.SelectedIndexChanged += TypeCombo_SelectedIndexChanged;
			mToolBar.Controls.Add(mTypeCombo);
			AddButton("New", (s, e) => { mMeasureTool.CreateNew(); EnableToolBar(true); });
			AddButton("Clear", (s, e) => { mMeasureTool.ClearMeasurements(); mMeasureTool.Reset(); });
			AddButton("Delete", (s, e) => mMeasureTool.DeleteSelected());
			AddButton("Centre of gravity", (s, e) => mMeasureTool.MeasureToCenterOfGravity(false));
			AddButton("Assembly centre of gravity", (s, e) => mMeasureTool.MeasureToCenterOfGravity(true));
			AddButton("Auto measure objects", (s, e) => { mMeasureTool.ResetAutoMeasureTool(); mMeasureTool.SetAutoMeasureSolid(); });
			AddButton("Auto measure faces", (s, e) => { mMeasureTool.ResetAutoMeasureTool(); mMeasureTool.SetAutoMeasureFace(); });
			mToolBar.Controls.Add(mGroupNameBox);
			AddButton("Save", (s, e) => { mMeasureTool.SaveGroup(mGroupNameBox.Text); EndAutoMeasure(); });

			foreach (MeasureTool.SnapsFlag snap in Enum.GetValues(typeof(MeasureTool.SnapsFlag)))
			{
				if (snap == MeasureTool.SnapsFlag.None)
					continue;
				CheckBox box = new CheckBox { Text = snap.ToString(), Tag = snap, AutoSize = true };
				box.CheckedChanged += SnapCheckBox_CheckedChanged;
				mSnapsPanel.Controls.Add(box);
			}

			mGroupList.DisplayMember = "GroupName";
			mGroupList.SelectedIndexChanged += GroupList_SelectedIndexChanged;
			Controls.Add(mGroupList);
			Controls.Add(mSnapsPanel);
			Controls.Add(mToolBar);
			UpdateCheckboxEnabledStates();
		}

		/// <summary>
		/// The tool the panel drives; null detaches it. The saved groups are listed again whenever
		/// the tool reports a change.
		/// </summary>
		public MeasureTool MeasureTool
		{
			get { return mMeasureTool; }
			set
			{
				if (mMeasureTool != null)
				{
					mMeasureTool.MeasureGroupsChanged -= MeasureTool_MeasureGroupsChanged;
					mMeasureTool.AutoMeasure_Complete -= MeasureTool_AutoMeasureComplete;
				}
				mMeasureTool = value;
				if (mMeasureTool != null)
				{
					mMeasureTool.MeasureGroupsChanged += MeasureTool_MeasureGroupsChanged;
					mMeasureTool.AutoMeasure_Complete += MeasureTool_AutoMeasureComplete;
					mTypeCombo.SelectedItem = mMeasureTool.MeasureToolActive;
				}
				UpdateCheckboxEnabledStates();
			}
		}

		/// <summary>
		/// The snaps apply only to picking points, so they are off without a tool and while saved
		/// measurements are being selected.
		/// </summary>
		public void UpdateCheckboxEnabledStates()
		{
			mUpdating = true;
			bool picking = mMeasureTool != null && mMeasureTool.MeasureToolActive != Measurement_Base.MeasurementType.MeasurementSelection;
			foreach (CheckBox box in mSnapsPanel.Controls)
			{
				box.Enabled = picking;
				box.Checked = mMeasureTool != null && (mMeasureTool.Snaps & (MeasureTool.SnapsFlag)box.Tag) != 0;
			}
			mUpdating = false;
		}

		/// <summary>
		/// Starts a new set from the first point, unlocks the toolbar and lists the saved groups.
		/// </summary>
		public void Reset()
		{
			if (mMeasureTool != null)
			{
				mMeasureTool.Reset();
				mMeasureTool.CreateNew();
			}
			EnableToolBar(true);
			PopulateGroups();
		}

		/// <summary>
		/// Locks the commands while a saved measurement is shown; New or Reset unlocks them.
		/// </summary>
		public void DisableToolBar()
		{
			EnableToolBar(false);
		}

		private void EnableToolBar(bool enable)
		{
			foreach (Control control in mToolBar.Controls)
				control.Enabled = enable || (control is Button && control.Text == "New");
			mSnapsPanel.Enabled = enable;
		}

		private void AddButton(string text, EventHandler click)
		{
			Button button = new Button { Text = text, AutoSize = true };
			button.Click += (s, e) =>
			{
				if (mMeasureTool != null)
				{
					click(s, e);
					StruWalkerForm.StruWalkerControl.View3DControl.Invalidate();
				}
			};
			mToolBar.Controls.Add(button);
		}

		private void PopulateGroups()
		{
			mUpdating = true;
			mGroupList.Items.Clear();
			if (ParentForm != null)
			{
				foreach (Measurement_Group group in StruWalkerForm.StruWalkerControl.StruWalkerDocument.Models.SelectMany(model => model.MeasurementGroups).Distinct())
					mGroupList.Items.Add(group);
			}
			mUpdating = false;
		}

		private void MeasureTool_MeasureGroupsChanged(object sender)
		{
			PopulateGroups();
		}

		/// <summary>
		/// A right click ends auto measuring with its measurements in the current set; the tool
		/// goes back to the kind chosen in the list, so the set shows and can be saved.
		/// </summary>
		private void MeasureTool_AutoMeasureComplete(object sender, EventArgs e)
		{
			EndAutoMeasure();
		}

		private void EndAutoMeasure()
		{
			mMeasureTool.MeasureToolActive = (Measurement_Base.MeasurementType)mTypeCombo.SelectedItem;
			UpdateCheckboxEnabledStates();
		}

		private void TypeCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (mMeasureTool != null && !mMeasureTool.MeasureToolActive.Equals(mTypeCombo.SelectedItem))
			{
				mMeasureTool.MeasureToolActive = (Measurement_Base.MeasurementType)mTypeCombo.SelectedItem;
				UpdateCheckboxEnabledStates();
			}
		}

		private void SnapCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if (mUpdating || mMeasureTool == null)
				return;
			CheckBox box = (CheckBox)sender;
			MeasureTool.SnapsFlag snap = (MeasureTool.SnapsFlag)box.Tag;
			mMeasureTool.Snaps = box.Checked ? mMeasureTool.Snaps | snap : mMeasureTool.Snaps & ~snap;
		}

		private void GroupList_SelectedIndexChanged(object sender, EventArgs e)
		{
			Measurement_Group group = mGroupList.SelectedItem as Measurement_Group;
			if (mUpdating || mMeasureTool == null || group == null || group.MeasurementCount == 0)
				return;
			mMeasureTool.MeasureSelectRequest(group.IDAsString);
			DisableToolBar();
		}
	}
}
