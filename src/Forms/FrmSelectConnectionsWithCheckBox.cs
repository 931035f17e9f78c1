/*
 * Shows entries in a checked list under a wizard header whose Title and SubTitle pass straight
 * through to it. A caller fills it with LoadConnectionList, which checks every entry, and after OK
 * reads CheckedConnections. Closing with OK while nothing is checked is refused with a validation
 * message unless AllowNoSelection is set. Each row wraps its entry so the list can show the group
 * path with the name.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Lists entries with a check box each, under a title and subtitle; OK returns the checked
    /// ones (at least one unless no selection is allowed).
    /// </summary>
    public class FrmSelectConnectionsWithCheckBox : FrmBorder
    {
        #region Fields

        private CheckedListBox clbConnections;
        private FreWizardHeader freWizardHeader;

        #endregion

        #region Properties

        public bool AllowNoSelection { get; set; }

        public Connection[] CheckedConnections
        {
            get
            {
                // Rebuilt on each read from the items checked at that moment, in list order; the
                // array is empty when none is checked.
                List<Connection> connections = new List<Connection>();
                foreach (ConnectionItem item in this.clbConnections.CheckedItems)
                {
                    connections.Add(item.Connection);
                }

                return connections.ToArray();
            }
        }

        public string SubTitle
        {
            get { return this.freWizardHeader.SubTitle; }
            set { this.freWizardHeader.SubTitle = value; }
        }

        public string Title
        {
            get { return this.freWizardHeader.Title; }
            set { this.freWizardHeader.Title = value; }
        }

        #endregion

        #region Methods

        public void LoadConnectionList(Connection[] connections)
        {
            // Clearing first makes a repeat call replace the list rather than append to it.
            this.clbConnections.Items.Clear();
            foreach (Connection connection in connections)
            {
                this.clbConnections.Items.Add(new ConnectionItem(connection), true);
            }
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.freWizardHeader = new FreWizardHeader();
            this.clbConnections = new CheckedListBox();
            Button butOk = new Button();
            Button butCancel = new Button();
            HorizontalPanel horizontalPanel = new HorizontalPanel();

            this.freWizardHeader.Dock = DockStyle.Top;
            this.clbConnections.CheckOnClick = true;
            this.clbConnections.Dock = DockStyle.Fill;
            this.clbConnections.IntegralHeight = false;

            butOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            butOk.DialogResult = DialogResult.OK;
            butOk.Location = new Point(316, 8);
            butOk.Size = new Size(75, 23);
            butOk.Text = "OK";
            butCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            butCancel.DialogResult = DialogResult.Cancel;
            butCancel.Location = new Point(397, 8);
            butCancel.Size = new Size(75, 23);
            butCancel.Text = "Cancel";
            horizontalPanel.Controls.Add(butOk);
            horizontalPanel.Controls.Add(butCancel);
            horizontalPanel.Dock = DockStyle.Bottom;
            horizontalPanel.Size = new Size(484, 40);

            this.AcceptButton = butOk;
            this.CancelButton = butCancel;
            this.ClientSize = new Size(484, 400);
            this.Controls.Add(this.clbConnections);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(horizontalPanel);
            this.Icon = UIManager.ApplicationIcon;
            this.MinimizeBox = false;
            this.Name = "FrmSelectConnectionsWithCheckBox";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = UIManager.DefaultFormTitle;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Only an OK close is checked, so Cancel and other closes skip this; setting e.Cancel
            // keeps the form open.
            if (this.DialogResult == DialogResult.OK && !this.AllowNoSelection && this.clbConnections.CheckedItems.Count == 0)
            {
                UIManager.ShowValidationMessage("Select at least one entry.", this.clbConnections);
                e.Cancel = true;
            }
        }

        #endregion

        #region Nested Types

        private class ConnectionItem
        {
            public ConnectionItem(Connection connection)
            {
                this.Connection = connection;
            }

            public Connection Connection { get; private set; }

            public override string ToString()
            {
                // Group Servers and name Web01 show as Servers\Web01; a null or empty group shows
                // Web01 alone.
                return string.IsNullOrEmpty(this.Connection.Group) ? this.Connection.Name : this.Connection.Group + "\\" + this.Connection.Name;
            }
        }

        #endregion
    }
}
