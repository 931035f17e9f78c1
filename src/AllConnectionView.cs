/*
 * Enumerates five view values, List through TreeView, numbered zero to four.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum AllConnectionView
    {
        List,
        Tile,
        Details,
        Large,
        TreeView
    }
}
