/*
 * Launches an AutoIt session tool in the same way as the AutoHotKey runner. An .exe command line
 * runs directly; any other path, or an embedded script saved to a temp .au3 file, is run through
 * AutoIt3.exe with /AutoIt3ExecuteScript. The rewritten CommandLine on the tool connection is
 * handed to CommandLineConnector, and the started process becomes the result. Null means the
 * install path is unset or nothing started.
 */
using System.IO;
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;
using RemoteDesktopManager.AddOn;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class AutoITSessionToolRunner : BaseSessionToolRunner
    {
        public override ToolExecuteResult Execute(Connection sessionToolConnection, Connection session)
        {
            var commandLine = sessionToolConnection.CommandLine != null ? sessionToolConnection.CommandLine.Trim().RemoveQuotes() : null;
            // This default is kept if GetExtension throws, so an unparsable path is treated as a
            // script rather than an executable.
            var extension = ".au3";

            var isExecutable = false;

            try{
                // On .NET Framework, Path.GetExtension throws for paths with invalid characters;
                // the error is logged silently and the .au3 default stays.
                extension = Path.GetExtension(commandLine);
            }
            catch(System.Exception e){
                LogManager.LogSilentError(e);
            }

            sessionToolConnection.CommandLine = commandLine.QuoteString();

            if (!string.IsNullOrEmpty(extension) && extension.ToLower() == ".exe")
            {
                isExecutable = true;
            }

            if (isExecutable)
            {
                sessionToolConnection.CommandLine = string.Format("{0} {1} {2}", sessionToolConnection.CommandLine, sessionToolConnection.Script.Arguments, sessionToolConnection.Tools.OtherParameters);
            }
            else
            {
                var fileName = sessionToolConnection.CommandLine;
                if (sessionToolConnection.Script.IsEmbeddedScript)
                {
                    // A GUID file name keeps concurrent runs from colliding in the temp folder.
                    fileName = string.Format("{0}{1}", System.Guid.NewGuid(), ".au3");
                    fileName = FileUtils.Combine(FileManager.TempDirectory, fileName);
                    File.WriteAllText(FileManager.GetFullPath(fileName), sessionToolConnection.Script.EmbeddedScript);
                    fileName = fileName.QuoteString();
                }

                // Returns null when the AutoIt install path is not configured.
                if (!InstallationPathManager.EnsureConfigured("AutoIt3"))
                {
                    return null;
                }

                var directoryName = InstallationPathManager.GetPath("AutoIt3");
                string fullProgramExe;
                if (string.IsNullOrEmpty(directoryName))
                {
                    fullProgramExe = "AutoIt3.exe";
                }
                else
                {
                    fullProgramExe = Path.Combine(directoryName, "AutoIt3.exe");
                }

                // Example: "C:\AutoIt3\AutoIt3.exe" /AutoIt3ExecuteScript "C:\tmp\g.au3" args
                // extra. The file name was already quoted above, so it is not quoted again here.
                sessionToolConnection.CommandLine = string.Format("{0} /AutoIt3ExecuteScript {1} {2} {3}", fullProgramExe.QuoteString(), fileName, sessionToolConnection.Script.Arguments, sessionToolConnection.Tools.OtherParameters);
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
