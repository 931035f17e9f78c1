namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Step of the server wizards: the folder the server is deployed to.
    /// </summary>
    public class FreRDMSDestinationWizard : FreRDMSDeployWizard
    {
    }
}
