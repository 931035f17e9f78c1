/*
 * Five unit display modes, None 0 through Unlimited 4, in declared order.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum DataSourceInfoUnitDisplayType
    {
        None,
        Percentage,
        PercentageAndBytes,
        Bytes,
        Unlimited
    }
}
