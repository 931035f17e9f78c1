// Stand-in for the System.Data.SQLite library: a SQL statement on a SQLiteConnection, run by
// Mono.Data.Sqlite.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SQLite
{
    public sealed class SQLiteCommand : DbCommand
    {
        private readonly SQLiteParameterCollection parameters = new SQLiteParameterCollection();

        public SQLiteCommand()
        {
            this.CommandText = string.Empty;
            this.CommandType = CommandType.Text;
            this.UpdatedRowSource = UpdateRowSource.None;
            this.DesignTimeVisible = true;
        }

        public SQLiteCommand(SQLiteConnection connection)
            : this()
        {
            this.Connection = connection;
        }

        public SQLiteCommand(string commandText, SQLiteConnection connection)
            : this(connection)
        {
            this.CommandText = commandText;
        }

        public override string CommandText { get; set; }

        /// <summary>
        /// This starts at 0 here and is passed to the inner command only when it is above 0, so
        /// otherwise Mono.Data.Sqlite's own timeout applies. A System.Data.SQLite command starts at
        /// 30 seconds.
        /// </summary>
        public override int CommandTimeout { get; set; }

        public override CommandType CommandType { get; set; }

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource { get; set; }

        public new SQLiteConnection Connection { get; set; }

        public new SQLiteParameterCollection Parameters
        {
            get { return this.parameters; }
        }

        public new SQLiteTransaction Transaction { get; set; }

        protected override DbConnection DbConnection
        {
            get { return this.Connection; }
            set { this.Connection = (SQLiteConnection)value; }
        }

        protected override DbParameterCollection DbParameterCollection
        {
            get { return this.parameters; }
        }

        protected override DbTransaction DbTransaction
        {
            get { return this.Transaction; }
            set { this.Transaction = (SQLiteTransaction)value; }
        }

        /// <summary>
        /// Cancel does nothing in this stub, so a running statement is not interrupted. In
        /// System.Data.SQLite, Cancel interrupts the work on the command's connection.
        /// </summary>
        public override void Cancel()
        {
        }

        public override void Prepare()
        {
        }

        public override int ExecuteNonQuery()
        {
            int result = 0;
            SQLiteConnection.Run(() =>
            {
                using (SqliteCommand inner = this.CreateInner())
                    result = inner.ExecuteNonQuery();
            });
            return result;
        }

        public override object ExecuteScalar()
        {
            object result = null;
            SQLiteConnection.Run(() =>
            {
                using (SqliteCommand inner = this.CreateInner())
                    result = inner.ExecuteScalar();
            });
            return result;
        }

        public new SQLiteDataReader ExecuteReader()
        {
            return this.ExecuteReader(CommandBehavior.Default);
        }

        public new SQLiteDataReader ExecuteReader(CommandBehavior behavior)
        {
            SqliteDataReader reader = null;
            SQLiteConnection.Run(() => reader = this.CreateInner().ExecuteReader(behavior));
            return new SQLiteDataReader(reader, this.Connection.DateTimeKind);
        }

        protected override DbParameter CreateDbParameter()
        {
            return new SQLiteParameter();
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return this.ExecuteReader(behavior);
        }

        private SqliteCommand CreateInner()
        {
            if (this.Connection == null)
                throw new InvalidOperationException("No connection associated with this command.");

            var inner = new SqliteCommand(this.CommandText, this.Connection.Inner);
            inner.CommandType = this.CommandType;
            if (this.CommandTimeout > 0)
                inner.CommandTimeout = this.CommandTimeout;

            if (this.Transaction != null)
                inner.Transaction = this.Transaction.Inner;

            foreach (SQLiteParameter parameter in this.parameters)
                inner.Parameters.Add(parameter.ToInner());

            return inner;
        }
    }
}
