/*
 * Where a tool takes its credentials from; None is 0 and SameAsManagement is 6.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum ToolCredentialSource
    {
        None,
        Custom,
        MyDefault,
        CurrentSession,
        CredentialRepository,
        Personal,
        SameAsManagement
    }
}
