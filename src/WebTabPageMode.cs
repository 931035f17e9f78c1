/*
 * When a web tab page is used: Never (0) or Automatic (1).
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum WebTabPageMode
    {
        Never,
        Automatic
    }
}
