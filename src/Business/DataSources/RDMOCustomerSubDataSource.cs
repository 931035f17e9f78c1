/*
 * Customer source for this data source kind; it reports no customer support and uses the base
 * empty-list behavior.
 */
namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    public class RDMOCustomerSubDataSource : CustomerSubDataSource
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
