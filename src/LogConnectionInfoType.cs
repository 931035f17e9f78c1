/*
 * Kinds of connection log entries: information, opening and closing, VPN, macro/script tools,
 * credentials.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum LogConnectionInfoType
    {
        ConnectionInformation,
        ConnectionClosed,
        ConnectionOpened,
        VPNClosed,
        VPNOpened,
        MacroScriptTool,
        CredentialsSentToPlugin
    }
}
