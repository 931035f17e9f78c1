using System.ComponentModel;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmPlayListDefaultSelection
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.butOpenedTabbedSessions = new Daldevel.RemoteDesktopManager.Controls.CommandLink();
            this.butSelectedEntriesInNavigation = new Daldevel.RemoteDesktopManager.Controls.CommandLink();
            this.lblPleaseSelectTheDefaultSelectionForYourNewPlayList = new System.Windows.Forms.Label();
            this.pictureBoxA = new System.Windows.Forms.PictureBox();
            this.butNoSelection = new Daldevel.RemoteDesktopManager.Controls.CommandLink();
            this.horizontalPanel = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.lblLicenseDate = new System.Windows.Forms.Label();
            this.butCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxA)).BeginInit();
            this.horizontalPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // butOpenedTabbedSessions
            // 
            this.butOpenedTabbedSessions.DialogResult = System.Windows.Forms.DialogResult.No;
            this.butOpenedTabbedSessions.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.butOpenedTabbedSessions.Location = new System.Drawing.Point(61, 99);
            this.butOpenedTabbedSessions.Name = "butOpenedTabbedSessions";
            this.butOpenedTabbedSessions.Size = new System.Drawing.Size(295, 44);
            this.butOpenedTabbedSessions.TabIndex = 2;
            this.butOpenedTabbedSessions.Tag = MsgResources._;
            this.butOpenedTabbedSessions.Text = "Opened Tabbed Sessions";
            this.butOpenedTabbedSessions.UseVisualStyleBackColor = true;
            // 
            // butSelectedEntriesInNavigation
            // 
            this.butSelectedEntriesInNavigation.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.butSelectedEntriesInNavigation.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.butSelectedEntriesInNavigation.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.butSelectedEntriesInNavigation.Location = new System.Drawing.Point(61, 48);
            this.butSelectedEntriesInNavigation.Name = "butSelectedEntriesInNavigation";
            this.butSelectedEntriesInNavigation.Size = new System.Drawing.Size(295, 44);
            this.butSelectedEntriesInNavigation.TabIndex = 1;
            this.butSelectedEntriesInNavigation.Tag = MsgResources._;
            this.butSelectedEntriesInNavigation.Text = "Selected Entries in Navigation";
            this.butSelectedEntriesInNavigation.UseVisualStyleBackColor = false;
            // 
            // lblPleaseSelectTheDefaultSelectionForYourNewPlayList
            // 
            this.lblPleaseSelectTheDefaultSelectionForYourNewPlayList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPleaseSelectTheDefaultSelectionForYourNewPlayList.Location = new System.Drawing.Point(67, 16);
            this.lblPleaseSelectTheDefaultSelectionForYourNewPlayList.Name = "lblPleaseSelectTheDefaultSelectionForYourNewPlayList";
            this.lblPleaseSelectTheDefaultSelectionForYourNewPlayList.Size = new System.Drawing.Size(337, 29);
            this.lblPleaseSelectTheDefaultSelectionForYourNewPlayList.TabIndex = 0;
            this.lblPleaseSelectTheDefaultSelectionForYourNewPlayList.Tag = MsgResources._;
            this.lblPleaseSelectTheDefaultSelectionForYourNewPlayList.Text = "Please select the default selection for your new play list.";
            // 
            // pictureBoxA
            // 
            this.pictureBoxA.Image = Resources.RibbonPlayListLarge;
            this.pictureBoxA.Location = new System.Drawing.Point(10, 13);
            this.pictureBoxA.Name = "pictureBoxA";
            this.pictureBoxA.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxA.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxA.TabIndex = 0;
            this.pictureBoxA.TabStop = false;
            // 
            // butNoSelection
            // 
            this.butNoSelection.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butNoSelection.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.butNoSelection.Location = new System.Drawing.Point(61, 150);
            this.butNoSelection.Name = "butNoSelection";
            this.butNoSelection.Size = new System.Drawing.Size(295, 44);
            this.butNoSelection.TabIndex = 3;
            this.butNoSelection.Tag = MsgResources._;
            this.butNoSelection.Text = "No Selection";
            this.butNoSelection.UseVisualStyleBackColor = true;
            // 
            // horizontalPanel
            // 
            this.horizontalPanel.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel.Controls.Add(this.lblLicenseDate);
            this.horizontalPanel.Controls.Add(this.butCancel);
            this.horizontalPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel.Location = new System.Drawing.Point(0, 224);
            this.horizontalPanel.Name = "horizontalPanel";
            this.horizontalPanel.Size = new System.Drawing.Size(417, 38);
            this.horizontalPanel.TabIndex = 44;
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
            // FrmPlayListDefaultSelection
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(417, 262);
            this.Controls.Add(this.horizontalPanel);
            this.Controls.Add(this.butNoSelection);
            this.Controls.Add(this.butOpenedTabbedSessions);
            this.Controls.Add(this.butSelectedEntriesInNavigation);
            this.Controls.Add(this.lblPleaseSelectTheDefaultSelectionForYourNewPlayList);
            this.Controls.Add(this.pictureBoxA);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPlayListDefaultSelection";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FrmPlayListDefaultSelection_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxA)).EndInit();
            this.horizontalPanel.ResumeLayout(false);
            this.horizontalPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        private IContainer components;
        private PictureBox pictureBoxA;
        private Label lblPleaseSelectTheDefaultSelectionForYourNewPlayList;
        private CommandLink butSelectedEntriesInNavigation;
        private CommandLink butOpenedTabbedSessions;
        private CommandLink butNoSelection;
        private HorizontalPanel horizontalPanel;
        private Label lblLicenseDate;
        private Button butCancel;
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        #endregion
    }
}
