/*
 * Clipboard access setting; None is its only member.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum ClipboardAccess
    {
        None
    }
}
