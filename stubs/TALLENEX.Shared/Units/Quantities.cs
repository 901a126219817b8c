// Stand-in for the maker's TALLENEX.Shared.Utility: mass (kg), area (mm²) and volume (mm³) values written in the chosen units.
using System;
using System.Globalization;

namespace TALLENEX.Shared.Utility
{
	[Serializable]
	public struct Mass : IUnit, IComparable
	{
		private static readonly double[] KilogramsPerUnit = { 1, 1000, 0.45359237, 907.18474, 1016.0469088 };
		private static readonly string[] Symbols = { "kg", "t", "lb", "sh tn", "LT" };

		private readonly double mKilograms;

		public Mass(double kilograms)
		{
			mKilograms = kilograms;
		}

		public double Kilograms { get { return mKilograms; } }

		public double In(UnitsOfMass units) { return mKilograms / KilogramsPerUnit[(int)units]; }

		public static implicit operator Mass(double kilograms) { return new Mass(kilograms); }
		public static implicit operator double(Mass mass) { return mass.mKilograms; }

		public int CompareTo(object obj) { return obj is Mass ? mKilograms.CompareTo(((Mass)obj).mKilograms) : 1; }

		public string ToString(UnitsOfMass units)
		{
			return Math.Round(In(units), 3).ToString("0.###", CultureInfo.CurrentCulture) + " " + Symbols[(int)units];
		}

		public string ToString(IUnitsProvider provider) { return ToString(provider == null ? UnitsOfMass.kg : provider.UnitsOfMass); }

		public override string ToString() { return ToString(UnitsOfMass.kg); }
	}

	[Serializable]
	public struct Area : IUnit, IComparable
	{
		// mm², m², in², ft² in mm².
		private static readonly double[] SquareMillimetresPerUnit = { 1, 1e6, 645.16, 92903.04 };
		private static readonly string[] Symbols = { "mm²", "m²", "in²", "ft²" };

		private readonly double mSquareMillimetres;

		public Area(double squareMillimetres)
		{
			mSquareMillimetres = squareMillimetres;
		}

		public double MetersSquared { get { return mSquareMillimetres / 1e6; } }

		public static implicit operator Area(double squareMillimetres) { return new Area(squareMillimetres); }
		public static implicit operator double(Area area) { return area.mSquareMillimetres; }

		public int CompareTo(object obj) { return obj is Area ? mSquareMillimetres.CompareTo(((Area)obj).mSquareMillimetres) : 1; }

		/// <summary>The unit follows the length units: a metric choice is used as is, an imperial length turns mm² into in² and m² into ft².</summary>
		public string ToString(UnitsOfMeasurement units, UnitsOfArea unitsOfArea)
		{
			int unit = (int)unitsOfArea % 2 + (units == UnitsOfMeasurement.Imperial ? 2 : 0);
			return Math.Round(mSquareMillimetres / SquareMillimetresPerUnit[unit], 3).ToString("0.###", CultureInfo.CurrentCulture) + " " + Symbols[unit];
		}

		public string ToString(IUnitsProvider provider)
		{
			return provider == null ? ToString() : ToString(provider.Units, provider.UnitsOfArea);
		}

		public override string ToString() { return ToString(UnitsOfMeasurement.Metric, UnitsOfArea.m2); }
	}

	[Serializable]
	public struct Volume : IUnit, IComparable
	{
		// mm³, m³, in³, ft³ in mm³.
		private static readonly double[] CubicMillimetresPerUnit = { 1, 1e9, 16387.064, 28316846.592 };
		private static readonly string[] Symbols = { "mm³", "m³", "in³", "ft³" };

		private readonly double mCubicMillimetres;

		public Volume(double cubicMillimetres)
		{
			mCubicMillimetres = cubicMillimetres;
		}

		public double MetersCubed { get { return mCubicMillimetres / 1e9; } }

		public static implicit operator Volume(double cubicMillimetres) { return new Volume(cubicMillimetres); }
		public static implicit operator double(Volume volume) { return volume.mCubicMillimetres; }

		public int CompareTo(object obj) { return obj is Volume ? mCubicMillimetres.CompareTo(((Volume)obj).mCubicMillimetres) : 1; }

		/// <summary>The unit follows the length units: a metric choice is used as is, an imperial length turns mm³ into in³ and m³ into ft³.</summary>
		public string ToString(UnitsOfMeasurement units, UnitsOfVolume unitsOfVolume)
		{
			int unit = (int)unitsOfVolume % 2 + (units == UnitsOfMeasurement.Imperial ? 2 : 0);
			return Math.Round(mCubicMillimetres / CubicMillimetresPerUnit[unit], 3).ToString("0.###", CultureInfo.CurrentCulture) + " " + Symbols[unit];
		}

		public string ToString(IUnitsProvider provider)
		{
			return provider == null ? ToString() : ToString(provider.Units, provider.UnitsOfVolume);
		}

		public override string ToString() { return ToString(UnitsOfMeasurement.Metric, UnitsOfVolume.m3); }
	}
}
