namespace Daldevel.RemoteDesktopManager
{
    /// <summary>
    /// Internet Explorer version the embedded browser emulates (the FEATURE_BROWSER_EMULATION
    /// registry value); Default leaves the value unset.
    /// </summary>
    public enum IEBrowserEmulationMode
    {
        Default,
        IE7,
        IE8,
        IE9,
        IE10,
        IE11
    }
}
