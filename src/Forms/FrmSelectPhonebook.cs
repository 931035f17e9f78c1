namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Picks a phone book document entry; the entry picker with its own title.
    /// </summary>
    public class FrmSelectPhonebook : FrmSelectCredential
    {
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            Name = "FrmSelectPhonebook";
            Text = "Select Phone Book";
        }
    }
}
