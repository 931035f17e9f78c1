/*
 * Ways to open a connection; Embedded and EMBEDDED, External and EXTERNAL are separate members, so
 * each spelling parses to a different value.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum OpenConnectionMode
    {
        Default,
        Embedded,
        External,
        View,
        ViaJump,
        Console,
        ConsolePromptCredentialLogon,
        Custom,
        Fullscreen,
        NoConsole,
        NoConsolePromptCredentialLogon,
        PromptCredentialLogon,
        NoVPN,
        PromptForHost,
        ViewPassword,
        NotSet,
        ViewDashboard,
        Edit,
        CopyPassword,
        EMBEDDED,
        EXTERNAL
    }
}
