/*
 * Eleven modes numbered 0 to 10 in declared order, since none sets its value.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum ConnectionDetailMode
    {
        Description,
        Details,
        Information,
        Attachments,
        SubConnections,
        Logs,
        Terminals,
        HyperV,
        XenServer,
        VMware,
        Todos
    }
}
