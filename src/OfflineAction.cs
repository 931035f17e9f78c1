/*
 * Offline actions; Default is 0, then Add, Delete and Edit.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum OfflineAction
    {
        Default,
        Add,
        Delete,
        Edit
    }
}
