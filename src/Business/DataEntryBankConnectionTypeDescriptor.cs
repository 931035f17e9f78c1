using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Bank Information kind of data entry.
    /// </summary>
    public class DataEntryBankConnectionTypeDescriptor : DataEntryConnectionTypeDescriptor
    {
        public DataEntryBankConnectionTypeDescriptor()
            : base("Bank Information", DataEntryConnectionType.BankInfo, Resources.DataEntryBankSmall, Resources.DataEntryBankLarge)
        {
        }

    }
}
