using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Backstage page of the export menu: one button for each entry of the menu.
    /// </summary>
    public class FreExportRibbonTabView : FreImportRibbonTabView
    {
        protected override IEnumerable<ToolStripItem> GetMenuItems()
        {
            return UIManager.MainMenuManager.MnuExport.DropDownItems.Cast<ToolStripItem>().ToList();
        }
    }
}
