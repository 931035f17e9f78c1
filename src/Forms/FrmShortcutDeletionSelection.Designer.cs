using System.ComponentModel;
namespace Daldevel.RemoteDesktopManager.Forms
{
    partial class FrmShortcutDeletionSelection
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBoxA = new System.Windows.Forms.PictureBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.butDeleteThemAll = new Daldevel.RemoteDesktopManager.Controls.CommandLink();
            this.butDeleteOnlyThisEntry = new Daldevel.RemoteDesktopManager.Controls.CommandLink();
            this.horizontalPanel = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.lblLicenseDate = new System.Windows.Forms.Label();
            this.butCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxA)).BeginInit();
            this.horizontalPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBoxA
            // 
            this.pictureBoxA.Location = new System.Drawing.Point(10, 13);
            this.pictureBoxA.Name = "pictureBoxA";
            this.pictureBoxA.Size = new System.Drawing.Size(48, 48);
            this.pictureBoxA.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxA.TabIndex = 0;
            this.pictureBoxA.TabStop = false;
            // 
            // lblMessage
            // 
            this.lblMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMessage.Location = new System.Drawing.Point(67, 16);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(337, 56);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "The entry \'{0}\' has shortcuts. It is in {1} different groups. You have to choose" +
    " to delete the selected entry or all of them.";
            // 
            // butDeleteThemAll
            // 
            this.butDeleteThemAll.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.butDeleteThemAll.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.butDeleteThemAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.butDeleteThemAll.Location = new System.Drawing.Point(61, 72);
            this.butDeleteThemAll.Name = "butDeleteThemAll";
            this.butDeleteThemAll.Size = new System.Drawing.Size(295, 49);
            this.butDeleteThemAll.TabIndex = 2;
            this.butDeleteThemAll.Tag = Daldevel.RemoteDesktopManager.Properties.MsgResources._;
            this.butDeleteThemAll.Text = "Delete Them All";
            this.butDeleteThemAll.UseVisualStyleBackColor = false;
            // 
            // butDeleteOnlyThisEntry
            // 
            this.butDeleteOnlyThisEntry.DialogResult = System.Windows.Forms.DialogResult.No;
            this.butDeleteOnlyThisEntry.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.butDeleteOnlyThisEntry.Location = new System.Drawing.Point(61, 127);
            this.butDeleteOnlyThisEntry.Name = "butDeleteOnlyThisEntry";
            this.butDeleteOnlyThisEntry.Size = new System.Drawing.Size(295, 48);
            this.butDeleteOnlyThisEntry.TabIndex = 1;
            this.butDeleteOnlyThisEntry.Text = "Delete Only this Entry";
            this.butDeleteOnlyThisEntry.UseVisualStyleBackColor = true;
            // 
            // horizontalPanel
            // 
            this.horizontalPanel.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel.Controls.Add(this.lblLicenseDate);
            this.horizontalPanel.Controls.Add(this.butCancel);
            this.horizontalPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel.Location = new System.Drawing.Point(0, 198);
            this.horizontalPanel.Name = "horizontalPanel";
            this.horizontalPanel.Size = new System.Drawing.Size(417, 38);
            this.horizontalPanel.TabIndex = 43;
            // 
            // lblLicenseDate
            // 
            this.lblLicenseDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblLicenseDate.AutoSize = true;
            this.lblLicenseDate.Location = new System.Drawing.Point(12, 12);
            this.lblLicenseDate.Name = "lblLicenseDate";
            this.lblLicenseDate.Size = new System.Drawing.Size(0, 15);
            this.lblLicenseDate.TabIndex = 0;
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(338, 6);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 26);
            this.butCancel.TabIndex = 2;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // FrmShortcutDeletionSelection
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(417, 236);
            this.Controls.Add(this.horizontalPanel);
            this.Controls.Add(this.butDeleteOnlyThisEntry);
            this.Controls.Add(this.butDeleteThemAll);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.pictureBoxA);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmShortcutDeletionSelection";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxA)).EndInit();
            this.horizontalPanel.ResumeLayout(false);
            this.horizontalPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBoxA;
        private System.Windows.Forms.Label lblMessage;
        private Daldevel.RemoteDesktopManager.Controls.CommandLink butDeleteThemAll;
        private Daldevel.RemoteDesktopManager.Controls.CommandLink butDeleteOnlyThisEntry;
        private Daldevel.RemoteDesktopManager.Controls.HorizontalPanel horizontalPanel;
        private System.Windows.Forms.Label lblLicenseDate;
        private System.Windows.Forms.Button butCancel;
    }
}
