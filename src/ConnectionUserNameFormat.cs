/*
 * User name formats: Default, DomainBackslashUser or UserAtDomain.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum ConnectionUserNameFormat
    {
        Default,
        DomainBackslashUser,
        UserAtDomain
    }
}
