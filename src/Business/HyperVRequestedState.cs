namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// RequestedState argument of the Hyper-V WMI method RequestStateChange (a UInt16); no value
    /// is named by this code.
    /// </summary>
    public enum HyperVRequestedState : ushort
    {
    }
}
