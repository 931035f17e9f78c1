/*
 * MySQL customer source that reports customers as unsupported and keeps the base class's empty
 * customer list.
 */
namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    public class MySQLCustomerSubDataSource : CustomerSubDataSource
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
