/*
 * The database engine a TeamViewer manager uses: SQLServer (0) or Sqlite (1).
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum TeamViewerManagerDatabaseType
    {
        SQLServer,
        Sqlite
    }
}
