using System.Linq;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// The entries opened most recently, the latest first; a double click opens the entry.
    /// </summary>
    public class FreMRUConnections : FreBaseConnectionList
    {
        public void LoadMRUConnections()
        {
            LoadItems(MRUConnectionManager.MRU.Where(m => m.Connection != null).OrderByDescending(m => m.Date).Select(m => m.Connection), c => c.Name, null, null);
        }

        protected override void RunItem(object item)
        {
            ConnectionManager.OpenConnection((Connection)item, OpenConnectionMode.Default);
        }
    }
}
