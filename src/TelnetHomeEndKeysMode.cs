/*
 * Telnet Home and End key mode; Standard is its only value, 0.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum TelnetHomeEndKeysMode
    {
        Standard
    }
}
