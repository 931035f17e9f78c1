using System.ComponentModel;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Events page of the entry editor (what runs before and after the session opens).
    /// </summary>
    public class FreConnectionEventsPanel : FreConnectionPanel
    {
        [DefaultValue(false)]
        public bool EmbeddedMode { get; set; }

        public void SaveConnectionFromControls(Connection connection)
        {
        }
    }
}
