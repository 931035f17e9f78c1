/*
 * Describes the Remote Desktop Gateway entry type as a remote connection that can open externally.
 * CreateConnector ignores both the entry and the mode and returns a new GatewayConnector each
 * time.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Remote Desktop Gateway entry type.
    /// </summary>
    public class GatewayConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public GatewayConnectionTypeDescriptor()
            : base("Remote Desktop Gateway", ConnectionType.Gateway, Resources.SessionGatewaySmall, Resources.SessionGatewayLarge)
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
            return new GatewayConnector();
        }

        public override bool SupportCredentials
        {
            // Reported as not supporting credentials, unlike the FTP type.
            get { return false; }
        }
    }
}
