// Stand-in for the maker's TALLENEX.Shared.InfragisticsLanguage: plain English captions of the grid's filter menu.
namespace TALLENEX.Shared.InfragisticsLanguage
{
	public static class InfragisticsStrings
	{
		public static readonly string FilterUIProvider_Menu_NumberFilters = "Number Filters";
		public static readonly string UltraGridFilterUIProvider_EqualsOperand = "Equals...";
		public static readonly string UltraGridFilterUIProvider_DoesNotEqualOperand = "Does Not Equal...";
		public static readonly string UltraGridFilterUIProvider_GreaterThanOperand = "Greater Than...";
		public static readonly string UltraGridFilterUIProvider_GreaterThanOrEqualToOperand = "Greater Than Or Equal To...";
		public static readonly string UltraGridFilterUIProvider_LessThanOperand = "Less Than...";
		public static readonly string UltraGridFilterUIProvider_LessThanOrEqualToOperand = "Less Than Or Equal To...";
		public static readonly string UltraGridFilterUIProvider_BetweenOperand = "Between...";
		public static readonly string UltraGridFilterUIProvider_CustomFilter = "Custom Filter...";
	}
}
