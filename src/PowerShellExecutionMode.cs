/*
 * PowerShell execution modes; EncodedCommand, value 0, is the only member.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum PowerShellExecutionMode
    {
        EncodedCommand
    }
}
