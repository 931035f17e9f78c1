namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// The entry dialog that hosts an add-on's editor.
    /// </summary>
    public interface ISessionEditorParentDialog
    {
        void AssignImage(string fileName);
    }
}
