/*
 * Add is 0, Delete is 1, Edit is 2.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum SaveMode
    {
        Add,
        Delete,
        Edit
    }
}
