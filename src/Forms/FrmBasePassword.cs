namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Base of the dialogs that ask for a password or passphrase: shown above the other windows
    /// and closed by Escape.
    /// </summary>
    public class FrmBasePassword : FrmBorder
    {
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            CloseOnEscape = true;
        }
    }
}
