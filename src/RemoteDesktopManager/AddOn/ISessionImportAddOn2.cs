namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// An import add-on that tells which of the two programs it imports for; the vault lists it
    /// under the login imports.
    /// </summary>
    public interface ISessionImportAddOn2 : ISessionImportAddOn
    {
        bool IsPasswordVaultManager { get; }

        bool IsRemoteDesktopManager { get; }
    }
}
