/*
 * Eight Radmin modes, numbered 0 to 7 in alphabetical order, Chat to Voice.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum RadminMode
    {
        Chat,
        File,
        FullControl,
        Message,
        NoInput,
        Shutdown,
        Telnet,
        Voice
    }
}
