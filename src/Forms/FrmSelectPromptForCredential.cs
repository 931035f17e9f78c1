namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Picks an existing credential entry; the entry picker with its own title.
    /// </summary>
    public class FrmSelectPromptForCredential : FrmSelectCredential
    {
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            Name = "FrmSelectPromptForCredential";
            Text = "Select Credential";
        }
    }
}
