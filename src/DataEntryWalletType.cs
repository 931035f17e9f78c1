/*
 * Enumeration with one member, DriverLicense, which has the value 0.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum DataEntryWalletType
    {
        DriverLicense
    }
}
