/*
 * Five values, numbered 0 to 4 in order; General is 0.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum ReportCategory
    {
        General,
        Security,
        Expired,
        Export,
        Logs
    }
}
