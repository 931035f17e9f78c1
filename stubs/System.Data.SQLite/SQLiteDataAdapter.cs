// Stand-in for the System.Data.SQLite library: fills DataSets and DataTables from a SQLiteCommand.
using System.Data.Common;

namespace System.Data.SQLite
{
    public sealed class SQLiteDataAdapter : DbDataAdapter
    {
        public SQLiteDataAdapter()
        {
        }

        public SQLiteDataAdapter(SQLiteCommand selectCommand)
        {
            this.SelectCommand = selectCommand;
        }

        public new SQLiteCommand SelectCommand
        {
            get { return (SQLiteCommand)base.SelectCommand; }
            set { base.SelectCommand = value; }
        }
    }
}
