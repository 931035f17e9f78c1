using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.VMwareInterface;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// VMware host of an entry, in a tab: read in the background with the entry's credentials;
    /// an error of the host is shown in place of the data.
    /// </summary>
    public class FreEmbeddedVMwareVirtualMachines : FreEmbeddedView
    {
        #region Fields

        private readonly Connection connection;
        private Label lblStatus;

        #endregion Fields

        #region Constructors

        public FreEmbeddedVMwareVirtualMachines(Connection connection)
        {
            this.connection = connection;
        }

        #endregion Constructors

        #region Methods

        public override bool Connect()
        {
            ThreadManager.RefreshVMwareHostSystem(this.connection, this);
            return true;
        }

        public void LoadDataInControls(VMwareHostSystem hostSystem)
        {
            if (hostSystem == null)
            {
                this.lblStatus.Text = string.Empty;
                return;
            }

            this.lblStatus.Text = string.IsNullOrEmpty(hostSystem.ErrorString) ? this.connection.Host : hostSystem.ErrorString;
        }

        protected override void DoInitializeComponent()
        {
            this.lblStatus = new Label();
            this.lblStatus.Dock = DockStyle.Fill;
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Tag = "[Value]";
            Controls.Add(this.lblStatus);
        }

        #endregion Methods
    }
}
