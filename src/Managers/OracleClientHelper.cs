/*
 * Thin wrappers that build provider objects from the framework's Oracle factory and hand them,
 * with the SQL and parameters, to AdoNetCommandRunner.
 */
using System.Data;
using System.Data.Common;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Oracle commands through the framework's Oracle provider (System.Data.OracleClient, found
    /// by its invariant name); each call opens its own connection.
    /// </summary>
    public static class OracleClientHelper
    {
        private const string PROVIDER_INVARIANT_NAME = "System.Data.OracleClient";

        private static DbProviderFactory Factory
        {
            // The factory is looked up again on every access, and GetFactory throws when the
            // provider is not registered.
            get { return DbProviderFactories.GetFactory(PROVIDER_INVARIANT_NAME); }
        }

        public static IDbDataParameter CreateParameter(string name, object value)
        {
            return AdoNetCommandRunner.CreateParameter(Factory.CreateParameter(), name, value);
        }

        public static int ExecuteNonQuery(string sql, IDbDataParameter[] parameters, string connectionString)
        {
            return AdoNetCommandRunner.ExecuteNonQuery(CreateConnection(connectionString), sql, parameters);
        }

        public static DataSet GetDataSet(string sql, string connectionString, IDbDataParameter[] parameters = null)
        {
            // The data adapter comes from the same factory, so the connection and the adapter
            // belong to the same provider.
            return AdoNetCommandRunner.GetDataSet(CreateConnection(connectionString), Factory.CreateDataAdapter(), sql, parameters);
        }

        private static DbConnection CreateConnection(string connectionString)
        {
            // The connection is returned with only its connection string set; it is not opened
            // here.
            var connection = Factory.CreateConnection();
            connection.ConnectionString = connectionString;
            return connection;
        }
    }
}
