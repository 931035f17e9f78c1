using System;
using System.Data;

namespace Daldevel.Utils
{
    public static class DataSetUtils
    {
        public static bool IsNullOrDBNull(object value)
        {
            return value == null || value is DBNull;
        }

        public static bool IsNullOrDBNullOrEmpty(this object value)
        {
            return IsNullOrDBNull(value) || value.ToString().Length == 0;
        }

        /// <summary>
        /// The column's value as text; empty when the column is missing or holds DBNull.
        /// </summary>
        public static string ReadValueAsString(DataRow row, string columnName)
        {
            if (row == null || row.Table == null || !row.Table.Columns.Contains(columnName))
            {
                return string.Empty;
            }

            object value = row[columnName];
            return IsNullOrDBNull(value) ? string.Empty : Convert.ToString(value).Trim();
        }

        /// <summary>
        /// The value for a database parameter: null becomes DBNull, so the column stores NULL;
        /// an empty string stays empty.
        /// </summary>
        public static object ToDBString(this string value)
        {
            return value == null ? (object)DBNull.Value : value;
        }

        public static object ToDBString(this Guid? value)
        {
            return value.HasValue ? (object)value.Value : DBNull.Value;
        }

        /// <summary>
        /// DBNull and null are false; numbers are true when not 0; text as bool or number.
        /// </summary>
        public static bool ToBoolean(this object value)
        {
            if (IsNullOrDBNull(value))
            {
                return false;
            }

            if (value is bool)
            {
                return (bool)value;
            }

            string text = value.ToString().Trim();
            bool boolResult;
            if (bool.TryParse(text, out boolResult))
            {
                return boolResult;
            }

            decimal number;
            return decimal.TryParse(text, out number) && number != 0;
        }
    }
}
