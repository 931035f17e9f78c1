/*
 * Customer connection type whose only addition is a Clone that returns a shallow field-by-field
 * copy.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public class CustomerConnection : BaseConnection
    {
        public CustomerConnection Clone()
        {
            CustomerConnection connection = this.MemberwiseClone() as CustomerConnection;
            return connection;
        }
    }
}
