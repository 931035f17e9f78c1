/*
 * Telnet auto-wrap setting; On is its only value, so it is 0.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum TelnetAutoWrapMode
    {
        On
    }
}
