/*
 * Each method builds a fresh OdbcConnection from the connection string (plus an OdbcDataAdapter
 * for data sets) and hands it, with the SQL and parameters, to AdoNetCommandRunner, which runs the
 * command.
 */
using System.Data;
using System.Data.Odbc;

namespace Daldevel.Utils
{
    /// <summary>
    /// ODBC commands; each call opens its own connection.
    /// </summary>
    public static class OdbcClientUtils
    {
        /// <summary>
        /// ODBC binds text-command parameters by position to ? markers, so the order of the array
        /// matters, not the names.
        /// </summary>
        public static IDbDataParameter CreateParameter(string name, object value)
        {
            return AdoNetCommandRunner.CreateParameter(new OdbcParameter(), name, value);
        }

        public static int ExecuteNonQuery(string sql, IDbDataParameter[] parameters, string connectionString)
        {
            return AdoNetCommandRunner.ExecuteNonQuery(new OdbcConnection(connectionString), sql, parameters);
        }

        public static DataSet GetDataSet(string sql, string connectionString, IDbDataParameter[] parameters = null)
        {
            return AdoNetCommandRunner.GetDataSet(new OdbcConnection(connectionString), new OdbcDataAdapter(), sql, parameters);
        }
    }
}
