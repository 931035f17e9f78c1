/*
 * One member, Default, with value zero, so unset fields read as Default.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum GroupEntryAction
    {
        Default
    }
}
