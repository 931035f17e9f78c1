/*
 * Describes the Support contact type, with the ribbon contact images and the base's null editor.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Support kind of contact.
    /// </summary>
    public class ContactTypeSupportDescriptor : ContactTypeDescriptor
    {
        public ContactTypeSupportDescriptor()
            : base("Support", ContactConnectionType.Support, Resources.RibbonContactSmall, Resources.RibbonContactLarge)
        {
        }

    }
}
