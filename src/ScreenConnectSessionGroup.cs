/*
 * UserSessions is 0, Meetings is 1, Unattended is 2.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum ScreenConnectSessionGroup
    {
        UserSessions,
        Meetings,
        Unattended
    }
}
