/*
 * Describes the PDF document type: .pdf files, with embedding supported. CreateConnector chooses
 * between an embedded PDF viewer and the plain DocumentConnector.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The PDF document type; files matching its filter open with it.
    /// </summary>
    public class PDFDocumentTypeDescriptor : DocumentTypeDescriptor
    {
        public PDFDocumentTypeDescriptor()
            : base("PDF", DocumentConnectionType.PDF, Resources.DocumentPDFSmall, Resources.DocumentPDFLarge)
        {
        }

        public override string Filter
        {
            get { return "PDF Files (*.pdf)|*.pdf"; }
        }

        public override bool SupportEmbedded
        {
            get { return true; }
        }

        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode openConnectionMode)
        {
            // IsEmbeddedMode, from the base class, decides from the entry and the open mode. The
            // cast gives both branches of the conditional one type.
            return this.IsEmbeddedMode(connection, openConnectionMode) ? (BaseConnector)new EmbeddedPDFDocumentConnector() : new DocumentConnector();
        }
    }
}
