/*
 * A modal dialog that wraps a jump-settings frame. Callers load a connection and its jump choices
 * through LoadConnectionInControls, show the dialog, then read JumpType, JumpSessionID and
 * JumpFilterIsJumpHost back from the frame. Cancel closes it through the form's CancelButton.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmConnectionJump : FrmBase
    {
        private IContainer components;
        private Controls.HorizontalPanel horizontalPanel;
        private Button butOk;
        private Button butCancel;
        private Frames.FreConnectionJump freConnectionJump;
        private Frames.FreWizardHeader freWizardHeader;

        public FrmConnectionJump()
        {
            InitializeComponent();
            freConnectionJump = new Frames.FreConnectionJump { Dock = DockStyle.Fill };
            Controls.Add(freConnectionJump);
            // Index 0 puts the fill-docked frame first in z-order, so it is docked last and takes
            // only the space left between the top header and the bottom button panel.
            Controls.SetChildIndex(freConnectionJump, 0);
        }

        public bool JumpFilterIsJumpHost
        {
            get { return freConnectionJump.JumpFilterIsJumpHost; }
        }

        public Guid JumpSessionID
        {
            get { return freConnectionJump.JumpSessionID; }
        }

        public JumpType JumpType
        {
            get { return freConnectionJump.JumpType; }
        }

        public void LoadConnectionInControls(Connection connection, JumpType jumpType, Guid jumpConnnectionId, bool jumpFilterIsJumpHost)
        {
            freConnectionJump.LoadConnectionInControls(connection, jumpType, jumpConnnectionId, jumpFilterIsJumpHost);
        }

        private void butOk_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal dialog; no validation runs first.
            DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            freWizardHeader = new Frames.FreWizardHeader();
            horizontalPanel = new Controls.HorizontalPanel();
            butOk = new System.Windows.Forms.Button();
            butCancel = new System.Windows.Forms.Button();
            this.horizontalPanel.SuspendLayout();
            this.SuspendLayout();

            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);

            this.freWizardHeader.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.Jump48x48;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(464, 61);
            this.freWizardHeader.SubTitle = "Jump settings";
            this.freWizardHeader.TabIndex = 1;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "RDM Jump";

            this.horizontalPanel.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel.Controls.Add(this.butOk);
            this.horizontalPanel.Controls.Add(this.butCancel);
            this.horizontalPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel.Location = new System.Drawing.Point(0, 244);
            this.horizontalPanel.Name = "horizontalPanel";
            this.horizontalPanel.Size = new System.Drawing.Size(464, 38);
            this.horizontalPanel.TabIndex = 13;

            this.butOk.Anchor = (((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOk.Location = new System.Drawing.Point(308, 6);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(72, 26);
            this.butOk.TabIndex = 4;
            this.butOk.Text = "Ok";
            this.butOk.UseVisualStyleBackColor = true;
            this.butOk.Click += new System.EventHandler(this.butOk_Click);

            this.butCancel.Anchor = (((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(387, 6);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(72, 26);
            this.butCancel.TabIndex = 3;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;

            this.AcceptButton = this.butOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(464, 282);
            this.Controls.Add(this.horizontalPanel);
            this.Controls.Add(this.freWizardHeader);
            this.MinimumSize = new System.Drawing.Size(480, 320);
            this.Name = "FrmConnectionJump";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Remote Desktop Manager";
            this.horizontalPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
