namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Type availability page of the session tools: an unchecked tool is excluded.
    /// </summary>
    public class FreExcludeToolsOptionPanel : FreExcludeTypesOptionPanel
    {
        protected override ItemTypeEnum ItemType
        {
            get { return ItemTypeEnum.SessionTool; }
        }
    }
}
