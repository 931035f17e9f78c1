namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Step of the server wizards: the email (SMTP) settings of the server.
    /// </summary>
    public class FreRDMSSMTPSettingsWizard : FreRDMSDeployWizard
    {
    }
}
