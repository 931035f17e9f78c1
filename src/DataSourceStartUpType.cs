/*
 * Three data source startup choices numbered 0 to 2 in declared order.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum DataSourceStartUpType
    {
        UseDefaultDatasource,
        OpenLastUsedDatasource,
        PromptForDatasource
    }
}
