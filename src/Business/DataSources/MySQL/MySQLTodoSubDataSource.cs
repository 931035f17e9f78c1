namespace Daldevel.RemoteDesktopManager.Business.DataSources.MySQL
{
    using Daldevel.RemoteDesktopManager.Business.DataObjects;
    using Daldevel.RemoteDesktopManager.Managers;
    using Daldevel.Utils;

    public class MySQLTodoSubDataSource : DatabaseTodoSubDataSource
    {
    }
}
