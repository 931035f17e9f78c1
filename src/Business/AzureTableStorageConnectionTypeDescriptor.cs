/*
 * Describes the Windows Azure Table Storage entry: a remote connection that opens embedded only,
 * so CreateConnector ignores the open mode and returns a new EmbeddedAzureTableStorageConnector
 * every time. Credentials are off, and the host is the entry's Url as in the base class.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Windows Azure Table Storage entry type.
    /// </summary>
    public class AzureTableStorageConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public AzureTableStorageConnectionTypeDescriptor()
            : base("Windows Azure Table Storage", ConnectionType.AzureTableStorage, Resources.AzureTableStorageSmall, Resources.AzureTableStorageLarge)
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
            return new EmbeddedAzureTableStorageConnector();
        }

        public override bool SupportCredentials
        {
            get { return false; }
        }
    }
}
