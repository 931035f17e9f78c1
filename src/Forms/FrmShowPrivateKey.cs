/*
 * Shows a private key in a read-only, multi-line text box inside a fixed-size dialog whose Close
 * button returns OK. Callers set the text through PrivateKeyData, and the small clipboard button
 * passes that same text to ClipboardManager.Copy.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmShowPrivateKey : FrmBorder
    {
        private IContainer components;
        private Button butClose;
        private OfficePanel groupBoxA;
        private Label lblPrivateKey;
        private HorizontalPanel horizontalPanel1;
        private Button butCopyToClipboard;
        private TextBox txtPrivateKeyData;
        private FreWizardHeader freWizardHeader;

        public FrmShowPrivateKey()
        {
        }

        /// <summary>
        /// Reads and writes the text box directly, so it can be used only after
        /// DoInitializeComponent has built the controls.
        /// </summary>
        public string PrivateKeyData
        {
            get { return txtPrivateKeyData.Text;}
            set { txtPrivateKeyData.Text = value;}
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.InitializeComponent();
        }

        private void butViewPrivateKey_Click(object sender, EventArgs e)
        {
            // The confirmation message appears only when Copy returns true; the meaning of the
            // second argument is up to ClipboardManager.
            if (ClipboardManager.Copy(PrivateKeyData, true))
            {
                UIManager.ShowMessage(MsgResources.PrivateKeyCopiedToClipboard);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.butClose = new Button();
            this.groupBoxA = new OfficePanel();
            this.txtPrivateKeyData = new TextBox();
            this.butCopyToClipboard = new Button();
            this.lblPrivateKey = new Label();
            this.freWizardHeader = new FreWizardHeader();
            this.horizontalPanel1 = new HorizontalPanel();
            this.groupBoxA.SuspendLayout();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();

            this.butClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butClose.DialogResult = DialogResult.OK;
            this.butClose.Location = new Point(559, 7);
            this.butClose.Name = "butClose";
            this.butClose.Size = new Size(75, 26);
            this.butClose.TabIndex = 2;
            this.butClose.Text = "Close";
            this.butClose.UseVisualStyleBackColor = true;

            this.groupBoxA.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBoxA.BackColor = SystemColors.ControlLightLight;
            this.groupBoxA.Controls.Add(this.txtPrivateKeyData);
            this.groupBoxA.Controls.Add(this.butCopyToClipboard);
            this.groupBoxA.Controls.Add(this.lblPrivateKey);
            this.groupBoxA.Location = new Point(4, 65);
            this.groupBoxA.Name = "groupBoxA";
            this.groupBoxA.Size = new Size(635, 229);
            this.groupBoxA.TabIndex = 0;

            this.txtPrivateKeyData.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.txtPrivateKeyData.Location = new Point(23, 42);
            this.txtPrivateKeyData.Multiline = true;
            this.txtPrivateKeyData.Name = "txtPrivateKeyData";
            this.txtPrivateKeyData.ReadOnly = true;
            this.txtPrivateKeyData.ScrollBars = ScrollBars.Vertical;
            this.txtPrivateKeyData.Size = new Size(589, 168);
            this.txtPrivateKeyData.TabIndex = 80;

            this.butCopyToClipboard.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butCopyToClipboard.Image = Resources.RibbonClipboardSmall;
            this.butCopyToClipboard.Location = new Point(588, 14);
            this.butCopyToClipboard.Margin = new Padding(0, 1, 0, 1);
            this.butCopyToClipboard.Name = "butCopyToClipboard";
            this.butCopyToClipboard.Size = new Size(24, 24);
            this.butCopyToClipboard.TabIndex = 79;
            this.butCopyToClipboard.Tag = "[Value]";
            this.butCopyToClipboard.UseVisualStyleBackColor = true;
            this.butCopyToClipboard.Click += new EventHandler(this.butViewPrivateKey_Click);

            this.lblPrivateKey.AutoSize = true;
            this.lblPrivateKey.Location = new Point(20, 14);
            this.lblPrivateKey.Name = "lblPrivateKey";
            this.lblPrivateKey.Size = new Size(61, 13);
            this.lblPrivateKey.TabIndex = 0;
            this.lblPrivateKey.Tag = MsgResources._;
            this.lblPrivateKey.Text = "Private key";

            this.freWizardHeader.BackColor = SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = ImageLayout.Stretch;
            this.freWizardHeader.Dock = DockStyle.Top;
            this.freWizardHeader.Font = new Font("Tahoma", 8.25f);
            this.freWizardHeader.Image = Resources.RibbonPrivateKeyLarge;
            this.freWizardHeader.Location = new Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new Size(644, 61);
            this.freWizardHeader.SubTitle = "Please enter required information.";
            this.freWizardHeader.TabIndex = 1;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Private Key";

            this.horizontalPanel1.BackColor = Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butClose);
            this.horizontalPanel1.Dock = DockStyle.Bottom;
            this.horizontalPanel1.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.horizontalPanel1.Location = new Point(0, 301);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new Size(644, 38);
            this.horizontalPanel1.TabIndex = 20;

            this.AcceptButton = this.butClose;
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(644, 339);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.groupBoxA);
            this.Controls.Add(this.horizontalPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmShowPrivateKey";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Remote Desktop Manager";
            this.groupBoxA.ResumeLayout(false);
            this.groupBoxA.PerformLayout();
            this.horizontalPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
