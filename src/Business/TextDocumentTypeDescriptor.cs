/*
 * Registers the Text document type and its open-file filter for .txt, .log, .ini and .xml files.
 * For each open request it picks either an embedded text connector or a generic document
 * connector.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Text document type; files matching its filter open with it.
    /// </summary>
    public class TextDocumentTypeDescriptor : DocumentTypeDescriptor
    {
        public TextDocumentTypeDescriptor()
            : base("Text", DocumentConnectionType.Text, Resources.DocumentTextSmall, Resources.DocumentTextLarge)
        {
        }

        public override string Filter
        {
            get { return "Text Files (*.txt;*.log;*.ini;*.xml)|*.txt;*.log;*.ini;*.xml"; }
        }

        public override bool SupportEmbedded
        {
            get { return true; }
        }

        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode openConnectionMode)
        {
            // IsEmbeddedMode decides from the connection and the requested mode; when it returns
            // false, the generic DocumentConnector is used.
            return this.IsEmbeddedMode(connection, openConnectionMode) ? (BaseConnector)new EmbeddedTextDocumentConnector() : new DocumentConnector();
        }
    }
}
