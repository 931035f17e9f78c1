/*
 * Offers the Radmin session modes as command-link buttons and exposes the one clicked through
 * Mode. Each mode button carries DialogResult OK, so its Click handler stores the mode and the
 * dialog then closes with OK, leaving Mode set when ShowDialog returns. Cancel closes without
 * touching Mode, which keeps its prior value. Button captions are replaced by localized enum texts
 * once the designer controls exist.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmSelectRadminMode : FrmBorder
    {
        public RadminMode Mode
        {
            get;
            set;
        }

        public FrmSelectRadminMode()
        {
            
        }

        /// <summary>
        /// The captions must be assigned after InitializeComponent, since that call sets the
        /// designer texts and would overwrite them.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            InitializeComponent();

            butChat.Text = LocalizationManager.GetEnumText(RadminMode.Chat);
            butFile.Text = LocalizationManager.GetEnumText(RadminMode.File);
            butFullControl.Text = LocalizationManager.GetEnumText(RadminMode.FullControl);
            butMessage.Text = LocalizationManager.GetEnumText(RadminMode.Message);
            butNoInput.Text = LocalizationManager.GetEnumText(RadminMode.NoInput);
            butShutdown.Text = LocalizationManager.GetEnumText(RadminMode.Shutdown);
            butTelnet.Text = LocalizationManager.GetEnumText(RadminMode.Telnet);
            butVoice.Text = LocalizationManager.GetEnumText(RadminMode.Voice);

        }

        /// <summary>
        /// Only the clicked handler runs, so Mode holds exactly one value; the DialogResult on the
        /// button closes the form afterwards.
        /// </summary>
        private void butChat_Click(object sender, EventArgs e)
        {
            Mode = RadminMode.Chat;
        }

        private void butFile_Click(object sender, EventArgs e)
        {
            Mode = RadminMode.File;
        }

        private void butFullControl_Click(object sender, EventArgs e)
        {
            Mode = RadminMode.FullControl;
        }

        private void butMessage_Click(object sender, EventArgs e)
        {
            Mode = RadminMode.Message;
        }

        private void butNoInput_Click(object sender, EventArgs e)
        {
            Mode = RadminMode.NoInput;
        }

        private void butShutdown_Click(object sender, EventArgs e)
        {
            Mode = RadminMode.Shutdown;
        }

        private void butTelnet_Click(object sender, EventArgs e)
        {
            Mode = RadminMode.Telnet;
        }

        private void butVoice_Click(object sender, EventArgs e)
        {
            Mode = RadminMode.Voice;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.butVoice = new CommandLink();
            this.butMessage = new CommandLink();
            this.butShutdown = new CommandLink();
            this.butChat = new CommandLink();
            this.butTelnet = new CommandLink();
            this.butFile = new CommandLink();
            this.butFullControl = new CommandLink();
            this.butNoInput = new CommandLink();
            this.freWizardHeader = new FreWizardHeader();
            this.horizontalPanel1 = new HorizontalPanel();
            this.butCancel = new Button();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // butVoice
            // 
            this.butVoice.DialogResult = DialogResult.OK;
            this.butVoice.FlatStyle = FlatStyle.System;
            this.butVoice.Location = new Point(239, 159);
            this.butVoice.Name = "butVoice";
            this.butVoice.Size = new Size(200, 42);
            this.butVoice.TabIndex = 7;
            this.butVoice.Tag = "[Value]";
            this.butVoice.Text = "Voice";
            this.butVoice.UseVisualStyleBackColor = true;
            this.butVoice.Click += new EventHandler(this.butVoice_Click);
            // 
            // butMessage
            // 
            this.butMessage.DialogResult = DialogResult.OK;
            this.butMessage.FlatStyle = FlatStyle.System;
            this.butMessage.Location = new Point(239, 207);
            this.butMessage.Name = "butMessage";
            this.butMessage.Size = new Size(200, 42);
            this.butMessage.TabIndex = 8;
            this.butMessage.Tag = "[Value]";
            this.butMessage.Text = "Message";
            this.butMessage.UseVisualStyleBackColor = true;
            this.butMessage.Click += new EventHandler(this.butMessage_Click);
            // 
            // butShutdown
            // 
            this.butShutdown.DialogResult = DialogResult.OK;
            this.butShutdown.FlatStyle = FlatStyle.System;
            this.butShutdown.Font = new Font("Tahoma", 8.25f);
            this.butShutdown.Location = new Point(239, 63);
            this.butShutdown.Name = "butShutdown";
            this.butShutdown.Size = new Size(200, 42);
            this.butShutdown.TabIndex = 5;
            this.butShutdown.Tag = "[Value]";
            this.butShutdown.Text = "Shutdown";
            this.butShutdown.UseVisualStyleBackColor = true;
            this.butShutdown.Click += new EventHandler(this.butShutdown_Click);
            // 
            // butChat
            // 
            this.butChat.DialogResult = DialogResult.OK;
            this.butChat.FlatStyle = FlatStyle.System;
            this.butChat.Location = new Point(239, 111);
            this.butChat.Name = "butChat";
            this.butChat.Size = new Size(200, 42);
            this.butChat.TabIndex = 6;
            this.butChat.Tag = "[Value]";
            this.butChat.Text = "Chat";
            this.butChat.UseVisualStyleBackColor = true;
            this.butChat.Click += new EventHandler(this.butChat_Click);
            // 
            // butTelnet
            // 
            this.butTelnet.DialogResult = DialogResult.OK;
            this.butTelnet.FlatStyle = FlatStyle.System;
            this.butTelnet.Location = new Point(35, 159);
            this.butTelnet.Name = "butTelnet";
            this.butTelnet.Size = new Size(200, 42);
            this.butTelnet.TabIndex = 3;
            this.butTelnet.Tag = "[Value]";
            this.butTelnet.Text = "Telnet";
            this.butTelnet.UseVisualStyleBackColor = true;
            this.butTelnet.Click += new EventHandler(this.butTelnet_Click);
            // 
            // butFile
            // 
            this.butFile.DialogResult = DialogResult.OK;
            this.butFile.FlatStyle = FlatStyle.System;
            this.butFile.Location = new Point(35, 207);
            this.butFile.Name = "butFile";
            this.butFile.Size = new Size(200, 42);
            this.butFile.TabIndex = 4;
            this.butFile.Tag = "[Value]";
            this.butFile.Text = "File";
            this.butFile.UseVisualStyleBackColor = true;
            this.butFile.Click += new EventHandler(this.butFile_Click);
            // 
            // butFullControl
            // 
            this.butFullControl.DialogResult = DialogResult.OK;
            this.butFullControl.FlatStyle = FlatStyle.System;
            this.butFullControl.Font = new Font("Tahoma", 8.25f);
            this.butFullControl.Location = new Point(35, 63);
            this.butFullControl.Name = "butFullControl";
            this.butFullControl.Size = new Size(200, 42);
            this.butFullControl.TabIndex = 1;
            this.butFullControl.Tag = "[Value]";
            this.butFullControl.Text = "Full Control";
            this.butFullControl.UseVisualStyleBackColor = true;
            this.butFullControl.Click += new EventHandler(this.butFullControl_Click);
            // 
            // butNoInput
            // 
            this.butNoInput.DialogResult = DialogResult.OK;
            this.butNoInput.FlatStyle = FlatStyle.System;
            this.butNoInput.Location = new Point(35, 111);
            this.butNoInput.Name = "butNoInput";
            this.butNoInput.Size = new Size(200, 42);
            this.butNoInput.TabIndex = 2;
            this.butNoInput.Tag = "[Value]";
            this.butNoInput.Text = "No Input";
            this.butNoInput.UseVisualStyleBackColor = true;
            this.butNoInput.Click += new EventHandler(this.butNoInput_Click);
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = ImageLayout.Stretch;
            this.freWizardHeader.Dock = DockStyle.Top;
            this.freWizardHeader.Image = Resources.RadminLarge;
            this.freWizardHeader.Location = new Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new Size(474, 61);
            this.freWizardHeader.SubTitle = "Please specify the mode you need to proceed.";
            this.freWizardHeader.TabIndex = 10;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Radmin session opening";
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Dock = DockStyle.Bottom;
            this.horizontalPanel1.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.horizontalPanel1.Location = new Point(0, 260);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new Size(474, 38);
            this.horizontalPanel1.TabIndex = 11;
            // 
            // butCancel
            // 
            this.butCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new Point(386, 7);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new Size(83, 26);
            this.butCancel.TabIndex = 1;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // FrmSelectRadminMode
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = SystemColors.ControlLightLight;
            this.ClientSize = new Size(474, 298);
            this.Controls.Add(this.horizontalPanel1);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.butVoice);
            this.Controls.Add(this.butMessage);
            this.Controls.Add(this.butShutdown);
            this.Controls.Add(this.butChat);
            this.Controls.Add(this.butTelnet);
            this.Controls.Add(this.butFile);
            this.Controls.Add(this.butFullControl);
            this.Controls.Add(this.butNoInput);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSelectRadminMode";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.TopMost = true;
            this.horizontalPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private IContainer components;
        private CommandLink butNoInput;
        private CommandLink butFullControl;
        private CommandLink butFile;
        private CommandLink butTelnet;
        private CommandLink butVoice;
        private CommandLink butMessage;
        private CommandLink butShutdown;
        private CommandLink butChat;
        private HorizontalPanel horizontalPanel1;
        private Button butCancel;
        private FreWizardHeader freWizardHeader;
    }
}
