namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// ReturnValue of a Hyper-V WMI method, read unboxed from a UInt32 property.
    /// </summary>
    public enum HyperVReturnCode : uint
    {
        Completed = 0,
        Started = 4096
    }
}
