/*
 * Base dialog for picking an entry from a tree. Derived forms override TreeView,
 * LoadItemsInTreeView and SetControlStates, and on Shown the tree is loaded and then themed.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmSelectTreeViewEntry : FrmBorder
    {
        /// <summary>
        /// Returns null here, so a derived form must override it; OnShown and
        /// AfterLoadItemsInTreeView both use it.
        /// </summary>
        protected virtual TreeView TreeView { get { return null; } }

        /// <summary>
        /// When the option is off, only the first root node is expanded, and an empty tree expands
        /// nothing.
        /// </summary>
        protected void AfterLoadItemsInTreeView()
        {
            if (OptionManager.Options.ExpandSelectionTreeView)
            {
                this.TreeView.ExpandAll();
            }
            else if (this.TreeView.Nodes.Count > 0)
            {
                this.TreeView.Nodes[0].Expand();
            }

            this.SetControlStates();
        }

        protected virtual void LoadItemsInTreeView() { }

        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);

            this.LoadItemsInTreeView();

            GuiHelper.SetExplorerTheme(this.TreeView);
        }

        protected virtual void SetControlStates() { }
    }
}
