/*
 * Availability states, with Undefined at ordinal 0 ahead of Unavailable, Offline and Online.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum ConnectionIsAvailable
    {
        Undefined,
        Unavailable,
        Offline,
        Online
    }
}
