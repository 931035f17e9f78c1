using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Runs the command line of a session tool as an external process.
    /// </summary>
    public class CommandLineSessionToolRunner : BaseSessionToolRunner
    {
        public override ToolExecuteResult Execute(Connection sessionToolConnection, Connection session)
        {
            ConnectionResult result = new CommandLineConnector().Connect(sessionToolConnection);
            return result == null ? null : new ToolExecuteResult(result.Process);
        }
    }
}
