/*
 * The kinds of TeamViewer session to open, with Choose last, as value 4.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum TeamViewerConnectionType
    {
        RemoteControl,
        FileTranfer,
        Presentation,
        VPN,
        Choose
    }
}
