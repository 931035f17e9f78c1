namespace Daldevel.RemoteDesktopManager
{
    /// <summary>
    /// VPN connection policies for an entry; None is 0 and Disabled is the last, 8.
    /// </summary>
    public enum VPNMode
    {
        None,
        Inherited,
        ConnectPingHost,
        Confirm,
        ConnectWithAdapter,
        ConnectPingHostCustom,
        AlwaysConnect,
        Manual,
        Disabled
    }
}
