/*
 * Enumerates eight credential source modes, from None to CredentialEntry.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum CredentialSourceMode
    {
        None,
        SessionSpecific,
        Embedded,
        MyDefault,
        Inherited,
        Parent,
        Personal,
        CredentialEntry
    }
}
