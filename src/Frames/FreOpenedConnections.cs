/*
 * Lists OpenedConnectionManager.OpenedConnections oldest first. Each item is named by its
 * connection, or by its own ID when FindConnection returns null, and running an item focuses that
 * session. AutoRefresh maps directly onto a five-second timer whose tick repeats the load. The
 * timer is disposed with the frame.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// The sessions opened (by this program, or everywhere for the global source); a double click
    /// brings the session forward. With AutoRefresh the list is reloaded every few seconds.
    /// </summary>
    public class FreOpenedConnections : FreBaseConnectionList
    {
        #region Fields

        private Timer tmRefresh;

        #endregion Fields

        #region Properties

        [DefaultValue(false)]
        public bool AutoRefresh
        {
            // tmRefresh is created in DoInitializeComponent, so AutoRefresh may be read or set
            // only after that has run.
            get { return this.tmRefresh.Enabled; }
            set { this.tmRefresh.Enabled = value; }
        }

        [DefaultValue(OpenedConnectionSource.Global)]
        public OpenedConnectionSource OpenedConnectionSource { get; set; }

        #endregion Properties

        #region Methods

        public void LoadOpenedConnections()
        {
            LoadItems(OpenedConnectionManager.OpenedConnections.OrderBy(o => o.StartTime),
                o => { Connection c = ConnectionManager.FindConnection(o.ConnectionID); return c == null ? o.ID : c.Name; },
                o => o.Image, null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.tmRefresh.Dispose();
            }

            base.Dispose(disposing);
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.tmRefresh = new Timer();
            this.tmRefresh.Interval = 5000;
            this.tmRefresh.Tick += (sender, e) => LoadOpenedConnections();
        }

        /// <summary>
        /// Items are the OpenedConnection objects that LoadOpenedConnections passes to LoadItems,
        /// so the cast matches them.
        /// </summary>
        protected override void RunItem(object item)
        {
            ((OpenedConnection)item).Focus();
        }

        #endregion Methods
    }
}
