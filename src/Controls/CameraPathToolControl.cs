/*
 * Lets the user build, edit and play a camera path held by a CameraPathTool. The list view shows
 * the path's key frames, and toolbar clicks are routed to the tool's key-frame, playback and
 * recording operations. The speed track bar and loop check box write straight to the path. After
 * most edits the list is rebuilt from the tool, so a list item's Index is also the key frame's
 * index in the tool calls. The list is filled when the tool is assigned after the handle exists,
 * or on load, and it is emptied when the model changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TALLENEX.Shared.Controls;
using TALLENEX.Shared.Graphics3D;
using TALLENEX.Shared.StruCad;

namespace TALLENEX.Applications.StruWalker.Controls
{

    public partial class CameraPathToolControl : BaseToolControl
    {
        /// <summary>
        /// Null until assigned through CameraPathTool; the toolbar, track bar and check box
        /// handlers use it without a null check.
        /// </summary>
        private CameraPathTool mCameraPathTool;

        #region Initializers, Deconstructors and Overrides

        /// <summary>
        /// Constructor
        /// </summary>
        public CameraPathToolControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Before the handle exists the setter only stores the tool, and OnLoad fills the list
        /// later.
        /// </summary>
        public CameraPathTool CameraPathTool
        {
            get { return mCameraPathTool; }
            set
            {
                mCameraPathTool = value;
                // A panel shown again lists the path as it is now: a file opened meanwhile refills it.
                if (mCameraPathTool != null && IsHandleCreated)
                {
                    PopulateKeyFramesList();
                    mLoopAnimationCheckBox.Checked = mCameraPathTool.CameraPath.Loop;
                }
            }
        }

        /// <summary>
        /// Rebuilds the list from scratch. Item n has key and caption number n, counting from 1,
        /// and holds the n-th key frame in Tag, so item Index n-1 matches key-frame index n-1.
        /// Recording needs two or more key frames: a path with 1 frame leaves RecordAnimation
        /// disabled, and 2 frames enable it.
        /// </summary>
        private void PopulateKeyFramesList()
        {
            mKeyFramesListView.Items.Clear();
            int i = 0;
            foreach (CameraKeyFrame cameraKeyFrame in mCameraPathTool.CameraPath.CameraKeyFrames)
            {
                i++;
                mKeyFramesListView.Items.Add(i.ToString(), $"{StruCadSystemStrings.KeyFrameCaption} {i}").Tag = cameraKeyFrame;
            }

            if (mCameraPathTool.CameraPath.CameraKeyFrames.Count > 1)
                mUltraToolbarsManager.Tools["RecordAnimation"].SharedProps.Enabled = true;
            else
                mUltraToolbarsManager.Tools["RecordAnimation"].SharedProps.Enabled = false;
        }

        /// <summary>
        /// OnLoad
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // ModelChanged is subscribed only at run time, so the designer never touches
            // StruWalkerControl.
            if (!DesignMode)
            {
                StruWalkerControl.ModelChanged += StruWalkerControl_ModelChanged;

                if (mCameraPathTool != null)
                {
                    PopulateKeyFramesList();
                    mLoopAnimationCheckBox.Checked = mCameraPathTool.CameraPath.Loop;
                }
            }
        }

        /// <summary>
        /// Shows the recording dialog, and the using block disposes it whether or not the user
        /// accepts. On OK the settings take the path's ModifiedTotalTime as the duration. An
        /// explicit resolution is set only when front-buffer capture is off, and the temp file and
        /// bit rate only when compression is on.
        /// </summary>
        private void RecordVideo()
        {
            using (RecordVideoForm recordCaptureMessageBox = new RecordVideoForm(StruWalkerControl.View3DControl))
            {
                if (recordCaptureMessageBox.ShowDialog(this) == DialogResult.OK)
                {
                    VideoCaptureSettings videoCaptureSettings = new VideoCaptureSettings
                    {
                        OutputPath = recordCaptureMessageBox.FileName,
                        FrameRate = recordCaptureMessageBox.FrameRate,
                        Duration = mCameraPathTool.CameraPath.ModifiedTotalTime
                    };
                    if (!recordCaptureMessageBox.FrontBufferCapture)
                    {
                        videoCaptureSettings.VideoResolution = new System.Drawing.Size(recordCaptureMessageBox.VideoWidth, recordCaptureMessageBox.VideoHeight);
                    }
                    if (recordCaptureMessageBox.CompressVideo)
                    {
                        videoCaptureSettings.TempPath = ApplicationFolders.GetTemporaryFilename("avi");
                        videoCaptureSettings.BitRate = recordCaptureMessageBox.BitRate;
                    }
                    mCameraPathTool.StartVideoCapture(videoCaptureSettings);
                }
            }
        }

        /// <summary>
        /// Dispatches on the tool key. An unknown key throws before ChangesMade is set, while every
        /// handled key, even Goto or Stop, marks the walker as changed.
        /// </summary>
        private void UltraToolbarsManager_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            switch (e.Tool.Key)
            {
                case "AddKeyFrame":
                    mCameraPathTool.AddKeyFrame();
                    PopulateKeyFramesList();
                    break;
                case "InsertKeyFrame":
                    // Insert and Replace act at the active item's index and do nothing when no
                    // item is active.
                    if (mKeyFramesListView.ActiveItem != null)
                    {
                        mCameraPathTool.InsertKeyFrame(mKeyFramesListView.ActiveItem.Index);
                        PopulateKeyFramesList();
                    }
                    break;
                case "ReplaceKeyFrame":
                    if (mKeyFramesListView.ActiveItem != null)
                    {
                        mCameraPathTool.ReplaceKeyFrame(mKeyFramesListView.ActiveItem.Index);
                        PopulateKeyFramesList();
                    }
                    break;
                case "RemoveKeyFrame":
                    // Removes from the highest index down, so earlier removals don't shift indices
                    // still to be removed. For example, with items 1 and 3 selected, frame 3 goes
                    // first and index 1 still names the same frame. The list is rebuilt only after
                    // the loop, so each item.Index still gives the original position.
                    foreach (Infragistics.Win.UltraWinListView.UltraListViewItem item in mKeyFramesListView.SelectedItems.All.Reverse())
                        mCameraPathTool.RemoveKeyFrame(item.Index);
                    PopulateKeyFramesList();
                    break;
                case "PlayAnimation":
                    // One button toggles playback: it plays when the path isn't running and pauses
                    // when it is.
                    if (!mCameraPathTool.CameraPath.Enabled)
                        mCameraPathTool.PlayCameraPathAnimation();
                    else
                        mCameraPathTool.PauseCameraPathAnimation();
                    break;
                case "StopAnimation":
                    mCameraPathTool.StopCameraPathAnimation();
                    break;
                case "RecordAnimation":
                    RecordVideo();
                    break;
                case "GotoKeyFrame":
                    if (mKeyFramesListView.ActiveItem != null)
                    {
                        mCameraPathTool.SetCameraToKeyframe(mKeyFramesListView.ActiveItem.Index);
                    }
                    break;
                case "MoveKeyFrameUp":
                    if (mKeyFramesListView.ActiveItem != null)
                    {
                        // The first item can't move up. After the move, the active item and the
                        // single selection go to index-1 so they follow the moved frame. The list
                        // isn't rebuilt here.
                        int newIndex = mKeyFramesListView.ActiveItem.Index;
                        if (newIndex > 0)
                        {
                            mCameraPathTool.MoveKeyFrameUp(mKeyFramesListView.ActiveItem.Index);
                            newIndex--;
                            mKeyFramesListView.ActiveItem = mKeyFramesListView.Items[newIndex];
                            mKeyFramesListView.SelectedItems.Clear();
                            mKeyFramesListView.SelectedItems.Add(mKeyFramesListView.ActiveItem);
                        }
                    }
                    break;
                case "MoveKeyFrameDown":
                    if (mKeyFramesListView.ActiveItem != null)
                    {
                        int newIndex = mKeyFramesListView.ActiveItem.Index;
                        // The last item can't move down. As with moving up, the active item and
                        // selection step to index+1.
                        if (newIndex < mKeyFramesListView.Items.Count - 1)
                        {
                            mCameraPathTool.MoveKeyFrameDown(mKeyFramesListView.ActiveItem.Index);
                            newIndex++;
                            mKeyFramesListView.ActiveItem = mKeyFramesListView.Items[newIndex];
                            mKeyFramesListView.SelectedItems.Clear();
                            mKeyFramesListView.SelectedItems.Add(mKeyFramesListView.ActiveItem);
                        }
                    }
                    break;
                case "PreviousKeyFrame":
                    // Clears the selection, then steps the active item back by one and moves the
                    // camera there. On the first item, index stays 0 and the camera is set to
                    // frame 0 again. With no active item, nothing else happens.
                    mKeyFramesListView.SelectedItems.Clear();
                    if (mKeyFramesListView.ActiveItem != null)
                    {
                        int index = mKeyFramesListView.ActiveItem.Index;
                        if (index > 0)
                        {
                            index--;
                            mKeyFramesListView.ActiveItem = mKeyFramesListView.Items[index];
                        }
                        mCameraPathTool.SetCameraToKeyframe(index);
                    }
                    break;
                case "NextKeyFrame":
                    // Works like PreviousKeyFrame but forward. For example, with 4 items and item
                    // 3 active, index stays 3 and the camera goes to the last frame.
                    mKeyFramesListView.SelectedItems.Clear();
                    if (mKeyFramesListView.ActiveItem != null)
                    {
                        int index = mKeyFramesListView.ActiveItem.Index;
                        if (index < mKeyFramesListView.Items.Count - 1)
                        {
                            index++;
                            mKeyFramesListView.ActiveItem = mKeyFramesListView.Items[index];
                        }
                        mCameraPathTool.SetCameraToKeyframe(index);
                    }
                    break;
                default:
                    throw new NotImplementedException();
            }
            StruWalkerControl.ChangesMade = true;
        }

        private void KeyFramesListView_ItemSelectionChanged(object sender, Infragistics.Win.UltraWinListView.ItemSelectionChangedEventArgs e)
        {
            // Hands the tool the indices of every item in the new selection.
            List<int> keyFrames = new List<int>();
            foreach (var item in e.SelectedItems)
            {
                keyFrames.Add(item.Index);
            }
            mCameraPathTool.SetSelectedKeyFrames(keyFrames);
        }

        private void AnimationSpeedTrackBar_ValueChanged(object sender, EventArgs e)
        {
            Infragistics.Win.UltraWinEditors.UltraTrackBar animationSpeedTrackBar = (Infragistics.Win.UltraWinEditors.UltraTrackBar)sender;
            // Exponential mapping centred on the track bar's default value 50: 50 gives 1.0, 75
            // gives e ≈ 2.72 and 100 gives e² ≈ 7.39, and 0 gives e⁻² ≈ 0.135. Each 25 steps
            // multiplies the speed by e. Dividing by 25.0 makes the division floating point.
            double modifier = Math.Exp((animationSpeedTrackBar.Value - 50) / 25.0);
            mCameraPathTool.CameraPath.AnimationSpeedModifier = modifier;
        }

        private void LoopAnimationCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            ACUltraCheckBox loopAnimationCheckBox = (ACUltraCheckBox)sender;
            // Goes through the tool rather than setting CameraPath.Loop directly.
            mCameraPathTool.SetLooped(loopAnimationCheckBox.Checked);
        }

        private void StruWalkerControl_ModelChanged(object sender, EventArgs e)
        {
            // A new model discards all key frames. The refill then leaves the list empty and
            // disables recording.
            if (mCameraPathTool != null)
            {
                mCameraPathTool.CameraPath.ClearKeyFrames();
                PopulateKeyFramesList();
            }
        }

        #endregion Initializers, Deconstructors and Overrides
    }
}
