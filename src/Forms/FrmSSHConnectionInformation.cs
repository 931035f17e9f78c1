/*
 * Shows the cipher settings in use by a Rebex SSH session: the constructor copies each one into
 * the value labels in the right-hand column, beside fixed captions on the left. The dialog's only
 * button returns DialogResult.OK. The constructor body writes to those labels, so
 * InitializeComponent must have created them before it runs.
 */
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Rebex.Net;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmSSHConnectionInformation : FrmBase
    {
        #region Controls

        #endregion 

        #region Locals

        #endregion

        #region Constructors

        public FrmSSHConnectionInformation(Ssh ssh)
        {
            // With no connection the form still opens, but every value label keeps its designer
            // placeholder text.
            if (ssh == null) return;

            // The cipher is read once and shared by all nine label writes below; algorithms appear
            // through their ToString, and compression flags as localized yes/no text.
            var cipher = ssh.Session.Cipher;
            lblHostKeyAlgorithm2.Text = cipher.HostKeyAlgorithm.ToString();
            lblKeyExchangeAlgorithm2.Text = cipher.KeyExchangeAlgorithm.ToString();
            lblIncomingMacAlgorithm2.Text = cipher.IncomingMacAlgorithm.ToString();
            lblIncomingCipher2.Text = cipher.IncomingEncryptionAlgorithm.ToString();
            lblIncomingCompression2.Text = LocalizationManager.GetYesNo(cipher.IncomingCompressionEnabled);
            lblOutgoingMacAlgorithm2.Text = cipher.OutgoingMacAlgorithm.ToString();
            lblOutgoingCipher2.Text = cipher.OutgoingEncryptionAlgorithm.ToString();
            lblOutgoingCompression2.Text = LocalizationManager.GetYesNo(cipher.OutgoingCompressionEnabled);
            // The summary label is anchored on all sides and sized for several lines, so the
            // cipher's full ToString text can wrap and grow with the form.
            lblSummary2.Text = cipher.ToString();
        }

        /// <summary>
        /// The base setup runs first, then this form's own controls are built.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            InitializeComponent();
        }
        #endregion

        #region Members

        #endregion

        #region Event

        #endregion

        #region Windows Form Designer generated code
        private Controls.HorizontalPanel horizontalPanel;
        private Button butOk;
        private Label lblSummary2;
        private Label lblHostKeyAlgorithm;
        private Label lblKeyExchangeAlgorithm;
        private Label lblIncomingMacAlgorithm;
        private Label lblIncomingCipher;
        private Label lblOutgoingMacAlgorithm;
        private Label lblOutgoingCipher;
        private Label lblSummary;
        private Label lblHostKeyAlgorithm2;
        private Label lblKeyExchangeAlgorithm2;
        private Label lblIncomingMacAlgorithm2;
        private Label lblIncomingCipher2;
        private Label lblOutgoingMacAlgorithm2;
        private Label lblOutgoingCipher2;
        private Label lblOutgoingCompression2;
        private Label lblOutgoingCompression;
        private Label lblIncomingCompression2;
        private Label lblIncomingCompression;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;

        private void InitializeComponent()
        {
            this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.horizontalPanel = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.butOk = new System.Windows.Forms.Button();
            this.lblSummary2 = new System.Windows.Forms.Label();
            this.lblHostKeyAlgorithm = new System.Windows.Forms.Label();
            this.lblKeyExchangeAlgorithm = new System.Windows.Forms.Label();
            this.lblIncomingMacAlgorithm = new System.Windows.Forms.Label();
            this.lblIncomingCipher = new System.Windows.Forms.Label();
            this.lblOutgoingMacAlgorithm = new System.Windows.Forms.Label();
            this.lblOutgoingCipher = new System.Windows.Forms.Label();
            this.lblSummary = new System.Windows.Forms.Label();
            this.lblHostKeyAlgorithm2 = new System.Windows.Forms.Label();
            this.lblKeyExchangeAlgorithm2 = new System.Windows.Forms.Label();
            this.lblIncomingMacAlgorithm2 = new System.Windows.Forms.Label();
            this.lblIncomingCipher2 = new System.Windows.Forms.Label();
            this.lblOutgoingMacAlgorithm2 = new System.Windows.Forms.Label();
            this.lblOutgoingCipher2 = new System.Windows.Forms.Label();
            this.lblOutgoingCompression2 = new System.Windows.Forms.Label();
            this.lblOutgoingCompression = new System.Windows.Forms.Label();
            this.lblIncomingCompression2 = new System.Windows.Forms.Label();
            this.lblIncomingCompression = new System.Windows.Forms.Label();
            this.horizontalPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = null;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(459, 54);
            this.freWizardHeader.SubTitle = "Current information about the SSH connection.";
            this.freWizardHeader.TabIndex = 5;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "SSH Connection Information";
            // 
            // horizontalPanel
            // 
            this.horizontalPanel.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel.Controls.Add(this.butOk);
            this.horizontalPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.horizontalPanel.Location = new System.Drawing.Point(0, 359);
            this.horizontalPanel.Name = "horizontalPanel";
            this.horizontalPanel.Size = new System.Drawing.Size(459, 38);
            this.horizontalPanel.TabIndex = 7;
            // 
            // butOk
            // 
            this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(371, 6);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(84, 26);
            this.butOk.TabIndex = 1;
            this.butOk.Text = "OK";
            this.butOk.UseVisualStyleBackColor = true;
            // 
            // lblSummary2
            // 
            this.lblSummary2.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSummary2.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblSummary2.Location = new System.Drawing.Point(191, 281);
            this.lblSummary2.Name = "lblSummary2";
            this.lblSummary2.Size = new System.Drawing.Size(245, 74);
            this.lblSummary2.TabIndex = 8;
            this.lblSummary2.Tag = "[Value]";
            this.lblSummary2.Text = "[Sample Text]\r\n[Sample Text]\r\n[Sample Text]\r\n[Sample Text]\r\n[Sample Text]";
            // 
            // lblHostKeyAlgorithm
            // 
            this.lblHostKeyAlgorithm.AutoSize = true;
            this.lblHostKeyAlgorithm.Location = new System.Drawing.Point(22, 86);
            this.lblHostKeyAlgorithm.Name = "lblHostKeyAlgorithm";
            this.lblHostKeyAlgorithm.Size = new System.Drawing.Size(96, 13);
            this.lblHostKeyAlgorithm.TabIndex = 9;
            this.lblHostKeyAlgorithm.Text = "Host key algorithm";
            // 
            // lblKeyExchangeAlgorithm
            // 
            this.lblKeyExchangeAlgorithm.AutoSize = true;
            this.lblKeyExchangeAlgorithm.Location = new System.Drawing.Point(22, 110);
            this.lblKeyExchangeAlgorithm.Name = "lblKeyExchangeAlgorithm";
            this.lblKeyExchangeAlgorithm.Size = new System.Drawing.Size(122, 13);
            this.lblKeyExchangeAlgorithm.TabIndex = 10;
            this.lblKeyExchangeAlgorithm.Text = "Key exchange algorithm";
            // 
            // lblIncomingMacAlgorithm
            // 
            this.lblIncomingMacAlgorithm.AutoSize = true;
            this.lblIncomingMacAlgorithm.Location = new System.Drawing.Point(22, 133);
            this.lblIncomingMacAlgorithm.Name = "lblIncomingMacAlgorithm";
            this.lblIncomingMacAlgorithm.Size = new System.Drawing.Size(122, 13);
            this.lblIncomingMacAlgorithm.TabIndex = 11;
            this.lblIncomingMacAlgorithm.Text = "Incoming MAC algorithm";
            // 
            // lblIncomingCipher
            // 
            this.lblIncomingCipher.AutoSize = true;
            this.lblIncomingCipher.Location = new System.Drawing.Point(22, 155);
            this.lblIncomingCipher.Name = "lblIncomingCipher";
            this.lblIncomingCipher.Size = new System.Drawing.Size(82, 13);
            this.lblIncomingCipher.TabIndex = 12;
            this.lblIncomingCipher.Text = "Incoming cipher";
            // 
            // lblOutgoingMacAlgorithm
            // 
            this.lblOutgoingMacAlgorithm.AutoSize = true;
            this.lblOutgoingMacAlgorithm.Location = new System.Drawing.Point(22, 204);
            this.lblOutgoingMacAlgorithm.Name = "lblOutgoingMacAlgorithm";
            this.lblOutgoingMacAlgorithm.Size = new System.Drawing.Size(123, 13);
            this.lblOutgoingMacAlgorithm.TabIndex = 13;
            this.lblOutgoingMacAlgorithm.Text = "Outgoing MAC algorithm";
            // 
            // lblOutgoingCipher
            // 
            this.lblOutgoingCipher.AutoSize = true;
            this.lblOutgoingCipher.Location = new System.Drawing.Point(22, 228);
            this.lblOutgoingCipher.Name = "lblOutgoingCipher";
            this.lblOutgoingCipher.Size = new System.Drawing.Size(83, 13);
            this.lblOutgoingCipher.TabIndex = 14;
            this.lblOutgoingCipher.Text = "Outgoing cipher";
            // 
            // lblSummary
            // 
            this.lblSummary.AutoSize = true;
            this.lblSummary.Location = new System.Drawing.Point(22, 281);
            this.lblSummary.Name = "lblSummary";
            this.lblSummary.Size = new System.Drawing.Size(51, 13);
            this.lblSummary.TabIndex = 15;
            this.lblSummary.Text = "Summary";
            // 
            // lblHostKeyAlgorithm2
            // 
            this.lblHostKeyAlgorithm2.AutoSize = true;
            this.lblHostKeyAlgorithm2.Font = new Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblHostKeyAlgorithm2.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblHostKeyAlgorithm2.Location = new System.Drawing.Point(191, 86);
            this.lblHostKeyAlgorithm2.Name = "lblHostKeyAlgorithm2";
            this.lblHostKeyAlgorithm2.Size = new System.Drawing.Size(96, 13);
            this.lblHostKeyAlgorithm2.TabIndex = 16;
            this.lblHostKeyAlgorithm2.Tag = "[Value]";
            this.lblHostKeyAlgorithm2.Text = "Host key algorithm";
            // 
            // lblKeyExchangeAlgorithm2
            // 
            this.lblKeyExchangeAlgorithm2.AutoSize = true;
            this.lblKeyExchangeAlgorithm2.Font = new Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblKeyExchangeAlgorithm2.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblKeyExchangeAlgorithm2.Location = new System.Drawing.Point(191, 110);
            this.lblKeyExchangeAlgorithm2.Name = "lblKeyExchangeAlgorithm2";
            this.lblKeyExchangeAlgorithm2.Size = new System.Drawing.Size(96, 13);
            this.lblKeyExchangeAlgorithm2.TabIndex = 17;
            this.lblKeyExchangeAlgorithm2.Tag = "[Value]";
            this.lblKeyExchangeAlgorithm2.Text = "Host key algorithm";
            // 
            // lblIncomingMacAlgorithm2
            // 
            this.lblIncomingMacAlgorithm2.AutoSize = true;
            this.lblIncomingMacAlgorithm2.Font = new Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblIncomingMacAlgorithm2.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblIncomingMacAlgorithm2.Location = new System.Drawing.Point(191, 133);
            this.lblIncomingMacAlgorithm2.Name = "lblIncomingMacAlgorithm2";
            this.lblIncomingMacAlgorithm2.Size = new System.Drawing.Size(96, 13);
            this.lblIncomingMacAlgorithm2.TabIndex = 18;
            this.lblIncomingMacAlgorithm2.Tag = "[Value]";
            this.lblIncomingMacAlgorithm2.Text = "Host key algorithm";
            // 
            // lblIncomingCipher2
            // 
            this.lblIncomingCipher2.AutoSize = true;
            this.lblIncomingCipher2.Font = new Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblIncomingCipher2.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblIncomingCipher2.Location = new System.Drawing.Point(191, 155);
            this.lblIncomingCipher2.Name = "lblIncomingCipher2";
            this.lblIncomingCipher2.Size = new System.Drawing.Size(96, 13);
            this.lblIncomingCipher2.TabIndex = 19;
            this.lblIncomingCipher2.Tag = "[Value]";
            this.lblIncomingCipher2.Text = "Host key algorithm";
            // 
            // lblOutgoingMacAlgorithm2
            // 
            this.lblOutgoingMacAlgorithm2.AutoSize = true;
            this.lblOutgoingMacAlgorithm2.Font = new Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblOutgoingMacAlgorithm2.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblOutgoingMacAlgorithm2.Location = new System.Drawing.Point(191, 204);
            this.lblOutgoingMacAlgorithm2.Name = "lblOutgoingMacAlgorithm2";
            this.lblOutgoingMacAlgorithm2.Size = new System.Drawing.Size(96, 13);
            this.lblOutgoingMacAlgorithm2.TabIndex = 20;
            this.lblOutgoingMacAlgorithm2.Tag = "[Value]";
            this.lblOutgoingMacAlgorithm2.Text = "Host key algorithm";
            // 
            // lblOutgoingCipher2
            // 
            this.lblOutgoingCipher2.AutoSize = true;
            this.lblOutgoingCipher2.Font = new Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblOutgoingCipher2.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblOutgoingCipher2.Location = new System.Drawing.Point(191, 228);
            this.lblOutgoingCipher2.Name = "lblOutgoingCipher2";
            this.lblOutgoingCipher2.Size = new System.Drawing.Size(96, 13);
            this.lblOutgoingCipher2.TabIndex = 21;
            this.lblOutgoingCipher2.Tag = "[Value]";
            this.lblOutgoingCipher2.Text = "Host key algorithm";
            // 
            // lblOutgoingCompression2
            // 
            this.lblOutgoingCompression2.AutoSize = true;
            this.lblOutgoingCompression2.Font = new Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblOutgoingCompression2.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblOutgoingCompression2.Location = new System.Drawing.Point(191, 253);
            this.lblOutgoingCompression2.Name = "lblOutgoingCompression2";
            this.lblOutgoingCompression2.Size = new System.Drawing.Size(96, 13);
            this.lblOutgoingCompression2.TabIndex = 23;
            this.lblOutgoingCompression2.Tag = "[Value]";
            this.lblOutgoingCompression2.Text = "Host key algorithm";
            // 
            // lblOutgoingCompression
            // 
            this.lblOutgoingCompression.AutoSize = true;
            this.lblOutgoingCompression.Location = new System.Drawing.Point(22, 253);
            this.lblOutgoingCompression.Name = "lblOutgoingCompression";
            this.lblOutgoingCompression.Size = new System.Drawing.Size(113, 13);
            this.lblOutgoingCompression.TabIndex = 22;
            this.lblOutgoingCompression.Text = "Outgoing compression";
            // 
            // lblIncomingCompression2
            // 
            this.lblIncomingCompression2.AutoSize = true;
            this.lblIncomingCompression2.Font = new Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblIncomingCompression2.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblIncomingCompression2.Location = new System.Drawing.Point(191, 178);
            this.lblIncomingCompression2.Name = "lblIncomingCompression2";
            this.lblIncomingCompression2.Size = new System.Drawing.Size(96, 13);
            this.lblIncomingCompression2.TabIndex = 25;
            this.lblIncomingCompression2.Tag = "[Value]";
            this.lblIncomingCompression2.Text = "Host key algorithm";
            // 
            // lblIncomingCompression
            // 
            this.lblIncomingCompression.AutoSize = true;
            this.lblIncomingCompression.Location = new System.Drawing.Point(22, 178);
            this.lblIncomingCompression.Name = "lblIncomingCompression";
            this.lblIncomingCompression.Size = new System.Drawing.Size(112, 13);
            this.lblIncomingCompression.TabIndex = 24;
            this.lblIncomingCompression.Text = "Incoming compression";
            // 
            // FrmSSHConnectionInformation
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(459, 397);
            this.Controls.Add(this.lblIncomingCompression2);
            this.Controls.Add(this.lblIncomingCompression);
            this.Controls.Add(this.lblOutgoingCompression2);
            this.Controls.Add(this.lblOutgoingCompression);
            this.Controls.Add(this.lblOutgoingCipher2);
            this.Controls.Add(this.lblOutgoingMacAlgorithm2);
            this.Controls.Add(this.lblIncomingCipher2);
            this.Controls.Add(this.lblIncomingMacAlgorithm2);
            this.Controls.Add(this.lblKeyExchangeAlgorithm2);
            this.Controls.Add(this.lblHostKeyAlgorithm2);
            this.Controls.Add(this.lblSummary);
            this.Controls.Add(this.lblOutgoingCipher);
            this.Controls.Add(this.lblOutgoingMacAlgorithm);
            this.Controls.Add(this.lblIncomingCipher);
            this.Controls.Add(this.lblIncomingMacAlgorithm);
            this.Controls.Add(this.lblKeyExchangeAlgorithm);
            this.Controls.Add(this.lblHostKeyAlgorithm);
            this.Controls.Add(this.lblSummary2);
            this.Controls.Add(this.horizontalPanel);
            this.Controls.Add(this.freWizardHeader);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(430, 200);
            this.Name = "FrmSSHConnectionInformation";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.horizontalPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }



        #endregion
    }
}
