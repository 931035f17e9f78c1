/*
 * Describes the Microsoft Word document type. Its filter pairs a label with the .doc, .docx and
 * .rtf patterns after a bar, and opening a file picks an embedded Office connector or a plain
 * document connector.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Microsoft Word document type; files matching its filter open with it.
    /// </summary>
    public class WordDocumentTypeDescriptor : DocumentTypeDescriptor
    {
        public WordDocumentTypeDescriptor()
            : base("Microsoft Word", DocumentConnectionType.Word, Resources.DocumentWordSmall, Resources.DocumentWordLarge)
        {
        }

        public override string Filter
        {
            get { return "Word Documents (*.doc;*.docx;*.rtf)|*.doc;*.docx;*.rtf"; }
        }

        public override bool SupportEmbedded
        {
            get { return true; }
        }

        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode openConnectionMode)
        {
            // When IsEmbeddedMode holds, the general Office document connector is used rather than
            // a Word-only one. Otherwise the plain DocumentConnector is used, the same fallback
            // the Visio type uses.
            return this.IsEmbeddedMode(connection, openConnectionMode) ? (BaseConnector)new EmbeddedOfficeDocumentConnector() : new DocumentConnector();
        }
    }
}
