using Daldevel.RemoteDesktopManager.Business.DataSources;

namespace Daldevel.RemoteDesktopManager.Frames.DataSources
{
    /// <summary>
    /// Information page of a server data source.
    /// </summary>
    public class FreRDMSDataSourceInfo : FreDataSourceInfo
    {
        public FreRDMSDataSourceInfo(RDMSConnectionDataSource dataSource)
            : base(dataSource)
        {
            this.Name = "FreRDMSDataSourceInfo";
        }
    }
}
