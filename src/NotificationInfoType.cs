/*
 * Names the kinds of notification information; expiration is the only kind declared.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum NotificationInfoType
    {
        Expiration
    }
}
