// Stand-in for the System.Data.SQLite library: a connection to a SQLite database file, handed on
// to Mono.Data.Sqlite.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SQLite
{
    public sealed class SQLiteConnection : DbConnection
    {
        private string connectionString;

        public SQLiteConnection()
            : this(string.Empty)
        {
        }

        public SQLiteConnection(string connectionString)
        {
            this.Inner = new SqliteConnection();
            this.ConnectionString = connectionString;
        }

        internal SqliteConnection Inner { get; private set; }

        internal DateTimeKind DateTimeKind { get; private set; }

        public override string ConnectionString
        {
            get { return this.connectionString; }
            set
            {
                // Null turns into an empty string and the setter also runs on an open connection;
                // the library throws ArgumentNullException for null and InvalidOperationException
                // when the connection is not closed.
                this.connectionString = value ?? string.Empty;
                var builder = new SQLiteConnectionStringBuilder(this.connectionString);
                this.DateTimeKind = builder.DateTimeKind;
                builder.Remove("DateTimeKind");
                if (string.IsNullOrEmpty(builder.Password))
                    builder.Remove("Password");

                this.Inner.ConnectionString = builder.ConnectionString;
            }
        }

        public override string Database
        {
            get { return this.Inner.Database; }
        }

        public override string DataSource
        {
            get { return this.Inner.DataSource; }
        }

        public override string ServerVersion
        {
            get { return this.Inner.ServerVersion; }
        }

        public override ConnectionState State
        {
            get { return this.Inner.State; }
        }

        public static void CreateFile(string databaseFileName)
        {
            SqliteConnection.CreateFile(databaseFileName);
        }

        public static void ClearAllPools()
        {
            SqliteConnection.ClearAllPools();
        }

        public void ChangePassword(string newPassword)
        {
            Run(() => this.Inner.ChangePassword(newPassword));
        }

        public void SetPassword(string databasePassword)
        {
            Run(() => this.Inner.SetPassword(databasePassword));
        }

        public override void ChangeDatabase(string databaseName)
        {
            this.Inner.ChangeDatabase(databaseName);
        }

        public override void Close()
        {
            this.Inner.Close();
        }

        public override void Open()
        {
            Run(() => this.Inner.Open());
        }

        public new SQLiteTransaction BeginTransaction()
        {
            return (SQLiteTransaction)this.BeginDbTransaction(IsolationLevel.Unspecified);
        }

        public new SQLiteCommand CreateCommand()
        {
            return new SQLiteCommand(this);
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            SqliteTransaction inner = null;
            Run(() => inner = isolationLevel == IsolationLevel.Unspecified ? this.Inner.BeginTransaction() : this.Inner.BeginTransaction(isolationLevel));
            return new SQLiteTransaction(this, inner);
        }

        protected override DbCommand CreateDbCommand()
        {
            return new SQLiteCommand(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                this.Inner.Dispose();

            base.Dispose(disposing);
        }

        internal static void Run(Action action)
        {
            try
            {
                action();
            }
            catch (SqliteException ex)
            {
                throw SQLiteException.Wrap(ex);
            }
        }
    }
}
