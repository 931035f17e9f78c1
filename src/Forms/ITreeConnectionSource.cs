using DevExpress.XtraTreeList;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// An entry view that shows its entries in a tree.
    /// </summary>
    public interface ITreeConnectionSource : IConnectionSource
    {
        TreeList TreeView { get; }
    }
}
