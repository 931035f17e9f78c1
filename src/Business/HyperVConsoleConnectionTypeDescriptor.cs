/*
 * Describes the Hyper-V Dashboard entry type, a remote connection shown embedded through a new
 * EmbeddedHyperVDashboardConnector. Its host, user name, domain and password live in the entry's
 * HyperV settings, and each Get/Set pair reads and writes the same HyperV field.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Hyper-V Dashboard entry type.
    /// </summary>
    public class HyperVConsoleConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public HyperVConsoleConnectionTypeDescriptor()
            : base("Hyper-V Dashboard", ConnectionType.HyperV, Resources.SessionHyperVConsoleSmall, Resources.SessionHyperVConsoleLarge)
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

        /// <summary>
        /// Returns the embedded connector whatever the open mode; unlike the Image type, this
        /// method never calls IsEmbeddedMode.
        /// </summary>
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode openConnectionMode)
        {
            return new EmbeddedHyperVDashboardConnector();
        }

        /// <summary>
        /// connection.HyperV must be set before this accessor or any below it is called; none of
        /// them checks for null.
        /// </summary>
        public override string GetHost(Connection connection)
        {
            return connection.HyperV.Host;
        }

        public override void SetHost(Connection connection, string host)
        {
            connection.HyperV.Host = host;
        }

        public override string GetHostUserName(Connection connection)
        {
            return connection.HyperV.UserName;
        }

        public override void SetHostUserName(Connection connection, string value)
        {
            connection.HyperV.UserName = value;
        }

        public override string GetHostDomain(Connection connection)
        {
            return connection.HyperV.Domain;
        }

        public override void SetHostDomain(Connection connection, string value)
        {
            connection.HyperV.Domain = value;
        }

        public override string GetHostPassword(Connection connection)
        {
            return connection.HyperV.Password;
        }

        /// <summary>
        /// Always returns true after storing the value.
        /// </summary>
        public override bool SetHostPassword(Connection connection, string value)
        {
            connection.HyperV.Password = value;
            return true;
        }

        public override bool SupportCredentials
        {
            get { return true; }
        }
    }
}
