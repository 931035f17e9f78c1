/*
 * Describes the XenServer Dashboard entry type, shown with the ribbon's XenServer images. It is a
 * remote connection that opens embedded and accepts credentials. The get and set overrides map the
 * generic host, user name and password calls onto the matching fields of the connection's
 * XenServer settings.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The XenServer Dashboard entry type.
    /// </summary>
    public class XenServerConsoleConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public XenServerConsoleConnectionTypeDescriptor()
            : base("XenServer Dashboard", ConnectionType.XenServer, Resources.RibbonXenServerSmall, Resources.RibbonXenServerLarge)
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
            // Connection and mode are ignored, so each open gets a new embedded dashboard
            // connector.
            return new EmbeddedXenServerDashboardConnector();
        }

        public override string GetHost(Connection connection)
        {
            return connection.XenServer.Host;
        }

        public override void SetHost(Connection connection, string host)
        {
            connection.XenServer.Host = host;
        }

        public override string GetHostUserName(Connection connection)
        {
            return connection.XenServer.UserName;
        }

        public override void SetHostUserName(Connection connection, string value)
        {
            connection.XenServer.UserName = value;
        }

        public override string GetHostPassword(Connection connection)
        {
            return connection.XenServer.Password;
        }

        public override bool SetHostPassword(Connection connection, string value)
        {
            // Stores the value unchecked, including null or empty, and always returns true; the
            // host and user name setters above likewise store without checks.
            connection.XenServer.Password = value;
            return true;
        }

        public override bool SupportCredentials
        {
            get { return true; }
        }
    }
}
