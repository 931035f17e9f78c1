/*
 * Registers the Wallet kind of data entry with its images. It adds no clipboard actions and no
 * HTML style beyond the base's empty ones.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Wallet kind of data entry.
    /// </summary>
    public class DataEntryWalletConnectionTypeDescriptor : DataEntryConnectionTypeDescriptor
    {
        public DataEntryWalletConnectionTypeDescriptor()
            : base("Wallet", DataEntryConnectionType.Wallet, Resources.DataEntryWalletSmall, Resources.DataEntryWalletLarge)
        {
        }

    }
}
