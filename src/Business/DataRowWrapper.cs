/*
 * Base class for typed row objects: it holds one DataRow and offers typed Get and Set helpers that
 * subclasses call with column names. Each getter first runs EnsureColummExists, so reading a
 * column the table lacks adds it and then reads DBNull instead of failing. Getters check RowState
 * for Deleted before touching the value, and most map DBNull to a default or to null. Setters
 * write straight through the row indexer, storing DBNull for null nullable values.
 */
using System;
using System.Data;
using Daldevel.RemoteDesktopManager.Business.DataObjects;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class DataRowWrapper
    {
        /// <summary>
        /// The wrapped row; it stays null when the parameterless constructor is used and until
        /// DataRow is set.
        /// </summary>
        private DataRow dataRow;
        /// <summary>
        /// Assigns the field directly, so the AfterSetDataRow hook does not run for rows passed
        /// here.
        /// </summary>
        public DataRowWrapper(DataRow adataRow)
        {
            this.dataRow = adataRow;
        }
        public DataRowWrapper()
        {
        }

        public DataRow DataRow
        {
            get
            {
                return dataRow;
            }
            // Assigning through this property is the path that runs the AfterSetDataRow hook,
            // after the new row is stored.
            set
            {
                dataRow = value;
                AfterSetDataRow();
            }
        }

        public virtual string TableName
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Raw indexer read with no deleted-row or DBNull handling, so the caller gets DBNull.Value
        /// for empty cells.
        /// </summary>
        public object GetValue(string fieldName)
        {
            return dataRow[fieldName];
        }

        public bool HasVersion(DataRowVersion version)
        {
            return DataRow.HasVersion(version);
        }

        /// <summary>
        /// Hook for subclasses, called only from the DataRow setter after the row has been
        /// replaced.
        /// </summary>
        protected virtual void AfterSetDataRow()
        {
        }

        /// <summary>
        /// Adds the column to the row's table when missing; new cells start as DBNull, so the typed
        /// getters then return their default or null.
        /// </summary>
        protected void EnsureColummExists(string fieldName, Type type)
        {
            if (DataRow == null)
            {
                return;
            }

            if (DataRow.Table.Columns.Contains(fieldName))
            {
                return;
            }

            DataRow.Table.Columns.Add(fieldName, type);
        }

        /// <summary>
        /// RowState is tested first because reading the current value of a deleted row raises
        /// DeletedRowInaccessibleException; the short-circuit || keeps the indexer from being
        /// reached.
        /// </summary>
        protected bool GetBoolField(string fieldName, bool defaultValue)
        {
            EnsureColummExists(fieldName, typeof(bool));
            if (DataRow.RowState == DataRowState.Deleted || dataRow[fieldName] == DBNull.Value)
            {
                return defaultValue;
            }
            return Convert.ToBoolean(dataRow[fieldName]);
        }
        /// <summary>
        /// DBNull or a deleted row reads as false.
        /// </summary>
        protected bool GetBoolField(string fieldName)
        {
            return GetBoolField(fieldName, false);
        }
        protected byte[] GetBytesField(string fieldName)
        {
            EnsureColummExists(fieldName, typeof(byte[]));
            if (DataRow.RowState == DataRowState.Deleted || dataRow[fieldName] == DBNull.Value)
            {
                return null;
            }
            return (byte[])dataRow[fieldName];
        }

        /// <summary>
        /// Unlike GetNullableDateTimeField there is no DBNull check here, so the column must hold a
        /// DateTime value.
        /// </summary>
        protected DateTime GetDateTimeField(string fieldName)
        {
            EnsureColummExists(fieldName, typeof(DateTime));
            if (DataRow.RowState == DataRowState.Deleted)
            {
                return DateTime.MinValue;
            }
            return (DateTime)dataRow[fieldName];
        }
        /// <summary>
        /// Defaults to 0 when the value is DBNull or the row is deleted.
        /// </summary>
        protected decimal GetDecimalField(string fieldName)
        {
            return GetDecimalField(fieldName, 0.0m);
        }
        protected decimal GetDecimalField(string fieldName, decimal defaultValue)
        {
            EnsureColummExists(fieldName, typeof(decimal));
            if (DataRow.RowState == DataRowState.Deleted || dataRow[fieldName] == DBNull.Value)
            {
                return defaultValue;
            }
            return Convert.ToDecimal(dataRow[fieldName]);
        }
        protected Double GetDoubleField(string fieldName)
        {
            return GetDoubleField(fieldName, 0.0);
        }
        protected Double GetDoubleField(string fieldName, Double defaultValue)
        {
            EnsureColummExists(fieldName, typeof(Double));
            if (DataRow.RowState == DataRowState.Deleted || dataRow[fieldName] == DBNull.Value)
            {
                return defaultValue;
            }
            return Convert.ToDouble(dataRow[fieldName]);
        }

        /// <summary>
        /// A deleted row gives Guid.Empty; any other cell value, DBNull included, is passed to
        /// StringUtils.ToGuid.
        /// </summary>
        protected Guid GetGuidField(string fieldName)
        {
            EnsureColummExists(fieldName, typeof(Guid));
            if (DataRow.RowState == DataRowState.Deleted)
            {
                return Guid.Empty;
            }
            return StringUtils.ToGuid(dataRow[fieldName]);
        }
        /// <summary>
        /// Reads a chosen row version, such as Original, with no column or RowState check, so the
        /// row must have that version.
        /// </summary>
        protected Guid GetGuidField(string fieldName, DataRowVersion version)
        {
            return StringUtils.ToGuid(dataRow[fieldName, version]);
        }

        /// <summary>
        /// For example, a DBNull cell returns 0, while a stored 5 returns 5 through
        /// Convert.ToInt32.
        /// </summary>
        protected int GetIntField(string fieldName)
        {
            return GetIntField(fieldName, 0);
        }
        protected int GetIntField(string fieldName, int defaultValue)
        {
            EnsureColummExists(fieldName, typeof(int));
            if (DataRow.RowState == DataRowState.Deleted || dataRow[fieldName] == DBNull.Value)
            {
                return defaultValue;
            }
            return Convert.ToInt32(dataRow[fieldName]);
        }

        /// <summary>
        /// The nullable getters return null in both the deleted and the DBNull cases, so callers
        /// cannot tell them apart.
        /// </summary>
        protected bool? GetNullableBoolField(string fieldName)
        {
            EnsureColummExists(fieldName, typeof(bool));
            if (DataRow.RowState == DataRowState.Deleted || dataRow[fieldName] == DBNull.Value)
            {
                return null;
            }

            return Convert.ToBoolean(dataRow[fieldName]);
        }

        protected DateTime? GetNullableDateTimeField(string fieldName)
        {
            EnsureColummExists(fieldName, typeof(DateTime));
            if (DataRow.RowState == DataRowState.Deleted || dataRow[fieldName] == DBNull.Value)
            {
                return null;
            }
            return (DateTime)dataRow[fieldName];
        }
        protected decimal? GetNullableDecimalField(string fieldName)
        {
            EnsureColummExists(fieldName, typeof(decimal));
            if (DataRow.RowState == DataRowState.Deleted || dataRow[fieldName] == DBNull.Value)
            {
                return null;
            }
            return Convert.ToDecimal(dataRow[fieldName]);
        }
        protected double? GetNullableDoubleField(string fieldName)
        {
            EnsureColummExists(fieldName, typeof(double));
            if (DataRow.RowState == DataRowState.Deleted || dataRow[fieldName] == DBNull.Value)
            {
                return null;
            }
            return Convert.ToDouble(dataRow[fieldName]);
        }

        protected Guid? GetNullableGuidField(string fieldName)
        {
            EnsureColummExists(fieldName, typeof(Guid));
            if (DataRow.RowState == DataRowState.Deleted || dataRow[fieldName] == DBNull.Value)
            {
                return null;
            }
            return StringUtils.ToGuid(dataRow[fieldName]);
        }
        protected int? GetNullableIntField(string fieldName)
        {
            EnsureColummExists(fieldName, typeof(int));
            if (DataRow.RowState == DataRowState.Deleted || dataRow[fieldName] == DBNull.Value)
            {
                return null;
            }
            return Convert.ToInt32(dataRow[fieldName]);
        }

        /// <summary>
        /// DBNull.ToString() gives an empty string, so an unset column reads as "" while a deleted
        /// row reads as null.
        /// </summary>
        protected string GetStringField(string fieldName)
        {
            EnsureColummExists(fieldName, typeof(string));
            if (DataRow.RowState == DataRowState.Deleted)
            {
                return null;
            }
            return dataRow[fieldName].ToString();
        }
        /// <summary>
        /// Same deleted and DBNull handling as the one-argument overload, but reads the requested
        /// row version.
        /// </summary>
        protected string GetStringField(string fieldName, DataRowVersion version)
        {
            EnsureColummExists(fieldName, typeof(string));
            if (DataRow.RowState == DataRowState.Deleted)
            {
                return null;
            }
            EnsureColummExists(fieldName, typeof(string));
            return dataRow[fieldName, version].ToString();
        }

        /// <summary>
        /// None of the setters call EnsureColummExists, so the column must already exist in the
        /// table.
        /// </summary>
        protected void SetBoolField(string fieldName, bool value)
        {
            dataRow[fieldName] = value;
        }
        /// <summary>
        /// A null array is stored as DBNull.Value so that GetBytesField reads it back as null.
        /// </summary>
        protected void SetBytesField(string fieldName, byte[] value)
        {
            if (value == null)
            {
                dataRow[fieldName] = DBNull.Value;
            }
            else
            {
                dataRow[fieldName] = value;
            }

        }
        protected void SetDateTimeField(string fieldName, DateTime value)
        {
            dataRow[fieldName] = value;
        }
        protected void SetDecimalField(string fieldName, Decimal value)
        {
            dataRow[fieldName] = value;
        }
        protected void SetDoubleField(string fieldName, Double value)
        {
            dataRow[fieldName] = value;
        }
        protected void SetGuidField(string fieldName, Guid value)
        {
            dataRow[fieldName] = value;
        }
        protected void SetIntField(string fieldName, int value)
        {
            dataRow[fieldName] = value;
        }
        protected void SetNullableBoolField(string fieldName, bool? value)
        {
            if (value == null)
            {
                dataRow[fieldName] = DBNull.Value;
            }
            else
            {
                dataRow[fieldName] = value;
            }
        }
        /// <summary>
        /// Unwraps the value before storing so the cell holds a DateTime; null becomes
        /// DBNull.Value.
        /// </summary>
        protected void SetNullableDateTimeField(string fieldName, DateTime? value)
        {
            if (value == null)
            {
                dataRow[fieldName] = DBNull.Value;
            }
            else
            {
                dataRow[fieldName] = value.Value;
            }
        }
        protected void SetNullableDecimalField(string fieldName, decimal? value)
        {
            if (value == null)
            {
                dataRow[fieldName] = DBNull.Value;
            }
            else
            {
                dataRow[fieldName] = value.Value;
            }
        }
        protected void SetNullableDoubleField(string fieldName, double? value)
        {
            if (value == null)
            {
                dataRow[fieldName] = DBNull.Value;
            }
            else
            {
                dataRow[fieldName] = value.Value;
            }
        }
        protected void SetNullableGuidField(string fieldName, Guid? value)
        {
            if (value == null)
            {
                dataRow[fieldName] = DBNull.Value;
            }
            else
            {
                dataRow[fieldName] = value.Value;
            }
        }
        protected void SetNullableIntField(string fieldName, int? value)
        {
            if (value == null)
            {
                dataRow[fieldName] = DBNull.Value;
            }
            else
            {
                dataRow[fieldName] = value.Value;
            }
        }
        /// <summary>
        /// Stores the value as given, with no null-to-DBNull mapping like the nullable setters
        /// have.
        /// </summary>
        protected void SetStringField(string fieldName, string value)
        {
            dataRow[fieldName] = value;
        }
    }
}
