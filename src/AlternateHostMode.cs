/*
 * Enumerates four alternate host modes: Default, Ping, PortScan and Prompt.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum AlternateHostMode
    {
        Default,
        Ping,
        PortScan,
        Prompt
    }
}
