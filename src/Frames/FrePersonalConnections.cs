using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// The user's personal entries (kept apart from the data source); a double click opens the
    /// entry. Its selection is the main window's personal connection source.
    /// </summary>
    public class FrePersonalConnections : FreBaseConnectionList
    {
        public IConnectionSource PersonalConnectionSource
        {
            get { return new VirtualConnectionSource(CurrentConnections); }
        }

        public void LoadPersonalConnections()
        {
            LoadItems(PersonalConnectionManager.Connections, c => c.Name, null, c => c.Group);
        }

        protected override void RunItem(object item)
        {
            ConnectionManager.OpenConnection((Connection)item, OpenConnectionMode.Default);
        }
    }
}
