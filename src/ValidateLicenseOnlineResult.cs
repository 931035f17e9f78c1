/*
 * Results of online license validation; Ok is 0 and the failures follow it.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum ValidateLicenseOnlineResult
    {
        Ok,
        BlackListed,
        InvalidEmail,
        InvalidLicense,
        InvalidSerial
    }
}
