/*
 * Adds database, user name and password fields through FrmPromptBase and exposes them as
 * properties. The database field is read-only and only shows the value the caller sets. Password
 * has no setter, so callers can read it but never prefill it.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Asks for the user name and password to connect to the SQL Server database of the data source.
    /// </summary>
    public class FrmSQLServerLogin : FrmPromptBase
    {
        private TextBox txtDatabase;
        private PasswordTextBox txtPassword;
        private TextBox txtUserName;

        [DefaultValue(null)]
        public string Database
        {
            get { return this.txtDatabase.Text; }
            set { this.txtDatabase.Text = value; }
        }

        public string Password
        {
            get { return this.txtPassword.Password; }
        }

        public string UserName
        {
            get { return this.txtUserName.Text; }
            set { this.txtUserName.Text = value; }
        }

        [DefaultValue(true)]
        public bool UserNameEditable
        {
            // Inverted mapping: setting UserNameEditable to false makes the text box read-only,
            // and reading it back gives false.
            get { return !this.txtUserName.ReadOnly; }
            set { this.txtUserName.ReadOnly = !value; }
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.txtDatabase = AddTextField("txtDatabase", "Database");
            this.txtDatabase.ReadOnly = true;
            this.txtUserName = AddTextField("txtUserName", "User name");
            this.txtPassword = AddPasswordField("txtPassword", "Password");
            Name = "FrmSQLServerLogin";
            Text = "SQL Server";
        }
    }
}
