/*
 * Success is 0, so a default-initialized value reads as Success; the ten other members follow with
 * values 1 to 10.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum RDMOLoginResult
    {
        Success,
        InGracePeriod,
        DisabledDataSource,
        ExpiredSubscription,
        InvalidSubscription,
        TooManyUserForTheLicense,
        DisabledUser,
        LockedUser,
        UserNotFound,
        NotApprovedUser,
        InvalidDataSource
    }
}
