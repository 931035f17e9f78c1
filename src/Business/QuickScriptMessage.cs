/*
 * Carries the settings for running a quick script: its kind (Run, CommandLine or PowerShell),
 * command line, arguments, working directory and run options. The constructor sets the same values
 * the DefaultValue attributes declare, and the bool properties start false by default. A new
 * message therefore already equals its declared defaults.
 */
using System.ComponentModel;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class QuickScriptMessage
    {
        public enum QuickScriptMessageType
        {
            Run,
            CommandLine,
            PowerShell
        }

        public QuickScriptMessage()
        {
            Arguments = string.Empty;
            CommandLine = string.Empty;
            WorkingDirectory = string.Empty;
            Type = QuickScriptMessageType.Run;
        }

        [DefaultValue("")]
        public string Arguments { get; set; }

        [DefaultValue("")]
        public string CommandLine { get; set; }

        [DefaultValue(false)]
        public bool KeepOpen { get; set; }

        [DefaultValue(false)]
        public bool NoProfile { get; set; }

        [DefaultValue(false)]
        public bool RunAsAdministrator { get; set; }

        [DefaultValue(QuickScriptMessageType.Run)]
        public QuickScriptMessageType Type { get; set; }

        [DefaultValue(false)]
        public bool UseDefaultWorkingDirectory { get; set; }

        [DefaultValue("")]
        public string WorkingDirectory { get; set; }
    }
}
