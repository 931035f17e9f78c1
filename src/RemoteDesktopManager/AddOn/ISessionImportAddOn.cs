namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// An add-on that lists entries from another program and turns the chosen ones into entries.
    /// </summary>
    public interface ISessionImportAddOn : IAddOn
    {
        string MenuText { get; }

        ISession[] Import(string group, ImportItem[] items);

        ImportItem[] ListItem();
    }
}
