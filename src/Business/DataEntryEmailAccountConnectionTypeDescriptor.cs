/*
 * Registers the Email Account kind of data entry with its email images. All behaviour, including
 * the null editor and viewer, is inherited from the base.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Email Account kind of data entry.
    /// </summary>
    public class DataEntryEmailAccountConnectionTypeDescriptor : DataEntryConnectionTypeDescriptor
    {
        public DataEntryEmailAccountConnectionTypeDescriptor()
            : base("Email Account", DataEntryConnectionType.EmailAccount, Resources.DataEntryEmailSmall, Resources.DataEntryEmailLarge)
        {
        }

    }
}
