/*
 * Starts an entry's command line as an external process. The line and the working directory have
 * their variables expanded. SplitCommandLine then cuts the line into a program and its arguments,
 * and the started process is wrapped in a ConnectionResult so the session can be followed. A line
 * that is empty after expansion starts nothing and gives null.
 */
using System.Diagnostics;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business.Connectors
{
    /// <summary>
    /// Runs the entry's command line, with its variables expanded, in its working directory.
    /// The program is the first word of the line, or the quoted part it starts with.
    /// </summary>
    public class CommandLineConnector : BaseConnector
    {
        public override ConnectionResult Connect(Connection connection, OpenConnectionMode openConnectionMode)
        {
            string commandLine = VariableManager.ExpandVariables(connection.CommandLine);
            // Null, not an exception, is returned when expansion leaves nothing to run.
            if (string.IsNullOrEmpty(commandLine))
            {
                return null;
            }

            string program;
            string arguments;
            // Trimming first keeps a leading space from making the program name empty.
            SplitCommandLine(commandLine.Trim(), out program, out arguments);

            ProcessStartInfo startInfo = new ProcessStartInfo(program, arguments);
            if (!string.IsNullOrEmpty(connection.CommandLineWorkingDirectory))
            {
                startInfo.WorkingDirectory = VariableManager.ExpandVariables(connection.CommandLineWorkingDirectory);
            }

            Process process = Process.Start(startInfo);
            return new ConnectionResult(connection.ConnectionType, connection, openConnectionMode, process);
        }

        internal static void SplitCommandLine(string commandLine, out string program, out string arguments)
        {
            int end;
            if (commandLine.StartsWith("\""))
            {
                // The search starts at index 1 to skip the opening quote. Example: "\"C:\\My
                // App\\a.exe\" -x" gives the program C:\My App\a.exe and the arguments -x.
                end = commandLine.IndexOf('"', 1);
                if (end < 0)
                {
                    // With no closing quote, the whole line, stripped of its quotes, is the
                    // program and no arguments are passed.
                    program = commandLine.Trim('"');
                    arguments = string.Empty;
                    return;
                }

                program = commandLine.Substring(1, end - 1);
                arguments = commandLine.Substring(end + 1).Trim();
                return;
            }

            // Unquoted, the program ends at the first space: "mstsc /v:host" gives mstsc and
            // /v:host.
            end = commandLine.IndexOf(' ');
            program = end < 0 ? commandLine : commandLine.Substring(0, end);
            arguments = end < 0 ? string.Empty : commandLine.Substring(end + 1).Trim();
        }
    }
}
