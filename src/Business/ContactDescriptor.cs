/*
 * Describes the Contact entry type. It is a system-category type that can be opened externally and
 * takes no credentials. It opens through a new ContactConnector whatever the entry or the mode.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Contact entry type.
    /// </summary>
    public class ContactDescriptor : ConnectionTypeDescriptor
    {
        public ContactDescriptor()
            : base("Contact", ConnectionType.Contact, Resources.RibbonContactSmall, Resources.RibbonContactLarge)
        {
        }

        public override ConnectionCategory ConnectionCategory
        {
            get { return ConnectionCategory.System; }
        }

        public override bool SupportExternal
        {
            get { return true; }
        }

        /// <summary>
        /// A fresh connector is made on each call; the entry and the mode are not read here.
        /// </summary>
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode openConnectionMode)
        {
            return new ContactConnector();
        }

        public override bool SupportCredentials
        {
            get { return false; }
        }
    }
}
