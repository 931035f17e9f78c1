/*
 * Asks for the application password and, in logon mode, keeps the dialog open until
 * LockManager.ValidateApplicationLogon accepts what was typed. The password field is built in
 * DoInitializeComponent, which runs from the FrmBase constructor, and it takes the focus when the
 * form is shown. On a rejected password the form shows an error, selects the text and cancels the
 * closing, so the user can type it again.
 */
using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Unlocks the application with its application password: in logon mode the dialog closes
    /// with OK only once the password matches the stored one.
    /// </summary>
    public class FrmApplicationLogin : FrmPromptBase
    {
        private readonly ModeEnum mode;
        private PasswordTextBox txtPassword;

        public FrmApplicationLogin(ModeEnum mode)
        {
            // This runs after the base constructor has already built the controls; only
            // OnFormClosing reads the mode.
            this.mode = mode;
        }

        public enum ModeEnum
        {
            Logon
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.txtPassword = AddPasswordField("txtPassword", "Password");
            Name = "FrmApplicationLogin";
            Text = "Application Login";
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Only a closing with DialogResult.OK is checked, so Cancel or the close box always
            // lets the dialog close.
            if (this.mode == ModeEnum.Logon && DialogResult == DialogResult.OK && !LockManager.ValidateApplicationLogon(this.txtPassword.Password))
            {
                UIManager.ShowErrorMessage(MsgResources.TheEnteredPasswordIsInvalid);
                this.txtPassword.SelectAll();
                this.txtPassword.Focus();
                // Cancelling the FormClosing event keeps the dialog open for another try.
                e.Cancel = true;
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.txtPassword.Focus();
        }
    }
}
