/*
 * Telnet terminal colors named by this code: Black (0) and LightGray (1).
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum TelnetColors
    {
        Black,
        LightGray
    }
}
