namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Asks for the sender's details before a support message is sent; the same fields and checks
    /// as the error report.
    /// </summary>
    public class FrmRDMOSendSupportMessage : FrmRDMOSendErrorMessage
    {
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.Name = "FrmRDMOSendSupportMessage";
            this.Text = "Send Support Message";
        }
    }
}
