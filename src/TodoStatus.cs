/*
 * State of a to-do item: Default (0) or Deleted (1).
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum TodoStatus
    {
        Default,
        Deleted
    }
}
