#pragma warning disable 1591

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmSessionScriptToolManager
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSessionScriptToolManager));
            this.bsSessionScriptToolInfo = new System.Windows.Forms.BindingSource(this.components);
            this.toolTipAlert = new System.Windows.Forms.ToolTip(this.components);
            this.imNew = new System.Windows.Forms.PictureBox();
            this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.dgSessionScriptTools = new System.Windows.Forms.DataGridView();
            this.tpSessionScriptTools = new Controls.OfficePanel();
            this.gbSessionTools = new System.Windows.Forms.Panel();
            this.lblSearch = new System.Windows.Forms.Label();
            this.txtSearchText = new System.Windows.Forms.TextBox();
            this.cbSessionScriptToolStatus = new System.Windows.Forms.ComboBox();
            this.lblFilter = new System.Windows.Forms.Label();
            this.gbDetails = new System.Windows.Forms.Panel();
            this.txtDescription = new Daldevel.RemoteDesktopManager.Controls.EnhancedRichTextBox();
            this.butBinaries = new DevExpress.XtraEditors.SimpleButton();
            this.lblAuthor = new System.Windows.Forms.Label();
            this.lblSessionToolName = new System.Windows.Forms.Label();
            this.imSessionToolImage = new System.Windows.Forms.PictureBox();
            this.tcSessionScriptToolType = new System.Windows.Forms.TabControl();
            ((System.ComponentModel.ISupportInitialize)(this.bsSessionScriptToolInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imNew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgSessionScriptTools)).BeginInit();
            this.tpSessionScriptTools.SuspendLayout();
            this.gbSessionTools.SuspendLayout();
            this.gbDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imSessionToolImage)).BeginInit();
            this.SuspendLayout();
            // 
            // toolTipAlert
            // 
            this.toolTipAlert.IsBalloon = true;
            // 
            // imNew
            // 
            this.imNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.imNew.ImageLocation = Properties.MsgResources.@_;
            this.imNew.Location = new System.Drawing.Point(605, 17);
            this.imNew.Name = "imNew";
            this.imNew.Size = new System.Drawing.Size(32, 32);
            this.imNew.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imNew.TabIndex = 10;
            this.imNew.TabStop = false;
            this.toolTipAlert.SetToolTip(this.imNew, "This session script tool is a new one !!!");
            this.imNew.Visible = false;
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = Properties.Resources.DashboardMacroManagerLarge;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(664, 61);
            this.freWizardHeader.SubTitle = Properties.MsgResources.@_;
            this.freWizardHeader.TabIndex = 38;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Macro/Script/Tool Manager";
            // 
            // dgSessionScriptTools
            // 
            this.dgSessionScriptTools.AllowUserToAddRows = false;
            this.dgSessionScriptTools.AllowUserToDeleteRows = false;
            this.dgSessionScriptTools.AllowUserToResizeRows = false;
            this.dgSessionScriptTools.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgSessionScriptTools.AutoGenerateColumns = false;
            this.dgSessionScriptTools.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgSessionScriptTools.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgSessionScriptTools.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgSessionScriptTools.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgSessionScriptTools.DataSource = this.bsSessionScriptToolInfo;
            this.dgSessionScriptTools.Location = new System.Drawing.Point(13, 307);
            this.dgSessionScriptTools.Name = "dgSessionScriptTools";
            this.dgSessionScriptTools.ReadOnly = true;
            this.dgSessionScriptTools.RowHeadersVisible = false;
            this.dgSessionScriptTools.RowTemplate.Height = 18;
            this.dgSessionScriptTools.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgSessionScriptTools.Size = new System.Drawing.Size(638, 240);
            this.dgSessionScriptTools.TabIndex = 37;
            this.dgSessionScriptTools.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgSessionScriptTools_CellDoubleClick);
            this.dgSessionScriptTools.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgSessionTools_CellFormatting);
            this.dgSessionScriptTools.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgSessionScriptTools_RowEnter);
            // 
            // tpSessionScriptTools
            // 
            this.tpSessionScriptTools.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tpSessionScriptTools.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tpSessionScriptTools.Controls.Add(this.gbSessionTools);
            this.tpSessionScriptTools.Location = new System.Drawing.Point(4, 65);
            this.tpSessionScriptTools.Name = "tpSessionScriptTools";
            this.tpSessionScriptTools.Padding = new System.Windows.Forms.Padding(3);
            this.tpSessionScriptTools.Size = new System.Drawing.Size(655, 494);
            this.tpSessionScriptTools.TabIndex = 1;
            this.tpSessionScriptTools.Text = "Macros/Scripts/Tools";
            // 
            // gbSessionTools
            // 
            this.gbSessionTools.BackColor = System.Drawing.Color.Transparent;
            this.gbSessionTools.Controls.Add(this.lblSearch);
            this.gbSessionTools.Controls.Add(this.txtSearchText);
            this.gbSessionTools.Controls.Add(this.cbSessionScriptToolStatus);
            this.gbSessionTools.Controls.Add(this.lblFilter);
            this.gbSessionTools.Controls.Add(this.gbDetails);
            this.gbSessionTools.Controls.Add(this.tcSessionScriptToolType);
            this.gbSessionTools.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbSessionTools.Location = new System.Drawing.Point(3, 3);
            this.gbSessionTools.Name = "gbSessionTools";
            this.gbSessionTools.Size = new System.Drawing.Size(649, 488);
            this.gbSessionTools.TabIndex = 5;
            this.gbSessionTools.Tag = "[Value]";
            // 
            // lblSearch
            // 
            this.lblSearch.AutoSize = true;
            this.lblSearch.Location = new System.Drawing.Point(213, 183);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new System.Drawing.Size(40, 13);
            this.lblSearch.TabIndex = 43;
            this.lblSearch.Text = "Search";
            // 
            // txtSearchText
            // 
            this.txtSearchText.Location = new System.Drawing.Point(292, 179);
            this.txtSearchText.Name = "txtSearchText";
            this.txtSearchText.Size = new System.Drawing.Size(131, 21);
            this.txtSearchText.TabIndex = 42;
            this.txtSearchText.TextChanged += new System.EventHandler(this.tcSessionScriptToolType_SelectedIndexChanged);
            // 
            // cbSessionScriptToolStatus
            // 
            this.cbSessionScriptToolStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSessionScriptToolStatus.FormattingEnabled = true;
            this.cbSessionScriptToolStatus.Location = new System.Drawing.Point(64, 179);
            this.cbSessionScriptToolStatus.Name = "cbSessionScriptToolStatus";
            this.cbSessionScriptToolStatus.Size = new System.Drawing.Size(121, 21);
            this.cbSessionScriptToolStatus.TabIndex = 39;
            this.cbSessionScriptToolStatus.Tag = "[Value]";
            this.cbSessionScriptToolStatus.SelectedIndexChanged += new System.EventHandler(this.tcSessionScriptToolType_SelectedIndexChanged);
            // 
            // lblFilter
            // 
            this.lblFilter.AutoSize = true;
            this.lblFilter.Location = new System.Drawing.Point(11, 183);
            this.lblFilter.Name = "lblFilter";
            this.lblFilter.Size = new System.Drawing.Size(31, 13);
            this.lblFilter.TabIndex = 40;
            this.lblFilter.Text = "Filter";
            // 
            // gbDetails
            // 
            this.gbDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbDetails.BackColor = System.Drawing.Color.Transparent;
            this.gbDetails.Controls.Add(this.txtDescription);
            this.gbDetails.Controls.Add(this.butBinaries);
            this.gbDetails.Controls.Add(this.lblAuthor);
            this.gbDetails.Controls.Add(this.lblSessionToolName);
            this.gbDetails.Controls.Add(this.imSessionToolImage);
            this.gbDetails.Controls.Add(this.imNew);
            this.gbDetails.Location = new System.Drawing.Point(-1, -1);
            this.gbDetails.Name = "gbDetails";
            this.gbDetails.Size = new System.Drawing.Size(651, 163);
            this.gbDetails.TabIndex = 36;
            this.gbDetails.Text = "Details";
            // 
            // txtDescription
            // 
            this.txtDescription.AcceptsTab = true;
            this.txtDescription.Location = new System.Drawing.Point(64, 53);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ReadOnly = true;
            this.txtDescription.Size = new System.Drawing.Size(518, 69);
            this.txtDescription.TabIndex = 38;
            this.txtDescription.Text = resources.GetString("txtDescription.Text");
            this.txtDescription.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.lblDescription_LinkClicked);
            // 
            // butBinaries
            // 
            this.butBinaries.Location = new System.Drawing.Point(64, 129);
            this.butBinaries.Name = "butBinaries";
            this.butBinaries.Size = new System.Drawing.Size(160, 23);
            this.butBinaries.TabIndex = 13;
            this.butBinaries.Text = "butBinaries";
            this.butBinaries.Click += new System.EventHandler(this.butImport_Click);
            // 
            // lblAuthor
            // 
            this.lblAuthor.AutoSize = true;
            this.lblAuthor.ForeColor = System.Drawing.Color.Black;
            this.lblAuthor.Location = new System.Drawing.Point(60, 31);
            this.lblAuthor.Name = "lblAuthor";
            this.lblAuthor.Size = new System.Drawing.Size(50, 13);
            this.lblAuthor.TabIndex = 2;
            this.lblAuthor.Text = "lblAuthor";
            // 
            // lblSessionToolName
            // 
            this.lblSessionToolName.AutoSize = true;
            this.lblSessionToolName.ForeColor = System.Drawing.Color.Black;
            this.lblSessionToolName.Location = new System.Drawing.Point(60, 8);
            this.lblSessionToolName.Name = "lblSessionToolName";
            this.lblSessionToolName.Size = new System.Drawing.Size(100, 13);
            this.lblSessionToolName.TabIndex = 1;
            this.lblSessionToolName.Text = "lblSessionToolName";
            // 
            // imSessionToolImage
            // 
            this.imSessionToolImage.ImageLocation = Properties.MsgResources.@_;
            this.imSessionToolImage.Location = new System.Drawing.Point(11, 20);
            this.imSessionToolImage.Name = "imSessionToolImage";
            this.imSessionToolImage.Size = new System.Drawing.Size(32, 32);
            this.imSessionToolImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imSessionToolImage.TabIndex = 0;
            this.imSessionToolImage.TabStop = false;
            // 
            // tcSessionScriptToolType
            // 
            this.tcSessionScriptToolType.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tcSessionScriptToolType.Location = new System.Drawing.Point(3, 209);
            this.tcSessionScriptToolType.Name = "tcSessionScriptToolType";
            this.tcSessionScriptToolType.SelectedIndex = 0;
            this.tcSessionScriptToolType.Size = new System.Drawing.Size(646, 276);
            this.tcSessionScriptToolType.TabIndex = 38;
            this.tcSessionScriptToolType.SelectedIndexChanged += new System.EventHandler(this.tcSessionScriptToolType_SelectedIndexChanged);
            // 
            // FrmSessionScriptToolManager
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(664, 562);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.dgSessionScriptTools);
            this.Controls.Add(this.tpSessionScriptTools);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(680, 480);
            this.Name = "FrmSessionScriptToolManager";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Shown += new System.EventHandler(this.FrmSessionScriptToolManager_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.bsSessionScriptToolInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imNew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgSessionScriptTools)).EndInit();
            this.tpSessionScriptTools.ResumeLayout(false);
            this.gbSessionTools.ResumeLayout(false);
            this.gbSessionTools.PerformLayout();
            this.gbDetails.ResumeLayout(false);
            this.gbDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imSessionToolImage)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.Panel gbSessionTools;
        private Controls.OfficePanel tpSessionScriptTools;
        private System.Windows.Forms.Panel gbDetails;
        private System.Windows.Forms.PictureBox imSessionToolImage;
        private System.Windows.Forms.DataGridView dgSessionScriptTools;
        private System.Windows.Forms.BindingSource bsSessionScriptToolInfo;
        private System.Windows.Forms.Label lblSessionToolName;
        private System.Windows.Forms.Label lblAuthor;
        private System.Windows.Forms.PictureBox imNew;
        private DevExpress.XtraEditors.SimpleButton butBinaries;
        private Daldevel.RemoteDesktopManager.Controls.EnhancedRichTextBox txtDescription;
        private System.Windows.Forms.TabControl tcSessionScriptToolType;
        private System.Windows.Forms.ComboBox cbSessionScriptToolStatus;
        private System.Windows.Forms.Label lblFilter;
        private System.Windows.Forms.TextBox txtSearchText;
        private System.Windows.Forms.Label lblSearch;
        private System.Windows.Forms.ToolTip toolTipAlert;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;
    }
}
#pragma warning restore 1591
