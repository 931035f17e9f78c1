/*
 * Starts powershell.exe with arguments built by ProcessArgumentBuilder using "-" as the switch
 * prefix. The arguments are an optional -NoExit, the expanded command wrapped in a script block,
 * and then the expanded extra arguments. The process is returned in a ConnectionResult.
 */
using System;
using System.Diagnostics;
using System.IO;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business.Connectors
{
    /// <summary>
    /// Runs the entry's PowerShell command in an external PowerShell console, the 64-bit one
    /// when asked for from a 32-bit process.
    /// </summary>
    public class PowerShellConnector : BaseConnector
    {
        public override ConnectionResult Connect(Connection connection, OpenConnectionMode openConnectionMode)
        {
            PowerShellConnection settings = connection.PowerShell;

            ProcessArgumentBuilder arguments = new ProcessArgumentBuilder("-");
            if (settings.NoExit)
            {
                arguments.AddSwitch("-NoExit");
            }

            string command = VariableManager.ExpandVariables(settings.Command);
            if (!string.IsNullOrEmpty(command))
            {
                // Double quotes in the command are escaped with a backslash so the block stays one
                // quoted argument: Get-Item "a b" becomes "& {Get-Item \"a b\"}".
                arguments.AddSwitchAndValue("-Command", "\"& {" + command.Replace("\"", "\\\"") + "}\"");
            }

            // AddValue skips an empty expansion, so no stray space is added.
            arguments.AddValue(VariableManager.ExpandVariables(settings.Arguments));

            Process process = Process.Start(GetPowerShellPath(settings.Run64BitsMode), arguments.ToString());
            return new ConnectionResult(connection.ConnectionType, connection, openConnectionMode, process);
        }

        private static string GetPowerShellPath(bool run64Bits)
        {
            string windows = Environment.GetFolderPath(Environment.SpecialFolder.Windows);
            // A 32-bit process on 64-bit Windows is redirected to the 32-bit system32; sysnative
            // reaches the 64-bit folder instead.
            string systemFolder = run64Bits && Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess ? "sysnative" : "system32";
            string path = Path.Combine(Path.Combine(Path.Combine(Path.Combine(windows, systemFolder), "WindowsPowerShell"), "v1.0"), "powershell.exe");
            // When the file is not found, the bare name is left to the system search path.
            return File.Exists(path) ? path : "powershell.exe";
        }
    }
}
