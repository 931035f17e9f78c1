/*
 * Launches an AutoHotKey session tool. A configured .exe runs directly with its arguments.
 * Anything else is treated as a script: an embedded script is first written to a temp .ahk file,
 * and the script is run by AutoHotKey.exe from the configured install folder. Execute rewrites
 * CommandLine on the passed tool connection, CommandLineConnector starts that command, and the
 * started process is wrapped in the result. Null is returned when the install path is not
 * configured or the connector starts nothing.
 */
using System.IO;
using System.Text;
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;
using RemoteDesktopManager.AddOn;


namespace Daldevel.RemoteDesktopManager.Business
{
    public class AutoHotKeySessionToolRunner : BaseSessionToolRunner
    {
        public override ToolExecuteResult Execute(Connection sessionToolConnection, Connection session)
        {
            // Quotes are stripped so the extension test sees the bare path; a null command line
            // stays null.
            var commandLine = sessionToolConnection.CommandLine != null ? sessionToolConnection.CommandLine.Trim().RemoveQuotes() : null;
            var extension = Path.GetExtension(commandLine);

            var isExecutable = false;
            // Stored back quoted, so both branches below start from a path wrapped in a single
            // pair of quotes, even if it arrived padded or already quoted.
            sessionToolConnection.CommandLine = commandLine.QuoteString();

            // ToLower makes the test case-insensitive, so .EXE also counts as an executable.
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
                    // A fresh GUID name keeps concurrent runs from overwriting each other's temp
                    // script.
                    fileName = string.Format("{0}{1}", System.Guid.NewGuid(), ".ahk");
                    fileName = FileUtils.Combine(FileManager.TempDirectory, fileName);
                    File.WriteAllText(FileManager.GetFullPath(fileName), sessionToolConnection.Script.EmbeddedScript);
                    fileName = fileName.QuoteString();
                }

                // Stops with null when the AutoHotKey install path is not set up.
                if (!InstallationPathManager.EnsureConfigured("AutoHotKey"))
                {
                    return null;
                }

                var directoryName = InstallationPathManager.GetPath("AutoHotKey");
                string fullProgramExe;
                // An empty install path falls back to the bare executable name.
                if (string.IsNullOrEmpty(directoryName))
                {
                    fullProgramExe = "AutoHotKey.exe";
                }
                else
                {
                    fullProgramExe = Path.Combine(directoryName, "AutoHotKey.exe");
                }

                // Each switch carries its own leading space, so with no flags set the options add
                // nothing and the format below stays evenly spaced.
                var options = new StringBuilder();
                if (sessionToolConnection.Tools.AutoHotKeyErrorStdOut)
                {
                    options.Append(" /ErrorStdOut");
                }
                if (sessionToolConnection.Tools.AutoHotKeyForce)
                {
                    options.Append(" /force");
                }
                if (sessionToolConnection.Tools.AutoHotKeyRestart)
                {
                    options.Append(" /restart");
                }

                // Argument {4} places the switches right after the executable and before the
                // script, e.g. "C:\AHK\AutoHotKey.exe" /force "C:\tmp\g.ahk" args extra.
                sessionToolConnection.CommandLine = string.Format("{0}{4} {1} {2} {3}", fullProgramExe.QuoteString(), fileName, sessionToolConnection.Script.Arguments, sessionToolConnection.Tools.OtherParameters, options);
            }

            BaseConnector connector = new CommandLineConnector();
            ConnectionResult result = connector.Connect(sessionToolConnection);

            // A null connector result means nothing was started and is passed on as null.
            if (result == null)
            {
                return null;
            }

            return new ToolExecuteResult(result.Process);
        }
    }
}
