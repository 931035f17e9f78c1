using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Advanced page of the entry editor.
    /// </summary>
    public class FreConnectionAdvancedPanel : FreConnectionPanel
    {
        public bool CanSaveFromControls()
        {
            return true;
        }

        public void SaveConnectionFromControls(Connection connection)
        {
        }
    }
}
