namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Keyboard shortcuts page of the options.
    /// </summary>
    public class FreOptionShortcutItemList : FreBase
    {
        public void LoadDataInControls()
        {
        }

        public void Reset()
        {
        }

        public void SaveDataFromControls()
        {
        }
    }
}
