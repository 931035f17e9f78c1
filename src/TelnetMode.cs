/*
 * Ways a Telnet or SSH session can run, either embedded in this program or in an external client.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum TelnetMode
    {
        ProgramEmbedded,
        RemoteDesktopManagerTerminal,
        RemoteDesktopManagerSSH,
        ExternalSSH,
        ExternalTelnet
    }
}
