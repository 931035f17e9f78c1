/*
 * Registers the Secure Note kind of data entry. The inherited HTML export shows host and user
 * name, and adds the password only when an export password is given.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Secure Note kind of data entry.
    /// </summary>
    public class DataEntrySecureNoteConnectionTypeDescriptor : DataEntryConnectionTypeDescriptor
    {
        public DataEntrySecureNoteConnectionTypeDescriptor()
            : base("Secure Note", DataEntryConnectionType.SecureNote, Resources.DataEntrySecureNoteSmall, Resources.DataEntrySecureNoteLarge)
        {
        }

    }
}
