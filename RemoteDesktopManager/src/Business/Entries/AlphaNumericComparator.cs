/*
 * Compares two strings in natural order by walking both in matching runs of digits or non-digits.
 * Digit runs compare as numbers, and other runs use the culture's case-insensitive comparison. The
 * first run that differs decides the result.
 */
using System;
using System.Globalization;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>Natural order: the numbers inside names compare by value ("Server2" before "Server10").</summary>
    public static class AlphaNumericComparator
    {
        public static int Compare(string x, string y, CultureInfo culture)
        {
            x = x ?? string.Empty;
            y = y ?? string.Empty;
            var compareInfo = (culture ?? CultureInfo.CurrentCulture).CompareInfo;
            int i = 0, j = 0;
            while (i < x.Length && j < y.Length)
            {
                if (char.IsDigit(x[i]) && char.IsDigit(y[j]))
                {
                    var startX = i;
                    var startY = j;
                    while (i < x.Length && char.IsDigit(x[i]))
                    {
                        i++;
                    }

                    while (j < y.Length && char.IsDigit(y[j]))
                    {
                        j++;
                    }

                    // Leading zeros are dropped, so a longer run is a larger number, with no
                    // parsing and no overflow. For example, "9" against "10" compares lengths 1
                    // and 2, so 9 comes first. "007" and "7" are equal here, and the comparison
                    // goes on.
                    var numberX = x.Substring(startX, i - startX).TrimStart('0');
                    var numberY = y.Substring(startY, j - startY).TrimStart('0');
                    if (numberX.Length != numberY.Length)
                    {
                        return numberX.Length.CompareTo(numberY.Length);
                    }

                    var comparison = string.CompareOrdinal(numberX, numberY);
                    if (comparison != 0)
                    {
                        return comparison;
                    }
                }
                else
                {
                    var startX = i;
                    var startY = j;
                    while (i < x.Length && !char.IsDigit(x[i]))
                    {
                        i++;
                    }

                    while (j < y.Length && !char.IsDigit(y[j]))
                    {
                        j++;
                    }

                    // When only one side is at a digit, the run taken on that side is empty and so
                    // compares as less: "1a" sorts before "a".
                    var comparison = compareInfo.Compare(x.Substring(startX, i - startX), y.Substring(startY, j - startY), CompareOptions.IgnoreCase);
                    if (comparison != 0)
                    {
                        return comparison;
                    }
                }
            }

            // When one string runs out, the one with more left is greater, so "Server" comes
            // before "Server1". Equal remainders give 0, so "Server01" and "Server1" compare as
            // equal.
            return (x.Length - i).CompareTo(y.Length - j);
        }
    }
}
