using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Runs the PowerShell command of a session tool in a local PowerShell console.
    /// </summary>
    public class PowerShellLocalSessionToolRunner : BaseSessionToolRunner
    {
        public override ToolExecuteResult Execute(Connection sessionToolConnection, Connection session)
        {
            ConnectionResult result = new PowerShellConnector().Connect(sessionToolConnection);
            return result == null ? null : new ToolExecuteResult(result.Process);
        }
    }
}
