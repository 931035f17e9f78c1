// Stand-in for the System.Data.SQLite library: builds and reads SQLite connection strings.
using System.Data.Common;

namespace System.Data.SQLite
{
    /// <summary>
    /// Only DataSource, Password and DateTimeKind are typed properties in this stub, unlike
    /// System.Data.SQLite, which also types keys such as Version and Pooling; any other key is
    /// reachable only through the indexer.
    /// </summary>
    public sealed class SQLiteConnectionStringBuilder : DbConnectionStringBuilder
    {
        public SQLiteConnectionStringBuilder()
        {
        }

        public SQLiteConnectionStringBuilder(string connectionString)
        {
            this.ConnectionString = connectionString;
        }

        public string DataSource
        {
            get { return this.Get("Data Source"); }
            set { this["Data Source"] = value; }
        }

        public string Password
        {
            get { return this.Get("Password"); }
            set { this["Password"] = value; }
        }

        public DateTimeKind DateTimeKind
        {
            get
            {
                string value = this.Get("DateTimeKind");
                return string.IsNullOrEmpty(value) ? DateTimeKind.Unspecified : (DateTimeKind)Enum.Parse(typeof(DateTimeKind), value, true);
            }
            set { this["DateTimeKind"] = value.ToString(); }
        }

        private string Get(string key)
        {
            object value;
            return this.TryGetValue(key, out value) && value != null ? value.ToString() : null;
        }
    }
}
