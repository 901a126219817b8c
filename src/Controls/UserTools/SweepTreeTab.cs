/*
 * Declares an internal callback signature taking a sender and PickPlaneEventArgs.
 */
using TALLENEX.Applications.StruWalker.Controls.UserTools;
using Infragistics.Win.UltraWinTree;
using System.Windows.Forms;

namespace TALLENEX.Applications.StruWalker.Controls.UserTools
{
	internal delegate void PlanePickedCallback(object sender, PickPlaneEventArgs e);
}
