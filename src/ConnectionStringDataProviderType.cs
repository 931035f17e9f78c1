/*
 * Data providers a connection string can name: SQL, Oracle, OLE DB, ODBC and SqlCe.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum ConnectionStringDataProviderType
    {
        SqlDataProvider,
        OracleDataProvider,
        OleDBDataProvider,
        OdbcDataProvider,
        SqlCeDataProvider
    }
}
