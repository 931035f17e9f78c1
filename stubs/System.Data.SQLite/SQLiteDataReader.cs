// Stand-in for the System.Data.SQLite library: reads the rows of a SQLiteCommand through
// Mono.Data.Sqlite's reader; dates come back with the connection's DateTimeKind.
using System.Collections;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SQLite
{
    public sealed class SQLiteDataReader : DbDataReader
    {
        private readonly SqliteDataReader inner;
        private readonly DateTimeKind dateTimeKind;

        internal SQLiteDataReader(SqliteDataReader inner, DateTimeKind dateTimeKind)
        {
            this.inner = inner;
            this.dateTimeKind = dateTimeKind;
        }

        public override int Depth
        {
            get { return this.inner.Depth; }
        }

        public override int FieldCount
        {
            get { return this.inner.FieldCount; }
        }

        public override bool HasRows
        {
            get { return this.inner.HasRows; }
        }

        public override bool IsClosed
        {
            get { return this.inner.IsClosed; }
        }

        public override int RecordsAffected
        {
            get { return this.inner.RecordsAffected; }
        }

        public override object this[int ordinal]
        {
            get { return this.GetValue(ordinal); }
        }

        public override object this[string name]
        {
            get { return this.GetValue(this.GetOrdinal(name)); }
        }

        public override void Close()
        {
            this.inner.Close();
        }

        public override bool GetBoolean(int ordinal)
        {
            return this.inner.GetBoolean(ordinal);
        }

        public override byte GetByte(int ordinal)
        {
            return this.inner.GetByte(ordinal);
        }

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            return this.inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
        }

        public override char GetChar(int ordinal)
        {
            return this.inner.GetChar(ordinal);
        }

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            return this.inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
        }

        public override string GetDataTypeName(int ordinal)
        {
            return this.inner.GetDataTypeName(ordinal);
        }

        public override DateTime GetDateTime(int ordinal)
        {
            return this.WithKind(this.inner.GetDateTime(ordinal));
        }

        public override decimal GetDecimal(int ordinal)
        {
            return this.inner.GetDecimal(ordinal);
        }

        public override double GetDouble(int ordinal)
        {
            return this.inner.GetDouble(ordinal);
        }

        public override IEnumerator GetEnumerator()
        {
            // The enumerator is always created with closeReader false, so a finished enumeration
            // never closes this reader; System.Data.SQLite passes true when the command ran with
            // CommandBehavior.CloseConnection.
            return new DbEnumerator(this, false);
        }

        public override Type GetFieldType(int ordinal)
        {
            return this.inner.GetFieldType(ordinal);
        }

        public override float GetFloat(int ordinal)
        {
            return this.inner.GetFloat(ordinal);
        }

        public override Guid GetGuid(int ordinal)
        {
            return this.inner.GetGuid(ordinal);
        }

        public override short GetInt16(int ordinal)
        {
            return this.inner.GetInt16(ordinal);
        }

        public override int GetInt32(int ordinal)
        {
            return this.inner.GetInt32(ordinal);
        }

        public override long GetInt64(int ordinal)
        {
            return this.inner.GetInt64(ordinal);
        }

        public override string GetName(int ordinal)
        {
            return this.inner.GetName(ordinal);
        }

        public override int GetOrdinal(string name)
        {
            return this.inner.GetOrdinal(name);
        }

        public override DataTable GetSchemaTable()
        {
            return this.inner.GetSchemaTable();
        }

        public override string GetString(int ordinal)
        {
            return this.inner.GetString(ordinal);
        }

        public override object GetValue(int ordinal)
        {
            object value = this.inner.GetValue(ordinal);
            return value is DateTime ? this.WithKind((DateTime)value) : value;
        }

        public override int GetValues(object[] values)
        {
            int count = Math.Min(values.Length, this.FieldCount);
            for (int i = 0; i < count; i++)
                values[i] = this.GetValue(i);

            return count;
        }

        public override bool IsDBNull(int ordinal)
        {
            return this.inner.IsDBNull(ordinal);
        }

        public override bool NextResult()
        {
            bool result = false;
            SQLiteConnection.Run(() => result = this.inner.NextResult());
            return result;
        }

        public override bool Read()
        {
            bool result = false;
            SQLiteConnection.Run(() => result = this.inner.Read());
            return result;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                this.inner.Dispose();

            base.Dispose(disposing);
        }

        private DateTime WithKind(DateTime value)
        {
            return this.dateTimeKind == DateTimeKind.Unspecified ? value : DateTime.SpecifyKind(value, this.dateTimeKind);
        }
    }
}
