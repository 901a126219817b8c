// Stand-in for the maker's TALLENEX.Shared.Controls: grid helpers for unit values: length and mass editor filters, a value sorter.
using System;
using System.Collections;
using System.Globalization;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using TALLENEX.Shared.Utility;

namespace TALLENEX.Shared.Controls
{
	/// <summary>Shows a Length in the provider's units (metric with the given number format) and reads typed text back as a Length.</summary>
	public class LengthEditorDataFilter : IEditorDataFilter
	{
		private readonly IUnitsProvider mUnitsProvider;
		private readonly NumberFormatInfo mNumberFormat;
		private readonly string mFormat;

		public LengthEditorDataFilter(IUnitsProvider unitsProvider, NumberFormatInfo numberFormat, string format)
		{
			mUnitsProvider = unitsProvider;
			mNumberFormat = numberFormat;
			mFormat = format;
		}

		public object Convert(EditorDataFilterConvertArgs conversionArgs)
		{
			if (conversionArgs.Direction == ConversionDirection.EditorToDisplay && conversionArgs.Value is Length length)
			{
				conversionArgs.Handled = true;
				return mUnitsProvider.Units == UnitsOfMeasurement.Metric
					? length.Millimeters.ToString(mFormat, mNumberFormat)
					: length.ToString(UnitsOfMeasurement.Imperial, mUnitsProvider.ImperialPrecision, mUnitsProvider.InchesDisplayStyle);
			}
			if (conversionArgs.Direction == ConversionDirection.DisplayToEditor && conversionArgs.Value is string text)
			{
				conversionArgs.Handled = true;
				conversionArgs.IsValid = Length.TryParse(text, mUnitsProvider, out Length parsed);
				return conversionArgs.IsValid ? (object)parsed : null;
			}
			return conversionArgs.Value;
		}
	}

	/// <summary>Shows a Mass in the given units and reads a typed number in those units back as a Mass.</summary>
	public class MassEditorDataFilter : IEditorDataFilter
	{
		private readonly UnitsOfMass mUnits;

		public MassEditorDataFilter(UnitsOfMass units) => mUnits = units;

		public object Convert(EditorDataFilterConvertArgs conversionArgs)
		{
			if (conversionArgs.Direction == ConversionDirection.EditorToDisplay && conversionArgs.Value is Mass mass)
			{
				conversionArgs.Handled = true;
				return mass.ToString(mUnits);
			}
			if (conversionArgs.Direction == ConversionDirection.DisplayToEditor && conversionArgs.Value is string text)
			{
				conversionArgs.Handled = true;
				string number = text.Trim().Split(' ')[0];
				conversionArgs.IsValid = double.TryParse(number, NumberStyles.Float, CultureInfo.CurrentCulture, out double value);
				return conversionArgs.IsValid ? (object)new Mass(value / new Mass(1).In(mUnits)) : null;
			}
			return conversionArgs.Value;
		}
	}

	/// <summary>Compares two grid cells by their values: empty cells first, then the values' own ordering, else their text.</summary>
	public class GridColumnSorter : IComparer
	{
		public int Compare(object x, object y)
		{
			object a = Value(x), b = Value(y);
			if (a == null || b == null)
				return a == null ? (b == null ? 0 : -1) : 1;
			if (a.GetType() == b.GetType() && a is IComparable comparable)
				return comparable.CompareTo(b);
			return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCultureIgnoreCase);
		}

		private static object Value(object item)
		{
			object value = item is UltraGridCell cell ? cell.Value : item;
			return value is DBNull ? null : value;
		}
	}
}
