namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// The data entry types as add-ons see them; each value equals the program's DataEntryConnectionType.
    /// </summary>
    public enum DataEntryConnectionKind
    {
        Default,
        Web,
        Credential,
        EmailAccount,
        Serial,
        AddOn,
        CreditCard,
        BankInfo,
        Unknown
    }
}
