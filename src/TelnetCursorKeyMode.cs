/*
 * Telnet cursor key mode; Normal is its only value, number 0.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum TelnetCursorKeyMode
    {
        Normal
    }
}
