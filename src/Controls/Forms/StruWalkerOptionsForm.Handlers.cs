using System;
using System.Windows.Forms;

using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinTree;

using TALLENEX.Shared.Controls;
using TALLENEX.Shared.Utility;

namespace TALLENEX.Applications.StruWalker.Controls.Forms
{
	/// <summary>
	/// The options form's event handlers: options that need a restart, units, the order and
	/// choice of the weld tail information, the DSTV options and the machine mitre cut angles.
	/// </summary>
	public partial class StruWalkerOptionsForm
	{
		#region Restart options

		private void LiteModeCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			RestartRequired = true;
		}

		/// <summary>The render API and the language take effect on the next start.</summary>
		private void ComboEditor_ValueChanged(object sender, EventArgs e)
		{
			RestartRequired = true;
		}

		#endregion

		#region Units

		/// <summary>
		/// Shows the length options in the chosen units: the edits take the units' mask and the
		/// values are loaded again in those units.
		/// </summary>
		private void UnitsComboEditor_ValueChanged(object sender, EventArgs e)
		{
			if (mFormLoading || mUnitsComboEditor.SelectedIndex < 0)
				return;
			UnitsOfMeasurement units = (UnitsOfMeasurement)mUnitsComboEditor.SelectedIndex;
			UpdateFormUnits(units);
			object fileUnits;
			if (mSettings.TryGetSetting("Units", out fileUnits))
				InitialiseUnitOptionValuesFromSettingsFile(units);
			else
				InitialiseUnitOptionValuesFromStruWalkerSettings(units);
		}

		#endregion

		#region Weld tail information

		// The tail information is a flat list: checking a node takes it into the template, and
		// dragging a node onto another moves it to that place.

		private void TailInformationTree_AfterCheck(object sender, NodeEventArgs e)
		{
			PopulateTailInformationTemplate();
		}

		private void TailInformationTree_SelectionDragStart(object sender, EventArgs e)
		{
			if (mTailInformationTree.SelectedNodes.Count > 0)
				mTailInformationTree.DoDragDrop(mTailInformationTree.SelectedNodes[0], DragDropEffects.Move);
		}

		private void TailInformationTree_DragOver(object sender, DragEventArgs e)
		{
			UltraTreeNode target = GetTailInformationDropNode(e);
			e.Effect = target != null && e.Data.GetDataPresent(typeof(UltraTreeNode)) ? DragDropEffects.Move : DragDropEffects.None;
		}

		private void TailInformationTree_DragDrop(object sender, DragEventArgs e)
		{
			UltraTreeNode node = e.Data.GetData(typeof(UltraTreeNode)) as UltraTreeNode;
			UltraTreeNode target = GetTailInformationDropNode(e);
			if (node == null || target == null || node == target || node.TreeView != mTailInformationTree)
				return;
			int index = target.Index;
			node.Remove();
			((TreeView)mTailInformationTree).Nodes.Insert(Math.Min(index, mTailInformationTree.Nodes.Count), node);
			mTailInformationTree.SelectedNode = node;
			PopulateTailInformationTemplate();
		}

		private void TailInformationTree_DragLeave(object sender, EventArgs e)
		{
			mTailInformationTree.Invalidate();
		}

		/// <summary>Escape cancels the drag.</summary>
		private void TailInformationTree_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
		{
			if (e.EscapePressed)
				e.Action = DragAction.Cancel;
		}

		private void TailInformationTree_DropHightLightDrawFilterInvalidate(object sender, EventArgs e)
		{
			mTailInformationTree.Invalidate();
		}

		/// <summary>Every node of the flat list takes a drop; the filter's default states stand.</summary>
		private void TailInformationTree_DropHightLightDrawFilterQueryStateAllowedForNode(object sender, UltraTreeDropHightLightDrawFilter.QueryStateAllowedForNodeEventArgs e)
		{
		}

		private UltraTreeNode GetTailInformationDropNode(DragEventArgs e)
		{
			return mTailInformationTree.GetNodeFromPoint(mTailInformationTree.PointToClient(new System.Drawing.Point(e.X, e.Y)));
		}

		#endregion

		#region DSTV

		/// <summary>The header's length output follows the combo, as it does when the form loads.</summary>
		private void DstvLengthOption_ValueChanged(object sender, EventArgs e)
		{
			if (!mFormLoading && mDstvLengthOption.SelectedIndex >= 0)
				TALLENEX.DSTV.DstvHeader.LengthOption = (TALLENEX.DSTV.LengthSettings.LengthOutput)mDstvLengthOption.SelectedIndex;
		}

		/// <summary>The square hole origin follows the combo, as it does when the form loads.</summary>
		private void SquareHoleandSlotOriginEditor_ValueChanged(object sender, EventArgs e)
		{
			if (!mFormLoading && mSquareHoleandSlotOriginComboEditor.SelectedIndex >= 0)
				TALLENEX.DSTV.DstvHole.SquareOrigin = (TALLENEX.DSTV.DstvHoleSettings.SquareHoleOrigin)mSquareHoleandSlotOriginComboEditor.SelectedIndex;
		}

		/// <summary>Clicking the label toggles its check box.</summary>
		private void mDrillHolesAtNotchRoundingRadiusLabel_Click(object sender, EventArgs e)
		{
			mDrillHolesAtNotchRoundingRadiusCheckBox.Checked = !mDrillHolesAtNotchRoundingRadiusCheckBox.Checked;
		}

		/// <summary>An attachment flag with no value reads as off.</summary>
		private void mProfileAttachmentsDataSource_CellDataRequested(object sender, CellDataRequestedEventArgs e)
		{
			if (e.Column.DataType == typeof(bool))
				e.Data = false;
		}

		#endregion

		#region Machine mitre cut angles

		// The minimum cut angle may not exceed the maximum: the angle not being edited follows
		// the one that is.

		private void mMachineMitreCutMaxAngleEdit_ValueChanged(object sender, EventArgs e)
		{
			KeepMitreCutAnglesInOrder(mMachineMitreMaxCutAngleEdit);
		}

		private void mMachineMitreCutMaxAngleEdit_AfterExitEditMode(object sender, EventArgs e)
		{
			KeepMitreCutAnglesInOrder(mMachineMitreMaxCutAngleEdit);
		}

		private void mMachineMitreCutMaxAngleEdit_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
				KeepMitreCutAnglesInOrder(mMachineMitreMaxCutAngleEdit);
		}

		private void mMachineMitreCutMinAngleEdit_ValueChanged(object sender, EventArgs e)
		{
			KeepMitreCutAnglesInOrder(mMachineMitreMinCutAngleEdit);
		}

		private void mMachineMitreCutMinAngleEdit_AfterExitEditMode(object sender, EventArgs e)
		{
			KeepMitreCutAnglesInOrder(mMachineMitreMinCutAngleEdit);
		}

		private void mMachineMitreCutMinAngleEdit_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
				KeepMitreCutAnglesInOrder(mMachineMitreMinCutAngleEdit);
		}

		private void KeepMitreCutAnglesInOrder(ACUltraNumericEditor edited)
		{
			if (mFormLoading || mMachineMitreMinCutAngleEdit.Value == null || mMachineMitreMaxCutAngleEdit.Value == null)
				return;
			double min = Convert.ToDouble(mMachineMitreMinCutAngleEdit.Value);
			double max = Convert.ToDouble(mMachineMitreMaxCutAngleEdit.Value);
			if (min <= max)
				return;
			if (edited == mMachineMitreMinCutAngleEdit)
				mMachineMitreMaxCutAngleEdit.Value = min;
			else
				mMachineMitreMinCutAngleEdit.Value = max;
		}

		#endregion
	}
}
