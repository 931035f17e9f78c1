namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Options page: dashboard settings.
    /// </summary>
    public class FreDashboardOptionPanel : FreBaseOptionPanel
    {
    }
}
