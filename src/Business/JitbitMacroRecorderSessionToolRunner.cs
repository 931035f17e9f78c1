/*
 * Runs a macro-recorder session tool through CommandLineConnector. When the script is embedded,
 * its text is first saved to a temp .mcr file whose path becomes the command line. Otherwise the
 * configured command line is run unchanged. The started process is wrapped in the result, or null
 * is returned if nothing started.
 */
using System.IO;
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;
using RemoteDesktopManager.AddOn;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class JitbitMacroRecorderSessionToolRunner : BaseSessionToolRunner
    {
        public override ToolExecuteResult Execute(Connection sessionToolConnection, Connection session)
        {
            if (sessionToolConnection.Script.IsEmbeddedScript)
            {
                var fileName = string.Format("{0}{1}", System.Guid.NewGuid(), ".mcr");
                fileName = FileUtils.Combine(FileManager.TempDirectory, fileName);
                File.WriteAllText(FileManager.GetFullPath(fileName), sessionToolConnection.Script.EmbeddedScript);
                // Unlike the other runners, the path is stored here without added quotes.
                sessionToolConnection.CommandLine = fileName;
            }

            BaseConnector connector = new CommandLineConnector();
            ConnectionResult result = connector.Connect(sessionToolConnection);

            if (result == null)
            {
                return null;
            }

            return new ToolExecuteResult(result.Process);
        }
    }
}
