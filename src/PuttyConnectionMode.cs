/*
 * Two connection modes: SSH is 0 and Telnet is 1, the reverse of PuttyMode.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum PuttyConnectionMode
    {
        SSH,
        Telnet
    }
}
