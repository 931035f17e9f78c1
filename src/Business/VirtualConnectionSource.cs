/*
 * Acts as an IConnectionSource over a fixed set of connections given at construction, with no list
 * control behind it. The first connection serves as the current and focused one, and every
 * selection or list query returns all of them. It never reports a group or the root as selected,
 * and its view, focus and selection methods do nothing.
 */
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.Utils;
using System.Collections.Generic;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class VirtualConnectionSource : IConnectionSource
    {
		/// <summary>
		/// Filled only by the constructor; nothing here adds or removes entries afterwards.
		/// </summary>
		private readonly List<Connection> list = new List<Connection>();

		public VirtualConnectionSource(params Connection[] connections)
        {
			// Null or no arguments leave the list empty, so the current-connection properties then
			// return null.
			if (ArrayUtils.IsNullOrEmpty(connections))
				return;

			list.AddRange(connections);		
		}

		#region IConnectionSource Members

        public Daldevel.RemoteDesktopManager.ConnectionSourceContext ConnectionSourceContext
        {
            get { return Daldevel.RemoteDesktopManager.ConnectionSourceContext.Virtual; }
        }

        public bool ContainsFocus
        {
            get { return false; }
        }

        public Connection CurrentConnection
        {
            get
            {
				// The first connection given counts as current; returns null when the list is
				// empty.
				if (list.Count == 0) return null;
				return list[0];
            }
        }

        public Connection CurrentConnectionWithGroup
        {
            get
            {
				if (list.Count == 0) return null;
				return list[0];
            }
        }

        public Connection[] CurrentSelection
        {
            // ToArray builds a new array on each call, so callers cannot change the list through
            // it.
            get { return list.ToArray(); }
        }

        public Connection[] CurrentConnections
        {
            get { return list.ToArray(); }
        }

        public Connection[] CurrentConnectionsWithGroups
        {
            get { return list.ToArray(); }
        }

        public Connection CurrentFocusedConnection
        {
            // Same first-connection rule as CurrentConnection.
            get { return CurrentConnection; }
        }

        public string CurrentGroup
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Returns null, since no group can be selected here.
        /// </summary>
        public Connection CurrentGroupConnection
        {
            get { return null; }
        }

        public bool IsConnectionRootSelected
        {
            get { return false; }
        }

        public bool IsGroupSelected
        {
            get { return false; }
        }

        public void BeginRefreshView(bool checkOnline)
        {
        }

        public void BeginRename()
        {
        }

        public void EndRefreshView(bool checkOnline)
        {
        }

        public void ExpandGroup(string groupName, Business.ConnectionRootType connectionRootType)
        {
        }

        public void FocusList()
        {
            
        }

        public void NotifyCurrentConnectionListChanged()
        {
            
        }

        public void RefreshView(bool checkOnline)
        {
            
        }

        public void SelectConnection(Connection connection, bool expand)
        {
            
        }

        public void SelectConnection(Connection connection)
        {
            
        }

        public void SelectConnections(Connection[] connections)
        {
            
        }

        public void SelectGroup(string groupName, Business.ConnectionRootType connectionRootType)
        {
            
        }

		#endregion
	}
}
