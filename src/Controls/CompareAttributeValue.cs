/*
 * Orders attribute values for sorting erection sequences. Null sorts before any value, and two
 * values of the same supported type compare by value. Any other pair, including values of
 * different types, throws NotSupportedException.
 */
using System;
using System.Collections.Generic;
using TALLENEX.Shared.Utility;

namespace TALLENEX.Applications.StruWalker.Controls
{
    /// <summary>
    /// Orders attribute values of the same type; null values come first.
    /// </summary>
    public class CompareAttributeValue : IComparer<object>
    {
        public CompareAttributeValue()
        {
        }

        public int Compare(object x, object y)
        {
            if (x == null && y != null) return -1;
            if (x != null && y == null) return 1;
            if (x == null && y == null) return 0;

            // Integers return their difference and the other numeric and unit types compare their
            // values; a sort uses only the sign.
            if (x is int && y is int)
                return (int)x - (int)y;

            if (x is float && y is float)
                return ((float)x).CompareTo((float)y);

            // Unit types compare the doubles they explicitly convert to.
            if (x is Length && y is Length)
                return ((double)(Length)x).CompareTo((double)(Length)y);

            if (x is Mass && y is Mass)
                return ((double)(Mass)x).CompareTo((double)(Mass)y);

            if (x is Area && y is Area)
                return ((double)(Area)x).CompareTo((double)(Area)y);

            if (x is Volume && y is Volume)
                return ((double)(Volume)x).CompareTo((double)(Volume)y);

            // The third argument makes the comparison ignore case, so "b1" and "B1" compare equal.
            if (x is string && y is string)
                return string.Compare(x.ToString(), y.ToString(), true);

            if (x is DateTime && y is DateTime)
                return ((DateTime)x).CompareTo((DateTime)y);

            // Booleans convert to 0 and 1, so false sorts before true and the result is -1, 0 or
            // 1.
            if (x is bool && y is bool)
                return Convert.ToInt32(x) - Convert.ToInt32(y);

            if (x is FileListAttribute && y is FileListAttribute)
            {
                FileListAttribute first = (FileListAttribute)x;
                FileListAttribute second = (FileListAttribute)y;
                return first.CompareTo(second);
            }

            // Enum.CompareTo throws ArgumentException when the two values belong to different enum
            // types.
            if (x is Enum && y is Enum)
                return ((Enum)x).CompareTo((Enum)y);

            throw new NotSupportedException("The attribute values cannot be compared.");
        }
    }
}
