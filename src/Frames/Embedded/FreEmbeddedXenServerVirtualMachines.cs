/*
 * Shows a XenServer host's virtual machines in a grid. Connect hands the stored session, the entry
 * and this view to ThreadManager. LoadDataInControls then receives a session and a host, keeps the
 * session for the next Connect and binds the host's machine list to the grid.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.XenServer;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// Virtual machines of a XenServer host, in a tab: read in the background with the entry's
    /// credentials and listed with their power state.
    /// </summary>
    public class FreEmbeddedXenServerVirtualMachines : FreEmbeddedView
    {
        #region Fields

        private readonly Connection connection;
        private DataGridView dgMachines;
        /// <summary>
        /// Null until LoadDataInControls first runs, so the first Connect passes null.
        /// </summary>
        private XenAPI.Session session;

        #endregion Fields

        #region Constructors

        public FreEmbeddedXenServerVirtualMachines(Connection connection)
        {
            this.connection = connection;
        }

        #endregion Constructors

        #region Methods

        public override bool Connect()
        {
            ThreadManager.RefreshXenServerVirtualMachines(this.session, this.connection, this);
            return true;
        }

        public void LoadDataInControls(XenAPI.Session session, XenServerHost host)
        {
            this.session = session;
            // A null host clears the grid.
            this.dgMachines.DataSource = host == null ? null : host.VirtualMachines;
        }

        protected override void DoInitializeComponent()
        {
            this.dgMachines = EmbeddedGrid.Create("dgMachines");
            Controls.Add(this.dgMachines);
        }

        #endregion Methods
    }
}
