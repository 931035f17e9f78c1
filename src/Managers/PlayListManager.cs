/*
 * Manages named play lists, each a list of connection references stored as one XML file per name
 * in the current play list directory. Play lists are loaded and saved through
 * SerializationManager, edited in a dialog, and opened by looking each item up in
 * ConnectionManager and opening it with a pause between items. A reserved "LastOpened" play list
 * records the embedded connections open at save time and, on startup, is the fallback when no
 * default play list is set or it can't be loaded. GetPlayListNames hides that reserved name;
 * GetPlayLists does not.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class PlayListManager
    {
        public const string LastOpenedTabPlayListName = "LastOpened";

        /// <summary>
        /// The clone gets the same Name and List; with resetDataSourceID, every item in the new
        /// play list's List is re-pointed to the current data source.
        /// </summary>
        public static ConnectionPlayList ClonePlayList(ConnectionPlayList connectionPlayList, bool resetDataSourceID)
        {
            var newPlayList = new ConnectionPlayList(connectionPlayList.Name, connectionPlayList.List);

            if (!resetDataSourceID)
            {
                return newPlayList;
            }

            foreach (var item in newPlayList.List)
            {
                item.DataSourceID = ConnectionManager.DataSource.ID;
            }

            return newPlayList;
        }

        public static void DeletePlayList(string name)
        {
            string playListFileName = GetPlayListFileName(name);
            // A missing file is a no-op rather than an error.
            if (!File.Exists(playListFileName)) 
            { 
                return;
            }

            File.Delete(playListFileName);
        }

        public static ConnectionPlayList EditPlayList(ConnectionPlayList playList)
        {
            using (var frm = new FrmPlayListEditor())
            {
                frm.LoadPlayList(playList);
                // The editor is not allowed to confirm with no connection selected; a cancelled
                // dialog returns null.
                frm.AllowNoSelection = false;

                if (frm.ShowDialog() != DialogResult.OK) { return null; }
                return frm.ConnectionPlayList;
            }
        }

        public static void ExecutePlayList(ConnectionPlayList playList, bool embedded, bool checkDataSource = true)
        {
            if (playList == null)
            {
                return;
            }

            foreach (var connectionPlayListItem in playList.List)
            {
                // Items from another data source are skipped unless checkDataSource is false.
                if (connectionPlayListItem.DataSourceID == ConnectionManager.DataSource.ID || !checkDataSource)
                {
                    Connection connection = ConnectionManager.FindConnection(connectionPlayListItem.ConnectionID);
                    if (connection != null)
                    {
                        var openMode = connectionPlayListItem.OpenConnectionMode;
                        // embedded forces every item to open embedded, overriding each item's own
                        // saved mode.
                        if (embedded)
                        {
                            openMode = OpenConnectionMode.Embedded;
                        }

                        ConnectionManager.OpenConnection(connection, new OpenConnectionParameter(openMode) { FocusApplication = false });
                        // The wait follows only connections that were found and opened; items with
                        // no matching connection add no delay.
                        UIManager.Sleep(playList.WaitTime);
                    }
                }
            }
        }

        public static void ExecutePlayList(string name, bool embedded, bool checkDataSource = true)
        {
            ExecutePlayList(GetPlayList(name), embedded, checkDataSource);
        }

        public static ConnectionPlayList GetPlayList(string name)
        {
            // Any failure, such as a missing or malformed file, is logged and gives null.
            try
            {
                string playListFileName = GetPlayListFileName(name);
                return SerializationManager.LoadObjectFromFile<ConnectionPlayList>(playListFileName, false);
            }
            catch (Exception ex)
            {
                LogManager.LogDebugError(ex);
                return null;
            }
        }

        public static string[] GetPlayListNames()
        {
            // Lists every file in the directory regardless of extension and strips the extension;
            // only the "LastOpened" name is left out.
            string[] files = Directory.GetFiles(FileManager.CurrentPlayListDirectory);
            List<string> list = new List<string>();

            foreach (string file in files)
            {
                string name = Path.GetFileNameWithoutExtension(file);
                if (!IsExcluded(name))
                {
                    list.Add(name);
                }
            }

            return list.ToArray();
        }
        /// <summary>
        /// Files that fail to load are logged and skipped; the reserved "LastOpened" file is
        /// included here, since IsExcluded is not applied.
        /// </summary>
        public static ConnectionPlayList[] GetPlayLists()
        {
            string[] files = Directory.GetFiles(FileManager.CurrentPlayListDirectory);
            List<ConnectionPlayList> list = new List<ConnectionPlayList>();

            foreach (string file in files)
            {
                ConnectionPlayList playList = null;

                try
                {
                    playList = SerializationManager.LoadObjectFromFile<ConnectionPlayList>(file, false);
                }
                catch (Exception ex)
                {
                    LogManager.LogDebugError(ex);
                }

                if (playList != null)
                {
                    list.Add(playList);
                }
            }

            return list.ToArray();
        }
        public static void OpenPlayListOnStartup()
        {
            // Runs only in the enterprise edition, and nothing opens when DefaultPlayList equals
            // that fixed GUID string.
            if (!RegistrationManager.IsEnterpriseEdition || OptionManager.Options.DefaultPlayList == "3177799C-4367-4EB7-8100-6C725091BD12")
            {
                return;
            }

            ConnectionPlayList savedConnectionPlayList = null;

            if (!string.IsNullOrEmpty(OptionManager.Options.DefaultPlayList))
            {
                savedConnectionPlayList = GetPlayList(OptionManager.Options.DefaultPlayList);
            }

            // An empty default or one that fails to load resets the saved default to empty and
            // falls back to the "LastOpened" play list.
            if (savedConnectionPlayList == null)
            {
                SetPlayListToDefault(string.Empty);
                savedConnectionPlayList = GetPlayList(LastOpenedTabPlayListName);
            }

            if (savedConnectionPlayList == null)
            {
                return;
            }

            List<Connection> list = new List<Connection>();

            foreach (ConnectionPlayListItem connectionPlayListItem in savedConnectionPlayList.List)
            {
                // Only items from the current data source whose connection still exists are kept;
                // if none remain, nothing opens.
                if (connectionPlayListItem.DataSourceID == ConnectionManager.DataSource.ID)
                {
                    Connection c = ConnectionManager.FindConnection(connectionPlayListItem.ConnectionID);
                    if (c != null)
                    {
                        list.Add(c);
                    }
                }
            }

            if (list.Count == 0)
            {
                return;
            }

            // Loads the personal connections before any play list is executed.
            PersonalConnectionManager.Refresh();

            if (!OptionManager.Options.PlayListConfirmationAtStartup)
            {
                // Rebuilds a nameless play list from the found connections; for "LastOpened" the
                // per-item open modes saved in the file are copied onto it.
                ConnectionPlayList newConnectionPlayList = new ConnectionPlayList(string.Empty, list.ToArray());

                if (savedConnectionPlayList.Name == LastOpenedTabPlayListName)
                {
                    ApplyOpenConnectionMode(savedConnectionPlayList, newConnectionPlayList);
                }

                ExecutePlayList(newConnectionPlayList, false);
            }
            else
            {
                // With confirmation enabled, the user picks from the found connections, and only
                // an OK result opens the play list the dialog returns.
                using (var frm = new FrmLastOpenedPlayList())
                {
                    frm.LoadConnectionList(list.ToArray());

                    if (frm.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
                    {
                        ConnectionPlayList playList = frm.PlayList;

                        if (savedConnectionPlayList.Name == LastOpenedTabPlayListName)
                        {
                            ApplyOpenConnectionMode(savedConnectionPlayList, playList);
                        }

                        ExecutePlayList(playList, false);
                    }
                }
            }
        }

        /// <summary>
        /// Renaming to the same name succeeds without touching files. Otherwise the play list is
        /// saved under the new name without overwriting, which asks the user first if that file
        /// exists; the old file is deleted only after a successful save. Example: renaming "A" to
        /// "B" when B.xml exists and the user cancels returns false and leaves A.xml in place.
        /// </summary>
        public static bool RenamePlayList(string oldName, string newName)
        {
            if (string.IsNullOrEmpty(oldName) || string.IsNullOrEmpty(newName))
            {
                return false;
            }

            if (oldName == newName)
            {
                return true;
            }

            try
            {
                ConnectionPlayList playList = GetPlayList(oldName);
                if (playList == null)
                {
                    return false;
                }

                playList.Name = newName;

                if (SavePlayList(playList, false))
                {
                    DeletePlayList(oldName);
                    return true;
                }
        
                return false;
            }
            catch (Exception e)
            {
                UIManager.ShowErrorMessage(string.Format(MsgResources.UnableToRenameXList, oldName), false);
                LogManager.LogSilentError(e, true);
                return false;
            }
        }

        public static void SaveOpenedConnections()
        {
            List<ConnectionPlayListItem> list = new List<ConnectionPlayListItem>();
            // Only embedded containers still connected are recorded, each with its data source ID,
            // connection ID and current open mode.
            foreach (FrmEmbeddedContainer active in EmbeddedViewManager.EmbeddedConnectionsConnected)
            {
                if (active.IsConnected)
                {
                    list.Add(new ConnectionPlayListItem(active.Connection.DataSourceID, active.Connection.ID, active.OpenConnectionMode));
                }
            }

            // With nothing open, the stored "LastOpened" file is removed rather than saved empty.
            if (list.Count == 0)
            {
                DeletePlayList(LastOpenedTabPlayListName);
            }
            else
            {
                ConnectionPlayList playList = new ConnectionPlayList(LastOpenedTabPlayListName, list.ToArray());
                SavePlayList(playList);
            }
        }

        public static bool SavePlayList(ConnectionPlayList playList, bool overwrite = true)
        {
            // A null play list or an empty name is refused, because the file name is built from
            // the name.
            if (playList == null || string.IsNullOrEmpty(playList.Name))
            {
                return false;
            }

            string filename = GetPlayListFileName(playList.Name);

            try
            {
                // With overwrite false, an existing file is replaced only after the user confirms;
                // a declined prompt returns false with nothing written.
                if (!overwrite && File.Exists(filename))
                {
                    if (!UIManager.ShowOKCancelConfirmationMessage(MsgResources.ThisPlayListNameAlreadyExistsOverwriteIt))
                    {
                        return false;
                    }
                }

                SerializationManager.SaveObjectToFile(filename, playList);
                return true;
            }
            catch (Exception e)
            {
                // Errors are shown to the user and logged, and reported to the caller as false.
                UIManager.ShowErrorMessage(string.Format(MsgResources.UnableToSaveXList, playList.Name), false);
                LogManager.LogSilentError(e, true);
                return false;
            }
        }

        public static void SelectPlayList(ConnectionPlayList playList)
        {
            if (playList == null)
            {
                return;
            }

            var list = new List<Connection>();
            // Unlike ExecutePlayList, items are not filtered by data source; any ID that
            // ConnectionManager finds is selected.
            foreach (ConnectionPlayListItem connectionPlayListItem in playList.List)
            {
                Connection c = ConnectionManager.FindConnection(connectionPlayListItem.ConnectionID);
                if (c != null)
                {
                    list.Add(c);
                }
            }

            UIManager.FrmMain.SelectConnections(list.ToArray());
        }

        public static void SetPlayListToDefault(string playListName)
        {
            // Options are written only when the value actually changes.
            if (OptionManager.Options.DefaultPlayList != playListName)
            {
                OptionManager.Options.DefaultPlayList = playListName;
                OptionManager.SaveOptions(false);
            }
        }

        private static void ApplyOpenConnectionMode(ConnectionPlayList savedConnectionPlayList, ConnectionPlayList newConnectionPlayList)
        {
            foreach (var connectionPlayListItem in newConnectionPlayList.List)
            {
                // Matches items by ConnectionID; SingleOrDefault throws InvalidOperationException
                // if the saved list holds the same ConnectionID more than once, and items with no
                // match keep their current mode.
                var item = savedConnectionPlayList.List.SingleOrDefault(x => x.ConnectionID == connectionPlayListItem.ConnectionID);
                if (item != null)
                {
                    connectionPlayListItem.OpenConnectionMode = item.OpenConnectionMode;
                }
            }
        }

        private static string GetPlayListFileName(string name)
        {
            // The play list name becomes the file name with an .xml extension, e.g. "Servers" maps
            // to Servers.xml in the current play list directory.
            return FileUtils.Combine(FileManager.CurrentPlayListDirectory, name + ".xml");
        }

        private static bool IsExcluded(string name)
        {
            return name == LastOpenedTabPlayListName;
        }
    }
}
