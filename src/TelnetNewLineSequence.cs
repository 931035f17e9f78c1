/*
 * Telnet new-line sequence; CR is its only value, numbered 0.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum TelnetNewLineSequence
    {
        CR
    }
}
