// Stand-in for the maker's TALLENEX.Shared.Utility: the unit enumerations (where src/ spells a value two ways, both names are one value).
namespace TALLENEX.Shared.Utility
{
	public enum UnitsOfMeasurement
	{
		Millimetres = Metric,
		Millimeters = Metric,
		UnitA = Metric,
		Metric = 0, // each plain name placed where Enum.GetName, searching the names sorted by value, finds it
		imperial = Imperial,
		Imperial = 1,
		Inches = Imperial,
		Inch = Imperial,
	}

	public enum UnitsOfMass
	{
		kg = 0,
		KG = kg,
		t = 1,
		tonnes = t,
		T = t,
		lb = 2,
		LB = lb,
		tShort = 3,
		sh_tn = tShort,
		ST = tShort,
		tLong = 4,
		lg_tn = tLong,
		LT = tLong,
	}

	/// <summary>mm2 and m2 go with metric lengths, in2 and ft2 with imperial.</summary>
	public enum UnitsOfArea
	{
		mm2 = 0,
		MM_SQ = mm2,
		m2 = 1,
		in2 = 2,
		SQ_IN = in2,
		ft2 = 3,
	}

	/// <summary>mm3 and m3 go with metric lengths, in3 and ft3 with imperial.</summary>
	public enum UnitsOfVolume
	{
		mm3 = 0,
		MM_CUBIC = mm3,
		m3 = 1,
		in3 = 2,
		IN_CUBIC = in3,
		ft3 = 3,
	}

	/// <summary>The base length unit of values raised to a power (section moduli, moments of inertia).</summary>
	public enum UnitsOfNthPower
	{
		Millimetres,
		Metres,
		Inches,
		Feet,
	}

	/// <summary>How imperial lengths are written.</summary>
	public enum InchDisplayStyle
	{
		/// <summary>Feet and fractional inches: 1'-2 3/8"</summary>
		Standard = 0,
		Default = Standard,
		Auto = Standard,
		Intuitive = Standard,
		AsFormattedText = Standard,
		FractionFormat = Standard,
		/// <summary>Fractional inches only: 14 3/8"</summary>
		InchSymbol = 1,
		/// <summary>Decimal inches: 14.375"</summary>
		DecimalFraction = 2,
	}

	/// <summary>Where a control or tool takes its display units from.</summary>
	public interface IUnitsProvider
	{
		UnitsOfMeasurement Units { get; }
		UnitsOfMass UnitsOfMass { get; }
		UnitsOfArea UnitsOfArea { get; }
		UnitsOfVolume UnitsOfVolume { get; }
		UnitsOfNthPower UnitsOfNthPower { get; }
		/// <summary>The denominator imperial fractions are rounded to (2, 4, 8, 16, 32 or 64).</summary>
		int ImperialPrecision { get; }
		InchDisplayStyle InchesDisplayStyle { get; }
	}
}
