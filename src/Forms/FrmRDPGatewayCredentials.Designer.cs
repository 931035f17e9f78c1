using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Frames;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmRDPGatewayCredentials : FrmBorder
    {
        private System.ComponentModel.IContainer components = null;        
        private Button butCancel;
        private Button butOk;
        public Business.Connection[] Connections { get; private set; }        
        private Label lblPassword;
        private AddOn.Controls.PasswordTextBox txtPassword;
        private RadioButton rbPasswordDatabase;
        private RadioButton rbPasswordLocal;
        private Button butClearPassword;
        private Button butEditLocalPassword;
        private TextBox txtUserName;
        private TextBox txtDomain;
        private Label lblUserName;
        private Label lblDomain;
        private RadioButton rbToolCredentialRepository;
        private ComboBox cbCredentialSession;
        private Controls.HorizontalPanel horizontalPanel1;
        private Button butMyCredentials;
        private RadioButton rbToolMyDefaultCredentials;
        private RadioButton rbToolCredentialCustom;
        private Panel panel;
        private ConnectionEditMode ConnectionEditMode { get; set; }
        private string CredentialTarget { get; set; }
        private Button butCredentialSession;
        private Daldevel.RemoteDesktopManager.Frames.FrePasswordTextBox frePasswordTextBox;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader1;
        #region Constructor & Destructor

        public FrmRDPGatewayCredentials(Business.Connection[] connections, string gateway, ConnectionEditMode connectionEditMode)
        {
            this.Connections = connections;
            this.ConnectionEditMode = connectionEditMode;
            LoadConnectionInControls();
            this.CredentialTarget = gateway;
        }

        public FrmRDPGatewayCredentials()
        {
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            InitializeComponent();
        }

        #endregion

        #region Methods

        private static void SetPassword(string userName, string targetName, string connectionName)
        {
            try
            {
                CredentialsDialog dialog = new CredentialsDialog(targetName);
                dialog.Persist = true;
                dialog.SaveChecked = true;
                dialog.Caption = "Remote Desktop Manager";
                dialog.Message = "Please enter your gateway credentials for " + connectionName;
                if (userName != null)
                    dialog.AlwaysDisplay = true;

                if (dialog.Show(userName) == System.Windows.Forms.DialogResult.OK)
                    dialog.Confirm(true);
            }
            catch (ApplicationException ex)
            {
                Managers.LogManager.LogSilentError(ex, true);
            }
        }

        private void LoadConnectionInControls()
        {
            Business.GuiHelper.LoadCredentialSessions(this.cbCredentialSession, null);

            if (string.IsNullOrEmpty(this.Connections[0].RDP.GatewayCredentialConnectionID))
            {
                rbToolCredentialCustom.Checked = true;
                this.txtUserName.Text = this.Connections[0].RDP.GatewayUserName;
                this.txtDomain.Text = this.Connections[0].RDP.GatewayDomain;
                this.txtPassword.Password = this.Connections[0].RDP.GatewayPassword;

                if (string.IsNullOrEmpty(this.txtPassword.Password))
                    this.rbPasswordLocal.Checked = true;
                else
                    this.rbPasswordDatabase.Checked = true;
            }
            else
            {
                this.rbToolCredentialRepository.Checked = true;
                this.GatewayCredentialConnectionID = this.Connections[0].RDP.GatewayCredentialConnectionID;
            }

            SetControlStates();
        }

        protected string GatewayCredentialConnectionID
        {
            get
            {
                if (this.rbToolCredentialCustom.Checked)
                    return string.Empty;
                else if (this.rbToolMyDefaultCredentials.Checked)
                    return "9F3C3BCF-068A-4927-B996-CA52154CAE3B";
                else if (this.cbCredentialSession.SelectedItem == null)
                    return string.Empty;
                else
                    return ((Business.Connection)this.cbCredentialSession.SelectedItem).ID.ToString();
            }
            set
            {
                if (this.cbCredentialSession == null)
                    return;

                this.cbCredentialSession.SelectedIndex = -1;

                if (string.IsNullOrEmpty(value))
                    return;

                if (value == "9F3C3BCF-068A-4927-B996-CA52154CAE3B")
                {
                    rbToolMyDefaultCredentials.Checked = true;
                    return;
                }
                
                foreach (Business.Connection connection in this.cbCredentialSession.Items)
                {
                    if (connection.ID.ToString().ToUpper() == value.ToUpper())
                    {
                        this.cbCredentialSession.SelectedItem = connection;
                        this.rbToolCredentialRepository.Checked = true;
                        return;
                    }
                }

                Managers.UIManager.ShowValidationMessage(Properties.MsgResources.UnableToFindTheCredentialsSessionForTheGatewayThisSettingWillBeLost);              
            }
        }

        private void SaveConnectionFromControls()
        {
            foreach (Business.Connection connection in this.Connections)
            {
                if (this.rbToolCredentialCustom.Checked)
                {
                    connection.RDP.GatewayUserName = this.txtUserName.Text;
                    connection.RDP.GatewayDomain = this.txtDomain.Text;
                    connection.RDP.GatewayPassword = string.Empty;
                    connection.RDP.GatewayCredentialConnectionID = string.Empty;

                    if (!this.rbPasswordLocal.Checked)
                        connection.RDP.GatewayPassword = this.txtPassword.Password;
                }
                else
                {
                    connection.RDP.GatewayUserName = string.Empty;
                    connection.RDP.GatewayDomain = string.Empty;
                    connection.RDP.GatewayPassword = string.Empty;
                    connection.RDP.GatewayCredentialConnectionID = this.GatewayCredentialConnectionID;
                }
            }
        }

        #endregion

        #region Event

        private void SetControlStates(object sender, EventArgs e)
        {
            SetControlStates();
        }

        private void SetControlStates()
        {
            this.txtPassword.Enabled = this.rbPasswordDatabase.Checked && !Managers.ConnectionManager.DataSourceSettings.DisableSharedPassword && this.rbToolCredentialCustom.Checked;
            this.lblPassword.Enabled = this.rbPasswordDatabase.Checked;
            this.txtDomain.Enabled = this.rbToolCredentialCustom.Checked;
            this.txtUserName.Enabled = this.rbToolCredentialCustom.Checked;
            this.rbPasswordLocal.Enabled = this.rbToolCredentialCustom.Checked;
            this.rbPasswordDatabase.Enabled = Managers.RegistrationManager.IsEnterpriseEdition && this.rbToolCredentialCustom.Checked;
            this.rbToolCredentialRepository.Enabled = Managers.RegistrationManager.IsEnterpriseEdition;

            bool exists = Managers.WindowsCredentialManager.TargetNameExists(this.CredentialTarget);

            this.butClearPassword.Enabled = ((this.ConnectionEditMode == ConnectionEditMode.Multi || this.ConnectionEditMode == ConnectionEditMode.Template)
                                             && (exists && this.rbPasswordLocal.Checked && !Managers.ConnectionManager.DataSourceSettings.DisableLocalPassword)
                                             && this.rbToolCredentialCustom.Checked);

            this.butEditLocalPassword.Enabled = ((this.ConnectionEditMode == ConnectionEditMode.Multi || this.ConnectionEditMode == ConnectionEditMode.Template)
                                             && (this.rbPasswordLocal.Checked && !Managers.ConnectionManager.DataSourceSettings.DisableLocalPassword)
                                             && this.rbToolCredentialCustom.Checked);

            this.cbCredentialSession.Enabled = this.rbToolCredentialRepository.Checked;

            if (exists)
                butEditLocalPassword.Text = Properties.UIResources.butEditPassword;
            else
                butEditLocalPassword.Text = Properties.UIResources.butSavePassword;

            butMyCredentials.Enabled = this.rbToolMyDefaultCredentials.Checked;
        }

        private void butClearPassword_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.CredentialTarget))
                return;

            Managers.WindowsCredentialManager.Delete(this.CredentialTarget);
            SetControlStates();
        }

        private void butMyCredentials_Click(object sender, EventArgs e)
        {
            Managers.ActionManager.EditMyDefaultCredentials();
        }

        private void butOk_Click(object sender, EventArgs e)
        {
            SaveConnectionFromControls();
        }

        private void butSavePassword_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.CredentialTarget))
                return;

            foreach (Business.Connection connection in this.Connections)
            {
                SetPassword(this.txtUserName.Text, this.CredentialTarget, connection.Name);
            }

            SetControlStates();
        }

        private void butCredentialSession_Click(object sender, EventArgs e)
        {
            Managers.ActionManager.BrowseCredentials(this.cbCredentialSession, true, null);
        } 

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
