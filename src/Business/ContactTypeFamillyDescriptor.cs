/*
 * Describes the Family contact type, with the ribbon contact images and the base's null editor.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Family kind of contact.
    /// </summary>
    public class ContactTypeFamillyDescriptor : ContactTypeDescriptor
    {
        public ContactTypeFamillyDescriptor()
            : base("Family", ContactConnectionType.Family, Resources.RibbonContactSmall, Resources.RibbonContactLarge)
        {
        }

    }
}
