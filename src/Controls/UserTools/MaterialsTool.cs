/*
 * Adds no behaviour of its own; it is a SelectionMultiPurpose tool built on the given 3D view
 * control.
 */
using TALLENEX.Shared.Graphics3D;
using System.Windows.Forms;

using TALLENEX.Shared.Geometry;

namespace TALLENEX.Applications.StruWalker.Controls.UserTools
{
    public class MaterialsTool : SelectionMultiPurpose
    {
        #region init       
        public MaterialsTool(View3DControl view3DControl)
            : base(view3DControl)
        {
        }
        #endregion
    }
}
