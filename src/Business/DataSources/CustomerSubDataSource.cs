/*
 * Base customer source that reports no support and returns an empty customer list; the
 * provider-specific subclasses override IsSupported.
 */
namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    using Daldevel.RemoteDesktopManager.Business.DataObjects;

    public class CustomerSubDataSource : SubDataSource
    {
        public virtual bool IsSupported
        {
             get { return false; }
        }

        public virtual SortableBindingList<Customer> GetCustomer(CustomerFilter filter)
        {
            // Returns a new empty list rather than null, so callers can bind it directly.
            return new SortableBindingList<Customer>();
        }
             
        static string Key()
        {
            return "{DA637E91-0808-4A8E-881F-5BBE84E3BC93}";
        }
    }
}
