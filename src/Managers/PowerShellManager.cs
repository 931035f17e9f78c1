/*
 * Builds PowerShell command text and starts PowerShell processes. GetLoadCommand yields a script
 * prefix that loads the snap-in and selects the current data source. It adds an install step when
 * the registry does not hold the snap-in assembly path. The string RunScript wraps a script in a
 * Connection, optionally behind a version guard, and passes it to the connector-based overload,
 * which launches it externally. OpenCmdLet opens an embedded session instead.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class PowerShellManager
    {
        public static bool IsPowerShell
        {
            get;
            set;
        }

        private const string ModuleName = "ModuleName";
        /// <summary>
        /// Wow6432Node is the 32-bit registry view on 64-bit Windows; {0} receives the snap-in
        /// name.
        /// </summary>
        private const string RemoteDesktopManagerSnapInPath = @"SOFTWARE\Wow6432Node\Microsoft\PowerShell\1\PowerShellSnapIns\{0}";
        private const string RemoteDesktopManagerSnapInPathx64 = @"SOFTWARE\Microsoft\PowerShell\1\PowerShellSnapIns\{0}";


        /// <summary>
        /// Returns the plain command with runAsAdministrator false when the registry records the
        /// snap-in at assemblyFile. Otherwise it returns an installutil step followed by the same
        /// command and sets runAsAdministrator true. Example: an empty value, or a path from
        /// another folder, fails the exact, case-sensitive comparison and triggers the install
        /// step.
        /// </summary>
        public static string GetLoadCommand(out bool runAsAdministrator, bool run64BitsMode)
        {
            runAsAdministrator = false;
            var assemblyFile = Path.Combine(SystemManager.AssemblyExecutingDirectory, "RemoteDesktopManager.PowerShell.dll");
            // When the separate snap-in DLL is absent, the executing assembly itself is treated as
            // the snap-in assembly.
            if (!File.Exists(assemblyFile))
            {
                assemblyFile = SystemManager.AssemblyExecutingLocation;
            }

            // Doubled braces are format escapes for the literal PowerShell script block.
            // Add-PsSnapin only runs when Get-PSSnapin finds nothing, so the line can run in a
            // session that already has the snap-in.
            var command =
                string.Format(
                    "if ( (Get-PSSnapin -Name {0} -ErrorAction SilentlyContinue) -eq $null ) {{ Add-PsSnapin {0} }};Set-RDM-DataSource -ID \"{1}\";",
                    Daldevel.RemoteDesktopManager.Business.PS.RDMPSSnapIn.SnapInName, ConnectionManager.DataSource.ID);

            // Stays empty when the key cannot be opened, which leads to the install branch below.
            string value = string.Empty;
            
            //if not 64bit OS, then force reading the 64bit regsitry hive
            if (run64BitsMode && !ApplicationManager.Is64Bit)
            {
                var key64Bits = Wow64RegistryAdvancedHelper.RegOpenKey(Wow64RegistryAdvancedHelper.HKEY_LOCAL_MACHINE, string.Format(RemoteDesktopManagerSnapInPathx64, Daldevel.RemoteDesktopManager.Business.PS.RDMPSSnapIn.SnapInName), 0);
                if (Wow64RegistryAdvancedHelper.IsKeyValid(key64Bits))
                {
                    value = Wow64RegistryAdvancedHelper.GetKeyStringValue(key64Bits, ModuleName);
                }
            }
            else
            {
                var path = string.Format(run64BitsMode ? RemoteDesktopManagerSnapInPathx64 : RemoteDesktopManagerSnapInPath, Daldevel.RemoteDesktopManager.Business.PS.RDMPSSnapIn.SnapInName);
                value = RegistryUtils.GetStringValue(Registry.LocalMachine, path, ModuleName);
            }

            if (value == assemblyFile)
            {
                return command;
            }

            runAsAdministrator = true;
            // The alias finds installutil.exe in the runtime directory of the session's own .NET
            // runtime when the script runs. It registers assemblyFile before the original load
            // command runs, and runAsAdministrator tells the caller this longer form was produced.
            command = string.Format("set-alias installutil \"$([System.Runtime.InteropServices.RuntimeEnvironment]::GetRuntimeDirectory())installutil.exe\";installutil \"{0}\";{1};", assemblyFile, command);

            return command;
        }

        public static void OpenCmdLet()
        {
            var connection = ConnectionManager.CreateConnectionInstance(ConnectionType.PowerShell, false);
            connection.Name = UIResources.mnuPowerShellCmdLet;
            connection.OpenEmbedded = true;
            connection.PowerShell.Debug = true;
            connection.PowerShell.LoadRDMCmdLet = true;
            connection.PowerShell.ResizeWindow = true;
            connection.PowerShell.NoExit = true;

            ConnectionManager.OpenConnection(connection, OpenConnectionMode.Default);
        }

        /// <summary>
        /// Returns null when powershell.exe fails validation or the connector gives no result, and
        /// otherwise returns the started process. The settings are wrapped in a fresh Connection
        /// and always launched in External mode.
        /// </summary>
        public static Process RunScript(PowerShellConnection powerShellConnection)
        {
            var powershellExe = FileManager.GetApplicationExecutable("PowerShell", "powershell.exe");
            if (!FileManager.ValidateInstalledApplication("powershell.exe", powershellExe))
            {
                return null;
            }

            var connection = new Connection();
            connection.PowerShell = powerShellConnection;

            BaseConnector powerShellConnector = new PowerShellConnector();
            var processResult = powerShellConnector.Connect(connection, OpenConnectionMode.External);
            return processResult == null ? null : processResult.Process;
        }

        /// <summary>
        /// A minVersion of -1 means no version check. Example: with minVersion 3 on a host
        /// reporting version 2, the guard prints the two messages, waits for one key and exits
        /// before scriptContent runs. Without a $psversiontable variable, the version is taken as
        /// 1.0.
        /// </summary>
        public static Process RunScript(string scriptContent, bool run64BitsMode, bool resizeWindow, bool noExit, int minVersion = -1)
        {
            var powerShellConnection = new Connection();
            if (minVersion != -1)
            {
                var sb = new StringBuilder();
                sb.Append(@"if (test-path variable:psversiontable) {$ver = $psversiontable.psversion} else {$ver = [version]""1.0.0.0""}");
                sb.AppendFormat(@"if ($ver.Major -lt {0}) {{", minVersion);
                sb.AppendFormat(@"    Write-Host ""You need Powershell v{0} to use this feature"";", minVersion);
                sb.Append(@"    Write-Host ""Press any key to continue ..."";");
                sb.Append(@"    $x = $host.UI.RawUI.ReadKey(""NoEcho,IncludeKeyDown"");");
                sb.Append(@"    exit;");
                sb.AppendLine("}");

                sb.Append(scriptContent);

                powerShellConnection.PowerShell.Command = sb.ToString();
            }
            else
            {
                powerShellConnection.PowerShell.Command = scriptContent;
            }

            powerShellConnection.PowerShell.Run64BitsMode = run64BitsMode;
            powerShellConnection.PowerShell.ResizeWindow = resizeWindow;
            powerShellConnection.PowerShell.NoExit = noExit;

            return RunScript(powerShellConnection.PowerShell);
        }

    }
}
