/*
 * Opened-mode values; Embedded, value 0, is the only member.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum OpenedMode
    {
        Embedded
    }
}
