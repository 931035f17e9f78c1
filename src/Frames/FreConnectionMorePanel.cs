using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// "More" page of the entry editor (the less used settings of the entry).
    /// </summary>
    public class FreConnectionMorePanel : FreConnectionPanel
    {
        public void SaveConnectionFromControls(Connection connection)
        {
        }
    }
}
