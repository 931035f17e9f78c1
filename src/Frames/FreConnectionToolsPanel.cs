using System.ComponentModel;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Tools page of the entry editor (the computer tools run against the entry's host).
    /// </summary>
    public class FreConnectionToolsPanel : FreConnectionPanel
    {
        [DefaultValue(null)]
        public string GroupText { get; set; }

        [DefaultValue(false)]
        public bool HideGroupLabels { get; set; }

        /// <summary>
        /// Writes the fields into the entry; false keeps the editor open.
        /// </summary>
        public bool SaveConnectionFromControls(ConnectionEditMode connectionEditMode, Connection connection)
        {
            return true;
        }
    }
}
