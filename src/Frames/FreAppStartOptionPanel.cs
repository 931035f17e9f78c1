namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Options page: settings of the program's start.
    /// </summary>
    public class FreAppStartOptionPanel : FreBaseOptionPanel
    {
    }
}
