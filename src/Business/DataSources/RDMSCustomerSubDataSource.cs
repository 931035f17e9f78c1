/*
 * Customer source for the RDMS data source; it reports customers as unsupported and relies on the
 * base empty list.
 */
namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    public class RDMSCustomerSubDataSource : CustomerSubDataSource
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
