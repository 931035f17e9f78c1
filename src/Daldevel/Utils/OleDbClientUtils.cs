/*
 * Each method builds a fresh OleDbConnection from the connection string (plus an OleDbDataAdapter
 * for data sets) and hands it, with the SQL and parameters, to AdoNetCommandRunner, which runs the
 * command.
 */
using System.Data;
using System.Data.OleDb;

namespace Daldevel.Utils
{
    /// <summary>
    /// OLE DB commands; each call opens its own connection.
    /// </summary>
    public static class OleDbClientUtils
    {
        /// <summary>
        /// OLE DB binds text-command parameters by position to ? markers, so the order of the array
        /// matters, not the names.
        /// </summary>
        public static IDbDataParameter CreateParameter(string name, object value)
        {
            return AdoNetCommandRunner.CreateParameter(new OleDbParameter(), name, value);
        }

        public static int ExecuteNonQuery(string sql, IDbDataParameter[] parameters, string connectionString)
        {
            return AdoNetCommandRunner.ExecuteNonQuery(new OleDbConnection(connectionString), sql, parameters);
        }

        public static DataSet GetDataSet(string sql, string connectionString, IDbDataParameter[] parameters = null)
        {
            return AdoNetCommandRunner.GetDataSet(new OleDbConnection(connectionString), new OleDbDataAdapter(), sql, parameters);
        }
    }
}
