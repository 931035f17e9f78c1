/*
 * Enumerates the two closing modes of connection logging: Default, Manual.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum LogConnectionClosedMode
    {
        Default,
        Manual
    }
}
