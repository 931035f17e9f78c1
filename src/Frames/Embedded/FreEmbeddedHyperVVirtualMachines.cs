/*
 * Lists the virtual machines of a Hyper-V host in a grid. Connect passes several values to
 * ThreadManager.RefreshHyperVVirtualMachines: the host, connection options built from the entry's
 * Hyper-V user name, domain and password, this view, and the stored Hyper-V version.
 * LoadDataInControls binds a given array of machines to the grid.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// Virtual machines of a Hyper-V host, in a tab: read in the background with the entry's
    /// credentials and listed with their state.
    /// </summary>
    public class FreEmbeddedHyperVVirtualMachines : FreEmbeddedView
    {
        #region Fields

        private readonly Connection connection;
        private DataGridView dgMachines;

        #endregion Fields

        #region Constructors

        public FreEmbeddedHyperVVirtualMachines(Connection connection)
        {
            this.connection = connection;
        }

        #endregion Constructors

        #region Methods

        public override bool Connect()
        {
            HyperVConnection hyperV = this.connection.HyperV;
            ThreadManager.RefreshHyperVVirtualMachines(this.connection.Host,
                HyperVManager.CreateConnectionOptions(hyperV.UserName, hyperV.Domain, hyperV.Password),
                this, this.connection.MetaInformation.HyperVVersion);
            // Success is reported as soon as that call returns, without looking at any result.
            return true;
        }

        public void LoadDataInControls(HyperVVirtualMachine[] virtualMachines)
        {
            this.dgMachines.DataSource = virtualMachines;
        }

        protected override void DoInitializeComponent()
        {
            this.dgMachines = EmbeddedGrid.Create("dgMachines");
            Controls.Add(this.dgMachines);
        }

        #endregion Methods
    }
}
