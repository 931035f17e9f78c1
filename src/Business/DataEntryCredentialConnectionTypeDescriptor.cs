/*
 * Registers the Credential kind of data entry with its account images. It overrides nothing, so
 * editing, CSV export and HTML export all come from the base.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Credential kind of data entry.
    /// </summary>
    public class DataEntryCredentialConnectionTypeDescriptor : DataEntryConnectionTypeDescriptor
    {
        public DataEntryCredentialConnectionTypeDescriptor()
            : base("Credential", DataEntryConnectionType.Credential, Resources.DataEntryAccountSmall, Resources.DataEntryAccountLarge)
        {
        }

    }
}
