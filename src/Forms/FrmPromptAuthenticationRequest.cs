/*
 * Builds a dialog at run time for an SSH keyboard-interactive authentication request. It adds one
 * label and one text box for each requested item, and binds each box to that item's Response. The
 * header shows the request name and instructions. Any visible wait-progress indicator is hidden
 * while the dialog is open and shown again when it closes. The form then grows taller so every
 * prompt fits without scrolling.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Rebex.Net;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmPromptAuthenticationRequest : FrmBase
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button ButtonCancel;
        private System.Windows.Forms.Button ButtonOk;
        private System.Windows.Forms.TableLayoutPanel PromptPanel;
        private Controls.HorizontalPanel horizontalPanel1;
        private readonly SshAuthenticationRequestEventArgs sshAuthenticationRequestEventArgs;
        private readonly bool waitProgress;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardInstruction;

        public FrmPromptAuthenticationRequest(SshAuthenticationRequestEventArgs sshAuthenticationRequestEventArgs)
        {
            if (null == sshAuthenticationRequestEventArgs)
                return;

            this.InitializeComponent();

            // Records whether the wait progress was visible so FormClosed only restores it when it
            // was showing before.
            this.waitProgress = UIManager.IsWaitProgressVisible;
            UIManager.HideWaitProgress();

            this.sshAuthenticationRequestEventArgs = sshAuthenticationRequestEventArgs;
            this.InitializeDialog();
        }

        private void AddLabel(TableLayoutPanel panel, string labelText)
        {
            var label = new Label();
            label.Dock = DockStyle.Fill;
            label.Text = labelText;
            label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // Each control goes into the row numbered by the current RowCount, and the count is
            // then raised. A label and its text box therefore land on consecutive rows, in item
            // order.
            panel.Controls.Add(label, /* column */ 0, /* row */ panel.RowCount);
            panel.RowCount++;
        }

        private void AddTextBox(TableLayoutPanel panel, SshAuthenticationRequestItem requestItem)
        {
            var textBox = new TextBox();
            // Secret items such as passwords are masked with the system password character.
            textBox.UseSystemPasswordChar = requestItem.IsSecret;
            textBox.Dock = DockStyle.Fill;
            // Typed text is written back into the request item's Response through data binding, so
            // the answers end up in the request arguments the dialog was given.
            textBox.DataBindings.Add("Text", requestItem, "Response");
            panel.Controls.Add(textBox, /* column */ 0, /* row */ panel.RowCount);
            panel.RowCount++;
        }

        private void FrmPromptAuthenticationRequest_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.waitProgress)
                UIManager.ShowWaitProgressLastMessage();
        }

        private void InitializeDialog()
        {
            freWizardInstruction.Title = string.Format(MsgResources.PromptAuthenticationRequestInitializeDialogAuthenticationRequestX, sshAuthenticationRequestEventArgs.Name);
            freWizardInstruction.SubTitle = sshAuthenticationRequestEventArgs.Instructions;
            foreach (SshAuthenticationRequestItem requestItem in sshAuthenticationRequestEventArgs.Items)
            {
                AddLabel(PromptPanel, requestItem.Prompt);
                AddTextBox(PromptPanel, requestItem);
            }

            // With AutoScroll on, DisplayRectangle spans all the rows while ClientRectangle is
            // only the visible area. Adding the difference grows the form, and the top-and-bottom
            // anchored panel with it. For example, 140 pixels of rows in a 79-pixel panel makes
            // the form 61 pixels taller.
            this.Height += PromptPanel.DisplayRectangle.Height - PromptPanel.ClientRectangle.Height;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.ButtonOk = new System.Windows.Forms.Button();
            this.PromptPanel = new System.Windows.Forms.TableLayoutPanel();
            this.freWizardInstruction = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.SuspendLayout();
            // ButtonCancel
            this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(350, 170);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 26);
            this.ButtonCancel.TabIndex = 0;
            this.ButtonCancel.Text = "&Cancel";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            // ButtonOk
            this.ButtonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonOk.Location = new System.Drawing.Point(269, 170);
            this.ButtonOk.Name = "ButtonOk";
            this.ButtonOk.Size = new System.Drawing.Size(75, 26);
            this.ButtonOk.TabIndex = 0;
            this.ButtonOk.Text = "&OK";
            this.ButtonOk.UseVisualStyleBackColor = true;
            // PromptPanel
            this.PromptPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.PromptPanel.AutoScroll = true;
            this.PromptPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.PromptPanel.ColumnCount = 1;
            this.PromptPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.PromptPanel.Location = new System.Drawing.Point(16, 72);
            this.PromptPanel.Name = "PromptPanel";
            this.PromptPanel.RowCount = 1;
            this.PromptPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.PromptPanel.Size = new System.Drawing.Size(409, 79);
            this.PromptPanel.TabIndex = 2;
            // freWizardInstruction
            this.freWizardInstruction.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardInstruction.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardInstruction.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardInstruction.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardInstruction.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardCredentialsLarge;
            this.freWizardInstruction.Location = new System.Drawing.Point(0, 0);
            this.freWizardInstruction.Name = "freWizardInstruction";
            this.freWizardInstruction.Size = new System.Drawing.Size(437, 61);
            this.freWizardInstruction.SubTitle = "Please enter the requested information";
            this.freWizardInstruction.TabIndex = 3;
            this.freWizardInstruction.TabStop = false;
            this.freWizardInstruction.Tag = "[Value]";
            this.freWizardInstruction.Title = "Authentication request";
            // horizontalPanel1
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 164);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(437, 38);
            this.horizontalPanel1.TabIndex = 13;
            // FrmPromptAuthenticationRequest
            this.AcceptButton = this.ButtonOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(437, 202);
            this.Controls.Add(this.freWizardInstruction);
            this.Controls.Add(this.PromptPanel);
            this.Controls.Add(this.ButtonOk);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.horizontalPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPromptAuthenticationRequest";
            this.Text = "Remote Desktop Manager";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmPromptAuthenticationRequest_FormClosed);
            this.ResumeLayout(false);

        }
    }
}
