/*
 * Runs a two-click tool that builds a weld dependency: the user first picks a weld in the given
 * assembly, then a part it should depend on. A stage value drives the status text, cursor and the
 * EntityPicker filter for each click. The highlighted candidate is refreshed on every mouse move.
 * The callback passed to the constructor receives the finished Dependency, or null if the tool is
 * deactivated before both picks are made.
 */
using TALLENEX.Applications.StruWalker.Controls.Welding;
using TALLENEX.Shared.Graphics3D;
using System;
using System.Windows.Forms;

namespace TALLENEX.Applications.StruWalker.Controls
{
	public class WeldDependencyTool : UserTool
	{
		enum StageEnum
		{
			PickWeld = 0,
			PickPart = 1,
			Completed = 2
		}

		public Welding.Dependency Dependency
		{
			get
			{
				// Null until both picks have been made, so callers must not read this during the
				// PickWeld or PickPart stages.
				if (mStage == StageEnum.Completed)
				{
					return  new Welding.Dependency(mSelectedWeld, mSelectedPart);
				}

				return null;
			}
		}

		public WeldDependencyTool(StruWalkerControl struwalkerControl, Assembly assembly, Action<Welding.Dependency> endedAction) : base(struwalkerControl.View3DControl)
		{
			mStruWalkerControl = struwalkerControl;
			// Marks the tool as temporary.
			mTemporaryTool = true;

			mOnEnded = endedAction;

			mEntityPicker = new EntityPicker(mStruWalkerControl);
			mSelectedWeld = null;
			mCurrentAssembly = assembly;

			SetStage(StageEnum.PickWeld);
		}

		public override bool AllowViewChange()
		{
			return true;
		}

		public override void OnMouseMove(MouseEventArgs e)
		{
			if (mStage != StageEnum.Completed)
			{
				// The candidate under the cursor is only tracked before completion, so DrawAfter
				// highlights what the next click would pick.
				mPredictEntity = mEntityPicker.PickEntity(e.Location);
				mControl.Invalidate();
			}
		}

		private void SetStage(StageEnum stage)
		{
			mStage = stage;
			switch (mStage)
			{
				case StageEnum.PickWeld:
					SetStatusText("Pick a weld");
					LoadCursor("Cursors.PickPoint.cur");
					// Only welds from the target assembly can be picked first.
					mEntityPicker.SetPredicate((ent) => ent is Welding.Weld && ent.ParentAssembly == mCurrentAssembly);
					break;
				case StageEnum.PickPart:
					SetStatusText("Pick a part");
					LoadCursor("Cursors.PickPoint.cur");
					// The part must be a non-weld in the same assembly, and neither of the weld's
					// own parts. For example, clicking the weld's main part is filtered out and
					// yields no pick.
					mEntityPicker.SetPredicate((ent) => !(ent is Welding.Weld) && ent.ParentAssembly == mCurrentAssembly && mSelectedWeld.MainPart != ent && mSelectedWeld.SecondaryPart != ent);
					break;
				case StageEnum.Completed:
					SetStatusText(string.Empty);
					// Clears the highlight that was set when the weld was picked.
					mSelectedWeld.Selected = false;
					break;
			}
		}
		
		public override bool OnMouseDown(MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
			{
				// Non-left buttons are passed through unused.
				return false;
			}

			bool usedEvent = false;
			if (mStage == StageEnum.PickWeld)
			{
				Entity validEntity = mEntityPicker.PickEntity(e.Location);
				if (validEntity != null)
				{
					mSelectedWeld = validEntity as Welding.Weld;
					mSelectedWeld.Selected = true;
					mStruWalkerControl.View3DControl.Invalidate();
					SetStage(StageEnum.PickPart);
				}
			}
			else if (mStage == StageEnum.PickPart)
			{
				Entity validEntity = mEntityPicker.PickEntity(e.Location);
				if (validEntity != null)
				{

					mSelectedPart = validEntity;

					// The stage is set before the callback is run because the Dependency getter
					// returns null unless the stage is Completed.
					SetStage(StageEnum.Completed);
					mOnEnded(Dependency);
					usedEvent = true;
				}
			}

			return usedEvent;
		}

		private void SetStatusText(string text)
		{
			(mStruWalkerControl.ParentForm as TALLENEX.Shared.Controls.Forms.BaseRibbonForm).SetStatusBarText(text);
		}
		
		public override void OnToolDeactivate()
		{
			SetStatusText(string.Empty);
			// Deactivating before completion reports null to the caller and clears any selection
			// the tool set.
			if (mStage != StageEnum.Completed)
			{
				mOnEnded(null);
				if (mSelectedWeld != null)
				{
					mSelectedWeld.Selected = false;
				}

				if (mSelectedPart != null)
				{
					mSelectedPart.Selected = false;
				}
			}
		}

		public override void DrawBefore(View3DControl view3DControl)
		{
			if (mPredictEntity != null)
			{
				mPredictEntity.ShowEdges = false;
			}
		}

		public override void DrawAfter(View3DControl view3DControl)
		{
			if (mPredictEntity != null)
			{
				mPredictEntity.ShowEdges = true;
				// The highlight is drawn with a strict less-than depth test, then the depth
				// function is set back to less-or-equal for later drawing.
				Render.Impl.SetDepthFunction(RenderConst.Function.LookLess);
				mPredictEntity.Body.GetHighDetailSolid().Draw(mPredictEntity.EntityTransform, mPredictEntity.ParentModel.ParentDocument.HighlightColor, System.Drawing.Color.Empty);
				Render.Impl.SetDepthFunction(RenderConst.Function.LookLessEqual);
			}
		}

		private StruWalkerControl mStruWalkerControl;
		private EntityPicker mEntityPicker;

		private StageEnum mStage;
		private Welding.Weld mSelectedWeld;
		private Entity mSelectedPart;
		private Assembly mCurrentAssembly;

		private Action<Welding.Dependency> mOnEnded;

		private Entity mPredictEntity;
	}
}
