namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// An editor that can hand over a file to keep inside the entry.
    /// </summary>
    public interface ISessionEditorUserControl3 : ISessionEditorUserControl2
    {
        EmbeddedDataInfo GetEmbeddedData();
    }
}
