using System.Linq;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// The enabled application tools; a double click starts the tool.
    /// </summary>
    public class FreApplicationTools : FreBaseConnectionList
    {
        public void LoadApplicationTools()
        {
            LoadItems(ApplicationToolManager.ApplicationTools.Where(t => t.Enabled), t => t.Name, t => t.LargeImage, null);
        }

        protected override void RunItem(object item)
        {
            ((BaseApplicationTool)item).Execute();
        }
    }
}
