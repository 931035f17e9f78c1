using Daldevel.RemoteDesktopManager.Business.DataSources;

namespace Daldevel.RemoteDesktopManager.Frames.DataSources
{
    /// <summary>
    /// Information page of a SQL Server data source.
    /// </summary>
    public class FreSQLServerDataSourceInfo : FreDataSourceInfo
    {
        public FreSQLServerDataSourceInfo(SQLServerConnectionDataSource dataSource)
            : base(dataSource)
        {
            this.Name = "FreSQLServerDataSourceInfo";
        }
    }
}
