/*
 * Prompt for MySQL credentials: a read-only database name, a user name that can be locked, and a
 * masked password. Each property reads or writes its text box directly, so values set before
 * showing appear in the fields, and what the user typed is read back afterwards.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Business.DataSources;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Asks for the user name and password to connect to the MySQL database of the data source.
    /// </summary>
    public class FrmMySQLLogin : FrmPromptBase
    {
        private TextBox txtDatabase;
        private PasswordTextBox txtPassword;
        private TextBox txtUserName;

        /// <summary>
        /// The data source the credentials are asked for.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MySQLConnectionDataSource ConnectionDataSource { get; set; }

        /// <summary>
        /// DefaultValue(null) only guides the designer. The getter returns the box text, which
        /// WinForms gives as an empty string, not null.
        /// </summary>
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

        /// <summary>
        /// The editable flag is the inverse of ReadOnly, so a locked user name stays visible and
        /// selectable but cannot be typed over.
        /// </summary>
        [DefaultValue(true)]
        public bool UserNameEditable
        {
            get { return !this.txtUserName.ReadOnly; }
            set { this.txtUserName.ReadOnly = !value; }
        }

        /// <summary>
        /// The database box is made read-only here, so its value can only come from the Database
        /// property.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.txtDatabase = AddTextField("txtDatabase", "Database");
            this.txtDatabase.ReadOnly = true;
            this.txtUserName = AddTextField("txtUserName", "User name");
            this.txtPassword = AddPasswordField("txtPassword", "Password");
            Name = "FrmMySQLLogin";
            Text = "MySQL";
        }
    }
}
