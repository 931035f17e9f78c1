namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// What a second start, the PowerShell snap-in or an add-on may ask of the running program.
    /// </summary>
    public interface IRemoteDesktopManagerProxy
    {
        void CloseConnections(string[] parameters);

        void Open();

        void Open(string[] parameters);

        void RefreshConnections();

        void RefreshDataSources();
    }
}
