/*
 * Describes the PowerPoint document type, with a filter for .ppt and .pptx files, and picks on
 * each open between an embedded Office connector and the plain document connector.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Microsoft PowerPoint document type; files matching its filter open with it.
    /// </summary>
    public class PowerPointDocumentTypeDescriptor : DocumentTypeDescriptor
    {
        public PowerPointDocumentTypeDescriptor()
            : base("Microsoft PowerPoint", DocumentConnectionType.PowerPoint, Resources.DocumentPowerPointSmall, Resources.DocumentPowerPointLarge)
        {
        }

        public override string Filter
        {
            get { return "PowerPoint Presentations (*.ppt;*.pptx)|*.ppt;*.pptx"; }
        }

        public override bool SupportEmbedded
        {
            get { return true; }
        }

        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode openConnectionMode)
        {
            // When IsEmbeddedMode is true for this connection and mode, the document opens
            // embedded, otherwise through the document connector. The cast gives both branches one
            // type.
            return this.IsEmbeddedMode(connection, openConnectionMode) ? (BaseConnector)new EmbeddedOfficeDocumentConnector() : new DocumentConnector();
        }
    }
}
