using System;

using TALLENEX.Shared.Geometry.SolidModel;

namespace TALLENEX.Applications.StruWalker.Controls.UserTools
{
    /// <summary>
    /// Callback arguments for the plane pick tool.
    /// </summary>
    public class PickPlaneEventArgs : EventArgs
    {
        #region Fields:
        private Plane mPlane;
        #endregion

        #region Init:
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="plane"></param>
        public PickPlaneEventArgs(Plane plane)
        {
            mPlane = plane;
        }
        #endregion

        #region Properties:
        /// <summary> Get the picked plane </summary>
        public Plane PickedPlane
        {
            get { return mPlane; }
        }
        #endregion

    }

}
