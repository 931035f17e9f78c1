using Daldevel.RemoteDesktopManager.Business;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// An entry view that shows its entries in a tree.
    /// </summary>
    public interface ITreeConnectionSource : IConnectionSource
    {
        TreeListNode[] CurrentSelectedNodes { get; }

        TreeList TreeView { get; }

        Connection[] GetGroupConnections(TreeListNode groupNode, bool recursive);
    }
}
