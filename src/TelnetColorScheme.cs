/*
 * Telnet color scheme choice: None (0) or Color (1).
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum TelnetColorScheme
    {
        None,
        Color
    }
}
