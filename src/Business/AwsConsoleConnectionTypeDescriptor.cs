/*
 * Describes the Amazon AWS Console entry: a remote connection that opens embedded only, always
 * through a new EmbeddedAwsConnector, and takes no credentials. Host values fall back to the base
 * class, which uses the entry's Url.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Amazon AWS Console entry type.
    /// </summary>
    public class AwsConsoleConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public AwsConsoleConnectionTypeDescriptor()
            : base("Amazon AWS Console", ConnectionType.Aws, Resources.AwsConsoleSmall, Resources.AwsConsoleLarge)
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
            return new EmbeddedAwsConnector();
        }

        public override bool SupportCredentials
        {
            get { return false; }
        }
    }
}
