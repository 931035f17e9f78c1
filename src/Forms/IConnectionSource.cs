/*
 * Declares what an entry view exposes to the rest of the program: the entry, entries or group
 * under the selection or focus, whether a group or the root is selected, and calls to select,
 * expand, rename, focus and refresh. Refreshing is offered as a single RefreshView call or as
 * BeginRefreshView and EndRefreshView, each taking the same checkOnline flag.
 */
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// A view that shows entries and tells which are selected.
    /// </summary>
    public interface IConnectionSource
    {
        ConnectionSourceContext ConnectionSourceContext { get; }

        bool ContainsFocus { get; }

        Connection CurrentConnection { get; }

        Connection[] CurrentConnections { get; }

        Connection[] CurrentConnectionsWithGroups { get; }

        Connection CurrentConnectionWithGroup { get; }

        Connection CurrentFocusedConnection { get; }

        string CurrentGroup { get; }

        Connection CurrentGroupConnection { get; }

        Connection[] CurrentSelection { get; }

        bool IsConnectionRootSelected { get; }

        bool IsGroupSelected { get; }

        void BeginRefreshView(bool checkOnline);

        void BeginRename();

        void EndRefreshView(bool checkOnline);

        void ExpandGroup(string groupName, ConnectionRootType connectionRootType);

        void FocusList();

        void NotifyCurrentConnectionListChanged();

        void RefreshView(bool checkOnline);

        void SelectConnection(Connection connection);

        /// <summary>
        /// Same as the one-argument SelectConnection, with a flag telling the view whether to
        /// expand as well.
        /// </summary>
        void SelectConnection(Connection connection, bool expand);

        void SelectConnections(Connection[] connections);

        void SelectGroup(string groupName, ConnectionRootType connectionRootType);
    }
}
