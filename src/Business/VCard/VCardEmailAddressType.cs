namespace Daldevel.RemoteDesktopManager.Business.VCard
{
    /// <summary>
    /// TYPE parameters of an EMAIL line.
    /// </summary>
    [System.Flags]
    public enum VCardEmailAddressType
    {
        None = 0,
        Preferred = 1
    }
}
