using System.Diagnostics;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// An action a connection type offers on the external process of an opened session.
    /// </summary>
    public interface IOpenedProcessAction
    {
        bool IsEnabled(Connection connection, Process process);

        void Execute(Connection connection, Process process);
    }
}
