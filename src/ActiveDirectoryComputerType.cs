/*
 * Enumerates two computer type values, All (zero) and Server (one).
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum ActiveDirectoryComputerType
    {
        All,
        Server
    }
}
