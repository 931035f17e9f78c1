/*
 * Three jump log kinds, numbered 0 to 2 in declaration order.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum JumpLogType
    {
        Close,
        Open,
        Expired
    }
}
