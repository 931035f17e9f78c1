/*
 * Four favorite states numbered 0 to 3: None, Local, Shared, Both.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum FavoriteStatus
    {
        None,
        Local,
        Shared,
        Both
    }
}
