namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// An editor that knows its hosting dialog, gives the entry's host and follows the use of a
    /// credential repository.
    /// </summary>
    public interface ISessionEditorUserControl2 : ISessionEditorUserControl
    {
        string Host { get; }

        ISessionEditorParentDialog ParentDialog { get; set; }

        void NotifyCredentialRepositoryModeChanged(bool usingCredentialRepository);
    }
}
