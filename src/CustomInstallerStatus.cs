/*
 * Four installer states: created, in progress, failed and succeeded.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum CustomInstallerStatus
    {
        Created,
        InProgress,
        Fail,
        Success
    }
}
