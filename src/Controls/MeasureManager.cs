using TALLENEX.Applications.StruWalker.Controls.MeasureOld;
using System.Windows.Forms;
using TALLENEX.Applications.StruWalker.Controls.Properties;
using TALLENEX.Graphics;
using TALLENEX.Graphics.Controls;
using TALLENEX.Graphics.Properties;

namespace TALLENEX.Applications.StruWalker.Controls
{
	/// <summary>
	/// Raised when a single measurement changes; the args carry the details.
	/// </summary>
	public delegate void MeasureChangedEventHandler(object sender, MeasureChangedEventArgs eventArgs);
	/// <summary>
	/// Carries no args, so listeners must re-read the groups themselves.
	/// </summary>
	public delegate void MeasureGroupsChangedHandler(object sender);
}
