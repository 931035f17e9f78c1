/*
 * Describes the Command Line entry: an external-only remote connection that always opens through a
 * new CommandLineConnector. Credentials are off, and the host is taken from the entry's Url as in
 * the base class.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Command Line entry type.
    /// </summary>
    public class CommandLineConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public CommandLineConnectionTypeDescriptor()
            : base("Command Line", ConnectionType.CommandLine, Resources.SessionCommandLineSmall, Resources.SessionCommandLineLarge)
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
            return new CommandLineConnector();
        }

        public override bool SupportCredentials
        {
            get { return false; }
        }
    }
}
