/*
 * Runs a VBScript session tool through cmd.exe and the Windows script host. The script is either a
 * file named on the command line or an embedded script saved to a temp .vbs file. In embedded mode
 * it returns an embedded console control built from the rewritten tool connection. Otherwise
 * CommandLineConnector starts the command, and its process becomes the result.
 */
using System.IO;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Frames.Embedded;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;
using RemoteDesktopManager.AddOn;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class VBScriptSessionToolRunner : BaseSessionToolRunner
    {
        public override ToolExecuteResult Execute(Connection sessionToolConnection, Connection session)
        {
            string interpreter;
            // Embedded mode uses the console host cscript under cmd /k, so the console stays open
            // after the script; otherwise cmd /c wscript runs it and cmd then exits.
            if (sessionToolConnection.OpenEmbedded)
            {
                interpreter = "cmd.exe /k cscript";
            }
            else
            {
                interpreter = "cmd.exe /c wscript";
            }

            var fileName = sessionToolConnection.CommandLine != null ? sessionToolConnection.CommandLine.Trim().RemoveQuotes() : null;
            if (sessionToolConnection.Script.IsEmbeddedScript)
            {
                fileName = string.Format("{0}{1}", System.Guid.NewGuid(), ".vbs");
                fileName = FileUtils.Combine(FileManager.TempDirectory, fileName);
                File.WriteAllText(FileManager.GetFullPath(fileName), sessionToolConnection.Script.EmbeddedScript);
            }

            // Example: cmd.exe /c wscript "C:\tmp\g.vbs" args extra. The path was unquoted above
            // and is quoted exactly once here.
            sessionToolConnection.CommandLine = string.Format("{0} {1} {2} {3}", interpreter, fileName.QuoteString(), sessionToolConnection.Script.Arguments, sessionToolConnection.Tools.OtherParameters);

            if (sessionToolConnection.OpenEmbedded)
            {
                // The control receives the tool connection whose CommandLine was just set, so it
                // must be built after that step.
                var fcmd = new FreEmbeddedCmd(new EmbededConnectionResult(ConnectionType.SessionTool, sessionToolConnection, OpenConnectionMode.Embedded));
                return new ToolExecuteResult((UserControl)fcmd);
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
