/*
 * Fifteen data entry kinds numbered 0 to 14 in declared order; Default is 0, Wallet is 14.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum DataEntryConnectionType
    {
        Default,
        Web,
        Credential,
        EmailAccount,
        Serial,
        AddOn,
        CreditCard,
        BankInfo,
        Unknown,
        Alarm,
        Other,
        Passport,
        SafeDeposit,
        SecureNote,
        Wallet
    }
}
