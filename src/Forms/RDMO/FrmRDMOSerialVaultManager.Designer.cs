namespace Daldevel.RemoteDesktopManager.Forms.RDMO
{
    using System.Windows.Forms;

    using Daldevel.RemoteDesktopManager.Controls;

    public partial class FrmRDMOSerialVaultManager
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private GroupBox gbAddOns;

        private TabControl tabControl;

        private TabPage tpSerialVault;

        private GroupBox pnlDetails;

        private PictureBox imApplicationImage;

        private DataGridView dgUserLicenses;

        private BindingSource bsUserLicenses;

        private Label lblProductName;

        private GradientLabel butEditLicense;

        private GradientLabel butDelete;

        private EnhancedRichTextBox txtDescription;

        private GradientLabel butCopyToClipboard;

        private TextBox txtSearchText;

        private Label lblSearch;

        private Label lblSerial;

        private Label lblName;

        private TextBox txtSerial;

        private TextBox txtName;

        private Label lblExpiration;

        private GradientLabel butAddLicense;

        private GradientLabel butRefresh;

        private TextBox txtExpiration;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRDMOSerialVaultManager));
            this.gbAddOns = new System.Windows.Forms.GroupBox();
            this.butRefresh = new Daldevel.RemoteDesktopManager.Controls.GradientLabel();
            this.butAddLicense = new Daldevel.RemoteDesktopManager.Controls.GradientLabel();
            this.dgUserLicenses = new System.Windows.Forms.DataGridView();
            this.bsUserLicenses = new System.Windows.Forms.BindingSource(this.components);
            this.lblSearch = new System.Windows.Forms.Label();
            this.txtSearchText = new System.Windows.Forms.TextBox();
            this.pnlDetails = new System.Windows.Forms.GroupBox();
            this.txtExpiration = new System.Windows.Forms.TextBox();
            this.lblExpiration = new System.Windows.Forms.Label();
            this.txtSerial = new System.Windows.Forms.TextBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblSerial = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.butCopyToClipboard = new Daldevel.RemoteDesktopManager.Controls.GradientLabel();
            this.txtDescription = new Daldevel.RemoteDesktopManager.Controls.EnhancedRichTextBox();
            this.butDelete = new Daldevel.RemoteDesktopManager.Controls.GradientLabel();
            this.butEditLicense = new Daldevel.RemoteDesktopManager.Controls.GradientLabel();
            this.lblProductName = new System.Windows.Forms.Label();
            this.imApplicationImage = new System.Windows.Forms.PictureBox();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tpSerialVault = new System.Windows.Forms.TabPage();
            this.gbAddOns.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgUserLicenses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsUserLicenses)).BeginInit();
            this.pnlDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imApplicationImage)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tpSerialVault.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbAddOns
            // 
            this.gbAddOns.BackColor = System.Drawing.Color.Transparent;
            this.gbAddOns.Controls.Add(this.butRefresh);
            this.gbAddOns.Controls.Add(this.butAddLicense);
            this.gbAddOns.Controls.Add(this.dgUserLicenses);
            this.gbAddOns.Controls.Add(this.lblSearch);
            this.gbAddOns.Controls.Add(this.txtSearchText);
            this.gbAddOns.Controls.Add(this.pnlDetails);
            this.gbAddOns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbAddOns.Location = new System.Drawing.Point(3, 3);
            this.gbAddOns.Name = "gbAddOns";
            this.gbAddOns.Size = new System.Drawing.Size(642, 406);
            this.gbAddOns.TabIndex = 0;
            this.gbAddOns.TabStop = false;
            // 
            // butRefresh
            // 
            this.butRefresh.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonRefreshSmall;
            this.butRefresh.IsClickable = true;
            this.butRefresh.IsSelected = false;
            this.butRefresh.Location = new System.Drawing.Point(606, 182);
            this.butRefresh.Name = "butRefresh";
            this.butRefresh.Size = new System.Drawing.Size(24, 23);
            this.butRefresh.TabIndex = 11;
            this.butRefresh.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.butRefresh.Click += new System.EventHandler(this.butRefresh_Click);
            // 
            // butAddLicense
            // 
            this.butAddLicense.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butAddLicense.IsClickable = true;
            this.butAddLicense.IsSelected = false;
            this.butAddLicense.Location = new System.Drawing.Point(501, 182);
            this.butAddLicense.Name = "butAddLicense";
            this.butAddLicense.Size = new System.Drawing.Size(101, 23);
            this.butAddLicense.TabIndex = 8;
            this.butAddLicense.Text = "Add License";
            this.butAddLicense.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.butAddLicense.Click += new System.EventHandler(this.butAddLicense_Click);
            // 
            // dgUserLicenses
            // 
            this.dgUserLicenses.AllowUserToAddRows = false;
            this.dgUserLicenses.AllowUserToDeleteRows = false;
            this.dgUserLicenses.AllowUserToResizeRows = false;
            this.dgUserLicenses.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgUserLicenses.AutoGenerateColumns = false;
            this.dgUserLicenses.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgUserLicenses.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgUserLicenses.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgUserLicenses.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgUserLicenses.DataSource = this.bsUserLicenses;
            this.dgUserLicenses.Location = new System.Drawing.Point(6, 208);
            this.dgUserLicenses.Name = "dgUserLicenses";
            this.dgUserLicenses.ReadOnly = true;
            this.dgUserLicenses.RowHeadersVisible = false;
            this.dgUserLicenses.RowTemplate.Height = 18;
            this.dgUserLicenses.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgUserLicenses.Size = new System.Drawing.Size(628, 191);
            this.dgUserLicenses.TabIndex = 1;
            this.dgUserLicenses.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgUserLicenses_RowEnter);
            // 
            // lblSearch
            // 
            this.lblSearch.AutoSize = true;
            this.lblSearch.Location = new System.Drawing.Point(16, 188);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new System.Drawing.Size(40, 13);
            this.lblSearch.TabIndex = 6;
            this.lblSearch.Text = "Search";
            // 
            // txtSearchText
            // 
            this.txtSearchText.Location = new System.Drawing.Point(71, 184);
            this.txtSearchText.Name = "txtSearchText";
            this.txtSearchText.Size = new System.Drawing.Size(131, 21);
            this.txtSearchText.TabIndex = 7;
            this.txtSearchText.TextChanged += new System.EventHandler(this.txtSearchText_TextChanged);
            // 
            // pnlDetails
            // 
            this.pnlDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDetails.BackColor = System.Drawing.Color.Transparent;
            this.pnlDetails.Controls.Add(this.txtExpiration);
            this.pnlDetails.Controls.Add(this.lblExpiration);
            this.pnlDetails.Controls.Add(this.txtSerial);
            this.pnlDetails.Controls.Add(this.txtName);
            this.pnlDetails.Controls.Add(this.lblSerial);
            this.pnlDetails.Controls.Add(this.lblName);
            this.pnlDetails.Controls.Add(this.butCopyToClipboard);
            this.pnlDetails.Controls.Add(this.txtDescription);
            this.pnlDetails.Controls.Add(this.butDelete);
            this.pnlDetails.Controls.Add(this.butEditLicense);
            this.pnlDetails.Controls.Add(this.lblProductName);
            this.pnlDetails.Controls.Add(this.imApplicationImage);
            this.pnlDetails.Location = new System.Drawing.Point(5, 10);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.Size = new System.Drawing.Size(630, 164);
            this.pnlDetails.TabIndex = 3;
            this.pnlDetails.TabStop = false;
            this.pnlDetails.Text = "Details";
            // 
            // txtExpiration
            // 
            this.txtExpiration.Location = new System.Drawing.Point(445, 40);
            this.txtExpiration.Name = "txtExpiration";
            this.txtExpiration.ReadOnly = true;
            this.txtExpiration.Size = new System.Drawing.Size(118, 21);
            this.txtExpiration.TabIndex = 15;
            this.txtExpiration.TabStop = false;
            // 
            // lblExpiration
            // 
            this.lblExpiration.AutoSize = true;
            this.lblExpiration.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExpiration.ForeColor = System.Drawing.Color.Black;
            this.lblExpiration.Location = new System.Drawing.Point(360, 42);
            this.lblExpiration.Name = "lblExpiration";
            this.lblExpiration.Size = new System.Drawing.Size(60, 14);
            this.lblExpiration.TabIndex = 13;
            this.lblExpiration.Text = "Expiration";
            // 
            // txtSerial
            // 
            this.txtSerial.Location = new System.Drawing.Point(145, 67);
            this.txtSerial.Name = "txtSerial";
            this.txtSerial.ReadOnly = true;
            this.txtSerial.Size = new System.Drawing.Size(196, 21);
            this.txtSerial.TabIndex = 12;
            this.txtSerial.TabStop = false;
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(145, 40);
            this.txtName.Name = "txtName";
            this.txtName.ReadOnly = true;
            this.txtName.Size = new System.Drawing.Size(196, 21);
            this.txtName.TabIndex = 11;
            this.txtName.TabStop = false;
            // 
            // lblSerial
            // 
            this.lblSerial.AutoSize = true;
            this.lblSerial.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSerial.ForeColor = System.Drawing.Color.Black;
            this.lblSerial.Location = new System.Drawing.Point(66, 69);
            this.lblSerial.Name = "lblSerial";
            this.lblSerial.Size = new System.Drawing.Size(35, 14);
            this.lblSerial.TabIndex = 10;
            this.lblSerial.Text = "Serial";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblName.ForeColor = System.Drawing.Color.Black;
            this.lblName.Location = new System.Drawing.Point(66, 42);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(38, 14);
            this.lblName.TabIndex = 9;
            this.lblName.Text = "Name";
            // 
            // butCopyToClipboard
            // 
            this.butCopyToClipboard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butCopyToClipboard.IsClickable = true;
            this.butCopyToClipboard.IsSelected = false;
            this.butCopyToClipboard.Location = new System.Drawing.Point(496, 107);
            this.butCopyToClipboard.Name = "butCopyToClipboard";
            this.butCopyToClipboard.Size = new System.Drawing.Size(128, 23);
            this.butCopyToClipboard.TabIndex = 8;
            this.butCopyToClipboard.Text = "Copy to Clipboard";
            this.butCopyToClipboard.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.butCopyToClipboard.Click += new System.EventHandler(this.butCopyToClipboard_Click);
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(69, 95);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ReadOnly = true;
            this.txtDescription.Size = new System.Drawing.Size(415, 62);
            this.txtDescription.TabIndex = 5;
            this.txtDescription.TabStop = false;
            this.txtDescription.Text = resources.GetString("txtDescription.Text");
            this.txtDescription.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.lblDescription_LinkClicked);
            // 
            // butDelete
            // 
            this.butDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butDelete.IsClickable = true;
            this.butDelete.IsSelected = false;
            this.butDelete.Location = new System.Drawing.Point(496, 133);
            this.butDelete.Name = "butDelete";
            this.butDelete.Size = new System.Drawing.Size(128, 24);
            this.butDelete.TabIndex = 7;
            this.butDelete.Text = "Delete";
            this.butDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.butDelete.Click += new System.EventHandler(this.butDelete_Click);
            // 
            // butEditLicense
            // 
            this.butEditLicense.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butEditLicense.IsClickable = true;
            this.butEditLicense.IsSelected = false;
            this.butEditLicense.Location = new System.Drawing.Point(496, 81);
            this.butEditLicense.Name = "butEditLicense";
            this.butEditLicense.Size = new System.Drawing.Size(128, 23);
            this.butEditLicense.TabIndex = 6;
            this.butEditLicense.Text = "Edit";
            this.butEditLicense.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.butEditLicense.Click += new System.EventHandler(this.butEditLicense_Click);
            // 
            // lblProductName
            // 
            this.lblProductName.AutoSize = true;
            this.lblProductName.Font = new System.Drawing.Font("Tahoma", 12.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProductName.ForeColor = System.Drawing.Color.Black;
            this.lblProductName.Location = new System.Drawing.Point(59, 14);
            this.lblProductName.Name = "lblProductName";
            this.lblProductName.Size = new System.Drawing.Size(129, 21);
            this.lblProductName.TabIndex = 0;
            this.lblProductName.Text = "Product name";
            // 
            // imApplicationImage
            // 
            this.imApplicationImage.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.CustomInstallerLarge;
            this.imApplicationImage.ImageLocation = "";
            this.imApplicationImage.Location = new System.Drawing.Point(14, 17);
            this.imApplicationImage.Name = "imApplicationImage";
            this.imApplicationImage.Size = new System.Drawing.Size(32, 32);
            this.imApplicationImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imApplicationImage.TabIndex = 0;
            this.imApplicationImage.TabStop = false;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tpSerialVault);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(4, 4);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(656, 438);
            this.tabControl.TabIndex = 0;
            // 
            // tpSerialVault
            // 
            this.tpSerialVault.Controls.Add(this.gbAddOns);
            this.tpSerialVault.Location = new System.Drawing.Point(4, 22);
            this.tpSerialVault.Name = "tpSerialVault";
            this.tpSerialVault.Padding = new System.Windows.Forms.Padding(3);
            this.tpSerialVault.Size = new System.Drawing.Size(648, 412);
            this.tpSerialVault.TabIndex = 1;
            this.tpSerialVault.Text = "Serial Vault";
            this.tpSerialVault.UseVisualStyleBackColor = true;
            // 
            // FrmRDMOSerialVaultManager
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(664, 446);
            this.Controls.Add(this.tabControl);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(680, 1080);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(680, 480);
            this.Name = "FrmRDMOSerialVaultManager";
            this.Padding = new System.Windows.Forms.Padding(4);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmRDMOSerialVaultManager_Load);
            this.gbAddOns.ResumeLayout(false);
            this.gbAddOns.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgUserLicenses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsUserLicenses)).EndInit();
            this.pnlDetails.ResumeLayout(false);
            this.pnlDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imApplicationImage)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tpSerialVault.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
