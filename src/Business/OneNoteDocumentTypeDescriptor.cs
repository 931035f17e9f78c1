/*
 * Describes the OneNote document type. The open dialog filter matches .one files, and every entry
 * of this type opens with a plain DocumentConnector, whatever the open mode.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Microsoft OneNote document type; files matching its filter open with it.
    /// </summary>
    public class OneNoteDocumentTypeDescriptor : DocumentTypeDescriptor
    {
        public OneNoteDocumentTypeDescriptor()
            : base("Microsoft OneNote", DocumentConnectionType.OneNote, Resources.DocumentOneNoteSmall, Resources.DocumentOneNoteLarge)
        {
        }

        public override string Filter
        {
            get { return "OneNote Sections (*.one)|*.one"; }
        }

        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode openConnectionMode)
        {
            // CreateConnector never reads the connection or the open mode, so OneNote files have
            // no embedded variant here.
            return new DocumentConnector();
        }
    }
}
