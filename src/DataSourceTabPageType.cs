/*
 * Enumeration with one member, Connection, which has the value 0.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum DataSourceTabPageType
    {
        Connection
    }
}
