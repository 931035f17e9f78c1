/*
 * Describes the Phonebook document type: its display name, enum value, icons and the open-file
 * filter for .pbk files, and creates the connector that opens such documents.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Phonebook document type; files matching its filter open with it.
    /// </summary>
    public class PhonebookDocumentTypeDescriptor : DocumentTypeDescriptor
    {
        public PhonebookDocumentTypeDescriptor()
            : base("Phonebook", DocumentConnectionType.PhoneBook, Resources.DocumentPhonebookSmall, Resources.DocumentPhonebookLarge)
        {
        }

        public override string Filter
        {
            // This is a standard file dialog filter: the text before the bar is shown to the user,
            // and the pattern after it matches the files.
            get { return "Phonebooks (*.pbk)|*.pbk"; }
        }

        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode openConnectionMode)
        {
            return new DocumentConnector();
        }
    }
}
