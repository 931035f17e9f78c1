/*
 * Enumerates three domain type values: Custom, LDAP and MyDomain, numbered from zero.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum ActiveDirectoryDomainType
    {
        Custom,
        LDAP,
        MyDomain
    }
}
