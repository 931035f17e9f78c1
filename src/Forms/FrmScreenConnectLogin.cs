/*
 * Provides a fixed login dialog for ScreenConnect with a user name box, a masked password box and
 * Connect and Cancel buttons. Connect returns OK and Cancel returns Cancel. The caller reads the
 * entries back through LoginName and Password after the dialog closes.
 */
namespace Daldevel.RemoteDesktopManager.Forms
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class FrmScreenConnectLogin : FrmBasePassword
    {
        private IContainer components;
        private Button butCancel;
        private Button butConnect;
        private Daldevel.RemoteDesktopManager.Controls.HorizontalPanel horizontalPanel1;
        private Label lblPassword;
        private Label lblUserName;
        private Daldevel.RemoteDesktopManager.Controls.OfficePanel pnlContainer;
        private TextBox txtLoginName;
        private Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox txtPassword;
        private RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The base class's components are built first, then this form's controls on top of them.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.butConnect = new Button();
            this.butCancel = new Button();
            this.freWizardHeader = new RemoteDesktopManager.Frames.FreWizardHeader();
            this.pnlContainer = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.lblPassword = new Label();
            this.txtPassword = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.lblUserName = new Label();
            this.txtLoginName = new TextBox();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.pnlContainer.SuspendLayout();
            this.horizontalPanel1.SuspendLayout();
            base.SuspendLayout();
            this.butConnect.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butConnect.DialogResult = DialogResult.OK;
            this.butConnect.Location = new System.Drawing.Point(0x11f, 6);
            this.butConnect.Name = "butConnect";
            this.butConnect.Size = new Size(0x53, 0x1a);
            this.butConnect.TabIndex = 2;
            this.butConnect.Text = "Connect";
            this.butConnect.UseVisualStyleBackColor = true;
            this.butCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(376, 6);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new Size(0x53, 0x1a);
            this.butCancel.TabIndex = 3;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            this.freWizardHeader.BackColor = SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = ImageLayout.Stretch;
            this.freWizardHeader.Dock = DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25f);
            this.freWizardHeader.Image = RemoteDesktopManager.Properties.Resources.ScreenConnectLarge;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new Size(0x1d0, 0x3d);
            this.freWizardHeader.SubTitle = "Please enter the user name and password";
            this.freWizardHeader.TabIndex = 12;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "ScreenConnect login";
            this.pnlContainer.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            this.pnlContainer.BackColor = SystemColors.ControlLightLight;
            this.pnlContainer.Controls.Add(this.lblPassword);
            this.pnlContainer.Controls.Add(this.txtPassword);
            this.pnlContainer.Controls.Add(this.lblUserName);
            this.pnlContainer.Controls.Add(this.txtLoginName);
            this.pnlContainer.Location = new System.Drawing.Point(3, 0x42);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new Size(0x1c9, 0x7d);
            this.pnlContainer.TabIndex = 1;
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(0x10, 0x2e);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new Size(0x35, 13);
            this.lblPassword.TabIndex = 4;
            this.lblPassword.Text = "Password";
            this.txtPassword.Location = new System.Drawing.Point(0x6a, 0x2a);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new Size(140, 0x15);
            this.txtPassword.TabIndex = 5;
            this.txtPassword.UseSystemPasswordChar = true;
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new System.Drawing.Point(0x10, 0x13);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new Size(0x3a, 13);
            this.lblUserName.TabIndex = 2;
            this.lblUserName.Text = "User name";
            this.txtLoginName.Location = new System.Drawing.Point(0x6a, 15);
            this.txtLoginName.Name = "txtLoginName";
            this.txtLoginName.Size = new Size(0xd4, 0x15);
            this.txtLoginName.TabIndex = 3;
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butConnect);
            this.horizontalPanel1.Dock = DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 0xc4);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new Size(0x1d0, 0x26);
            this.horizontalPanel1.TabIndex = 11;
            base.AcceptButton = this.butConnect;
            this.AutoScaleMode = AutoScaleMode.None;
            base.CancelButton = this.butCancel;
            base.ClientSize = new Size(0x1d0, 0xea);
            base.Controls.Add(this.freWizardHeader);
            base.Controls.Add(this.pnlContainer);
            base.Controls.Add(this.horizontalPanel1);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FrmScreenConnectLogin";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.pnlContainer.ResumeLayout(false);
            this.pnlContainer.PerformLayout();
            this.horizontalPanel1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        public string LoginName
        {
            get
            {
                return this.txtLoginName.Text;
            }
            set
            {
                this.txtLoginName.Text = value;
            }
        }

        /// <summary>
        /// Read only: the value comes from PasswordTextBox.Password rather than Text, and unlike
        /// LoginName it cannot be prefilled.
        /// </summary>
        public string Password
        {
            get
            {
                return this.txtPassword.Password;
            }
        }
    }
}
