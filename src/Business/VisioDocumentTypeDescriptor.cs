/*
 * Describes the Microsoft Visio document type. Its filter pairs a label with the
 * semicolon-separated .vsd and .vsdx patterns after a bar, and opening a file picks an embedded
 * Visio connector or a plain document connector.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Microsoft Visio document type; files matching its filter open with it.
    /// </summary>
    public class VisioDocumentTypeDescriptor : DocumentTypeDescriptor
    {
        public VisioDocumentTypeDescriptor()
            : base("Microsoft Visio", DocumentConnectionType.Visio, Resources.DocumentVisioSmall, Resources.DocumentVisioLarge)
        {
        }

        public override string Filter
        {
            get { return "Visio Drawings (*.vsd;*.vsdx)|*.vsd;*.vsdx"; }
        }

        public override bool SupportEmbedded
        {
            get { return true; }
        }

        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode openConnectionMode)
        {
            // IsEmbeddedMode, from the base class, decides from the connection and requested mode.
            // The cast gives both branches of the conditional a common type.
            return this.IsEmbeddedMode(connection, openConnectionMode) ? (BaseConnector)new EmbeddedVisioDocumentConnector() : new DocumentConnector();
        }
    }
}
