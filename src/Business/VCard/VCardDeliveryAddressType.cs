namespace Daldevel.RemoteDesktopManager.Business.VCard
{
    /// <summary>
    /// TYPE parameters of an ADR line; an address may have several.
    /// </summary>
    [System.Flags]
    public enum VCardDeliveryAddressType
    {
        None = 0,
        Work = 1,
        Home = 2,
        Preferred = 4
    }
}
