/*
 * Describes the generic Document type. Its open dialog lists every file, and it opens through a
 * document connector.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Document document type; files matching its filter open with it.
    /// </summary>
    public class DefaultDocumentTypeDescriptor : DocumentTypeDescriptor
    {
        public DefaultDocumentTypeDescriptor()
            : base("Document", DocumentConnectionType.Default, Resources.DocumentDefaultSmall, Resources.DocumentDefaultLarge)
        {
        }

        public override string Filter
        {
            get { return "All Files (*.*)|*.*"; }
        }

        /// <summary>
        /// A new DocumentConnector is made on each call, whatever entry or open mode is passed.
        /// </summary>
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode openConnectionMode)
        {
            return new DocumentConnector();
        }
    }
}
