namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Options page of the installation paths of the outside programs.
    /// </summary>
    public class FreInstallationPathOptionPanel : FreBaseOptionPanel
    {
    }
}
