namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Step of the server wizards: the web application of the server in IIS.
    /// </summary>
    public class FreRDMSIISWizard : FreRDMSDeployWizard
    {
    }
}
