/*
 * Keeps a most-recently-used list of connection IDs for each data source inside the option
 * extension and saves the options after each change. AddMRU removes and then re-adds an ID, so it
 * appears once, and trims the stored buffer to twice the display limit. The MRU property resolves
 * stored IDs to connections, drops IDs that no longer resolve, and returns at most MRUMaxItem
 * entries.
 */
using System.Collections.Generic;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class MRUConnectionManager
    {
        public static MRUConnectionDetail[] MRU
        {
            get
            {
                // A limit of zero or less disables the list entirely.
                if (OptionManager.Options.MRUMaxItem < 1)
                {
                    return new MRUConnectionDetail[0];
                }

                List<MRUConnectionDetail> mruList = new List<MRUConnectionDetail>();

                MRUItem mruItem = GetMRUItem(ConnectionManager.DataSource.ID, OptionManager.OptionExtension.MRU);
                List<System.Guid> connectionIdsToRemove = new List<System.Guid>();

                // IDs whose connection cannot be found are only collected here and are removed
                // after the loop, not while MRUConnections is being enumerated.
                foreach (MRUConnection mruConnection in mruItem.MRUConnections)
                {
                    Connection connection = ConnectionManager.FindConnection(mruConnection.ID);

                    if (connection == null)
                    {
                        connectionIdsToRemove.Add(mruConnection.ID);
                        continue;
                    }

                    MRUConnectionDetail detail = new MRUConnectionDetail()
                    {
                        Connection = connection,
                        Date = mruConnection.Date
                    };
                    mruList.Add(detail);

                    if (mruList.Count >= OptionManager.Options.MRUMaxItem)
                    {
                        break;
                    }
                }

                foreach (System.Guid id in connectionIdsToRemove)
                {
                    mruItem.Remove(id);
                }
                
                return mruList.ToArray();
            }
        }

        /// <summary>
        /// The stored buffer holds twice the display limit. For example, an MRUMaxItem of 10 keeps
        /// up to 20 IDs, which leaves spare entries to fill the list when some stored IDs no longer
        /// resolve.
        /// </summary>
        private static int MaxMRUBufferItem
        {
            get
            {
                return OptionManager.Options.MRUMaxItem * 2;
            }
        }

        public static void AddMRU(System.Guid connectionID)
        {
            if (ConnectionManager.DataSource == null || OptionManager.Options.MRUMaxItem < 1)
            {
                return;
            }

            MRUItem item = GetMRUItem(ConnectionManager.DataSource.ID, OptionManager.OptionExtension.MRU);
            // Removing before adding keeps each ID in the list at most once.
            item.Remove(connectionID);
            item.Add(connectionID);

            while (item.MRUConnections.Count > MaxMRUBufferItem)
            {
                item.MRUConnections.RemoveAt(item.MRUConnections.Count - 1);
            }

            OptionManager.SaveOptionExtension();
        }

        public static void Clear()
        {
            MRUItem item = GetMRUItem(ConnectionManager.DataSource.ID, OptionManager.OptionExtension.MRU);
            item.Clear();
            OptionManager.SaveOptionExtension();
        }

        private static MRUItem GetMRUItem(System.Guid id, List<MRUItem> mruList)
        {
            foreach (MRUItem item in mruList)
            {
                if (item.SourceID == id)
                {
                    return item;
                }
            }

            MRUItem newItem = new MRUItem()
            {
                SourceID = id
            };
            mruList.Add(newItem);

            return newItem;
        }
    }
}
