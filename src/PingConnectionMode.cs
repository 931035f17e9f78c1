/*
 * Whether connection pinging is Default, On or Off.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum PingConnectionMode
    {
        Default,
        On,
        Off
    }
}
