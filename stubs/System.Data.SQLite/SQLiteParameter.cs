// Stand-in for the System.Data.SQLite library: a command parameter, copied onto Mono.Data.Sqlite's
// parameter when the command runs.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SQLite
{
    public sealed class SQLiteParameter : DbParameter
    {
        private DbType? dbType;

        public SQLiteParameter()
        {
            this.Direction = ParameterDirection.Input;
            this.SourceVersion = DataRowVersion.Current;
        }

        public SQLiteParameter(string parameterName)
            : this()
        {
            this.ParameterName = parameterName;
        }

        public SQLiteParameter(string parameterName, object value)
            : this(parameterName)
        {
            this.Value = value;
        }

        public override DbType DbType
        {
            // With no DbType set, this always reports String whatever Value holds, while the
            // library infers the type from a non-null Value.
            get { return this.dbType ?? DbType.String; }
            set { this.dbType = value; }
        }

        public override ParameterDirection Direction { get; set; }

        public override bool IsNullable { get; set; }

        public override string ParameterName { get; set; }

        public override int Size { get; set; }

        public override string SourceColumn { get; set; }

        public override bool SourceColumnNullMapping { get; set; }

        public override DataRowVersion SourceVersion { get; set; }

        public override object Value { get; set; }

        public override void ResetDbType()
        {
            this.dbType = null;
        }

        internal SqliteParameter ToInner()
        {
            var inner = new SqliteParameter(this.ParameterName);
            if (this.dbType.HasValue)
                inner.DbType = this.dbType.Value;

            inner.Direction = this.Direction;
            inner.Size = this.Size;
            inner.SourceColumn = this.SourceColumn;
            inner.SourceVersion = this.SourceVersion;
            inner.Value = this.Value ?? DBNull.Value;
            return inner;
        }
    }
}
