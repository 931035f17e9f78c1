namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Base of the message and choice dialogs (subscription messages, type selections): a fixed
    /// dialog that Escape closes.
    /// </summary>
    public class FrmMessageBase : FrmBorder
    {
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            CloseOnEscape = true;
        }
    }
}
