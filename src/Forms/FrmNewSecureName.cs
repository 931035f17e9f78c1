using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// FrmNewName for a secret (a password or passphrase): the text is masked.
    /// </summary>
    public class FrmNewSecureName : FrmNewName
    {
        protected override TextBox CreateTextBox()
        {
            return new PasswordTextBox { UseSystemPasswordChar = true };
        }
    }
}
