/*
 * Holds the display data for one session tool: a name, an ID, small and large images, whether it
 * is a system tool, and the visibility it starts with.
 */
using System.Drawing;
using Daldevel.RemoteDesktopManager.Helpers;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class SessionTool
    {
        #region Public properties

        public MacroScriptToolVisibility DefaultVisibility
        {
            get;
            set;
        }

        public string ID
        {
            get;
            set;
        }

        public bool IsSystem
        {
            get;
            set;
        }

        public Image LargeImage
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public Image SmallImage
        {
            get;
            set;
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Unless told otherwise, a tool is marked as a system tool and starts with Always
        /// visibility; every value is stored as passed, with no null checks.
        /// </summary>
        public SessionTool(string name, string id, Image smallImage, Image largeImage, MacroScriptToolVisibility defaultVisibility = MacroScriptToolVisibility.Always, bool isSystem = true)
        {
            this.Name = name;
            this.ID = id;
            this.IsSystem = isSystem;
            this.SmallImage = smallImage;
            this.LargeImage = largeImage;
            this.DefaultVisibility = defaultVisibility;
        }

        #endregion
    }
}
