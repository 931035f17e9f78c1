namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    /// <summary>
    /// Marks a store of entries; every data source derives from BaseConnectionDataSource, which
    /// implements it, and no caller goes through the interface itself.
    /// </summary>
    public interface IConnectionDataSource
    {
    }
}
