/*
 * Starts powershell.exe in the console tab of the base console view, building its arguments from
 * the entry's PowerShell settings with variables expanded. CreateStartInfo returns null when the
 * view has no entry.
 */
using System.Diagnostics;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// Runs the entry's PowerShell command in a console inside the tab.
    /// </summary>
    public class FreEmbeddedPowerShell : FreEmbeddedCmd
    {
        #region Constructors

        public FreEmbeddedPowerShell(EmbededConnectionResult connectionResult)
            : base(connectionResult)
        {
        }

        #endregion

        #region Methods

        protected override ProcessStartInfo CreateStartInfo()
        {
            if (this.Connection == null)
            {
                return null;
            }

            PowerShellConnection settings = this.Connection.PowerShell;
            ProcessArgumentBuilder arguments = new ProcessArgumentBuilder("-");
            arguments.AddSwitch("-NoLogo");
            if (settings.NoExit)
            {
                // -NoExit keeps the PowerShell session open after the command finishes.
                arguments.AddSwitch("-NoExit");
            }

            string command = VariableManager.ExpandVariables(settings.Command);
            if (!string.IsNullOrEmpty(command))
            {
                // The command is wrapped in a script block call, and its double quotes are escaped
                // with backslashes so that it stays one quoted argument. For example, Get-Item
                // "C:\x" becomes "& {Get-Item \"C:\x\"}".
                arguments.AddSwitchAndValue("-Command", "\"& {" + command.Replace("\"", "\\\"") + "}\"");
            }

            // The entry's extra arguments, with variables expanded, come last.
            arguments.AddValue(VariableManager.ExpandVariables(settings.Arguments));
            return new ProcessStartInfo("powershell.exe", arguments.ToString());
        }

        #endregion
    }
}
