/*
 * Four values; Undefined is zero, so an unset field reads as Undefined.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum Gender
    {
        Undefined,
        Unspecified,
        Female,
        Male
    }
}
