/*
 * Describes the Windows Azure Console entry: a remote connection that opens only externally, so
 * CreateConnector ignores the mode and always returns a new AzureConnector. Credentials are off,
 * and the host comes from the entry's Url through the base class.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Windows Azure Console entry type.
    /// </summary>
    public class AzureConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public AzureConnectionTypeDescriptor()
            : base("Windows Azure Console", ConnectionType.Azure, Resources.SessionAzureConsoleSmall, Resources.SessionAzureConsoleLarge)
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
            return new AzureConnector();
        }

        public override bool SupportCredentials
        {
            get { return false; }
        }
    }
}
