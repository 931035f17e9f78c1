namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// An action a connection type offers on a session from the Actions menu.
    /// </summary>
    public interface ISessionAction
    {
        bool IsEnabled(Connection connection);

        void Execute(Connection connection);
    }
}
