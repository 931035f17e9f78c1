/*
 * Describes the Active Directory Console entry type: a remote connection that opens only embedded,
 * through a dashboard connector. It keeps its host and credentials in the entry's
 * ActiveDirectoryConsole settings, not in the Url the base class uses. Each host accessor reads or
 * writes one field of those settings, so the base class's host-with-port handling, which is built
 * on GetHost and SetHost, also ends up there.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Active Directory Console entry type.
    /// </summary>
    public class ActiveDirectoryConsoleConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public ActiveDirectoryConsoleConnectionTypeDescriptor()
            : base("Active Directory Console", ConnectionType.ADConsole, Resources.SessionActiveDirectoryConsoleSmall, Resources.SessionActiveDirectoryConsoleLarge)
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
        /// Ignores the open mode. SupportExternal keeps its false default, so the type is embedded
        /// only, and a new dashboard connector is returned on every call.
        /// </summary>
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode openConnectionMode)
        {
            return new EmbeddedActiveDirectoryConsoleDashboardConnector();
        }

        public override string GetHost(Connection connection)
        {
            return connection.ActiveDirectoryConsole.Host;
        }

        public override void SetHost(Connection connection, string host)
        {
            connection.ActiveDirectoryConsole.Host = host;
        }

        public override string GetHostUserName(Connection connection)
        {
            return connection.ActiveDirectoryConsole.UserName;
        }

        public override void SetHostUserName(Connection connection, string value)
        {
            connection.ActiveDirectoryConsole.UserName = value;
        }

        public override string GetHostDomain(Connection connection)
        {
            return connection.ActiveDirectoryConsole.Domain;
        }

        public override void SetHostDomain(Connection connection, string value)
        {
            connection.ActiveDirectoryConsole.Domain = value;
        }

        public override string GetHostPassword(Connection connection)
        {
            return connection.ActiveDirectoryConsole.Password;
        }

        /// <summary>
        /// Stores the value and always reports success, unlike the base class, which stores nothing
        /// and returns false.
        /// </summary>
        public override bool SetHostPassword(Connection connection, string value)
        {
            connection.ActiveDirectoryConsole.Password = value;
            return true;
        }

        /// <summary>
        /// Turns on credentials, and with them SupportCredentialRepository, which the base class
        /// derives from this value unless it is overridden.
        /// </summary>
        public override bool SupportCredentials
        {
            get { return true; }
        }
    }
}
