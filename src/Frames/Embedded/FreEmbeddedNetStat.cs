/*
 * Lists this computer's active TCP connections and its TCP and UDP listeners in a four-column
 * list, in the manner of netstat. Prepare takes a snapshot from IPGlobalProperties and rebuilds
 * the whole list, and the toolbar's Refresh button calls it again. The constructor does not fill
 * the list, so rows appear only once Prepare runs.
 */
using System.Net;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// Lists the TCP connections and the TCP and UDP listeners of this computer.
    /// </summary>
    public class FreEmbeddedNetStat : FreEmbeddedView
    {
        #region Fields

        private ToolStripButton butRefresh;
        private ListView lvConnections;
        private ToolStrip tsCommands;

        #endregion

        #region Constructors

        public FreEmbeddedNetStat()
        {
            this.Text = "NetStat";
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reads the current connections and listeners into the list.
        /// </summary>
        public void Prepare()
        {
            IPGlobalProperties properties = IPGlobalProperties.GetIPGlobalProperties();
            // Repainting is suspended while the list is rebuilt. The finally block makes sure
            // EndUpdate runs even if a query throws, so the list is not left frozen.
            this.lvConnections.BeginUpdate();
            try
            {
                this.lvConnections.Items.Clear();
                foreach (TcpConnectionInformation info in properties.GetActiveTcpConnections())
                {
                    this.AddRow("TCP", info.LocalEndPoint, info.RemoteEndPoint.ToString(), info.State.ToString());
                }

                foreach (IPEndPoint endPoint in properties.GetActiveTcpListeners())
                {
                    // Listeners have no remote end point, so the remote column is empty and the
                    // state is fixed to Listen.
                    this.AddRow("TCP", endPoint, string.Empty, "Listen");
                }

                foreach (IPEndPoint endPoint in properties.GetActiveUdpListeners())
                {
                    // UDP has no connection state, so both the remote and state columns stay
                    // empty.
                    this.AddRow("UDP", endPoint, string.Empty, string.Empty);
                }
            }
            finally
            {
                this.lvConnections.EndUpdate();
            }
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.lvConnections = new ListView { Dock = DockStyle.Fill, FullRowSelect = true, Name = "lvConnections", View = View.Details };
            this.lvConnections.Columns.Add("Protocol", 70);
            this.lvConnections.Columns.Add("Local address", 180);
            this.lvConnections.Columns.Add("Remote address", 180);
            this.lvConnections.Columns.Add("State", 110);
            this.butRefresh = new ToolStripButton { Name = "butRefresh", Text = "Refresh" };
            this.butRefresh.Click += (sender, e) => this.Prepare();
            this.tsCommands = new ToolStrip { Name = "tsCommands" };
            this.tsCommands.Items.Add(this.butRefresh);
            this.Controls.Add(this.lvConnections);
            this.Controls.Add(this.tsCommands);
            this.Name = "FreEmbeddedNetStat";
        }

        private void AddRow(string protocol, IPEndPoint localEndPoint, string remote, string state)
        {
            // The cell order must match the columns: protocol, local address, remote address,
            // state.
            this.lvConnections.Items.Add(new ListViewItem(new[] { protocol, localEndPoint.ToString(), remote, state }));
        }

        #endregion
    }
}
