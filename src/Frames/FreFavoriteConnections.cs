/*
 * Fills the list from FavoriteManager.Favorites with name and group selectors, and opens the item
 * that is run with the default open mode.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// The favorite entries; a double click opens the entry.
    /// </summary>
    public class FreFavoriteConnections : FreBaseConnectionList
    {
        public void LoadFavoriteConnections()
        {
            LoadItems(FavoriteManager.Favorites, c => c.Name, null, c => c.Group);
        }

        protected override void RunItem(object item)
        {
            // The item must be a Connection, or the cast throws.
            ConnectionManager.OpenConnection((Connection)item, OpenConnectionMode.Default);
        }
    }
}
