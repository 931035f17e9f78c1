/*
 * Lists the three agent channels with "Opened" or "Closed", asking the client for each channel.
 * Intialize stores the client and fills the list, and the Refresh button rebuilds it. Until a
 * client is given, or if it is null, every row reads "Closed".
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames.Embedded;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Shows whether the agent's virtual channels (jump, command, log) are open in an embedded
    /// remote desktop session.
    /// </summary>
    public class FrmVirtualChannelStatus : FrmBase
    {
        #region Constants

        /// <summary>
        /// Channel names are passed to IsChannelOpened as they are, and they fix the order of the
        /// rows.
        /// </summary>
        private static readonly string[] ChannelNames = { "RDMJump", "RDMCmd", "RDMLog" };

        #endregion

        #region Fields

        private IRDPClient client;
        private ListView lvChannels;

        #endregion

        #region Methods

        /// <summary>
        /// connection must not be null, because its name goes into the title.
        /// </summary>
        public void Intialize(IRDPClient rdpClient, Connection connection)
        {
            this.client = rdpClient;
            this.Text = "Virtual Channels - " + connection.Name;
            this.RefreshStatus();
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.lvChannels = new ListView();
            Button butRefresh = new Button();
            Button butClose = new Button();
            HorizontalPanel horizontalPanel = new HorizontalPanel();

            this.lvChannels.Dock = DockStyle.Fill;
            this.lvChannels.FullRowSelect = true;
            this.lvChannels.View = View.Details;
            this.lvChannels.Columns.Add("Channel", 160);
            this.lvChannels.Columns.Add("Status", 120);
            butRefresh.Location = new Point(12, 8);
            butRefresh.Size = new Size(75, 23);
            butRefresh.Text = "Refresh";
            butRefresh.Click += (sender, e) => this.RefreshStatus();
            butClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            butClose.DialogResult = DialogResult.Cancel;
            butClose.Location = new Point(217, 8);
            butClose.Size = new Size(75, 23);
            butClose.Text = "Close";
            horizontalPanel.Controls.Add(butRefresh);
            horizontalPanel.Controls.Add(butClose);
            horizontalPanel.Dock = DockStyle.Bottom;
            horizontalPanel.Size = new Size(304, 40);

            this.CancelButton = butClose;
            this.ClientSize = new Size(304, 180);
            this.Controls.Add(this.lvChannels);
            this.Controls.Add(horizontalPanel);
            this.MinimizeBox = false;
            this.Name = "FrmVirtualChannelStatus";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Virtual Channels";
        }

        private void RefreshStatus()
        {
            // The list is cleared first so that each refresh replaces the rows instead of adding
            // three more.
            this.lvChannels.Items.Clear();
            foreach (string channelName in ChannelNames)
            {
                ListViewItem item = new ListViewItem(channelName);
                item.SubItems.Add(this.client != null && this.client.IsChannelOpened(channelName) ? "Opened" : "Closed");
                this.lvChannels.Items.Add(item);
            }
        }

        #endregion
    }
}
