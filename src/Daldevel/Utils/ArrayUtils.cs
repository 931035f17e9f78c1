/*
 * Small helpers over arrays and sequences, each of which accepts null without throwing: null bytes
 * give an empty string, a null sequence contains nothing and counts as empty, and a null array
 * sorts to null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Daldevel.Utils
{
    public static class ArrayUtils
    {
        /// <summary>
        /// Lower-case hexadecimal text of the bytes, two digits each (as used for MD5 keys).
        /// </summary>
        public static string BytesToString(byte[] bytes)
        {
            if (bytes == null)
            {
                return string.Empty;
            }

            // Two hex digits per byte make the capacity exact; the bytes 0x0A and 0xFF give
            // "0aff".
            var builder = new StringBuilder(bytes.Length * 2);
            foreach (byte b in bytes)
            {
                builder.Append(b.ToString("x2", CultureInfo.InvariantCulture));
            }

            return builder.ToString();
        }

        public static bool Exists<T>(IEnumerable<T> items, T value)
        {
            if (items == null)
            {
                return false;
            }

            foreach (T item in items)
            {
                // Uses the type's default equality, so strings match by value and a null value
                // matches a null item.
                if (EqualityComparer<T>.Default.Equals(item, value))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// A sorted copy (ordinal, case-insensitive); null stays null.
        /// </summary>
        public static string[] SortStringArray(this string[] values)
        {
            if (values == null)
            {
                return null;
            }

            // Clone leaves the caller's array unchanged; only the copy is sorted.
            var sorted = (string[])values.Clone();
            Array.Sort(sorted, StringComparer.OrdinalIgnoreCase);
            return sorted;
        }

        public static bool IsNullOrEmpty(this IEnumerable items)
        {
            if (items == null)
            {
                return true;
            }

            // A collection answers from Count without enumerating. Any other sequence needs one
            // MoveNext, and its enumerator is disposed afterwards if it implements IDisposable.
            var collection = items as ICollection;
            if (collection != null)
            {
                return collection.Count == 0;
            }

            IEnumerator enumerator = items.GetEnumerator();
            try
            {
                return !enumerator.MoveNext();
            }
            finally
            {
                (enumerator as IDisposable)?.Dispose();
            }
        }
    }
}
