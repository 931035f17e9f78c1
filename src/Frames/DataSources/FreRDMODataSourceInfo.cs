using Daldevel.RemoteDesktopManager.Business.DataSources;

namespace Daldevel.RemoteDesktopManager.Frames.DataSources
{
    /// <summary>
    /// Information page of a online data source.
    /// </summary>
    public class FreRDMODataSourceInfo : FreDataSourceInfo
    {
        public FreRDMODataSourceInfo(RDMOConnectionDataSource dataSource)
            : base(dataSource)
        {
            this.Name = "FreRDMODataSourceInfo";
        }
    }
}
