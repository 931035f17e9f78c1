/*
 * Hosts one embedded data report control that fills the form, and passes setup and connect calls
 * straight to it, returning its success flags unchanged.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Forms;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmDataReportViewer : FrmBorder
    {
        public FrmDataReportViewer()
        {
            this.InitializeComponent();
        }

        public bool Connect()
        {
            return this.freEmbeddedDataReport.Connect();
        }

        public bool Setup(Connection connection)
        {
            // Always uses the default open mode, so callers of this form cannot pick another mode.
            return this.freEmbeddedDataReport.Setup(connection, OpenConnectionMode.Default);
        }
    }
}
