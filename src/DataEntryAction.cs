/*
 * Seven entry actions numbered 0 to 6; Default is 0, Edit is 6.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum DataEntryAction
    {
        Default,
        OpenUrlEmbedded,
        OpenUrlDefault,
        OpenUrlExternal,
        CopyPassword,
        ViewDashboard,
        Edit
    }
}
