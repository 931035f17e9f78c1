// Stand-in for the System.Data.SQLite library: a transaction on a SQLiteConnection, handed on to
// Mono.Data.Sqlite.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SQLite
{
    public sealed class SQLiteTransaction : DbTransaction
    {
        private readonly SQLiteConnection connection;

        internal SQLiteTransaction(SQLiteConnection connection, SqliteTransaction inner)
        {
            this.connection = connection;
            this.Inner = inner;
        }

        internal SqliteTransaction Inner { get; private set; }

        public override IsolationLevel IsolationLevel
        {
            get { return this.Inner.IsolationLevel; }
        }

        protected override DbConnection DbConnection
        {
            // This keeps returning the connection after Commit or Rollback, while the library's
            // transaction drops its connection then and gives null.
            get { return this.connection; }
        }

        public override void Commit()
        {
            SQLiteConnection.Run(() => this.Inner.Commit());
        }

        public override void Rollback()
        {
            SQLiteConnection.Run(() => this.Inner.Rollback());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                this.Inner.Dispose();

            base.Dispose(disposing);
        }
    }
}
