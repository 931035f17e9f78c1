/*
 * Runs a PowerShell session tool with the WASP.dll module from the application folder loaded
 * first. It requires a host for the session and an installed powershell.exe. It resolves the
 * script, with embedded text going to a temp .ps1 file, merges extra parameters into the script
 * arguments, and prefixes the command with an Import-Module call. The rewritten PowerShell
 * settings go either to an embedded PowerShell control or to PowerShellConnector, whose process
 * becomes the result.
 */
using System;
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
    public class WaspSessionToolRunner : BaseSessionToolRunner
    {
        public override ToolExecuteResult Execute(Connection sessionToolConnection, Connection session)
        {
            // The host value is only a gate here: a session with no host returns null and runs
            // nothing.
            var hostname = ConnectionTypeManager.GetHost(session);

            if (string.IsNullOrEmpty(hostname))
            {
                return null;
            }

            var executable = FileManager.GetApplicationExecutable("PowerShell", "powershell.exe");

            // Returns null when the PowerShell executable cannot be validated.
            if (!FileManager.ValidateInstalledApplication("powershell.exe", executable))
            {
                return null;
            }

            if (sessionToolConnection.PowerShell.IsEmbeddedScript)
            {
                var fileName = string.Format("{0}{1}", System.Guid.NewGuid(), ".ps1");

                fileName = FileUtils.Combine(FileManager.TempDirectory, fileName);

                File.WriteAllText(FileManager.GetFullPath(fileName), sessionToolConnection.PowerShell.EmbeddedScript);

                // Removing quotes before adding them leaves the temp path wrapped in a single
                // pair.
                sessionToolConnection.PowerShell.Command = fileName.RemoveQuotes().QuoteString();
            }
            else
            {
                var commandLine = sessionToolConnection.PowerShell.Command != null ? sessionToolConnection.PowerShell.Command.Trim().RemoveQuotes() : null;
                sessionToolConnection.PowerShell.Command = commandLine.QuoteString();
            }

            var script = Path.Combine(ReflectionUtils.AssemblyFilePath, "WASP.dll");
            
            // OtherParameters are appended to any existing script arguments with one space; e.g.
            // -a 1 and -b become -a 1 -b.
            if (!string.IsNullOrEmpty(sessionToolConnection.Tools.OtherParameters))
            {
                if (string.IsNullOrEmpty(sessionToolConnection.PowerShell.Arguments))
                {
                    sessionToolConnection.PowerShell.Arguments = sessionToolConnection.Tools.OtherParameters;
                }
                else
                {
                    sessionToolConnection.PowerShell.Arguments = StringUtils.Concat(new[] {sessionToolConnection.PowerShell.Arguments, sessionToolConnection.Tools.OtherParameters}, " ");
                }
            }

            // The script is dot-sourced after the import, so it runs in the same scope where the
            // module is loaded, e.g. Import-Module "C:\App\WASP.dll";."C:\tmp\g.ps1".
            sessionToolConnection.PowerShell.Command = string.Format("Import-Module {0};.{1}", script.QuoteString(), sessionToolConnection.PowerShell.Command);

            if (sessionToolConnection.OpenEmbedded)
            {
                // The control receives the tool connection whose PowerShell settings were
                // rewritten above.
                var fcmd = new FreEmbeddedPowerShell(new EmbededConnectionResult(ConnectionType.SessionTool, sessionToolConnection, OpenConnectionMode.Embedded));
                return new ToolExecuteResult((UserControl)fcmd);
            }

            BaseConnector connector = new PowerShellConnector();
            ConnectionResult result = connector.Connect(sessionToolConnection);

            if (result == null)
            {
                return null;
            }

            return new ToolExecuteResult(result.Process);
        }
    }
}
