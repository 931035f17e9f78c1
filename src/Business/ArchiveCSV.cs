/*
 * Parses delimited text into a Csv that holds an optional header and a list of CsvRow value
 * arrays, and writes such a Csv back out as comma-separated text. File and string loading both
 * funnel into LoadFromStream. It pulls one logical record at a time through ReadLine, which joins
 * physical lines while the count of delimiting quotes is odd. It then cuts each record at
 * separators outside quotes with SplitLine, and the first record becomes the header when hasHeader
 * is set. CsvMapper then turns each row into an object of type T by running CsvMapping entries,
 * each copying one value index into one named property by reflection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The type can contain or load one or many rows from a CSV.
    /// </summary>
    public class Csv
    {
        /// <summary>
        /// Kept private and exposed only through Rows, which hands out a new array on each read, so
        /// rows are added through AddRow.
        /// </summary>
        private readonly List<CsvRow> rows = new List<CsvRow>();
        /// <summary>
        /// Separator and quote used by the overloads that take no explicit characters; ToString and
        /// WriteCsvItems always write with this separator.
        /// </summary>
        private const char DEFAULT_SEPARATOR = ',';
        private const char DEFAULT_ESCAPE_CHARACTER = '"';

        /// <summary>
        /// Each read copies the list, so a caller that loops should read it once; the CsvRow
        /// objects themselves are shared, not copied.
        /// </summary>
        public CsvRow[] Rows { get { return rows.ToArray(); } }
        public string[] Header { get; private set; }
        public bool HasHeader { get; private set; }

        public static Csv LoadFromFile(string fileName, bool hasHeader)
        {
            return LoadFromFile(fileName, hasHeader, DEFAULT_SEPARATOR, DEFAULT_ESCAPE_CHARACTER);
        }
        public static Csv LoadFromFile(string fileName, bool hasHeader, char separator, char escapeCharacter)
        {
            // A missing file yields null rather than an empty Csv, so callers must check the
            // result.
            if (!File.Exists(fileName)) return null;
            // The reader's encoding comes from FileUtils.GetFileEncoding; the reader is disposed
            // as soon as parsing returns.
            var encoding = FileUtils.GetFileEncoding(fileName);
            using (var reader = new StreamReader(fileName, encoding))
            {
                return LoadFromStream(reader, hasHeader, separator, escapeCharacter);
            }
        }
        public static Csv LoadFromStream(StreamReader reader, bool hasHeader, char separator, char escapeCharacter)
        {
            var csv = new Csv { HasHeader = hasHeader };
            // isHeader starts as hasHeader and is cleared after the first record, so only that
            // record goes to Header; with hasHeader false every record becomes a row.
            var isHeader = hasHeader;
            string line;
            do
            {
                // ReadLine returns an empty string rather than null at end of input, because
                // string concatenation with null yields an empty string, so the loop stops on
                // EndOfStream. On an empty stream the body still runs once and stores one record
                // holding a single empty field.
                line = ReadLine(reader, escapeCharacter);
                var parts = SplitLine(line, separator, escapeCharacter);
                if (isHeader)
                {
                    csv.Header = parts;
                    isHeader = false;
                }
                else
                {
                    csv.AddRow(parts);
                }
            } while (line != null && !reader.EndOfStream);
            return csv;
        }
        public static Csv LoadFromString(string data, bool hasHeader)
        {
            return LoadFromString(data, hasHeader, DEFAULT_SEPARATOR, DEFAULT_ESCAPE_CHARACTER);
        }
        public static Csv LoadFromString(string data, bool hasHeader, char separator, char escapeCharacter)
        {
            // The text is turned into ASCII bytes and read back through a StreamReader so string
            // input goes through the same record reading as files.
            var byteArray = Encoding.ASCII.GetBytes(data);
            using (var stream = new MemoryStream(byteArray))
            {
                using (var reader = new StreamReader(stream))
                {
                    return LoadFromStream(reader, hasHeader, separator, escapeCharacter);
                }
            }
        }

        public void AddRow(params string[] values)
        {
            // The CsvRow keeps this array itself, so later changes to the array show in the row.
            AddRow(new CsvRow(values));
        }
        public void AddRow(CsvRow csvRow)
        {
            // A null row is ignored rather than added.
            if (csvRow == null) return;
            rows.Add(csvRow);
        }

        public void SetHeader(string[] value)
        {
            // HasHeader follows the value: null or an empty array turns header output off in
            // ToString.
            HasHeader = value != null && value.Length > 0;
            Header = value;
        }
        public override string ToString()
        {
            var sb = new StringBuilder();
            // Each record ends with Environment.NewLine from AppendLine, and fields are always
            // joined with a comma whatever separator was used to load.
            if (HasHeader)
            {
                sb.AppendLine(WriteCsvItems(Header));
            }
            rows.ForEach(r =>
            {
                sb.AppendLine(WriteCsvItems(r.Values));
            });
            return sb.ToString();
        }

        public void WriteToFile(string fileName)
        {
            File.WriteAllText(fileName, ToString());
        }

        /// <summary>
        /// Quotes a field when quoteAll is set or it holds a quote, comma, line feed or carriage
        /// return, doubling any embedded quote: say "hi" becomes "say ""hi""", while abc is
        /// returned as is. Null becomes an empty field.
        /// </summary>
        internal static string WriteCsvItem(string item, bool quoteAll = false)
        {
            if (item == null) return string.Empty;
            var elmt = item;
            if (quoteAll || elmt.IndexOfAny("\",\n\r".ToCharArray()) > -1)
            {
                return "\"" + elmt.Replace("\"", "\"\"") + "\"";
            }
            return elmt;
        }
        internal static string WriteCsvItems(params string[] items)
        {
            return WriteCsvItems((IEnumerable<string>)items);
        }
        internal static string WriteCsvItems(IEnumerable<string> items)
        {
            // Null yields an empty line; each item is encoded with WriteCsvItem without forced
            // quoting and joined with the default comma through StringUtils.Concat.
            if (items == null) return string.Empty;
            var sItems = new List<string>();
            foreach (var item in items)
            {
                sItems.Add(WriteCsvItem(item, false));
            }
            return StringUtils.Concat(sItems.ToArray(), DEFAULT_SEPARATOR.ToString());
        }
        /// <summary>
        /// Counts the double quotes that act as field delimiters. With '"' as escape every quote
        /// counts, so a doubled "" adds two and keeps the parity. With another escape such as a
        /// backslash, a quote right after the escape is skipped unless that escape follows another
        /// escape: in a,"b\"c" the first and last quotes count and the middle one does not, giving
        /// 2.
        /// </summary>
        private static int CountQuote(IEnumerable<char> line, char escapeCharacter)
        {
            var count = 0;
            if (escapeCharacter == '"')
            {
                foreach (var c in line)
                {
                    if (c == '"')
                    {
                        count++;
                    }
                }
            }
            else
            {
                var chars = line.ToArray();
                for (var i = 0; i < chars.Length; i++)
                {
                    if (chars[i] == '"')
                    {
                        if (i > 0 && chars[i - 1] == escapeCharacter)
                        {
                            if (i > 1 && chars[i - 2] == escapeCharacter)
                            {
                                count++;
                            }
                        }
                        else
                        {
                            count++;
                        }
                    }
                }
            }
            return count;
        }
        /// <summary>
        /// Joins physical lines into one record while the quote count is odd, meaning a quoted
        /// field is still open, and input remains. For 1,"a followed by b",2 the first read counts
        /// 1 quote, so the next line is appended and the record becomes 1,"ab",2 with 2 quotes;
        /// nothing is put between the joined lines.
        /// </summary>
        private static string ReadLine(StreamReader reader, char escapeCharacter)
        {
            string line = null;
            int currectLineNumberConnectionSent = 0;
            do
            {
                line += reader.ReadLine();
                currectLineNumberConnectionSent = CountQuote(line, escapeCharacter);
            } while (currectLineNumberConnectionSent > 0 && (currectLineNumberConnectionSent % 2 != 0 && !reader.EndOfStream));
            return line;
        }
        private static string[] SplitLine(string line, char separator, char escapeCharacter)
        {
            // A line with no double quote at all takes a fast path: a plain split on the separator
            // with each part trimmed, so a,b ,c gives a, b and c.
            if (line.IndexOf("\"") == -1)
            {
                var parts = line.Split(separator).Select(s => s.Trim());
                return parts.ToArray();
            }

            var listOfValues = new List<string>();
            // quoteCount toggles between 0 and 1 on each delimiting quote, and a separator ends a
            // field only while it is 0, so separators inside quotes stay in the value. With '"' as
            // escape a doubled "" toggles twice and leaves the state unchanged.
            var quoteCount = 0;
            var sValue = string.Empty;
            var chars = line.ToCharArray();

            for (var i = 0; i < chars.Length; i++)
            {
                if (chars[i] == '"')
                {
                    if (escapeCharacter == '"')
                    {
                        quoteCount += (quoteCount == 0) ? 1 : -1;
                    }
                    else
                    {
                        if (i > 0 && chars[i - 1] == escapeCharacter)
                        {
                            if (i > 1 && chars[i - 2] == escapeCharacter)
                            {
                                quoteCount += (quoteCount == 0) ? 1 : -1;
                            }
                        }
                        else
                        {
                            quoteCount += (quoteCount == 0) ? 1 : -1;
                        }
                    }
                }
                if ((quoteCount == 0) && (chars[i] == separator))
                {
                    // Each closed field is trimmed, passed through StringUtils.RemoveQuotes and
                    // then RemoveEscape before being stored.
                    var s1 = StringUtils.RemoveQuotes(sValue.Trim());
                    s1 = RemoveEscape(s1, escapeCharacter);
                    listOfValues.Add(s1);
                    sValue = string.Empty;
                }
                else
                {
                    sValue += chars[i];
                }
            }

            // The text after the last separator forms the final field, so a line with n separators
            // outside quotes yields n+1 fields; this one is added after the loop ends.
            listOfValues.Add(StringUtils.RemoveQuotes(sValue.Trim()));

            return listOfValues.ToArray();
        }
        /// <summary>
        /// Null or empty input returns null, so an empty field between separators is stored as
        /// null. With '"' as escape "" collapses to "; otherwise a doubled escape collapses to one
        /// and then escape plus quote becomes a quote, so with a backslash a\"b becomes a"b.
        /// </summary>
        private static string RemoveEscape(string stringNoQuotes, char escapeCharacter)
        {
            if (string.IsNullOrEmpty(stringNoQuotes))
            {
                return null;
            }
            if (escapeCharacter == '"')
            {
                return stringNoQuotes.Replace("\"\"", "\"");
            }
            else
            {
                return stringNoQuotes.Replace(string.Format("{0}{0}", escapeCharacter), escapeCharacter.ToString()).Replace(string.Format("{0}\"", escapeCharacter), "\"");
            }
        }
    }

    /// <summary>
    /// The type can map a csv object with a poco type.
    /// </summary>
    public class CsvMapper
    {
        /// <summary>
        /// Returns an empty array for a null Csv or one without rows, otherwise one object per row
        /// in row order. For a value type T its default value is the starting object; for a
        /// reference type a new instance is created.
        /// </summary>
        public static T[] Build<T>(Csv csv, CsvMapping[] mappings) where T : new()
        {
            if (csv == null || csv.Rows.Length == 0)
            {
                return new T[] { };
            }
            var objs = new List<T>();
            foreach (var row in csv.Rows)
            {
                var obj = default(T) != null ? default(T) : new T();
                ApplyMapping<T>(obj, mappings, row.Values);
                objs.Add(obj);
            }
            return objs.ToArray();
        }
        /// <summary>
        /// Mappings run in the given order; one whose ValueIndex is not below the row's length is
        /// skipped, so with three values a mapping for index 3 leaves its property untouched.
        /// </summary>
        private static void ApplyMapping<T>(T obj, IEnumerable<CsvMapping> mappings, string[] values)
        {
            foreach (var mapping in mappings)
            {
                if (values.Length > mapping.ValueIndex)
                {
                    mapping.Apply(obj, values[mapping.ValueIndex]);
                }
            }
        }
    }
    /// <summary>
    /// Ties one field index of a row to one property name, with an optional formatter run on the
    /// raw string first.
    /// </summary>
    public class CsvMapping
    {
        private readonly FormatValueHandler onFormatValue;
        private readonly string propertyName;
        private readonly int valueIndex;
        public CsvMapping(string propertyName, int valueIndex, FormatValueHandler onFormatValue)
        {
            this.propertyName = propertyName;
            this.valueIndex = valueIndex;
            if (onFormatValue != null)
            {
                // The handler is stored only when given; without one, Apply passes the raw string
                // through.
                this.onFormatValue += onFormatValue;
            }
        }
        public CsvMapping(string propertyName, int valueIndex)
            : this(propertyName, valueIndex, null)
        {
        }

        public FormatValueHandler OnFormatValue
        {
            get { return onFormatValue; }
        }
        public string PropertyName
        {
            get { return propertyName; }
        }
        public int ValueIndex
        {
            get { return valueIndex; }
        }

        /// <summary>
        /// Looks up a public property named PropertyName on the object's runtime type, and an
        /// unknown name is ignored. The formatter receives the raw value and the property name.
        /// PropertyInfo.SetValue does no conversion, so the value must already be assignable to the
        /// property's type.
        /// </summary>
        public void Apply(object obj, string value)
        {
            var type = obj.GetType();
            var formattedValue = (OnFormatValue != null) ? OnFormatValue(value, PropertyName) : value;
            var property = type.GetProperty(PropertyName);
            if (property != null)
            {
                property.SetValue(obj, formattedValue, null);
            }
        }
    }
    /// <summary>
    /// Holds one record's field values.
    /// </summary>
    public class CsvRow
    {
        private readonly string[] values;
        private readonly int columnCount;

        internal CsvRow(string[] values)
        {
            this.values = values;
        }
        /// <summary>
        /// Creates a row of columnCount null fields, to be filled through SetValue.
        /// </summary>
        internal CsvRow(int columnCount)
        {
            this.columnCount = columnCount;
            values = new string[columnCount];
        }

        public string[] Values
        {
            get
            {
                // Only the array constructor can leave values null; then a new empty array of
                // columnCount, which is 0 in that case, is returned on each read.
                if (values == null)
                {
                    return new string[columnCount];
                }
                return values;
            }
        }

        public void SetValue(int idx, string value)
        {
            // Writes are dropped when there is no array or the index is past its end.
            if (values == null || idx >= values.Length)
            {
                return;
            }
            values[idx] = value;
        }
    }
}
