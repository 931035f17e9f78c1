namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// The group an add-on's entry type is listed under.
    /// </summary>
    public enum SessionAddOnConnectionCategory
    {
        Other,
        Documents,
        Virtualization
    }
}
