using Daldevel.RemoteDesktopManager.Controls;

namespace Daldevel.RemoteDesktopManager.Forms
{
    partial class FrmLanguageManager
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLanguageManager));
            this.gbAddOns = new System.Windows.Forms.GroupBox();
            this.gbDetails = new System.Windows.Forms.GroupBox();
            this.butSupportForThisLanguage = new System.Windows.Forms.LinkLabel();
            this.imAutoInstall = new System.Windows.Forms.PictureBox();
            this.txtDescription = new EnhancedRichTextBox();
            this.lblNewVersionAvailable = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblAuthor = new System.Windows.Forms.Label();
            this.lblAddOnName = new System.Windows.Forms.Label();
            this.imAddOnImage = new System.Windows.Forms.PictureBox();
            this.imNew = new System.Windows.Forms.PictureBox();
            this.imUpdated = new System.Windows.Forms.PictureBox();
            this.butBinaries = new GradientLabel();
            this.butUninstallAddOn = new GradientLabel();
            this.dgAddOns = new System.Windows.Forms.DataGridView();
            this.bsAddOnInfo = new System.Windows.Forms.BindingSource(this.components);
            this.tcAddOns = new System.Windows.Forms.TabControl();
            this.tpLanguages = new System.Windows.Forms.TabPage();
            this.toolTipAlert = new System.Windows.Forms.ToolTip(this.components);
            this.gbAddOns.SuspendLayout();
            this.gbDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imAutoInstall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imAddOnImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imNew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imUpdated)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgAddOns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsAddOnInfo)).BeginInit();
            this.tcAddOns.SuspendLayout();
            this.tpLanguages.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbAddOns
            // 
            this.gbAddOns.BackColor = System.Drawing.Color.Transparent;
            this.gbAddOns.Controls.Add(this.gbDetails);
            this.gbAddOns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbAddOns.Location = new System.Drawing.Point(3, 3);
            this.gbAddOns.Name = "gbAddOns";
            this.gbAddOns.Size = new System.Drawing.Size(505, 408);
            this.gbAddOns.TabIndex = 0;
            this.gbAddOns.TabStop = false;
            // 
            // gbDetails
            // 
            this.gbDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbDetails.BackColor = System.Drawing.Color.Transparent;
            this.gbDetails.Controls.Add(this.butSupportForThisLanguage);
            this.gbDetails.Controls.Add(this.imAutoInstall);
            this.gbDetails.Controls.Add(this.txtDescription);
            this.gbDetails.Controls.Add(this.lblNewVersionAvailable);
            this.gbDetails.Controls.Add(this.lblVersion);
            this.gbDetails.Controls.Add(this.lblAuthor);
            this.gbDetails.Controls.Add(this.lblAddOnName);
            this.gbDetails.Controls.Add(this.imAddOnImage);
            this.gbDetails.Controls.Add(this.imNew);
            this.gbDetails.Controls.Add(this.imUpdated);
            this.gbDetails.Controls.Add(this.butBinaries);
            this.gbDetails.Controls.Add(this.butUninstallAddOn);
            this.gbDetails.Location = new System.Drawing.Point(8, 10);
            this.gbDetails.Name = "gbDetails";
            this.gbDetails.Size = new System.Drawing.Size(489, 178);
            this.gbDetails.TabIndex = 3;
            this.gbDetails.TabStop = false;
            this.gbDetails.Text = "Details";
            // 
            // butSupportForThisLanguage
            // 
            this.butSupportForThisLanguage.AutoSize = true;
            this.butSupportForThisLanguage.Location = new System.Drawing.Point(347, 140);
            this.butSupportForThisLanguage.Name = "butSupportForThisLanguage";
            this.butSupportForThisLanguage.Size = new System.Drawing.Size(132, 13);
            this.butSupportForThisLanguage.TabIndex = 4;
            this.butSupportForThisLanguage.TabStop = true;
            this.butSupportForThisLanguage.Text = "Support for this Language";
            this.butSupportForThisLanguage.VisitedLinkColor = System.Drawing.Color.Blue;
            this.butSupportForThisLanguage.Click += new System.EventHandler(this.lblSupportLink_Click);
            // 
            // imAutoInstall
            // 
            this.imAutoInstall.ImageLocation = global::Daldevel.RemoteDesktopManager.Properties.MsgResources._;
            this.imAutoInstall.Location = new System.Drawing.Point(14, 121);
            this.imAutoInstall.Name = "imAutoInstall";
            this.imAutoInstall.Size = new System.Drawing.Size(32, 32);
            this.imAutoInstall.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imAutoInstall.TabIndex = 41;
            this.imAutoInstall.TabStop = false;
            this.toolTipAlert.SetToolTip(this.imAutoInstall, "This Add-on can be installed or\r\nupdated automaticaly.");
            this.imAutoInstall.Visible = false;
            // 
            // txtDescription
            // 
            this.txtDescription.AcceptsTab = true;
            this.txtDescription.Location = new System.Drawing.Point(63, 68);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ReadOnly = true;
            this.txtDescription.Size = new System.Drawing.Size(414, 69);
            this.txtDescription.TabIndex = 5;
            this.txtDescription.Text = resources.GetString("txtDescription.Text");
            this.txtDescription.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.lblDescription_LinkClicked);
            // 
            // lblNewVersionAvailable
            // 
            this.lblNewVersionAvailable.AutoSize = true;
            this.lblNewVersionAvailable.ForeColor = System.Drawing.Color.Red;
            this.lblNewVersionAvailable.Location = new System.Drawing.Point(129, 51);
            this.lblNewVersionAvailable.Name = "lblNewVersionAvailable";
            this.lblNewVersionAvailable.Size = new System.Drawing.Size(116, 13);
            this.lblNewVersionAvailable.TabIndex = 3;
            this.lblNewVersionAvailable.Text = "lblNewVersionAvailable";
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.ForeColor = System.Drawing.Color.Black;
            this.lblVersion.Location = new System.Drawing.Point(60, 51);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(52, 13);
            this.lblVersion.TabIndex = 2;
            this.lblVersion.Text = "lblVersion";
            // 
            // lblAuthor
            // 
            this.lblAuthor.AutoSize = true;
            this.lblAuthor.ForeColor = System.Drawing.Color.Black;
            this.lblAuthor.Location = new System.Drawing.Point(60, 34);
            this.lblAuthor.Name = "lblAuthor";
            this.lblAuthor.Size = new System.Drawing.Size(50, 13);
            this.lblAuthor.TabIndex = 1;
            this.lblAuthor.Text = "lblAuthor";
            // 
            // lblAddOnName
            // 
            this.lblAddOnName.AutoSize = true;
            this.lblAddOnName.ForeColor = System.Drawing.Color.Black;
            this.lblAddOnName.Location = new System.Drawing.Point(59, 15);
            this.lblAddOnName.Name = "lblAddOnName";
            this.lblAddOnName.Size = new System.Drawing.Size(77, 13);
            this.lblAddOnName.TabIndex = 0;
            this.lblAddOnName.Text = "lblAddOnName";
            // 
            // imAddOnImage
            // 
            this.imAddOnImage.ImageLocation = "http://addons.example/Images/addon/SampleLarge.png";
            this.imAddOnImage.Location = new System.Drawing.Point(14, 17);
            this.imAddOnImage.Name = "imAddOnImage";
            this.imAddOnImage.Size = new System.Drawing.Size(32, 32);
            this.imAddOnImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imAddOnImage.TabIndex = 0;
            this.imAddOnImage.TabStop = false;
            // 
            // imNew
            // 
            this.imNew.ImageLocation = global::Daldevel.RemoteDesktopManager.Properties.MsgResources._;
            this.imNew.Location = new System.Drawing.Point(14, 68);
            this.imNew.Name = "imNew";
            this.imNew.Size = new System.Drawing.Size(32, 32);
            this.imNew.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imNew.TabIndex = 10;
            this.imNew.TabStop = false;
            this.toolTipAlert.SetToolTip(this.imNew, "This Add-on is a new one !!!");
            this.imNew.Visible = false;
            // 
            // imUpdated
            // 
            this.imUpdated.ImageLocation = global::Daldevel.RemoteDesktopManager.Properties.MsgResources._;
            this.imUpdated.Location = new System.Drawing.Point(14, 68);
            this.imUpdated.Name = "imUpdated";
            this.imUpdated.Size = new System.Drawing.Size(32, 32);
            this.imUpdated.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imUpdated.TabIndex = 40;
            this.imUpdated.TabStop = false;
            this.toolTipAlert.SetToolTip(this.imUpdated, "A new version of this Add-on is avalable !!!");
            this.imUpdated.Visible = false;
            // 
            // butBinaries
            // 
            this.butBinaries.IsClickable = true;
            this.butBinaries.IsSelected = false;
            this.butBinaries.Location = new System.Drawing.Point(63, 144);
            this.butBinaries.Name = "butBinaries";
            this.butBinaries.Size = new System.Drawing.Size(120, 23);
            this.butBinaries.TabIndex = 6;
            this.butBinaries.Text = "butBinaries";
            this.butBinaries.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.butBinaries.Click += new System.EventHandler(this.butBinaries_Click);
            // 
            // butUninstallAddOn
            // 
            this.butUninstallAddOn.IsClickable = true;
            this.butUninstallAddOn.IsSelected = false;
            this.butUninstallAddOn.Location = new System.Drawing.Point(193, 144);
            this.butUninstallAddOn.Name = "butUninstallAddOn";
            this.butUninstallAddOn.Size = new System.Drawing.Size(120, 23);
            this.butUninstallAddOn.TabIndex = 8;
            this.butUninstallAddOn.Text = "Uninstall AddOn";
            this.butUninstallAddOn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.butUninstallAddOn.Click += new System.EventHandler(this.butUninstall_Click);
            // 
            // dgAddOns
            // 
            this.dgAddOns.AllowUserToAddRows = false;
            this.dgAddOns.AllowUserToDeleteRows = false;
            this.dgAddOns.AllowUserToResizeRows = false;
            this.dgAddOns.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgAddOns.AutoGenerateColumns = false;
            this.dgAddOns.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgAddOns.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgAddOns.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgAddOns.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgAddOns.DataSource = this.bsAddOnInfo;
            this.dgAddOns.Location = new System.Drawing.Point(19, 217);
            this.dgAddOns.Name = "dgAddOns";
            this.dgAddOns.ReadOnly = true;
            this.dgAddOns.RowHeadersVisible = false;
            this.dgAddOns.RowTemplate.Height = 18;
            this.dgAddOns.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgAddOns.Size = new System.Drawing.Size(489, 214);
            this.dgAddOns.TabIndex = 1;
            this.dgAddOns.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgAddOns_RowEnter);
            // 
            // tcAddOns
            // 
            this.tcAddOns.Controls.Add(this.tpLanguages);
            this.tcAddOns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcAddOns.Location = new System.Drawing.Point(4, 4);
            this.tcAddOns.Name = "tcAddOns";
            this.tcAddOns.SelectedIndex = 0;
            this.tcAddOns.Size = new System.Drawing.Size(519, 440);
            this.tcAddOns.TabIndex = 0;
            // 
            // tpLanguages
            // 
            this.tpLanguages.Controls.Add(this.gbAddOns);
            this.tpLanguages.Location = new System.Drawing.Point(4, 22);
            this.tpLanguages.Name = "tpLanguages";
            this.tpLanguages.Padding = new System.Windows.Forms.Padding(3);
            this.tpLanguages.Size = new System.Drawing.Size(511, 414);
            this.tpLanguages.TabIndex = 1;
            this.tpLanguages.Text = "Languages";
            this.tpLanguages.UseVisualStyleBackColor = true;
            // 
            // toolTipAlert
            // 
            this.toolTipAlert.IsBalloon = true;
            // 
            // FrmLanguageManager
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(527, 448);
            this.Controls.Add(this.dgAddOns);
            this.Controls.Add(this.tcAddOns);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(680, 1080);
            this.MinimizeBox = false;
            this.Name = "FrmLanguageManager";
            this.Padding = new System.Windows.Forms.Padding(4);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.gbAddOns.ResumeLayout(false);
            this.gbDetails.ResumeLayout(false);
            this.gbDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imAutoInstall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imAddOnImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imNew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imUpdated)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgAddOns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsAddOnInfo)).EndInit();
            this.tcAddOns.ResumeLayout(false);
            this.tpLanguages.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbAddOns;
        private System.Windows.Forms.TabControl tcAddOns;

        private System.Windows.Forms.TabPage tpLanguages;

        private System.Windows.Forms.GroupBox gbDetails;
        private System.Windows.Forms.PictureBox imAddOnImage;
        private System.Windows.Forms.DataGridView dgAddOns;
        private System.Windows.Forms.BindingSource bsAddOnInfo;
        private System.Windows.Forms.Label lblAddOnName;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Label lblAuthor;
        private System.Windows.Forms.PictureBox imNew;
        private GradientLabel butBinaries;
        private System.Windows.Forms.Label lblNewVersionAvailable;
        private EnhancedRichTextBox txtDescription;
        private GradientLabel butUninstallAddOn;
        private System.Windows.Forms.PictureBox imUpdated;
        private System.Windows.Forms.PictureBox imAutoInstall;
        private System.Windows.Forms.LinkLabel butSupportForThisLanguage;
        private System.Windows.Forms.ToolTip toolTipAlert;
    }
}
