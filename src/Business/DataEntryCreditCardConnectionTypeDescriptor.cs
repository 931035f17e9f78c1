/*
 * Registers the Credit Card kind of data entry with its images. Lacking overrides, it has no
 * editor and exports the base's Host, UserName and Domain columns.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Credit Card kind of data entry.
    /// </summary>
    public class DataEntryCreditCardConnectionTypeDescriptor : DataEntryConnectionTypeDescriptor
    {
        public DataEntryCreditCardConnectionTypeDescriptor()
            : base("Credit Card", DataEntryConnectionType.CreditCard, Resources.DataEntryCreditCardSmall, Resources.DataEntryCreditCardLarge)
        {
        }

    }
}
