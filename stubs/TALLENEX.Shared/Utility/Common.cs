// Stand-in for the maker's TALLENEX.Shared.Utility: the Common helper class, imported with "using static"; src/ takes no member from it.
namespace TALLENEX.Shared.Utility
{
	public static class Common
	{
	}
}
