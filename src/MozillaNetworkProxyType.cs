/*
 * Proxy configuration choices, from default and manual to none or system.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum MozillaNetworkProxyType
    {
        Default,
        ManualProxyConfiguration,
        NoProxy,
        UseSystemProxySettings
    }
}
