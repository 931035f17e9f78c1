/*
 * Keeps one data source's list of recently used connection IDs, each with a timestamp, newest
 * first. MRUConnectionArray is the form XML serialization sees: reading it gives an array copy,
 * and setting it refills the same list. MRUConnections hands out the live list and is left out of
 * XML. Add puts entries at the front, and Remove drops every entry with a matching ID.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    using Daldevel.RemoteDesktopManager.Business.DataSources;

    public class MRUConnection
    {
        public DateTime Date { get; set; }
        public Guid ID { get; set; }
    }

    public class MRUConnectionDetail
    {
        public Connection Connection { get; set; }
        public DateTime Date { get; set; }

        public MRUConnectionDetail()
        {
        }
    }

    /// <summary>
    /// Most Recently Used item group
    /// </summary>
    public class MRUItem
    {
        // Private fields
        private readonly List<MRUConnection> mruConnections = new List<MRUConnection>();

        public MRUConnection[] MRUConnectionArray
        {
            get
            {
                // A copy is returned, so changes made to the array by callers never reach the
                // stored list.
                List<MRUConnection> list = new List<MRUConnection>(mruConnections);
                return list.ToArray();
            }
            set
            {
                // The list is refilled in place rather than replaced, so anyone holding the list
                // from MRUConnections still sees the new contents.
                this.mruConnections.Clear();
                foreach (MRUConnection mru in value)
                {
                    this.mruConnections.Add(mru);
                }
            }
        }

        /// <summary>
        /// Guid of data source
        /// </summary>
        public Guid SourceID { get; set; }

        /// <summary>
        /// Sessions list
        /// </summary>
        [XmlIgnore]
        public List<MRUConnection> MRUConnections
        {
            get
            {
                return this.mruConnections;
            }
        }

        /// <summary>
        /// Add a new item
        /// </summary>
        public void Add(Guid aID)
        {

            MRUConnection mru = new MRUConnection();

            mru.Date = DateTime.Now;
            mru.ID = aID;

            // Inserting at index 0 keeps the newest entry first. An ID already in the list is not
            // removed, so adding it again leaves two entries for it.
            this.mruConnections.Insert(0, mru);
        }

        /// <summary>
        /// Clear items
        /// </summary>
        public void Clear()
        {
            this.mruConnections.Clear();
        }

        /// <summary>
        /// Remove a item
        /// </summary>
        /// <param name="aID">Id of the session</param>
        public void Remove(Guid aID)
        {
            // Walking backwards lets RemoveAt run without skipping items, and every duplicate is
            // removed. For example, removing A from [A, B, A]: i=2 removes, i=1 keeps, i=0
            // removes, leaving [B].
            for (int i = this.mruConnections.Count - 1; i > -1; i--)
            {
                if (this.mruConnections[i].ID == aID)
                {
                    this.mruConnections.RemoveAt(i);
                }
            }
        }
    }
}
