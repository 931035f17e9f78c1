using Daldevel.RemoteDesktopManager.Business.DataSources;

namespace Daldevel.RemoteDesktopManager.Frames.DataSources
{
    /// <summary>
    /// Information page of a SQLite data source.
    /// </summary>
    public class FreSQLiteDataSourceInfo : FreDataSourceInfo
    {
        public FreSQLiteDataSourceInfo(SQLiteConnectionDataSource dataSource)
            : base(dataSource)
        {
            this.Name = "FreSQLiteDataSourceInfo";
        }
    }
}
