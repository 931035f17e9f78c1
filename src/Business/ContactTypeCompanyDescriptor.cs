/*
 * Describes the Company contact type, with the ribbon contact images and the base's null editor.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Company kind of contact.
    /// </summary>
    public class ContactTypeCompanyDescriptor : ContactTypeDescriptor
    {
        public ContactTypeCompanyDescriptor()
            : base("Company", ContactConnectionType.Company, Resources.RibbonContactSmall, Resources.RibbonContactLarge)
        {
        }

    }
}
