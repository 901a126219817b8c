// Stand-in for the maker's TALLENEX.Shared.Utility: a property-grid converter showing doubles rounded to three decimals.
using System;
using System.ComponentModel;
using System.Globalization;

namespace TALLENEX.Shared.Utility
{
	public class CustomDoubleConverter : DoubleConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value is double)
				return Math.Round((double)value, 3).ToString("0.###", culture ?? CultureInfo.CurrentCulture);
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
