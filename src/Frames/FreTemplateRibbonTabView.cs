using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Backstage page of the templates: the template manager, then one button for the default
    /// template of each entry type.
    /// </summary>
    public class FreTemplateRibbonTabView : FreImportRibbonTabView
    {
        protected override IEnumerable<ToolStripItem> GetMenuItems()
        {
            MainMenuManager menus = UIManager.MainMenuManager;
            return new ToolStripItem[] { menus.MnuTemplates, new ToolStripSeparator() }
                .Concat(menus.MnuDefaultTemplates.DropDownItems.Cast<ToolStripItem>())
                .ToList();
        }
    }
}
