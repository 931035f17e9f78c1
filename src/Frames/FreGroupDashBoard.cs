/*
 * Shows a group either as a list of its entries or as the details of the group entry, switching
 * between the two with ShowGroupDetails. LoadGroupInControls fills both views from the group and
 * its entries, and each list item keeps its Connection in Tag. CurrentConnection and Source read
 * the selection from that Tag: CurrentConnection falls back to the group itself, while Source
 * returns only the selected entries. A double click opens the entry under the selection unless it
 * resolves to the group.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Dashboard of a group: the entries of the group (a double click opens one), or, in group
    /// details mode, the details of the group entry itself. Its selection is the source of the
    /// actions while it has the focus.
    /// </summary>
    public class FreGroupDashBoard : FreBase
    {
        #region Fields

        private FreConnectionDetails freGroupDetails;
        /// <summary>
        /// The group last passed to LoadGroupInControls; CurrentConnection falls back to it.
        /// </summary>
        private Connection groupConnection;
        private ListView lvConnections;
        private bool showGroupDetails;

        #endregion Fields

        #region Properties

        public Connection CurrentConnection
        {
            get
            {
                if (this.showGroupDetails)
                {
                    return this.groupConnection;
                }

                // With nothing selected the group itself is returned, so callers always get a
                // connection once a group is loaded.
                return this.lvConnections.SelectedItems.Count == 0 ? this.groupConnection : this.lvConnections.SelectedItems[0].Tag as Connection;
            }
        }

        [DefaultValue(false)]
        public bool ShowGroupDetails
        {
            get { return this.showGroupDetails; }
            set
            {
                // Exactly one of the two views is visible at a time; this setter is the only place
                // that switches them.
                this.showGroupDetails = value;
                this.freGroupDetails.Visible = value;
                this.lvConnections.Visible = !value;
            }
        }

        /// <summary>
        /// The entries selected in the group, as an entry source for the actions.
        /// </summary>
        public IConnectionSource Source
        {
            // Builds a new source on each read; with no selection it holds an empty array, and a
            // selected item whose Tag is not a Connection makes the cast throw.
            get { return new VirtualConnectionSource(this.lvConnections.SelectedItems.Cast<ListViewItem>().Select(i => (Connection)i.Tag).ToArray()); }
        }

        #endregion Properties

        #region Methods

        public void FocusList()
        {
            this.lvConnections.Focus();
        }

        public void LoadGroupInControls(Connection groupConnection, Connection[] connections)
        {
            this.groupConnection = groupConnection;
            this.freGroupDetails.LoadConnectionInControls(groupConnection);

            // BeginUpdate stops repainting while the items are replaced, and EndUpdate in finally
            // restores it even if adding an item throws.
            this.lvConnections.BeginUpdate();
            try
            {
                this.lvConnections.Items.Clear();
                // A null entry array is treated as empty, which leaves the list cleared.
                foreach (Connection connection in connections ?? new Connection[0])
                {
                    ListViewItem item = new ListViewItem(new[] { connection.Name, connection.ConnectionType.ToString(), connection.Host });
                    item.Tag = connection;
                    this.lvConnections.Items.Add(item);
                }
            }
            finally
            {
                this.lvConnections.EndUpdate();
            }
        }

        /// <summary>
        /// In the double-click handler, CurrentConnection returns the group when nothing is
        /// selected, so the comparison stops a click on empty space from opening the group.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            this.lvConnections = new ListView();
            this.freGroupDetails = new FreConnectionDetails();
            SuspendLayout();

            this.lvConnections.Columns.Add("Name", 250);
            this.lvConnections.Columns.Add("Type", 150);
            this.lvConnections.Columns.Add("Host", 200);
            this.lvConnections.Dock = DockStyle.Fill;
            this.lvConnections.FullRowSelect = true;
            this.lvConnections.HideSelection = false;
            this.lvConnections.Name = "lvConnections";
            this.lvConnections.View = View.Details;
            this.lvConnections.DoubleClick += (sender, e) =>
            {
                Connection connection = CurrentConnection;
                if (connection != null && connection != this.groupConnection)
                {
                    ConnectionManager.OpenConnection(connection, OpenConnectionMode.Default);
                }
            };

            this.freGroupDetails.Dock = DockStyle.Fill;
            this.freGroupDetails.ForceConnectionDetailMode = ConnectionDetailMode.Details;
            this.freGroupDetails.Name = "freGroupDetails";
            this.freGroupDetails.Visible = false;

            Controls.Add(this.lvConnections);
            Controls.Add(this.freGroupDetails);
            ResumeLayout(false);
        }

        #endregion Methods
    }
}
