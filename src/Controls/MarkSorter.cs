/*
 * Compares two marks one character at a time, but reads each pair of digit runs as whole numbers.
 * Grid cells are first reduced to the text of their values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Infragistics.Win.UltraWinGrid;

namespace TALLENEX.Applications.StruWalker.Controls
{
    /// <summary>
    /// Orders marks as a reader expects: runs of digits compare by their number, so "B9" comes
    /// before "B10"; everything else compares as text, ignoring case. Grid cells compare by value.
    /// </summary>
    public class MarkSorter : IComparer, IComparer<string>
    {
        public int Compare(object x, object y)
        {
            return Compare(TextOf(x), TextOf(y));
        }

        public int Compare(string x, string y)
        {
            // Null counts as empty text, so it sorts before any mark.
            x = x ?? string.Empty;
            y = y ?? string.Empty;
            int i = 0, j = 0;
            while (i < x.Length && j < y.Length)
            {
                if (char.IsDigit(x[i]) && char.IsDigit(y[j]))
                {
                    int startX = i, startY = j;
                    while (i < x.Length && char.IsDigit(x[i])) i++;
                    while (j < y.Length && char.IsDigit(y[j])) j++;
                    // Leading zeros are dropped and the longer run counts as the larger number, so
                    // no parse can overflow. "B9" against "B10" compares lengths 1 and 2, so "B9"
                    // sorts first; "A01" and "A1" tie.
                    string numberX = x.Substring(startX, i - startX).TrimStart('0');
                    string numberY = y.Substring(startY, j - startY).TrimStart('0');
                    int order = numberX.Length != numberY.Length
                        ? numberX.Length.CompareTo(numberY.Length)
                        : string.CompareOrdinal(numberX, numberY);
                    if (order != 0)
                        return order;
                }
                else
                {
                    int order = char.ToUpperInvariant(x[i]).CompareTo(char.ToUpperInvariant(y[j]));
                    if (order != 0)
                        return order;
                    i++;
                    j++;
                }
            }
            // When one mark runs out, the one with characters left sorts later, so "B1" comes
            // before "B1A". Equal remainders give 0.
            return (x.Length - i).CompareTo(y.Length - j);
        }

        private static string TextOf(object value)
        {
            UltraGridCell cell = value as UltraGridCell;
            return Convert.ToString(cell != null ? cell.Value : value);
        }
    }
}
