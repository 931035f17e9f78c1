using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Backstage page of the online backup menu: one button for each entry of the menu.
    /// </summary>
    public class FreBackupRibbonTabView : FreImportRibbonTabView
    {
        protected override IEnumerable<ToolStripItem> GetMenuItems()
        {
            return UIManager.MainMenuManager.MnuRDMOBackup.DropDownItems.Cast<ToolStripItem>().ToList();
        }
    }
}
