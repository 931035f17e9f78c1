using System.ComponentModel;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// A script session: a script file, or a script kept in the entry, with its arguments.
    /// </summary>
    public class ScriptConnection : BaseConnection
    {
        [DefaultValue("")]
        public string Arguments { get; set; }

        [DefaultValue("")]
        public string EmbeddedScript { get; set; }

        [DefaultValue(false)]
        public bool IsEmbeddedScript { get; set; }

        public ScriptConnection Clone()
        {
            return this.MemberwiseClone() as ScriptConnection;
        }
    }
}
