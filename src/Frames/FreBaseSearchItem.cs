using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Editor of the value of one advanced search criterion; each kind of criterion has its own.
    /// It shows the values of a SearchItemData and writes what the user chose back into it.
    /// </summary>
    public class FreBaseSearchItem : FreBase
    {
        public virtual void LoadFromData(SearchItemData data)
        {
        }

        public virtual void SaveToData(SearchItemData data)
        {
        }
    }
}
