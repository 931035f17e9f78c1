/*
 * SQLite customer source; it reports customers as unsupported and inherits the base empty customer
 * list.
 */
namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    public class SQLiteCustomerSubDataSource : CustomerSubDataSource
    {
        #region properties

        public override bool IsSupported
        {
            get
            {
                return false;
            }
        }

        #endregion properties
    }
}
