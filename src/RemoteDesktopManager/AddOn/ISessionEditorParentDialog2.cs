namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// The second version of the hosting dialog's contract.
    /// </summary>
    public interface ISessionEditorParentDialog2 : ISessionEditorParentDialog
    {
    }
}
