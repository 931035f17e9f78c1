namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Options page: settings of the program's closing.
    /// </summary>
    public class FreAppCloseOptionPanel : FreBaseOptionPanel
    {
    }
}
