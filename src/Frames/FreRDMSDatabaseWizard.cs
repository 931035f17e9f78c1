namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Step of the server wizards: the database of the server.
    /// </summary>
    public class FreRDMSDatabaseWizard : FreRDMSDeployWizard
    {
    }
}
