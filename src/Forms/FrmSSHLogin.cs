/*
 * Builds a header, user name and password fields, and OK/Cancel buttons. Password is read-only.
 * LoginName lets the caller prefill or read the user name, which OnShown uses to choose the
 * starting focus.
 */
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Asks for the password of an SSH session; the user name is shown and may be changed.
    /// </summary>
    public class FrmSSHLogin : FrmBasePassword
    {
        #region Fields

        private Button butCancel;
        private Button butOk;
        private FreWizardHeader freHeader;
        private HorizontalPanel horizontalPanel;
        private Label lblPassword;
        private Label lblUserName;
        private OfficePanel pnlContainer;
        private TextBox txtUserName;
        private PasswordTextBox txtPassword;

        #endregion

        #region Properties

        public string Password
        {
            get { return this.txtPassword.Password; }
        }

        public string LoginName
        {
            get { return this.txtUserName.Text; }
            set { this.txtUserName.Text = value; }
        }

        #endregion

        #region Methods

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.InitializeComponent();
        }

        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);
            // Any non-empty prefilled name, even spaces, moves focus to the password. An empty
            // name leaves focus where the form's tab order puts it.
            if (this.txtUserName.TextLength > 0)
            {
                this.txtPassword.Focus();
            }
        }

        /// <summary>
        /// The header is added last, so it docks to the top before the bottom panel and the fill
        /// container take what remains. Tab indexes run user name, password, OK, Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.freHeader = new FreWizardHeader();
            this.pnlContainer = new OfficePanel();
            this.lblUserName = new Label();
            this.txtUserName = new TextBox();
            this.lblPassword = new Label();
            this.txtPassword = new PasswordTextBox();
            this.horizontalPanel = new HorizontalPanel();
            this.butOk = new Button();
            this.butCancel = new Button();
            this.pnlContainer.SuspendLayout();
            this.horizontalPanel.SuspendLayout();
            this.SuspendLayout();

            this.freHeader.Dock = DockStyle.Top;
            this.freHeader.Name = "freHeader";
            this.freHeader.Size = new Size(400, 61);
            this.freHeader.Title = "SSH login";
            this.freHeader.SubTitle = "Please enter the user name and password";

            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new Point(16, 19);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Text = "User name";
            this.txtUserName.Location = new Point(106, 15);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new Size(260, 21);
            this.txtUserName.TabIndex = 1;
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new Point(16, 46);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Text = "Password";
            this.txtPassword.Location = new Point(106, 42);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new Size(260, 21);
            this.txtPassword.TabIndex = 2;
            this.txtPassword.UseSystemPasswordChar = true;

            this.pnlContainer.Dock = DockStyle.Fill;
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Controls.Add(this.lblUserName);
            this.pnlContainer.Controls.Add(this.txtUserName);
            this.pnlContainer.Controls.Add(this.lblPassword);
            this.pnlContainer.Controls.Add(this.txtPassword);

            this.butOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butOk.DialogResult = DialogResult.OK;
            this.butOk.Location = new Point(224, 6);
            this.butOk.Name = "butOk";
            this.butOk.Size = new Size(80, 26);
            this.butOk.TabIndex = 3;
            this.butOk.Text = "OK";
            this.butCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new Point(310, 6);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new Size(80, 26);
            this.butCancel.TabIndex = 4;
            this.butCancel.Text = "Cancel";
            this.horizontalPanel.Dock = DockStyle.Bottom;
            this.horizontalPanel.Name = "horizontalPanel";
            this.horizontalPanel.Size = new Size(400, 38);
            this.horizontalPanel.Controls.Add(this.butOk);
            this.horizontalPanel.Controls.Add(this.butCancel);

            this.AcceptButton = this.butOk;
            this.CancelButton = this.butCancel;
            this.ClientSize = new Size(400, 180);
            this.Controls.Add(this.pnlContainer);
            this.Controls.Add(this.horizontalPanel);
            this.Controls.Add(this.freHeader);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSSHLogin";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.pnlContainer.ResumeLayout(false);
            this.pnlContainer.PerformLayout();
            this.horizontalPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
