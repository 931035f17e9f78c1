/*
 * Notification levels, listed from Important through Warning to Information.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum NotificationInfoLevel
    {
        Important,
        Warning,
        Information
    }
}
