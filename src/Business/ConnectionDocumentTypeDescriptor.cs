/*
 * Describes the Document entry: an external-only entry in the Document category that always opens
 * through a new DocumentConnector and takes no credentials. Its Filter stays empty, unlike the
 * certificate document type.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Document entry type.
    /// </summary>
    public class ConnectionDocumentTypeDescriptor : ConnectionTypeDescriptor
    {
        public ConnectionDocumentTypeDescriptor()
            : base("Document", ConnectionType.Document, Resources.RibbonDocumentSmall, Resources.RibbonDocumentLarge)
        {
        }

        public override ConnectionCategory ConnectionCategory
        {
            get { return ConnectionCategory.Document; }
        }

        public override bool SupportExternal
        {
            get { return true; }
        }

        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode openConnectionMode)
        {
            return new DocumentConnector();
        }

        public override bool SupportCredentials
        {
            get { return false; }
        }
    }
}
