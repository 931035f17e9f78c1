namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Step of the server wizards: the server installation to upgrade.
    /// </summary>
    public class FreRDMSUpgradeDestinationWizard : FreRDMSDeployWizard
    {
    }
}
