/*
 * Static string helpers, most of them extension methods, that convert between strings, bytes, hex,
 * Base64, Guids and SecureString, and that quote, trim, split and encode text. Null input mostly
 * yields string.Empty, an empty array or Guid.Empty rather than an exception, while several
 * trimming and replacing helpers hand a null value back unchanged. The SecureString helpers meet
 * in FromSecureString, which AreEqual and SecureStringToString build on, while ToSecureString and
 * the shared EmptySecureString hand out read-only instances. Byte conversions use UTF-8, and
 * searches and suffix checks are ordinal.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Windows.Forms;

namespace Daldevel.Utils
{
    public static class StringUtils
    {
        #region Properties

        /// <summary>
        /// One shared read-only empty instance, so callers can compare against it by reference.
        /// </summary>
        public static SecureString EmptySecureString { get; } = CreateEmptySecureString();

        #endregion

        #region Methods

        /// <summary>
        /// Ordinal comparison ignoring case, so no culture rules apply; two nulls are equal, and
        /// null never equals an empty string.
        /// </summary>
        public static bool AreCaseInsensitiveEquals(this string value1, string value2)
        {
            return string.Equals(value1, value2, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Compares the characters of two secure strings; two null or empty values are equal.
        /// </summary>
        public static bool AreEqual(this SecureString value1, SecureString value2)
        {
            // Both sides go through FromSecureString, which maps null and empty alike to
            // string.Empty, so a null and an empty secure string compare equal.
            return string.Equals(FromSecureString(value1), FromSecureString(value2), StringComparison.Ordinal);
        }

        /// <summary>
        /// Two upper-case hex digits per byte with no separator, e.g. {0x0A, 0xFF} gives 0AFF; null
        /// gives an empty string.
        /// </summary>
        public static string ByteArrayToHexString(this byte[] bytes)
        {
            if (bytes == null)
            {
                return string.Empty;
            }

            // The capacity is exactly two characters per byte, so the builder never has to grow.
            var builder = new StringBuilder(bytes.Length * 2);
            foreach (byte b in bytes)
            {
                builder.Append(b.ToString("X2", CultureInfo.InvariantCulture));
            }

            return builder.ToString();
        }

        public static string Concat<T>(IEnumerable<T> items, string separator)
        {
            if (items == null)
            {
                return string.Empty;
            }

            // string.Join calls ToString on each item and writes null items as empty; a null
            // separator means none, e.g. 1, 2, 3 with null gives 123.
            return string.Join(separator ?? string.Empty, items);
        }

        /// <summary>
        /// The key that types the letter or digit, whatever its case; Keys.None for any other
        /// character.
        /// </summary>
        public static Keys ConvertCharToVirtualKey(this char c)
        {
            // Upper-casing first makes 'a' and 'A' give the same key; the cast works because
            // Keys.A to Keys.Z and Keys.D0 to Keys.D9 share their values with the character codes
            // of 'A' to 'Z' and '0' to '9', e.g. 'q' becomes 81, Keys.Q.
            char upper = char.ToUpperInvariant(c);
            if ((upper >= 'A' && upper <= 'Z') || (upper >= '0' && upper <= '9'))
            {
                return (Keys)upper;
            }

            return Keys.None;
        }

        public static byte[] DecodeBase64(string value)
        {
            // Null or empty yields a zero-length array; any other text must be valid Base64, or
            // Convert throws a FormatException.
            return string.IsNullOrEmpty(value) ? new byte[0] : Convert.FromBase64String(value);
        }

        public static string EncodeBase64(byte[] bytes)
        {
            // Null yields an empty string, so a null array round-trips through DecodeBase64 to an
            // empty array, not back to null.
            return bytes == null ? string.Empty : Convert.ToBase64String(bytes);
        }

        /// <summary>
        /// Wraps the value in double quotes unless it already is. With escapeInnerQuotes, quotes
        /// inside the value are escaped with a backslash so that it stays one argument.
        /// </summary>
        public static string EnsureQuote(string value, bool escapeInnerQuotes)
        {
            value = value ?? string.Empty;
            // Only a value at least two characters long that starts and ends with a quote counts
            // as quoted, so a lone quote character gets wrapped; an already quoted value is
            // returned even if its inner quotes are unescaped.
            if (value.Length >= 2 && value.StartsWith("\"") && value.EndsWith("\""))
            {
                return value;
            }

            if (escapeInnerQuotes)
            {
                // E.g. the text a"b becomes "a\"b" once wrapped below.
                value = value.Replace("\"", "\\\"");
            }

            return "\"" + value + "\"";
        }

        /// <summary>
        /// Adds a trailing backslash; an empty or null value stays empty.
        /// </summary>
        public static string EnsureTraillingSlash(this string value)
        {
            return EnsureTraillingString(value, "\\");
        }

        public static string EnsureTraillingString(this string value, string trailing)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }

            // The ordinal suffix check leaves C:\Temp\ as it is and turns C:\Temp into C:\Temp\; a
            // null or empty value becomes string.Empty, never just the trailing text.
            return value.EndsWith(trailing, StringComparison.Ordinal) ? value : value + trailing;
        }

        public static string FirstLine(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }

            // SplitLines treats CRLF, CR and LF alike, so a CRLF-separated a and b yields a.
            string[] lines = SplitLines(value);
            return lines.Length > 0 ? lines[0] : string.Empty;
        }

        /// <summary>
        /// Formats a size in bytes with the largest unit that keeps it at one or more; with
        /// showBytes, the exact byte count follows in parentheses.
        /// </summary>
        public static string FormatByteToString(long size, bool showBytes)
        {
            string[] units = { "bytes", "KB", "MB", "GB", "TB" };
            double value = size;
            int unit = 0;
            // Each pass divides by 1024 and steps up one unit, stopping at TB so larger sizes show
            // as thousands of TB; Math.Abs lets negative sizes scale too.
            while (Math.Abs(value) >= 1024 && unit < units.Length - 1)
            {
                value /= 1024;
                unit++;
            }

            // Plain bytes show the exact integer; larger units keep at most two decimals, e.g.
            // 1536 gives 1.5 KB in an English culture.
            string result = unit == 0
                ? string.Format(CultureInfo.CurrentCulture, "{0} {1}", size, units[0])
                : string.Format(CultureInfo.CurrentCulture, "{0:0.##} {1}", value, units[unit]);

            // Skipped for plain byte counts, which already show the exact number; 1536 with
            // showBytes gives 1.5 KB (1,536 bytes).
            if (showBytes && unit > 0)
            {
                result += string.Format(CultureInfo.CurrentCulture, " ({0:N0} bytes)", size);
            }

            return result;
        }

        public static string FormatKiloByteToString(long sizeInKiloBytes)
        {
            // Converts to bytes first, e.g. 2048 KB becomes 2097152 bytes and prints as 2 MB.
            return FormatByteToString(sizeInKiloBytes * 1024, false);
        }

        public static string FromBytes(byte[] bytes)
        {
            // Decodes as UTF-8, the inverse of ToBytes.
            return bytes == null ? string.Empty : Encoding.UTF8.GetString(bytes);
        }

        public static string FromSecureString(this SecureString value)
        {
            // Null and empty both give string.Empty, so callers can't tell them apart.
            if (value == null || value.Length == 0)
            {
                return string.Empty;
            }

            // The characters are copied into an unmanaged Unicode buffer and read into a managed
            // string; the finally block zeroes and frees that buffer even when reading fails.
            IntPtr ptr = IntPtr.Zero;
            try
            {
                ptr = Marshal.SecureStringToGlobalAllocUnicode(value);
                return Marshal.PtrToStringUni(ptr);
            }
            finally
            {
                if (ptr != IntPtr.Zero)
                {
                    Marshal.ZeroFreeGlobalAllocUnicode(ptr);
                }
            }
        }

        /// <summary>
        /// Returns the text between startTag and endTag, searching from startIndex; an empty
        /// string when either tag is not found.
        /// </summary>
        public static string GetStringBetween(string value, int startIndex, string startTag, string endTag)
        {
            // A start index outside the value gives string.Empty instead of an exception.
            if (string.IsNullOrEmpty(value) || startIndex < 0 || startIndex >= value.Length)
            {
                return string.Empty;
            }

            int start = value.IndexOf(startTag, startIndex, StringComparison.Ordinal);
            if (start < 0)
            {
                return string.Empty;
            }

            // The search for endTag starts after the whole start tag, e.g. x[ab]y with tags [ and
            // ] gives ab; the first endTag found ends the match even if tags nest.
            start += startTag.Length;
            int end = value.IndexOf(endTag, start, StringComparison.Ordinal);
            if (end < 0)
            {
                return string.Empty;
            }

            return value.Substring(start, end - start);
        }

        public static bool IsGuid(this string value)
        {
            Guid guid;
            // Guid.TryParse accepts the usual formats, with or without hyphens, braces or
            // parentheses.
            return !string.IsNullOrEmpty(value) && Guid.TryParse(value, out guid);
        }

        public static bool IsHttp(string value)
        {
            // Only the scheme prefix is checked, ignoring case; the rest of the text is not
            // validated.
            return !string.IsNullOrEmpty(value)
                && (value.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || value.StartsWith("https://", StringComparison.OrdinalIgnoreCase));
        }

        public static bool IsNullOrEmpty(this SecureString value)
        {
            return value == null || value.Length == 0;
        }

        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        public static string NullToEmpty(this string value)
        {
            return value ?? string.Empty;
        }

        public static string QuoteString(this string value)
        {
            // No check or escaping: null gives two quote characters, and an already quoted value
            // gets a second pair, unlike EnsureQuote.
            return "\"" + value + "\"";
        }

        /// <summary>
        /// Removes one pair of surrounding double quotes; other values are returned as they are.
        /// </summary>
        public static string RemoveQuotes(this string value)
        {
            // Only the outer pair goes, so a value of just two quotes becomes empty and inner
            // quotes stay.
            if (value != null && value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
            {
                return value.Substring(1, value.Length - 2);
            }

            return value;
        }

        public static string RemoveTraillingSlash(string value)
        {
            // TrimEnd removes every trailing backslash, e.g. C:\Temp\\ gives C:\Temp; forward
            // slashes stay.
            return string.IsNullOrEmpty(value) ? value : value.TrimEnd('\\');
        }

        public static string ReplaceEnterForWeb(string value)
        {
            // CRLF is replaced before LF, or each Windows break would leave a stray CR before its
            // <br/>; the text itself is not HTML-encoded here.
            return NullToEmpty(value).Replace("\r\n", "<br/>").Replace("\n", "<br/>");
        }

        public static string ReplaceFirst(this string value, string oldValue, string newValue)
        {
            // An empty oldValue would match at index 0, so the value is returned unchanged
            // instead.
            if (string.IsNullOrEmpty(value) || string.IsNullOrEmpty(oldValue))
            {
                return value;
            }

            int index = value.IndexOf(oldValue, StringComparison.Ordinal);
            if (index < 0)
            {
                return value;
            }

            // Only the first ordinal match is replaced; a null newValue just removes it, since
            // concatenating null adds nothing.
            return value.Substring(0, index) + newValue + value.Substring(index + oldValue.Length);
        }

        /// <summary>
        /// XML reading turns line breaks into a single line feed; this puts the Windows line
        /// break back.
        /// </summary>
        public static string ReplaceXmlLine(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            // Normalizing to LF first keeps existing CRLF pairs from becoming CR CR LF, e.g. a LF
            // b CRLF c becomes a CRLF b CRLF c.
            return value.Replace("\r\n", "\n").Replace("\n", "\r\n");
        }

        public static string Reverse(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            // Reverses UTF-16 code units one by one.
            char[] chars = value.ToCharArray();
            Array.Reverse(chars);
            return new string(chars);
        }

        public static string SecureStringToString(this SecureString value)
        {
            return FromSecureString(value);
        }

        public static string[] SplitLines(string value)
        {
            if (value == null)
            {
                return new string[0];
            }

            // CRLF goes first so it counts as one break, then a lone CR counts as one too; empty
            // text gives one empty line, and a trailing break gives a final empty entry, e.g. a
            // followed by LF gives a and an empty string.
            return value.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
        }

        /// <summary>
        /// The text HTML-encoded, to be shown as it is inside a page.
        /// </summary>
        public static string StringToHtml(this string value)
        {
            return string.IsNullOrEmpty(value) ? string.Empty : WebUtility.HtmlEncode(value);
        }

        public static byte[] ToBytes(this string value)
        {
            // UTF-8 without a byte order mark; null gives an empty array.
            return value == null ? new byte[0] : Encoding.UTF8.GetBytes(value);
        }

        /// <summary>
        /// Converts a Guid, a Guid string or a 16-byte array; null, DBNull and anything else give
        /// Guid.Empty.
        /// </summary>
        public static Guid ToGuid(this object value)
        {
            if (value == null || value is DBNull)
            {
                return Guid.Empty;
            }

            if (value is Guid)
            {
                return (Guid)value;
            }

            var bytes = value as byte[];
            if (bytes != null)
            {
                // Only exactly 16 bytes form a Guid, read in Guid's own byte layout; any other
                // length gives Guid.Empty.
                return bytes.Length == 16 ? new Guid(bytes) : Guid.Empty;
            }

            Guid result;
            // Any other object is parsed from its ToString text, so a boxed number or malformed
            // text gives Guid.Empty.
            return Guid.TryParse(value.ToString(), out result) ? result : Guid.Empty;
        }

        public static string ToHexString(Guid value)
        {
            // ToByteArray stores the first three groups little-endian, so this hex differs from
            // the Guid's usual text form in those groups.
            return ByteArrayToHexString(value.ToByteArray());
        }

        public static string ToNotNullOrEmpty(string value, string defaultValue)
        {
            // Empty counts as missing too, so an empty string also gives defaultValue.
            return string.IsNullOrEmpty(value) ? defaultValue : value;
        }

        public static SecureString ToSecureString(this string value)
        {
            // Built char by char and then made read-only, so callers can't append to it; null
            // gives an empty read-only instance.
            var secureString = new SecureString();
            if (value != null)
            {
                foreach (char c in value)
                {
                    secureString.AppendChar(c);
                }
            }

            secureString.MakeReadOnly();
            return secureString;
        }

        /// <summary>
        /// Cuts the value at the first occurrence of separator; removeSeparator leaves the
        /// separator out, otherwise it is kept at the end.
        /// </summary>
        public static string TrimAfter(string value, string separator, bool removeSeparator)
        {
            if (string.IsNullOrEmpty(value) || string.IsNullOrEmpty(separator))
            {
                return value;
            }

            // Cuts at the first match, e.g. a=b=c with = gives a, or a= when the separator is
            // kept.
            int index = value.IndexOf(separator, StringComparison.Ordinal);
            if (index < 0)
            {
                return value;
            }

            return removeSeparator ? value.Substring(0, index) : value.Substring(0, index + separator.Length);
        }

        /// <summary>
        /// Removes every trailing occurrence of the given string.
        /// </summary>
        public static string TrimEnd(string value, string trailing)
        {
            // An empty trailing string would match forever in the loop below, so the value is
            // returned early.
            if (string.IsNullOrEmpty(value) || string.IsNullOrEmpty(trailing))
            {
                return value;
            }

            // Repeats until no suffix remains, e.g. abcxx with x gives abc; each pass shortens the
            // value, so the loop ends.
            while (value.EndsWith(trailing, StringComparison.Ordinal))
            {
                value = value.Substring(0, value.Length - trailing.Length);
            }

            return value;
        }

        public static string XmlEncode(string value)
        {
            // SecurityElement.Escape replaces <, >, &, double and single quotes with XML entities.
            return value == null ? string.Empty : SecurityElement.Escape(value);
        }

        /// <summary>
        /// Turns XML/HTML character entities back into text.
        /// </summary>
        public static string XmlToString(string value)
        {
            // HtmlDecode turns named and numeric entities back into characters, e.g. &lt;b&gt;
            // becomes <b>.
            return string.IsNullOrEmpty(value) ? value : WebUtility.HtmlDecode(value);
        }

        /// <summary>
        /// Made read-only before it is shared, so no caller can append to the common empty value.
        /// </summary>
        private static SecureString CreateEmptySecureString()
        {
            var secureString = new SecureString();
            secureString.MakeReadOnly();
            return secureString;
        }

        #endregion
    }
}
