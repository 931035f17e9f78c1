using System;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Forms;

namespace Daldevel.RemoteDesktopManager.Frames.ConnectionViews
{
    /// <summary>
    /// Base of the views (tree, list...) that show all the entries of the data source in the main
    /// window. The main window registers the view, loads the entries into it and asks it for the
    /// selection.
    /// </summary>
    public abstract class FreBaseConnectionView : FreBase, IConnectionSource
    {
        #region Properties

        public ConnectionSourceContext ConnectionSourceContext { get; set; }

        public abstract Connection CurrentConnection { get; }

        public abstract Connection[] CurrentConnections { get; }

        public abstract Connection[] CurrentConnectionsWithGroups { get; }

        public abstract Connection CurrentConnectionWithGroup { get; }

        public virtual Connection CurrentFocusedConnection
        {
            get { return CurrentConnection; }
        }

        public abstract string CurrentGroup { get; }

        public abstract Connection CurrentGroupConnection { get; }

        public abstract Connection[] CurrentSelection { get; }

        public abstract bool IsConnectionRootSelected { get; }

        public abstract bool IsGroupSelected { get; }

        /// <summary>
        /// The main window the view was registered in.
        /// </summary>
        protected IMainForm MainForm { get; private set; }

        #endregion Properties

        #region Methods

        public virtual void BeginRefreshView(bool checkOnline)
        {
        }

        public abstract void BeginRename();

        public virtual void EndRefreshView(bool checkOnline)
        {
        }

        public abstract void ExpandGroup(string groupName, ConnectionRootType connectionRootType);

        /// <summary>
        /// The view item that shows the entry of the given id in the given group, or null.
        /// </summary>
        public abstract object FindItem(Guid id, string groupName);

        public abstract void FocusList();

        public virtual void Initialize(IMainForm mainForm)
        {
            MainForm = mainForm;
        }

        public abstract void LoadConnectionList(Connection[] connections);

        public virtual void LoadStates()
        {
        }

        /// <summary>
        /// Tells the view that the main window switched to another kind of view.
        /// </summary>
        public virtual void NotifyConnectionViewChanged(AllConnectionView connectionView)
        {
        }

        public virtual void NotifyCurrentConnectionListChanged()
        {
        }

        /// <summary>
        /// Reloads the entries; with keepState the view keeps what it showed (expanded groups).
        /// </summary>
        public virtual void RefreshConnectionList(Connection[] connections, bool keepState)
        {
            LoadConnectionList(connections);
        }

        public abstract void RefreshPingStatus(Connection connection, object item);

        public virtual void RefreshView(bool checkOnline)
        {
            BeginRefreshView(checkOnline);
            try
            {
                LoadConnectionList(Managers.ConnectionManager.Connections);
            }
            finally
            {
                EndRefreshView(checkOnline);
            }
        }

        public virtual void SaveStates(bool saveToOptions)
        {
        }

        public abstract void SelectConnection(Connection connection);

        public abstract void SelectConnection(Connection connection, bool expand);

        public abstract void SelectConnections(Connection[] connections);

        public abstract void SelectGroup(string groupName, ConnectionRootType connectionRootType);

        public virtual void SetControlStates()
        {
        }

        /// <summary>
        /// Gives the focus to the view when it becomes the one shown.
        /// </summary>
        public virtual void SelectView()
        {
            Select();
            FocusList();
        }

        public virtual void UpdateConnectedConnection(Guid id, string groupName, string remoteAppName)
        {
        }

        public virtual void UpdateDisconnectedConnection(Guid id, string groupName, string remoteAppName)
        {
        }

        #endregion Methods
    }
}
