namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// JobState of a Hyper-V WMI job (Msvm_ConcreteJob), read unboxed from a UInt16 property.
    /// </summary>
    public enum HyperVJobState : ushort
    {
        Starting = 3,
        Running = 4,
        Completed = 7
    }
}
