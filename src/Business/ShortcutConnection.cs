using System.ComponentModel;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Link of a shortcut entry to the entry it stands for.
    /// </summary>
    public class ShortcutConnection : BaseConnection
    {
        [DefaultValue("")]
        public string SourceID { get; set; }

        public ShortcutConnection Clone()
        {
            return this.MemberwiseClone() as ShortcutConnection;
        }
    }
}
