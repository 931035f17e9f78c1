namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// What the online service sign-in is asked for: the data source, the online backup or the
    /// custom installer service.
    /// </summary>
    public enum RDMOLoginDialogSource
    {
        Default,
        OnlineBackup,
        CustomInstaller
    }
}
