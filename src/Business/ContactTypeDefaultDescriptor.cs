/*
 * Describes the default contact type, named Contact, with its own contact images rather than the
 * ribbon ones.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Contact kind of contact.
    /// </summary>
    public class ContactTypeDefaultDescriptor : ContactTypeDescriptor
    {
        public ContactTypeDefaultDescriptor()
            : base("Contact", ContactConnectionType.Default, Resources.ContactDefaultSmall, Resources.ContactDefaultLarge)
        {
        }

    }
}
