/*
 * Single value, DoesNotExist, which is 0 and the default.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum SessionToolVisibility
    {
        DoesNotExist
    }
}
