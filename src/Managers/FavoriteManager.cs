using System;
using System.Collections.Generic;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class FavoriteManager
    {
        /// <summary>
        /// Returns an array of all the shared and local favorites.
        /// </summary>
        public static Connection[] Favorites
        {
            get
            {
                // Until connections are loaded or offline mode is set, an empty array is returned
                // rather than a partial list.
                if (!ConnectionManager.IsReadyOrOffline)
                {
                    return new Connection[0];
                }

                List<Connection> result = new List<Connection>();

                foreach (Connection connection in ConnectionManager.Connections)
                {
                    // Shortcut copies are skipped so a shortcut appears once, through its root
                    // entry, rather than once per copy.
                    if (!connection.IsShortcut || connection.IsShortcutRoot)
                    {
                        if (IsFavorite(connection))
                        {
                            result.Add(connection);
                        }
                    }
                }

                return result.ToArray();
            }
        }

        /// <summary>
        /// Adds a connection to the local favorite list.
        /// </summary>
        public static void AddToLocalFavorite(Connection connection)
        {
            // The duplicate check keeps each ID in the local list only once and avoids an extra
            // save when nothing changes.
            if (connection == null || IsLocalFavorite(connection))
            {
                return;
            }

            OptionManager.OptionExtension.UserFavorites.Add(connection.ID);
            OptionManager.SaveOptionExtension();
        }

        /// <summary>
        /// Checks if a connection is present in the favorite list (shared or local). Gives priority to shared favorites.
        /// </summary>
        public static bool IsFavorite(Connection connection)
        {
            if (connection == null)
            {
                return false;
            }

            // When the data source disables shared favorites, a connection flagged
            // IncludeInFavorite counts only if it is also in the local list.
            if (!ConnectionManager.DataSourceSettings.DisableSharedFavorites && IsSharedFavorite(connection))
            {
                return true;
            }
            return IsLocalFavorite(connection);
        }

        /// <summary>
        /// Checks if a connection is present in the local favorite list.
        /// </summary>
        public static bool IsLocalFavorite(Connection connection)
        {
            if (connection == null)
            {
                return false;
            }

            return OptionManager.OptionExtension.UserFavorites.Contains(connection.ID);
        }

        /// <summary>
        /// Checks if a connection is present in the shared favorite list.
        /// </summary>
        public static bool IsSharedFavorite(Connection connection)
        {
            if (connection == null)
            {
                return false;
            }

            // Shared favorite status is read from the connection itself, not from the user's
            // options.
            return connection.IncludeInFavorite;
        }

        /// <summary>
        /// Removes a connection from the local favorite list.
        /// </summary>
        public static void RemoveFromLocalFavorite(Connection connection)
        {
            // Returns before saving when the connection is not a local favorite, so the options
            // are written only after a real change.
            if (connection == null || !IsLocalFavorite(connection))
            {
                return;
            }

            OptionManager.OptionExtension.UserFavorites.Remove(connection.ID);
            OptionManager.SaveOptionExtension();
        }
    }
}
