/*
 * Registers the data entry kind shown as Software, which carries the Serial type value and the
 * Serial images. Everything else is inherited.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Software kind of data entry.
    /// </summary>
    public class DataEntrySoftwareConnectionTypeDescriptor : DataEntryConnectionTypeDescriptor
    {
        public DataEntrySoftwareConnectionTypeDescriptor()
            : base("Software", DataEntryConnectionType.Serial, Resources.DataEntrySerialSmall, Resources.DataEntrySerialLarge)
        {
        }

    }
}
