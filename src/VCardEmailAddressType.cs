namespace Daldevel.RemoteDesktopManager
{
    public enum VCardEmailAddressType
    {
        Preferred
    }
}
