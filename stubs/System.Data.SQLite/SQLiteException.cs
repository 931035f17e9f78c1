// Stand-in for the System.Data.SQLite library: the error raised by a failed SQLite call, carrying
// SQLite's result code and its standard text.
using System.Data.Common;

namespace System.Data.SQLite
{
    [Serializable]
    public sealed class SQLiteException : DbException
    {
        public SQLiteException(SQLiteErrorCode resultCode, string message)
            : base(Describe(resultCode) + (string.IsNullOrEmpty(message) ? string.Empty : "\r\n" + message))
        {
            this.ResultCode = resultCode;
        }

        public SQLiteErrorCode ResultCode { get; private set; }

        public override int ErrorCode
        {
            get { return (int)this.ResultCode; }
        }

        internal static Exception Wrap(Exception ex)
        {
            var sqliteEx = ex as Mono.Data.Sqlite.SqliteException;
            if (sqliteEx == null)
                return ex;

            string detail = sqliteEx.Message;
            int newLine = detail.IndexOf('\n');
            if (newLine >= 0)
                detail = detail.Substring(newLine + 1);

            return new SQLiteException((SQLiteErrorCode)(int)sqliteEx.ErrorCode, detail);
        }

        private static string Describe(SQLiteErrorCode code)
        {
            switch (code)
            {
                case SQLiteErrorCode.Corrupt: return "database disk image is malformed";
                case SQLiteErrorCode.Constraint: return "constraint failed";
                case SQLiteErrorCode.NotADb: return "file is encrypted or is not a database";
                case SQLiteErrorCode.CantOpen: return "unable to open database file";
                case SQLiteErrorCode.Busy: return "database is locked";
                case SQLiteErrorCode.ReadOnly: return "attempt to write a readonly database";
                // Codes not listed get this generic text, while the library gives each code
                // SQLite's own message, such as "disk I/O error" for IoErr.
                default: return "SQL logic error (" + code + ")";
            }
        }
    }
}
