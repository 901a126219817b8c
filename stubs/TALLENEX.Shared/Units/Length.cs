// Stand-in for the maker's TALLENEX.Shared.Utility: a length held in millimetres, written and read in metric or imperial.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Text.RegularExpressions;

namespace TALLENEX.Shared.Utility
{
	[Serializable]
	[TypeConverter(typeof(LengthConverter))]
	public struct Length : IUnit, IComparable, IComparable<Length>, IEquatable<Length>
	{
		public const double MillimetresPerInch = 25.4;

		private readonly double mMillimeters;

		public Length(double millimeters)
		{
			mMillimeters = millimeters;
		}

		public static readonly Length Zero = new Length(0);

		public double Millimeters { get { return mMillimeters; } }
		public double InMeters { get { return mMillimeters / 1000.0; } }
		public double Inches { get { return mMillimeters / MillimetresPerInch; } }

		// Both ways implicit: a length mixes with plain millimetre numbers, and its arithmetic and comparisons are done on them.
		public static implicit operator Length(double millimeters) { return new Length(millimeters); }
		public static implicit operator double(Length length) { return length.mMillimeters; }

		public int CompareTo(Length other) { return mMillimeters.CompareTo(other.mMillimeters); }
		public int CompareTo(object obj) { return obj is Length ? CompareTo((Length)obj) : 1; }
		public bool Equals(Length other) { return mMillimeters.Equals(other.mMillimeters); }
		public override bool Equals(object obj) { return obj is Length && Equals((Length)obj); }
		public override int GetHashCode() { return mMillimeters.GetHashCode(); }

		#region Formatting

		/// <summary>Metric: millimetres with up to two decimals.</summary>
		public override string ToString() { return ToString(UnitsOfMeasurement.Metric, 16); }

		public string ToString(IUnitsProvider provider)
		{
			return provider == null ? ToString() : ToString(provider.Units, provider.ImperialPrecision, provider.InchesDisplayStyle);
		}

		public string ToString(UnitsOfMeasurement units, int imperialPrecision)
		{
			return ToString(units, imperialPrecision, InchDisplayStyle.Standard);
		}

		/// <summary>Metric lengths use the number format after a leading "M" (e.g. "M#.##"); imperial lengths follow the provider.</summary>
		public string ToString(IUnitsProvider provider, string format, IFormatProvider formatProvider)
		{
			if (provider != null && provider.Units == UnitsOfMeasurement.Imperial)
				return ToString(provider);
			string numberFormat = string.IsNullOrEmpty(format) ? "0.##" : format.StartsWith("M") ? format.Substring(1) : format;
			string text = mMillimeters.ToString(numberFormat, formatProvider);
			return text.Length == 0 ? "0" : text;
		}

		public string ToString(UnitsOfMeasurement units, int imperialPrecision, InchDisplayStyle style)
		{
			if (units != UnitsOfMeasurement.Imperial)
				return Math.Round(mMillimeters, 2).ToString("0.##", CultureInfo.CurrentCulture);
			if (style == InchDisplayStyle.DecimalFraction)
				return Math.Round(Inches, 4).ToString("0.####", CultureInfo.CurrentCulture) + "\"";

			int denominator = imperialPrecision > 0 ? imperialPrecision : 16;
			long totalParts = (long)Math.Round(Math.Abs(Inches) * denominator, MidpointRounding.AwayFromZero);
			string sign = totalParts > 0 && mMillimeters < 0 ? "-" : string.Empty;
			long wholeInches = totalParts / denominator;
			long numerator = totalParts % denominator;
			long reducedDenominator = denominator;
			while (numerator > 0 && numerator % 2 == 0 && reducedDenominator % 2 == 0)
			{
				numerator /= 2;
				reducedDenominator /= 2;
			}
			string fraction = numerator > 0 ? numerator + "/" + reducedDenominator : string.Empty;
			if (style == InchDisplayStyle.InchSymbol)
				return sign + JoinInches(wholeInches, fraction) + "\"";
			long feet = wholeInches / 12;
			long inches = wholeInches % 12;
			if (feet == 0)
				return sign + JoinInches(inches, fraction) + "\"";
			return sign + feet + "'-" + JoinInches(inches, fraction) + "\"";
		}

		private static string JoinInches(long inches, string fraction)
		{
			if (fraction.Length == 0)
				return inches.ToString(CultureInfo.InvariantCulture);
			return inches == 0 ? fraction : inches + " " + fraction;
		}

		#endregion

		#region Parsing

		// Feet and inches: 1'-2 3/8", 1' 2", 14 3/8", 3/8", 14.375", 2ft 3in ...
		private static readonly Regex ImperialPattern = new Regex(
			@"^\s*(?<sign>-)?\s*(?:(?<feet>\d+(?:[.,]\d+)?)\s*(?:'|ft|feet|foot)\s*-?\s*)?(?:(?:(?<inches>\d+(?:[.,]\d+)?)(?!\d|\s*/))?\s*(?:(?<num>\d+)\s*/\s*(?<den>\d+))?\s*(?:""|in|inch|inches|'')?)?\s*$",
			RegexOptions.IgnoreCase);

		private static readonly Regex MetricPattern = new Regex(
			@"^\s*(?<value>[-+]?\d*(?:[.,]\d+)?(?:[eE][-+]?\d+)?)\s*(?<unit>mm|cm|m|km)?\s*$",
			RegexOptions.IgnoreCase);

		/// <summary>Reads metric text (a bare number is millimetres).</summary>
		public static Length Parse(string text) { return Parse(text, UnitsOfMeasurement.Metric); }

		/// <summary>Reads text written in the given units; either units' suffixes are understood. A bare number is
		/// millimetres in metric and inches in imperial.</summary>
		public static Length Parse(string text, UnitsOfMeasurement units)
		{
			Length result;
			if (!TryParse(text, units, out result))
				throw new FormatException("'" + text + "' is not a length.");
			return result;
		}

		public static bool TryParse(string text, UnitsOfMeasurement units, out Length length)
		{
			length = Zero;
			if (string.IsNullOrWhiteSpace(text))
				return false;
			Match metric = MetricPattern.Match(text);
			if (metric.Success && metric.Groups["value"].Value.Trim('+', '-').Length > 0)
			{
				double value;
				if (!TryReadNumber(metric.Groups["value"].Value, out value))
					return false;
				string unit = metric.Groups["unit"].Value.ToLowerInvariant();
				if (unit.Length == 0)
					length = units == UnitsOfMeasurement.Imperial ? value * MillimetresPerInch : value;
				else
					length = value * (unit == "mm" ? 1 : unit == "cm" ? 10 : unit == "m" ? 1000 : 1000000);
				return true;
			}
			Match imperial = ImperialPattern.Match(text);
			if (!imperial.Success || (!imperial.Groups["feet"].Success && !imperial.Groups["inches"].Success && !imperial.Groups["num"].Success))
				return false;
			double feet = 0, inches = 0, numerator = 0, denominator = 1;
			if (imperial.Groups["feet"].Success && !TryReadNumber(imperial.Groups["feet"].Value, out feet))
				return false;
			if (imperial.Groups["inches"].Success && !TryReadNumber(imperial.Groups["inches"].Value, out inches))
				return false;
			if (imperial.Groups["num"].Success)
			{
				numerator = double.Parse(imperial.Groups["num"].Value, CultureInfo.InvariantCulture);
				denominator = double.Parse(imperial.Groups["den"].Value, CultureInfo.InvariantCulture);
				if (denominator == 0)
					return false;
			}
			double totalInches = feet * 12 + inches + numerator / denominator;
			length = (imperial.Groups["sign"].Success ? -totalInches : totalInches) * MillimetresPerInch;
			return true;
		}

		public static bool TryParse(string text, IUnitsProvider provider, out Length length)
		{
			return TryParse(text, provider == null ? UnitsOfMeasurement.Metric : provider.Units, out length);
		}

		/// <summary>As the out form, but leaves the value unchanged when the text does not parse.</summary>
		public static bool TryParse<TProvider>(string text, TProvider provider, ref Length length) where TProvider : IUnitsProvider
		{
			Length parsed;
			if (!TryParse(text, provider, out parsed))
				return false;
			length = parsed;
			return true;
		}

		private static bool TryReadNumber(string text, out double value)
		{
			return double.TryParse(text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
		}

		#endregion
	}

	/// <summary>Lets a property grid edit a length: written and read in the units of the object edited when it provides them.</summary>
	public class LengthConverter : TypeConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			string text = value as string;
			if (text == null)
				return base.ConvertFrom(context, culture, value);
			IUnitsProvider provider = Units(context);
			return Length.Parse(text, provider == null ? UnitsOfMeasurement.Metric : provider.Units);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			return destinationType == typeof(string) && value is Length ? ((Length)value).ToString(Units(context)) : base.ConvertTo(context, culture, value, destinationType);
		}

		private static IUnitsProvider Units(ITypeDescriptorContext context)
		{
			return context == null ? null : context.Instance as IUnitsProvider;
		}
	}
}
