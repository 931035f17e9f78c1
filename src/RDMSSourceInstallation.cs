namespace Daldevel.RemoteDesktopManager
{
    public enum RDMSSourceInstallation
    {
        Online
    }
}
