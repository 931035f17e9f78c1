/*
 * Describes the Citrix Web entry, which can open either embedded or externally. CreateConnector
 * asks the base class's IsEmbeddedMode for the entry and open mode and returns the matching
 * connector. Credentials are off, and the host is the entry's Url.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Citrix Web entry type.
    /// </summary>
    public class CitrixWebConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public CitrixWebConnectionTypeDescriptor()
            : base("Citrix Web", ConnectionType.CitrixWeb, Resources.SessionCitrixSmall, Resources.SessionCitrixLarge)
        {
        }

        public override ConnectionCategory ConnectionCategory
        {
            get { return ConnectionCategory.RemoteConnection; }
        }

        public override bool SupportExternal
        {
            get { return true; }
        }

        public override bool SupportEmbedded
        {
            get { return true; }
        }

        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode openConnectionMode)
        {
            // The cast to BaseConnector gives both branches of the conditional a common type.
            return this.IsEmbeddedMode(connection, openConnectionMode) ? (BaseConnector)new EmbeddedCitrixWebConnector() : new CitrixWebConnector();
        }

        public override bool SupportCredentials
        {
            get { return false; }
        }
    }
}
