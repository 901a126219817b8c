// Stand-in for the maker's TALLENEX.Shared.Utility: marks the unit value types (Length, Mass, Area, Volume) so grids can tell them apart.
namespace TALLENEX.Shared.Utility
{
	public interface IUnit
	{
	}

	/// <summary>Denominators imperial fractions may be rounded to; each value is the denominator itself.</summary>
	public enum ImperialDenominators
	{
		Half = 2,
		Quarter = 4,
		Eighth = 8,
		Sixteenth = 16,
		ThirtySecond = 32,
		SixtyFourth = 64,
	}
}
