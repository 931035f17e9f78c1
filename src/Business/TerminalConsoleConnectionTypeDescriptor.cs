/*
 * Registers the Terminal Services Console entry type, a remote connection that opens embedded in a
 * dashboard connector. It reads and writes its host on the connection's TerminalConsole settings
 * and takes no credentials.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Terminal Services Console entry type.
    /// </summary>
    public class TerminalConsoleConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public TerminalConsoleConnectionTypeDescriptor()
            : base("Terminal Services Console", ConnectionType.TerminalConsole, Resources.SessionTerminalServicesSmall, Resources.SessionTerminalServicesLarge)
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
        /// Ignores the connection and the requested mode, so each call returns a new embedded
        /// connector.
        /// </summary>
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode openConnectionMode)
        {
            return new EmbeddedTerminalConsoleDashboardConnector();
        }

        public override string GetHost(Connection connection)
        {
            // Expects the connection and its TerminalConsole settings to be non-null; SetHost
            // writes this same field, so a host that is set reads back unchanged.
            return connection.TerminalConsole.Host;
        }

        public override void SetHost(Connection connection, string host)
        {
            connection.TerminalConsole.Host = host;
        }

        public override bool SupportCredentials
        {
            get { return false; }
        }
    }
}
