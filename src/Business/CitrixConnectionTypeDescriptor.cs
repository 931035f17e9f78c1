/*
 * Describes the Citrix ICA entry: an external-only remote connection that keeps its host in the
 * entry's Citrix settings instead of the Url. The base class's GetHostWithPort and SetHostWithPort
 * go through GetHost and SetHost, so they also use that field. The port setter stays a no-op, so
 * "host:1494" stores "host" and the port is dropped.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Citrix ICA entry type.
    /// </summary>
    public class CitrixConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public CitrixConnectionTypeDescriptor()
            : base("Citrix ICA", ConnectionType.ICA, Resources.SessionCitrixSmall, Resources.SessionCitrixLarge)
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

        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode openConnectionMode)
        {
            return new CitrixConnector();
        }

        public override string GetHost(Connection connection)
        {
            return connection.Citrix.Host;
        }

        public override void SetHost(Connection connection, string host)
        {
            connection.Citrix.Host = host;
        }

        public override bool SupportCredentials
        {
            get { return false; }
        }

        /// <summary>
        /// Key of the Citrix client in the installation paths.
        /// </summary>
        public const string ApplicationName = "Citrix ICA Client";
    }
}
