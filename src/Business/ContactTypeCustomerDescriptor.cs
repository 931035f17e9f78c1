/*
 * Describes the Customer contact type, with the ribbon contact images and the base's null editor.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Customer kind of contact.
    /// </summary>
    public class ContactTypeCustomerDescriptor : ContactTypeDescriptor
    {
        public ContactTypeCustomerDescriptor()
            : base("Customer", ContactConnectionType.Customer, Resources.RibbonContactSmall, Resources.RibbonContactLarge)
        {
        }

    }
}
