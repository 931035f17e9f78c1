using System.Collections.Generic;
using System.Drawing;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// A refactoring offered in the Refactor menu and ribbon; the menu item is named
    /// "Mnu" + GroupName + Name.
    /// </summary>
    public abstract class RefactoringAction
    {
        private readonly List<Connection> addedConnections = new List<Connection>();
        private readonly List<Connection> deletedConnections = new List<Connection>();
        private readonly List<Connection> editedConnections = new List<Connection>();
        private readonly List<Connection> toSelectConnections = new List<Connection>();

        protected RefactoringAction()
        {
            this.IsNewGroup = true;
        }

        /// <summary>
        /// Entries the last run created; the caller saves them first.
        /// </summary>
        public Connection[] AddedConnection
        {
            get { return this.addedConnections.ToArray(); }
        }

        public Connection[] DeletedConnection
        {
            get { return this.deletedConnections.ToArray(); }
        }

        public Connection[] EditedConnection
        {
            get { return this.editedConnections.ToArray(); }
        }

        public string GroupName { get; protected set; }

        public virtual bool IsForPVM
        {
            get { return true; }
        }

        public virtual bool IsForRDM
        {
            get { return true; }
        }

        /// <summary>
        /// Starts a new group of items in the menu.
        /// </summary>
        public bool IsNewGroup { get; protected set; }

        public Image LargeImage { get; protected set; }

        public string Name { get; protected set; }

        public Image SmallImage { get; protected set; }

        /// <summary>
        /// Entries to select once the view is refreshed; empty leaves the selection as it is.
        /// </summary>
        public Connection[] ToSelectConnection
        {
            get { return this.toSelectConnections.ToArray(); }
        }

        public string Text { get; protected set; }

        public string TextRibbon { get; protected set; }

        public abstract bool Execute(Connection[] connections);

        public abstract bool IsEnabled(ConnectionControlStates states);

        public abstract bool IsVisible(ConnectionControlStates states);

        /// <summary>
        /// Clears what a previous run left, before a new run.
        /// </summary>
        protected virtual void Reset()
        {
            this.addedConnections.Clear();
            this.deletedConnections.Clear();
            this.editedConnections.Clear();
            this.toSelectConnections.Clear();
        }

        protected void MarkAsAdded(params Connection[] connections)
        {
            Mark(this.addedConnections, connections);
        }

        protected void MarkAsDeleted(params Connection[] connections)
        {
            Mark(this.deletedConnections, connections);
        }

        protected void MarkAsEdited(params Connection[] connections)
        {
            Mark(this.editedConnections, connections);
        }

        protected void MarkAsToSelect(params Connection[] connections)
        {
            Mark(this.toSelectConnections, connections);
        }

        /// <summary>
        /// An entry marked twice is kept once, so it is saved only once.
        /// </summary>
        private static void Mark(List<Connection> list, Connection[] connections)
        {
            if (connections == null)
            {
                return;
            }

            foreach (Connection connection in connections)
            {
                if (!list.Contains(connection))
                {
                    list.Add(connection);
                }
            }
        }
    }
}
