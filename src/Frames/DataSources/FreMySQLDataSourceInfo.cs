using Daldevel.RemoteDesktopManager.Business.DataSources;

namespace Daldevel.RemoteDesktopManager.Frames.DataSources
{
    /// <summary>
    /// Information page of a MySQL data source.
    /// </summary>
    public class FreMySQLDataSourceInfo : FreDataSourceInfo
    {
        public FreMySQLDataSourceInfo(MySQLConnectionDataSource dataSource)
            : base(dataSource)
        {
            this.Name = "FreMySQLDataSourceInfo";
        }
    }
}
