/*
 * Sources of an opened connection: Global (0) or Local (1).
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum OpenedConnectionSource
    {
        Global,
        Local
    }
}
