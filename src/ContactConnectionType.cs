namespace Daldevel.RemoteDesktopManager
{
    public enum ContactConnectionType
    {
        None,
        Default
    }
}
