/*
 * Telnet backspace key sequence; Backspace is its only value, number 0.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum TelnetBackspaceSequence
    {
        Backspace
    }
}
