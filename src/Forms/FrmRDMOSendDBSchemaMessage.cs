namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Asks for the sender's details before a data source schema is sent to support; the same
    /// fields and checks as the error report.
    /// </summary>
    public class FrmRDMOSendDBSchemaMessage : FrmRDMOSendErrorMessage
    {
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.Name = "FrmRDMOSendDBSchemaMessage";
            this.Text = "Send Database Schema";
        }
    }
}
