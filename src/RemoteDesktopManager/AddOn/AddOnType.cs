namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// The kinds of add-on the program loads.
    /// </summary>
    public enum AddOnType
    {
        SessionAddOn,
        VpnAddOn,
        ImportAddOn,
        SessionToolAddOn,
        ApplicationToolAddOn,
        SessionDataSourceAddOn,
        DataEntryAddOn
    }
}
