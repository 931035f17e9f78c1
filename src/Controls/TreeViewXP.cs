using System;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Controls
{
    /// <summary>
    /// Tree view drawn with the system explorer theme where the system has one.
    /// </summary>
    public class TreeViewXP : TreeView
    {
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            ExplorerTheme.Apply(this);
        }
    }
}
