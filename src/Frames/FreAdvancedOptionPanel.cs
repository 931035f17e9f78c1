namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Options page: advanced settings.
    /// </summary>
    public class FreAdvancedOptionPanel : FreBaseOptionPanel
    {
    }
}
