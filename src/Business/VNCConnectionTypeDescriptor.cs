/*
 * Describes the VNC entry type: a remote connection that opens embedded and accepts credentials.
 * The host and password overrides read and write the connection's VNC settings directly, so the
 * generic host and password calls end up in those two fields.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The VNC entry type.
    /// </summary>
    public class VNCConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public VNCConnectionTypeDescriptor()
            : base("VNC", ConnectionType.VNC, Resources.SessionVNCSmall, Resources.SessionVNCLarge)
        {
        }

        public override ConnectionCategory ConnectionCategory
        {
            get { return ConnectionCategory.RemoteConnection; }
        }

        public override bool SupportEmbedded
        {
            get { return true; }
        }

        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode openConnectionMode)
        {
            // Mode is ignored; every open yields a new embedded VNC connector.
            return new EmbeddedVNCConnector();
        }

        public override string GetHost(Connection connection)
        {
            // Needs connection.VNC to be set; with a null VNC part this and the other accessors
            // below would throw.
            return connection.VNC.Host;
        }

        public override void SetHost(Connection connection, string host)
        {
            connection.VNC.Host = host;
        }

        public override string GetHostPassword(Connection connection)
        {
            return connection.VNC.Password;
        }

        /// <summary>
        /// Stores the value as given, including null or empty, and always reports success with
        /// true.
        /// </summary>
        public override bool SetHostPassword(Connection connection, string value)
        {
            connection.VNC.Password = value;
            return true;
        }

        public override bool SupportCredentials
        {
            get { return true; }
        }
    }
}
