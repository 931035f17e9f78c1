/*
 * Extends the single-entry export dialog with a checked list of entries placed below the
 * confirmation box. The caller calls LoadConnections before showing the dialog and reads
 * SelectedConnections after OK. The password rules of the base dialog still apply on closing.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Export of several entries: the password dialog of a single export, with the entries
    /// listed (all checked) above OK; SelectedConnections are the ones still checked.
    /// </summary>
    public class FrmExportConnections : FrmExportSingleConnection
    {
        private CheckedListBox clbConnections;

        public FrmExportConnections(ConnectionExportType connectionExportType)
            : base(connectionExportType)
        {
        }

        public Connection[] SelectedConnections
        {
            // Returns the connections whose items are checked, in list order, which is by group
            // and then by name.
            get { return this.clbConnections.CheckedItems.Cast<ConnectionItem>().Select(item => item.Connection).ToArray(); }
        }

        /// <summary>
        /// Replaces the current items and adds each connection already checked, so everything is
        /// exported unless the user unticks it. Items are sorted by Group, then by Name.
        /// </summary>
        public void LoadConnections(Connection[] connections)
        {
            this.clbConnections.Items.Clear();
            foreach (Connection connection in connections.OrderBy(c => c.Group).ThenBy(c => c.Name))
            {
                this.clbConnections.Items.Add(new ConnectionItem(connection), true);
            }
        }

        /// <summary>
        /// The list sits 10 px below the confirmation password box. The form grows by 230, which
        /// covers the 220 px list plus the 10 px gap.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.clbConnections = new CheckedListBox();
            this.clbConnections.CheckOnClick = true;
            this.clbConnections.Location = new Point(12, ConfirmPasswordTextBox.Bottom + 10);
            this.clbConnections.Name = "clbConnections";
            this.clbConnections.Size = new Size(380, 220);
            Controls.Add(this.clbConnections);
            ClientSize = new Size(ClientSize.Width, ClientSize.Height + 230);
        }

        private sealed class ConnectionItem
        {
            public ConnectionItem(Connection connection)
            {
                this.Connection = connection;
            }

            public Connection Connection { get; private set; }

            public override string ToString()
            {
                // An entry with Group "Servers" and Name "Web" is shown as "Servers\Web". With an
                // empty or null group, only "Web" is shown.
                return string.IsNullOrEmpty(this.Connection.Group) ? this.Connection.Name : this.Connection.Group + "\\" + this.Connection.Name;
            }
        }
    }
}
