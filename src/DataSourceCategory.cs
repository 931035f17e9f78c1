/*
 * Two data source categories: Standard is 0, Enterprise is 1.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum DataSourceCategory
    {
        Standard,
        Enterprise
    }
}
