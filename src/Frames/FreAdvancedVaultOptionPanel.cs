namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Options page: advanced settings (vault).
    /// </summary>
    public class FreAdvancedVaultOptionPanel : FreBaseOptionPanel
    {
    }
}
