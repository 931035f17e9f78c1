namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Step of the server wizards: the general settings of the server (name, web site).
    /// </summary>
    public class FreRDMSGeneralSettingsWizard : FreRDMSDeployWizard
    {
    }
}
