// Stand-in for the maker's TALLENEX.Shared.Controls: ACUltraTabControl, the Infragistics tab control as the product uses it.
using Infragistics.Win.UltraWinTabControl;

namespace TALLENEX.Shared.Controls
{
	public class ACUltraTabControl : UltraTabControl { }
}
