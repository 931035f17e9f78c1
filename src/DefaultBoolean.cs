/*
 * Five setting states numbered 0 to 4: Default, True, False, FromParent, NotSet.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum DefaultBoolean
    {
        Default,
        True,
        False,
        FromParent,
        NotSet
    }
}
