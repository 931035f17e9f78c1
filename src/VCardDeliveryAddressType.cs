namespace Daldevel.RemoteDesktopManager
{
    public enum VCardDeliveryAddressType
    {
        Work,
        Home,
        Preferred
    }
}
