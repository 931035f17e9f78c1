using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Safe Deposit Box kind of data entry.
    /// </summary>
    public class DataEntrySafeDepositConnectionTypeDescriptor : DataEntryConnectionTypeDescriptor
    {
        public DataEntrySafeDepositConnectionTypeDescriptor()
            : base("Safe Deposit Box", DataEntryConnectionType.SafeDeposit, Resources.DataEntrySafeDepositSmall, Resources.DataEntrySafeDepositLarge)
        {
        }

    }
}
