// Stand-in for Infragistics Infragistics.Win.HighlightFilters: src/ only imports the namespace and uses none of its types.
namespace Infragistics.Win.HighlightFilters
{
	internal static class NamespaceMarker
	{
	}
}
