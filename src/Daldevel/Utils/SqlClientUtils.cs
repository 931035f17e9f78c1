using System.Data;
using System.Data.SqlClient;

namespace Daldevel.Utils
{
    /// <summary>
    /// SQL Server commands; each call opens its own connection.
    /// </summary>
    public static class SqlClientUtils
    {
        /// <summary>
        /// Creates the database on the server of the connection string (connected to master).
        /// The name is quoted as an identifier.
        /// </summary>
        public static void CreateDatabase(string databaseName, string connectionString)
        {
            ExecuteNonQuery("CREATE DATABASE " + QuoteIdentifier(databaseName), MasterConnectionString(connectionString));
        }

        public static IDbDataParameter CreateParameter(string name, object value)
        {
            return AdoNetCommandRunner.CreateParameter(new SqlParameter(), name, value);
        }

        /// <summary>
        /// Asks master, so that the answer does not depend on the catalog of the connection
        /// string existing.
        /// </summary>
        public static bool DatabaseExists(string databaseName, string connectionString)
        {
            object count = AdoNetCommandRunner.ExecuteScalar(
                new SqlConnection(MasterConnectionString(connectionString)),
                "SELECT COUNT(*) FROM sys.databases WHERE name = @name",
                new[] { CreateParameter("@name", databaseName) });
            return System.Convert.ToInt32(count) > 0;
        }

        public static int ExecuteNonQuery(string sql, string connectionString)
        {
            return ExecuteNonQuery(sql, null, connectionString);
        }

        public static int ExecuteNonQuery(string sql, IDbDataParameter[] parameters, string connectionString)
        {
            return AdoNetCommandRunner.ExecuteNonQuery(new SqlConnection(connectionString), sql, parameters);
        }

        public static DataSet GetDataSet(string sql, string connectionString, IDbDataParameter[] parameters = null)
        {
            return AdoNetCommandRunner.GetDataSet(new SqlConnection(connectionString), new SqlDataAdapter(), sql, parameters);
        }

        private static string MasterConnectionString(string connectionString)
        {
            return new SqlConnectionStringBuilder(connectionString) { InitialCatalog = "master" }.ToString();
        }

        private static string QuoteIdentifier(string name)
        {
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }
    }
}
