namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Step of the server wizards: the session state settings of the server.
    /// </summary>
    public class FreRDMSSessionStateSettingsWizard : FreRDMSDeployWizard
    {
    }
}
