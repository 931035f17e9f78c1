namespace Daldevel.RemoteDesktopManager
{
    public enum RDMSDeploymentSource
    {
        Remote
    }
}
