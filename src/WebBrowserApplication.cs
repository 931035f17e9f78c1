/*
 * Web browser to open a web entry in; Default is 0.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum WebBrowserApplication
    {
        Default,
        IE,
        FireFox,
        GoogleChrome,
        Safari
    }
}
