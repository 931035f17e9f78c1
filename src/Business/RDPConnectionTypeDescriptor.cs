/*
 * Describes the Remote Desktop entry type, a remote connection that can run externally or
 * embedded, and chooses the connector on each open. The user name and domain live on the common
 * entry fields, while the password lives on the entry's RDP settings. The host is left to the base
 * descriptor.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Microsoft Remote Desktop (RDP) entry type.
    /// </summary>
    public class RDPConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public RDPConnectionTypeDescriptor()
            : base("Microsoft Remote Desktop (RDP)", ConnectionType.RDPConfigured, Resources.SessionRDPSmall, Resources.SessionRDPLarge)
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
            // IsEmbeddedMode decides between the embedded remote desktop connector and the
            // external one. The cast gives both branches of the conditional one type.
            return this.IsEmbeddedMode(connection, openConnectionMode) ? (BaseConnector)new EmbeddedRemoteDesktopConnector() : new RemoteDesktopConnector();
        }

        public override string GetHostPassword(Connection connection)
        {
            // Unlike the user name and domain below, the password is kept in the RDP settings, not
            // on the entry itself.
            return connection.RDP.Password;
        }

        public override bool SetHostPassword(Connection connection, string value)
        {
            connection.RDP.Password = value;
            return true;
        }

        public override string GetHostUserName(Connection connection)
        {
            return connection.UserName;
        }

        public override void SetHostUserName(Connection connection, string value)
        {
            connection.UserName = value;
        }

        public override string GetHostDomain(Connection connection)
        {
            return connection.Domain;
        }

        public override void SetHostDomain(Connection connection, string value)
        {
            connection.Domain = value;
        }

        public override bool SupportCredentials
        {
            get { return true; }
        }
    }
}
