namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// Why an add-on's editor is shown.
    /// </summary>
    public enum SessionAddOnEditMode
    {
        Edit,
        AddEntry,
        EditEntry,
        CloneOrNew,
        SaveMode,
        EditingSessionAddOn
    }
}
