/*
 * Describes the Supplier contact type, with the ribbon contact images and the base's null editor.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Supplier kind of contact.
    /// </summary>
    public class ContactTypeSupplierDescriptor : ContactTypeDescriptor
    {
        public ContactTypeSupplierDescriptor()
            : base("Supplier", ContactConnectionType.Supplier, Resources.RibbonContactSmall, Resources.RibbonContactLarge)
        {
        }

    }
}
