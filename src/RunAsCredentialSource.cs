/*
 * Five values; None is 0, so it is the default value.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum RunAsCredentialSource
    {
        None,
        Custom,
        MyDefault,
        CurrentSession,
        CredentialRepository
    }
}
