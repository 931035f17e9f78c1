/*
 * Registers the Passport kind of data entry with its images and inherits every behaviour, so its
 * XML export adds no elements of its own.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Passport kind of data entry.
    /// </summary>
    public class DataEntryPassportConnectionTypeDescriptor : DataEntryConnectionTypeDescriptor
    {
        public DataEntryPassportConnectionTypeDescriptor()
            : base("Passport", DataEntryConnectionType.Passport, Resources.DataEntryPassportSmall, Resources.DataEntryPassportLarge)
        {
        }

    }
}
