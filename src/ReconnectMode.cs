/*
 * Two reconnect choices: Default is 0 and Full is 1.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum ReconnectMode
    {
        Default,
        Full
    }
}
