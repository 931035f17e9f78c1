/*
 * Two modes: Telnet is 0 and SSH is 1, the reverse of PuttyConnectionMode.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum PuttyMode
    {
        Telnet,
        SSH
    }
}
