/*
 * Compares two strings step by step. When both sides are at a digit, each whole digit run is read
 * and compared as a number of any length. Otherwise single characters are compared in the current
 * culture, ignoring case.
 */
using System;

namespace Daldevel.Utils
{
    /// <summary>
    /// Natural order: runs of digits compare by their number ("Server2" before "Server10"),
    /// the rest case-insensitively.
    /// </summary>
    public static class AlphaNumericComparator
    {
        public static int Compare(string x, string y)
        {
            if (ReferenceEquals(x, y))
            {
                return 0;
            }

            // Null sorts before any string; two nulls were already found equal by the reference
            // check.
            if (x == null)
            {
                return -1;
            }

            if (y == null)
            {
                return 1;
            }

            int ix = 0;
            int iy = 0;
            while (ix < x.Length && iy < y.Length)
            {
                if (char.IsDigit(x[ix]) && char.IsDigit(y[iy]))
                {
                    int startX = ix;
                    int startY = iy;
                    while (ix < x.Length && char.IsDigit(x[ix]))
                    {
                        ix++;
                    }

                    while (iy < y.Length && char.IsDigit(y[iy]))
                    {
                        iy++;
                    }

                    // Leading zeros are dropped, so "007" equals "7". A longer run is then the
                    // larger number, and runs of equal length compare digit by digit: "10" beats
                    // "9" on length. Nothing is parsed to int, so long runs can't overflow.
                    string numberX = x.Substring(startX, ix - startX).TrimStart('0');
                    string numberY = y.Substring(startY, iy - startY).TrimStart('0');
                    int result = numberX.Length != numberY.Length
                        ? numberX.Length.CompareTo(numberY.Length)
                        : string.CompareOrdinal(numberX, numberY);
                    if (result != 0)
                    {
                        return result;
                    }
                }
                else
                {
                    int result = string.Compare(x[ix].ToString(), y[iy].ToString(), StringComparison.CurrentCultureIgnoreCase);
                    if (result != 0)
                    {
                        return result;
                    }

                    ix++;
                    iy++;
                }
            }

            // When one string runs out, the one with characters left is greater, so "ab" sorts
            // before "abc". Equal remainders give 0, which makes "a07" and "a7" equal.
            return (x.Length - ix).CompareTo(y.Length - iy);
        }
    }
}
