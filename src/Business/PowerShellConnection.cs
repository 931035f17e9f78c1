using System.ComponentModel;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// A PowerShell session: a command or a script kept in the entry, and the options of the console it runs in.
    /// </summary>
    public class PowerShellConnection : BaseConnection
    {
        [DefaultValue("")]
        public string Arguments { get; set; }

        [DefaultValue("")]
        public string Command { get; set; }

        [DefaultValue(false)]
        public bool Debug { get; set; }

        [DefaultValue("")]
        public string EmbeddedScript { get; set; }

        [DefaultValue(false)]
        public bool IsEmbeddedScript { get; set; }

        /// <summary>
        /// Loads the cmdlets of this program in the console.
        /// </summary>
        [DefaultValue(false)]
        public bool LoadRDMCmdLet { get; set; }

        [DefaultValue(false)]
        public bool NoExit { get; set; }

        [DefaultValue(false)]
        public bool ResizeWindow { get; set; }

        [DefaultValue(false)]
        public bool Run64BitsMode { get; set; }

        public PowerShellConnection Clone()
        {
            return this.MemberwiseClone() as PowerShellConnection;
        }
    }
}
