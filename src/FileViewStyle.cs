/*
 * Five file view styles numbered 0 to 4, ThumbNails first, Details last.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum FileViewStyle
    {
        ThumbNails,
        LargeIcons,
        SmallIcons,
        List,
        Details
    }
}
