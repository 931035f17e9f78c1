/*
 * Shows a warning icon, a message and Yes, No and Cancel buttons. Each button sets its own
 * DialogResult, which the caller reads after the dialog closes.
 */
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Shows an unknown or changed SSH host fingerprint. Yes saves the fingerprint and connects,
    /// No connects this once, Cancel does not connect.
    /// </summary>
    public class FrmSSHFingerprintRegistrationSelection : FrmBase
    {
        #region Fields

        private Button butCancel;
        private Button butNo;
        private Button butYes;
        private HorizontalPanel horizontalPanel;
        private Label lblMessage;
        private PictureBox picIcon;

        #endregion

        #region Constructors

        public FrmSSHFingerprintRegistrationSelection(string message)
        {
            // The label must already exist here, so this depends on DoInitializeComponent having
            // run during base construction.
            this.lblMessage.Text = message;
        }

        #endregion

        #region Methods

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.InitializeComponent();
        }

        /// <summary>
        /// Enter maps to No and Escape to Cancel, so Yes needs an explicit click or Tab.
        /// </summary>
        private void InitializeComponent()
        {
            this.picIcon = new PictureBox();
            this.lblMessage = new Label();
            this.horizontalPanel = new HorizontalPanel();
            this.butYes = new Button();
            this.butNo = new Button();
            this.butCancel = new Button();
            this.horizontalPanel.SuspendLayout();
            this.SuspendLayout();

            this.picIcon.Image = SystemIcons.Warning.ToBitmap();
            this.picIcon.Location = new Point(12, 12);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new Size(32, 32);
            this.picIcon.TabStop = false;

            this.lblMessage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lblMessage.Location = new Point(56, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(420, 110);

            this.butYes.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butYes.DialogResult = DialogResult.Yes;
            this.butYes.Location = new Point(224, 6);
            this.butYes.Name = "butYes";
            this.butYes.Size = new Size(80, 26);
            this.butYes.TabIndex = 0;
            this.butYes.Text = "Yes";
            this.butNo.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butNo.DialogResult = DialogResult.No;
            this.butNo.Location = new Point(310, 6);
            this.butNo.Name = "butNo";
            this.butNo.Size = new Size(80, 26);
            this.butNo.TabIndex = 1;
            this.butNo.Text = "No";
            this.butCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new Point(396, 6);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new Size(80, 26);
            this.butCancel.TabIndex = 2;
            this.butCancel.Text = "Cancel";
            this.horizontalPanel.Dock = DockStyle.Bottom;
            this.horizontalPanel.Name = "horizontalPanel";
            this.horizontalPanel.Size = new Size(488, 38);
            this.horizontalPanel.Controls.Add(this.butYes);
            this.horizontalPanel.Controls.Add(this.butNo);
            this.horizontalPanel.Controls.Add(this.butCancel);

            this.AcceptButton = this.butNo;
            this.CancelButton = this.butCancel;
            this.ClientSize = new Size(488, 172);
            this.Controls.Add(this.picIcon);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.horizontalPanel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSSHFingerprintRegistrationSelection";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "SSH fingerprint";
            this.horizontalPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
