/*
 * Embedded browser engine choice; Default is 0, followed by two named engines.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum WebBrowserSubApplication
    {
        Default,
        MozNETR19_8,
        SkyboundGecko
    }
}
