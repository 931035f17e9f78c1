/*
 * Flags for which panel tabs are shown. The constructor turns every flag on to match its
 * DefaultValue(true), so XmlSerializer writes only the tabs that have been hidden.
 */
using System.ComponentModel;

namespace Daldevel.RemoteDesktopManager.Business.Options
{
    public class OptionUILayout
    {
        public OptionUILayout()
        {
            ShowTabOpenedConnections = true;
            ShowTabMRU = true;
            ShowTabFavorites = true;
            ShowTabPersonalConnections = true;
            ShowTabTools = true;
            ShowTabHeader = true;
        }

        [DefaultValue(true)]
        public bool ShowTabFavorites { get; set; }

        [DefaultValue(true)]
        public bool ShowTabHeader { get; set; }

        [DefaultValue(true)]
        public bool ShowTabMRU { get; set; }
        
        [DefaultValue(true)]
        public bool ShowTabOpenedConnections { get; set; }

        [DefaultValue(true)]
        public bool ShowTabPersonalConnections { get; set; }

        [DefaultValue(true)]
        public bool ShowTabTools { get; set; }
    }
}
