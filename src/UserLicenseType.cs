/*
 * License type of a user: RemoteDesktopManager (0) or Other (1).
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum UserLicenseType
    {
        RemoteDesktopManager,
        Other
    }
}
