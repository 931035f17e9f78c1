/*
 * Data source kinds for connection strings, including a SQL file source and an Access source.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum ConnectionStringDataSourceType
    {
        SqlDataSource,
        SqlFileDataSource,
        OracleDataSource,
        AccessDataSource,
        OdbcDataSource,
        SqlCeDataSource
    }
}
