/*
 * Holds one style, XP, valued 0 and so the type's default.
 */
namespace Daldevel.RemoteDesktopManager.Controls
{
    public enum CollapsibleSplitterVisualStyles
    {
        XP
    }
}
