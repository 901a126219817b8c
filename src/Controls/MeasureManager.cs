/*
 * Declares two callback signatures; only the measure-change one carries event data.
 */
using System.Windows.Forms;

namespace TALLENEX.Applications.StruWalker.Controls
{
	public delegate void MeasureChangedEventHandler(object sender, MeasureChangedEventArgs eventArgs);
	public delegate void MeasureGroupsChangedHandler(object sender);
}
