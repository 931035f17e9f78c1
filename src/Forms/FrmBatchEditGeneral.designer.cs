using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Forms
{
    partial class FrmBatchEditGeneral
    {

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.Button butOk;
        private Daldevel.RemoteDesktopManager.Controls.HorizontalPanel horizontalPanel;
        private Controls.OfficePanel pnlCategory;
        private Controls.TreeViewXP tvCategory;
        private Panel tpConnection;
        
        #region File
        private CheckBox chkOverrideJump;
        private GroupBox gbOverrideJump;
        private Button butJump;
        private LinkLabel butJumpValue;
        #endregion
        #region Display
        private CheckBox chkOverrideClipboard;
        private CheckBox chkOverrideImage;
        private CheckBox chkOverrideDisplay;
        private GroupBox gbOverrideDisplay;
        private ComboBox cbDisplayMonitor;
        private Label lblDisplay;
        private ComboBox cbOpenMode;
        #endregion
        #region Group
        private CheckBox chkOverrideGroup;
        private GroupBox gbOverrideGroup;
        private Button butSelectGroup;
        private Label lblGroupFolder;
        private ComboBox cbGroup;
        private GroupBox gbOverrideImage;
        private GroupBox gbOverrideClipboard;
        private CheckBox chkAllowCopyCredentialsToClipboard;
        #endregion
        #region More
        private Panel tpMore;
        private CheckBox chkOverrideMoreOptions;
        private CheckBox chkOverrideDescription;
        private GroupBox gbOverrideMoreOptions;
        private CheckBox chkKeepTabPageOpenedOnDisconnect;
        private Label lblColor;
        private DevExpress.XtraEditors.ColorEdit colorEdit;
        private ComboBox cbGroupTabName;
        private Label lblTabName;
        private CheckBox chkShowInTrayicon;
        private CheckBox chkIncludeInSharedFavorites;
        private CheckBox chkOverrideKeywords;
        private GroupBox gbOverrideKeywords;
        private TextBox txtKeywords;
        private Panel tpVPN;
        private CheckBox chkOverrideVPN;
        #endregion

        private Controls.OfficePanel tabControl;

        #region Events
        private CheckBox chkOverrideEvents;
        #endregion

        #region Information
        private Panel tpInformation;
        private GroupBox gbContact;
        private Label lblContact;
        private CheckBox chkCommunication;
        private CheckBox chkBase;
        private CheckBox chkAddress;
        private CheckBox chkCustomFields;
        private CheckBox chkNotes;
        private CheckBox chkWarranty;
        private CheckBox chkPurchase;
        private CheckBox chkHardware;
        private Label lblOverride;
        private CheckBox chkGeneral;
        #endregion


        #region Logs
        private Panel tpEvents;
        private Panel tpLogs;
        #endregion
        #region Tools
        private Panel tpTools;
        private CheckBox chkOverrideTools;
        #endregion
        #region LogOptions
        private CheckBox chkOverrideLogs;

        private GroupBox gbLogOptions;

        private CheckBox chkCloseCommentIsRequired;
        private CheckBox chkCloseCommentPrompt;
        private CheckBox chkWarnIfAlreadyOpened;
        private CheckBox chkOpenCommentIsRequired;
        private CheckBox chkOpenCommentPrompt;
        #endregion

        #region Advanced Tabs

        private Panel tpAdvanced;

        #endregion
        #region Advanced
        private CheckBox chkOverrideUsernameFormat;
        private GroupBox gbUsernameFormat;
        private ComboBox cbUsernameFormat;
        private Label lblUsernameFormat;
        private CheckBox chkOverridePing;
        private CheckBox chkOverrideAllowOpenMupltiple;
        private CheckBox chkOverrideShowFooterEmbedded;
        private CheckBox chkOverrideAllowPasswordVariable;
        private CheckBox chkOverrideDomainHostOverride;
        private CheckBox chkOverrideEncryptContentInDatabase;
        private CheckBox chkOverrideSortPriority;
        private CheckBox chkOverrideTabTitle;
        private GroupBox gbOverrideTabTitle;
        private TextBox txtTabTitle;
        private Label lblTabTitle;
        private GroupBox gbShowFooterEmbedded;
        private CheckBox chkShowFooterEmbedded;
        private GroupBox gbDomainHostOverride;
        private CheckBox chkDomainHostOverride;
        private GroupBox gbEncryptContentInDatabase;
        private CheckBox chkEncryptContentInDatabase;
        private GroupBox gbSortPriority;
        private NumericUpDown nuSortPriority;
        private Label lblSortPriority;
        private GroupBox gbAllowOpenMupltiple;
        private Label lblAllowOpenMultipleConnection;
        private ComboBox cbAllowOpenMultipleConnections;
        private GroupBox gbPing;
        private Label lblOnlineDetection;
        private ComboBox cbPingConnectionMethod;
        private Label lblCheckIsOnline;
        private ComboBox cbPingConnectionMode;
        private GroupBox gbAllowPasswordVariable;
        private CheckBox chkAllowPasswordVariable; 
        private Frames.FreConnectionDescription freConnectionDescription;
        private Daldevel.RemoteDesktopManager.Frames.FreConnectionEventsPanel freConnectionEventsPanel;
        private Daldevel.RemoteDesktopManager.Frames.FreConnectionImagePanel freConnectionImagePanel;
        private Daldevel.RemoteDesktopManager.Frames.FreConnectionToolsPanel freConnectionToolsPanel;
        private Daldevel.RemoteDesktopManager.Frames.FreConnectionVPNPanel freConnectionVPNPanel;
        private Daldevel.RemoteDesktopManager.Frames.FreInformation freInformation;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;
        #endregion


        #region Windows Form Designer generated code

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
            this.butCancel = new System.Windows.Forms.Button();
            this.butOk = new System.Windows.Forms.Button();
            this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.horizontalPanel = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.pnlCategory = new Controls.OfficePanel();
            this.tvCategory = new Controls.TreeViewXP();
            this.tpConnection = new System.Windows.Forms.Panel();
            this.chkOverrideJump = new System.Windows.Forms.CheckBox();
            this.gbOverrideJump = new System.Windows.Forms.GroupBox();
            this.butJump = new System.Windows.Forms.Button();
            this.butJumpValue = new System.Windows.Forms.LinkLabel();
            this.chkOverrideClipboard = new System.Windows.Forms.CheckBox();
            this.chkOverrideImage = new System.Windows.Forms.CheckBox();
            this.chkOverrideDisplay = new System.Windows.Forms.CheckBox();
            this.gbOverrideDisplay = new System.Windows.Forms.GroupBox();
            this.cbDisplayMonitor = new System.Windows.Forms.ComboBox();
            this.lblDisplay = new System.Windows.Forms.Label();
            this.cbOpenMode = new System.Windows.Forms.ComboBox();
            this.chkOverrideGroup = new System.Windows.Forms.CheckBox();
            this.gbOverrideGroup = new System.Windows.Forms.GroupBox();
            this.butSelectGroup = new System.Windows.Forms.Button();
            this.lblGroupFolder = new System.Windows.Forms.Label();
            this.cbGroup = new System.Windows.Forms.ComboBox();
            this.gbOverrideImage = new System.Windows.Forms.GroupBox();
            this.freConnectionImagePanel = new Daldevel.RemoteDesktopManager.Frames.FreConnectionImagePanel();
            this.gbOverrideClipboard = new System.Windows.Forms.GroupBox();
            this.chkAllowCopyCredentialsToClipboard = new System.Windows.Forms.CheckBox();
            this.tpInformation = new System.Windows.Forms.Panel();
            this.gbContact = new System.Windows.Forms.GroupBox();
            this.lblContact = new System.Windows.Forms.Label();
            this.chkCommunication = new System.Windows.Forms.CheckBox();
            this.chkBase = new System.Windows.Forms.CheckBox();
            this.chkAddress = new System.Windows.Forms.CheckBox();
            this.chkCustomFields = new System.Windows.Forms.CheckBox();
            this.chkNotes = new System.Windows.Forms.CheckBox();
            this.chkWarranty = new System.Windows.Forms.CheckBox();
            this.chkPurchase = new System.Windows.Forms.CheckBox();
            this.chkHardware = new System.Windows.Forms.CheckBox();
            this.lblOverride = new System.Windows.Forms.Label();
            this.chkGeneral = new System.Windows.Forms.CheckBox();
            this.freInformation = new Daldevel.RemoteDesktopManager.Frames.FreInformation();
            this.tpMore = new System.Windows.Forms.Panel();
            this.chkOverrideMoreOptions = new System.Windows.Forms.CheckBox();
            this.chkOverrideDescription = new System.Windows.Forms.CheckBox();
            this.gbOverrideMoreOptions = new System.Windows.Forms.GroupBox();
            this.chkKeepTabPageOpenedOnDisconnect = new System.Windows.Forms.CheckBox();
            this.lblColor = new System.Windows.Forms.Label();
            this.colorEdit = new DevExpress.XtraEditors.ColorEdit();
            this.cbGroupTabName = new System.Windows.Forms.ComboBox();
            this.lblTabName = new System.Windows.Forms.Label();
            this.chkShowInTrayicon = new System.Windows.Forms.CheckBox();
            this.chkIncludeInSharedFavorites = new System.Windows.Forms.CheckBox();
            this.chkOverrideKeywords = new System.Windows.Forms.CheckBox();
            this.freConnectionDescription = new Frames.FreConnectionDescription();
            this.gbOverrideKeywords = new System.Windows.Forms.GroupBox();
            this.txtKeywords = new System.Windows.Forms.TextBox();
            this.tpVPN = new System.Windows.Forms.Panel();
            this.chkOverrideVPN = new System.Windows.Forms.CheckBox();
            this.freConnectionVPNPanel = new Daldevel.RemoteDesktopManager.Frames.FreConnectionVPNPanel();
            this.tabControl = new Controls.OfficePanel();
            this.tpLogs = new System.Windows.Forms.Panel();
            this.chkOverrideLogs = new System.Windows.Forms.CheckBox();
            this.gbLogOptions = new System.Windows.Forms.GroupBox();
            this.chkCloseCommentIsRequired = new System.Windows.Forms.CheckBox();
            this.chkCloseCommentPrompt = new System.Windows.Forms.CheckBox();
            this.chkWarnIfAlreadyOpened = new System.Windows.Forms.CheckBox();
            this.chkOpenCommentIsRequired = new System.Windows.Forms.CheckBox();
            this.chkOpenCommentPrompt = new System.Windows.Forms.CheckBox();
            this.tpEvents = new System.Windows.Forms.Panel();
            this.chkOverrideEvents = new System.Windows.Forms.CheckBox();
            this.freConnectionEventsPanel = new Daldevel.RemoteDesktopManager.Frames.FreConnectionEventsPanel();
            this.tpTools = new System.Windows.Forms.Panel();
            this.chkOverrideTools = new System.Windows.Forms.CheckBox();
            this.freConnectionToolsPanel = new Daldevel.RemoteDesktopManager.Frames.FreConnectionToolsPanel();
            this.tpAdvanced = new System.Windows.Forms.Panel();
            this.chkOverrideUsernameFormat = new System.Windows.Forms.CheckBox();
            this.gbUsernameFormat = new System.Windows.Forms.GroupBox();
            this.cbUsernameFormat = new System.Windows.Forms.ComboBox();
            this.lblUsernameFormat = new System.Windows.Forms.Label();
            this.chkOverridePing = new System.Windows.Forms.CheckBox();
            this.chkOverrideAllowOpenMupltiple = new System.Windows.Forms.CheckBox();
            this.chkOverrideShowFooterEmbedded = new System.Windows.Forms.CheckBox();
            this.chkOverrideAllowPasswordVariable = new System.Windows.Forms.CheckBox();
            this.chkOverrideDomainHostOverride = new System.Windows.Forms.CheckBox();
            this.chkOverrideEncryptContentInDatabase = new System.Windows.Forms.CheckBox();
            this.chkOverrideSortPriority = new System.Windows.Forms.CheckBox();
            this.chkOverrideTabTitle = new System.Windows.Forms.CheckBox();
            this.gbOverrideTabTitle = new System.Windows.Forms.GroupBox();
            this.txtTabTitle = new System.Windows.Forms.TextBox();
            this.lblTabTitle = new System.Windows.Forms.Label();
            this.gbShowFooterEmbedded = new System.Windows.Forms.GroupBox();
            this.chkShowFooterEmbedded = new System.Windows.Forms.CheckBox();
            this.gbDomainHostOverride = new System.Windows.Forms.GroupBox();
            this.chkDomainHostOverride = new System.Windows.Forms.CheckBox();
            this.gbEncryptContentInDatabase = new System.Windows.Forms.GroupBox();
            this.chkEncryptContentInDatabase = new System.Windows.Forms.CheckBox();
            this.gbSortPriority = new System.Windows.Forms.GroupBox();
            this.nuSortPriority = new System.Windows.Forms.NumericUpDown();
            this.lblSortPriority = new System.Windows.Forms.Label();
            this.gbAllowOpenMupltiple = new System.Windows.Forms.GroupBox();
            this.lblAllowOpenMultipleConnection = new System.Windows.Forms.Label();
            this.cbAllowOpenMultipleConnections = new System.Windows.Forms.ComboBox();
            this.gbPing = new System.Windows.Forms.GroupBox();
            this.lblOnlineDetection = new System.Windows.Forms.Label();
            this.cbPingConnectionMethod = new System.Windows.Forms.ComboBox();
            this.lblCheckIsOnline = new System.Windows.Forms.Label();
            this.cbPingConnectionMode = new System.Windows.Forms.ComboBox();
            this.gbAllowPasswordVariable = new System.Windows.Forms.GroupBox();
            this.chkAllowPasswordVariable = new System.Windows.Forms.CheckBox();
            this.horizontalPanel.SuspendLayout();
            this.pnlCategory.SuspendLayout();
            this.tpConnection.SuspendLayout();
            this.gbOverrideJump.SuspendLayout();
            this.gbOverrideDisplay.SuspendLayout();
            this.gbOverrideGroup.SuspendLayout();
            this.gbOverrideImage.SuspendLayout();
            this.gbOverrideClipboard.SuspendLayout();
            this.tpInformation.SuspendLayout();
            this.gbContact.SuspendLayout();
            this.tpMore.SuspendLayout();
            this.gbOverrideMoreOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorEdit.Properties)).BeginInit();
            this.gbOverrideKeywords.SuspendLayout();
            this.tpVPN.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tpLogs.SuspendLayout();
            this.gbLogOptions.SuspendLayout();
            this.tpEvents.SuspendLayout();
            this.tpTools.SuspendLayout();
            this.tpAdvanced.SuspendLayout();
            this.gbUsernameFormat.SuspendLayout();
            this.gbOverrideTabTitle.SuspendLayout();
            this.gbShowFooterEmbedded.SuspendLayout();
            this.gbDomainHostOverride.SuspendLayout();
            this.gbEncryptContentInDatabase.SuspendLayout();
            this.gbSortPriority.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nuSortPriority)).BeginInit();
            this.gbAllowOpenMupltiple.SuspendLayout();
            this.gbPing.SuspendLayout();
            this.gbAllowPasswordVariable.SuspendLayout();
            this.SuspendLayout();
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(778, 6);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 26);
            this.butCancel.TabIndex = 2;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // butOk
            // 
            this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(698, 6);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(75, 26);
            this.butOk.TabIndex = 1;
            this.butOk.Text = "Ok";
            this.butOk.UseVisualStyleBackColor = true;
            this.butOk.Click += new System.EventHandler(this.butOk_Click);
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.freWizardHeader.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardEditBatchLarge;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(864, 61);
            this.freWizardHeader.SubTitle = "Change any general setting";
            this.freWizardHeader.TabIndex = 3;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Batch Edit";
            // 
            // horizontalPanel
            // 
            this.horizontalPanel.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel.Controls.Add(this.butCancel);
            this.horizontalPanel.Controls.Add(this.butOk);
            this.horizontalPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel.Location = new System.Drawing.Point(0, 549);
            this.horizontalPanel.Name = "horizontalPanel";
            this.horizontalPanel.Size = new System.Drawing.Size(864, 38);
            this.horizontalPanel.TabIndex = 4;
            // 
            // pnlCategory
            // 
            this.pnlCategory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlCategory.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlCategory.Controls.Add(this.tvCategory);
            this.pnlCategory.Location = new System.Drawing.Point(6, 67);
            this.pnlCategory.Name = "pnlCategory";
            this.pnlCategory.Padding = new System.Windows.Forms.Padding(4);
            this.pnlCategory.Size = new System.Drawing.Size(163, 476);
            this.pnlCategory.TabIndex = 31;
            // 
            // tvCategory
            // 
            this.tvCategory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.tvCategory.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvCategory.FullRowSelect = true;
            this.tvCategory.HideSelection = false;
            this.tvCategory.Location = new System.Drawing.Point(6, 7);
            this.tvCategory.Name = "tvCategory";
            this.tvCategory.Size = new System.Drawing.Size(150, 462);
            this.tvCategory.TabIndex = 0;
            this.tvCategory.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvCategory_AfterSelect);
            // 
            // tpConnection
            // 
            this.tpConnection.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tpConnection.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tpConnection.Controls.Add(this.chkOverrideJump);
            this.tpConnection.Controls.Add(this.gbOverrideJump);
            this.tpConnection.Controls.Add(this.chkOverrideClipboard);
            this.tpConnection.Controls.Add(this.chkOverrideImage);
            this.tpConnection.Controls.Add(this.chkOverrideDisplay);
            this.tpConnection.Controls.Add(this.gbOverrideDisplay);
            this.tpConnection.Controls.Add(this.chkOverrideGroup);
            this.tpConnection.Controls.Add(this.gbOverrideGroup);
            this.tpConnection.Controls.Add(this.gbOverrideImage);
            this.tpConnection.Controls.Add(this.gbOverrideClipboard);
            this.tpConnection.Location = new System.Drawing.Point(2, 2);
            this.tpConnection.Name = "tpConnection";
            this.tpConnection.Padding = new System.Windows.Forms.Padding(3);
            this.tpConnection.Size = new System.Drawing.Size(674, 468);
            this.tpConnection.TabIndex = 33;
            this.tpConnection.Text = "VPN";
            //
            // chkOverrideJump
            //
            this.chkOverrideJump.AutoSize = true;
            this.chkOverrideJump.Location = new System.Drawing.Point(14, 339);
            this.chkOverrideJump.Name = "chkOverrideJump";
            this.chkOverrideJump.Size = new System.Drawing.Size(68, 17);
            this.chkOverrideJump.TabIndex = 42;
            this.chkOverrideJump.Tag = "[Value]";
            this.chkOverrideJump.Text = "Override";
            this.chkOverrideJump.UseVisualStyleBackColor = true;
            this.chkOverrideJump.CheckedChanged += new System.EventHandler(this.SetControlStates);
            //
            // gbOverrideJump
            //
            this.gbOverrideJump.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbOverrideJump.Controls.Add(this.butJump);
            this.gbOverrideJump.Controls.Add(this.butJumpValue);
            this.gbOverrideJump.Location = new System.Drawing.Point(4, 340);
            this.gbOverrideJump.Name = "gbOverrideJump";
            this.gbOverrideJump.Size = new System.Drawing.Size(669, 126);
            this.gbOverrideJump.TabIndex = 45;
            this.gbOverrideJump.TabStop = false;
            this.gbOverrideJump.Tag = "[Value]";
            //
            // butJump
            //
            this.butJump.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.JumpSmall;
            this.butJump.Location = new System.Drawing.Point(111, 31);
            this.butJump.Name = "butJump";
            this.butJump.Size = new System.Drawing.Size(23, 23);
            this.butJump.TabIndex = 10;
            this.butJump.Tag = "[Value]";
            this.butJump.UseVisualStyleBackColor = true;
            this.butJump.Click += new System.EventHandler(this.butJump_Click);
            //
            // butJumpValue
            //
            this.butJumpValue.AutoSize = true;
            this.butJumpValue.Location = new System.Drawing.Point(140, 36);
            this.butJumpValue.Name = "butJumpValue";
            this.butJumpValue.Size = new System.Drawing.Size(23, 13);
            this.butJumpValue.TabIndex = 11;
            this.butJumpValue.TabStop = true;
            this.butJumpValue.Tag = "[Value]";
            this.butJumpValue.Text = "Off";
            this.butJumpValue.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.butJumpValue_LinkClicked);
            // 
            // chkOverrideClipboard
            // 
            this.chkOverrideClipboard.AutoSize = true;
            this.chkOverrideClipboard.Location = new System.Drawing.Point(14, 173);
            this.chkOverrideClipboard.Name = "chkOverrideClipboard";
            this.chkOverrideClipboard.Size = new System.Drawing.Size(68, 17);
            this.chkOverrideClipboard.TabIndex = 39;
            this.chkOverrideClipboard.Tag = "[Value]";
            this.chkOverrideClipboard.Text = "Override";
            this.chkOverrideClipboard.UseVisualStyleBackColor = true;
            this.chkOverrideClipboard.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // chkOverrideImage
            // 
            this.chkOverrideImage.AutoSize = true;
            this.chkOverrideImage.Location = new System.Drawing.Point(14, 257);
            this.chkOverrideImage.Name = "chkOverrideImage";
            this.chkOverrideImage.Size = new System.Drawing.Size(68, 17);
            this.chkOverrideImage.TabIndex = 41;
            this.chkOverrideImage.Tag = "[Value]";
            this.chkOverrideImage.Text = "Override";
            this.chkOverrideImage.UseVisualStyleBackColor = true;
            this.chkOverrideImage.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // chkOverrideDisplay
            // 
            this.chkOverrideDisplay.AutoSize = true;
            this.chkOverrideDisplay.Location = new System.Drawing.Point(14, 89);
            this.chkOverrideDisplay.Name = "chkOverrideDisplay";
            this.chkOverrideDisplay.Size = new System.Drawing.Size(68, 17);
            this.chkOverrideDisplay.TabIndex = 38;
            this.chkOverrideDisplay.Tag = "[Value]";
            this.chkOverrideDisplay.Text = "Override";
            this.chkOverrideDisplay.UseVisualStyleBackColor = true;
            this.chkOverrideDisplay.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // gbOverrideDisplay
            // 
            this.gbOverrideDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbOverrideDisplay.Controls.Add(this.cbDisplayMonitor);
            this.gbOverrideDisplay.Controls.Add(this.lblDisplay);
            this.gbOverrideDisplay.Controls.Add(this.cbOpenMode);
            this.gbOverrideDisplay.Location = new System.Drawing.Point(4, 91);
            this.gbOverrideDisplay.Name = "gbOverrideDisplay";
            this.gbOverrideDisplay.Size = new System.Drawing.Size(669, 76);
            this.gbOverrideDisplay.TabIndex = 43;
            this.gbOverrideDisplay.TabStop = false;
            this.gbOverrideDisplay.Tag = "[Value]";
            // 
            // cbDisplayMonitor
            // 
            this.cbDisplayMonitor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDisplayMonitor.FormattingEnabled = true;
            this.cbDisplayMonitor.Location = new System.Drawing.Point(284, 29);
            this.cbDisplayMonitor.Name = "cbDisplayMonitor";
            this.cbDisplayMonitor.Size = new System.Drawing.Size(153, 21);
            this.cbDisplayMonitor.TabIndex = 2;
            // 
            // lblDisplay
            // 
            this.lblDisplay.AutoSize = true;
            this.lblDisplay.Location = new System.Drawing.Point(18, 33);
            this.lblDisplay.Name = "lblDisplay";
            this.lblDisplay.Size = new System.Drawing.Size(41, 13);
            this.lblDisplay.TabIndex = 0;
            this.lblDisplay.Text = "Display";
            // 
            // cbOpenMode
            // 
            this.cbOpenMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOpenMode.FormattingEnabled = true;
            this.cbOpenMode.Items.AddRange(new object[] {
            "External",
            "Embedded (tabbed)"});
            this.cbOpenMode.Location = new System.Drawing.Point(111, 29);
            this.cbOpenMode.Name = "cbOpenMode";
            this.cbOpenMode.Size = new System.Drawing.Size(167, 21);
            this.cbOpenMode.TabIndex = 1;
            // 
            // chkOverrideGroup
            // 
            this.chkOverrideGroup.AutoSize = true;
            this.chkOverrideGroup.Location = new System.Drawing.Point(14, 2);
            this.chkOverrideGroup.Name = "chkOverrideGroup";
            this.chkOverrideGroup.Size = new System.Drawing.Size(68, 17);
            this.chkOverrideGroup.TabIndex = 36;
            this.chkOverrideGroup.Tag = "[Value]";
            this.chkOverrideGroup.Text = "Override";
            this.chkOverrideGroup.UseVisualStyleBackColor = true;
            this.chkOverrideGroup.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // gbOverrideGroup
            // 
            this.gbOverrideGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbOverrideGroup.Controls.Add(this.butSelectGroup);
            this.gbOverrideGroup.Controls.Add(this.lblGroupFolder);
            this.gbOverrideGroup.Controls.Add(this.cbGroup);
            this.gbOverrideGroup.Location = new System.Drawing.Point(4, 2);
            this.gbOverrideGroup.Name = "gbOverrideGroup";
            this.gbOverrideGroup.Size = new System.Drawing.Size(669, 83);
            this.gbOverrideGroup.TabIndex = 37;
            this.gbOverrideGroup.TabStop = false;
            this.gbOverrideGroup.Tag = "[Value]";
            // 
            // butSelectGroup
            // 
            this.butSelectGroup.Location = new System.Drawing.Point(409, 29);
            this.butSelectGroup.Name = "butSelectGroup";
            this.butSelectGroup.Size = new System.Drawing.Size(28, 22);
            this.butSelectGroup.TabIndex = 2;
            this.butSelectGroup.Text = "...";
            this.butSelectGroup.UseVisualStyleBackColor = true;
            this.butSelectGroup.Click += new System.EventHandler(this.butSelectGroup_Click);
            // 
            // lblGroupFolder
            // 
            this.lblGroupFolder.AutoSize = true;
            this.lblGroupFolder.Location = new System.Drawing.Point(19, 34);
            this.lblGroupFolder.Name = "lblGroupFolder";
            this.lblGroupFolder.Size = new System.Drawing.Size(74, 13);
            this.lblGroupFolder.TabIndex = 0;
            this.lblGroupFolder.Text = "Group / folder";
            // 
            // cbGroup
            // 
            this.cbGroup.FormattingEnabled = true;
            this.cbGroup.Location = new System.Drawing.Point(112, 30);
            this.cbGroup.Name = "cbGroup";
            this.cbGroup.Size = new System.Drawing.Size(291, 21);
            this.cbGroup.Sorted = true;
            this.cbGroup.TabIndex = 1;
            // 
            // gbOverrideImage
            // 
            this.gbOverrideImage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbOverrideImage.Controls.Add(this.freConnectionImagePanel);
            this.gbOverrideImage.Location = new System.Drawing.Point(4, 258);
            this.gbOverrideImage.Name = "gbOverrideImage";
            this.gbOverrideImage.Size = new System.Drawing.Size(669, 76);
            this.gbOverrideImage.TabIndex = 40;
            this.gbOverrideImage.TabStop = false;
            this.gbOverrideImage.Tag = "[Value]";
            // 
            // freConnectionImagePanel
            // 
            this.freConnectionImagePanel.Descriptors = null;
            this.freConnectionImagePanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.freConnectionImagePanel.ImageBytes = null;
            this.freConnectionImagePanel.IsViewMode = false;
            this.freConnectionImagePanel.Location = new System.Drawing.Point(20, 20);
            this.freConnectionImagePanel.Name = "freConnectionImagePanel";
            this.freConnectionImagePanel.Size = new System.Drawing.Size(147, 36);
            this.freConnectionImagePanel.TabIndex = 0;
            // 
            // gbOverrideClipboard
            // 
            this.gbOverrideClipboard.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbOverrideClipboard.Controls.Add(this.chkAllowCopyCredentialsToClipboard);
            this.gbOverrideClipboard.Location = new System.Drawing.Point(4, 174);
            this.gbOverrideClipboard.Name = "gbOverrideClipboard";
            this.gbOverrideClipboard.Size = new System.Drawing.Size(669, 76);
            this.gbOverrideClipboard.TabIndex = 44;
            this.gbOverrideClipboard.TabStop = false;
            this.gbOverrideClipboard.Tag = "[Value]";
            // 
            // chkAllowCopyCredentialsToClipboard
            // 
            this.chkAllowCopyCredentialsToClipboard.AutoSize = true;
            this.chkAllowCopyCredentialsToClipboard.Location = new System.Drawing.Point(111, 32);
            this.chkAllowCopyCredentialsToClipboard.Name = "chkAllowCopyCredentialsToClipboard";
            this.chkAllowCopyCredentialsToClipboard.Size = new System.Drawing.Size(134, 17);
            this.chkAllowCopyCredentialsToClipboard.TabIndex = 18;
            this.chkAllowCopyCredentialsToClipboard.Text = "Allow show credentials";
            this.chkAllowCopyCredentialsToClipboard.UseVisualStyleBackColor = true;
            this.chkAllowCopyCredentialsToClipboard.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // tpInformation
            // 
            this.tpInformation.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tpInformation.Controls.Add(this.gbContact);
            this.tpInformation.Controls.Add(this.chkCustomFields);
            this.tpInformation.Controls.Add(this.chkNotes);
            this.tpInformation.Controls.Add(this.chkWarranty);
            this.tpInformation.Controls.Add(this.chkPurchase);
            this.tpInformation.Controls.Add(this.chkHardware);
            this.tpInformation.Controls.Add(this.lblOverride);
            this.tpInformation.Controls.Add(this.chkGeneral);
            this.tpInformation.Controls.Add(this.freInformation);
            this.tpInformation.Location = new System.Drawing.Point(2, 2);
            this.tpInformation.Name = "tpInformation";
            this.tpInformation.Size = new System.Drawing.Size(674, 468);
            this.tpInformation.TabIndex = 37;
            // 
            // gbContact
            // 
            this.gbContact.Controls.Add(this.lblContact);
            this.gbContact.Controls.Add(this.chkCommunication);
            this.gbContact.Controls.Add(this.chkBase);
            this.gbContact.Controls.Add(this.chkAddress);
            this.gbContact.Location = new System.Drawing.Point(426, -5);
            this.gbContact.Name = "gbContact";
            this.gbContact.Size = new System.Drawing.Size(244, 53);
            this.gbContact.TabIndex = 21;
            this.gbContact.TabStop = false;
            this.gbContact.Tag = "[Value]";
            // 
            // lblContact
            // 
            this.lblContact.AutoSize = true;
            this.lblContact.Location = new System.Drawing.Point(12, 11);
            this.lblContact.Name = "lblContact";
            this.lblContact.Size = new System.Drawing.Size(45, 13);
            this.lblContact.TabIndex = 11;
            this.lblContact.Tag = "";
            this.lblContact.Text = "Contact";
            // 
            // chkCommunication
            // 
            this.chkCommunication.AutoSize = true;
            this.chkCommunication.Location = new System.Drawing.Point(135, 32);
            this.chkCommunication.Name = "chkCommunication";
            this.chkCommunication.Size = new System.Drawing.Size(98, 17);
            this.chkCommunication.TabIndex = 10;
            this.chkCommunication.Tag = "";
            this.chkCommunication.Text = "Communication";
            this.chkCommunication.UseVisualStyleBackColor = true;
            // 
            // chkBase
            // 
            this.chkBase.AutoSize = true;
            this.chkBase.Location = new System.Drawing.Point(15, 32);
            this.chkBase.Name = "chkBase";
            this.chkBase.Size = new System.Drawing.Size(49, 17);
            this.chkBase.TabIndex = 4;
            this.chkBase.Tag = "";
            this.chkBase.Text = "Base";
            this.chkBase.UseVisualStyleBackColor = true;
            this.chkBase.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // chkAddress
            // 
            this.chkAddress.AutoSize = true;
            this.chkAddress.Location = new System.Drawing.Point(135, 10);
            this.chkAddress.Name = "chkAddress";
            this.chkAddress.Size = new System.Drawing.Size(65, 17);
            this.chkAddress.TabIndex = 9;
            this.chkAddress.Tag = "";
            this.chkAddress.Text = "Address";
            this.chkAddress.UseVisualStyleBackColor = true;
            this.chkAddress.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // chkCustomFields
            // 
            this.chkCustomFields.AutoSize = true;
            this.chkCustomFields.Location = new System.Drawing.Point(329, 29);
            this.chkCustomFields.Name = "chkCustomFields";
            this.chkCustomFields.Size = new System.Drawing.Size(90, 17);
            this.chkCustomFields.TabIndex = 20;
            this.chkCustomFields.Tag = "";
            this.chkCustomFields.Text = "Custom fields";
            this.chkCustomFields.UseVisualStyleBackColor = true;
            this.chkCustomFields.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // chkNotes
            // 
            this.chkNotes.AutoSize = true;
            this.chkNotes.Location = new System.Drawing.Point(209, 29);
            this.chkNotes.Name = "chkNotes";
            this.chkNotes.Size = new System.Drawing.Size(54, 17);
            this.chkNotes.TabIndex = 19;
            this.chkNotes.Tag = "";
            this.chkNotes.Text = "Notes";
            this.chkNotes.UseVisualStyleBackColor = true;
            this.chkNotes.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // chkWarranty
            // 
            this.chkWarranty.AutoSize = true;
            this.chkWarranty.Location = new System.Drawing.Point(89, 29);
            this.chkWarranty.Name = "chkWarranty";
            this.chkWarranty.Size = new System.Drawing.Size(72, 17);
            this.chkWarranty.TabIndex = 18;
            this.chkWarranty.Tag = "";
            this.chkWarranty.Text = "Warranty";
            this.chkWarranty.UseVisualStyleBackColor = true;
            this.chkWarranty.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // chkPurchase
            // 
            this.chkPurchase.AutoSize = true;
            this.chkPurchase.Location = new System.Drawing.Point(329, 7);
            this.chkPurchase.Name = "chkPurchase";
            this.chkPurchase.Size = new System.Drawing.Size(70, 17);
            this.chkPurchase.TabIndex = 17;
            this.chkPurchase.Tag = "";
            this.chkPurchase.Text = "Purchase";
            this.chkPurchase.UseVisualStyleBackColor = true;
            this.chkPurchase.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // chkHardware
            // 
            this.chkHardware.AutoSize = true;
            this.chkHardware.Location = new System.Drawing.Point(209, 6);
            this.chkHardware.Name = "chkHardware";
            this.chkHardware.Size = new System.Drawing.Size(73, 17);
            this.chkHardware.TabIndex = 16;
            this.chkHardware.Tag = "";
            this.chkHardware.Text = "Hardware";
            this.chkHardware.UseVisualStyleBackColor = true;
            this.chkHardware.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // lblOverride
            // 
            this.lblOverride.AutoSize = true;
            this.lblOverride.Location = new System.Drawing.Point(10, 7);
            this.lblOverride.Name = "lblOverride";
            this.lblOverride.Size = new System.Drawing.Size(49, 13);
            this.lblOverride.TabIndex = 15;
            this.lblOverride.Tag = "[Value]";
            this.lblOverride.Text = "Override";
            // 
            // chkGeneral
            // 
            this.chkGeneral.AutoSize = true;
            this.chkGeneral.Location = new System.Drawing.Point(89, 6);
            this.chkGeneral.Name = "chkGeneral";
            this.chkGeneral.Size = new System.Drawing.Size(63, 17);
            this.chkGeneral.TabIndex = 13;
            this.chkGeneral.Tag = "";
            this.chkGeneral.Text = "General";
            this.chkGeneral.UseVisualStyleBackColor = true;
            this.chkGeneral.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // freInformation
            // 
            this.freInformation.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.freInformation.ContactLinkID = "";
            this.freInformation.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.freInformation.HideContact = false;
            this.freInformation.IsEditComputer = true;
            this.freInformation.IsEditContactAddress = true;
            this.freInformation.IsEditContactBase = true;
            this.freInformation.IsEditContactCommunication = true;
            this.freInformation.IsEditCustomFields = true;
            this.freInformation.IsEditHardware = true;
            this.freInformation.IsEditNote = false;
            this.freInformation.IsEditPurchase = true;
            this.freInformation.IsEditWarranty = true;
            this.freInformation.IsViewMode = false;
            this.freInformation.Location = new System.Drawing.Point(7, 56);
            this.freInformation.MinimumSize = new System.Drawing.Size(622, 400);
            this.freInformation.Name = "freInformation";
            this.freInformation.Size = new System.Drawing.Size(664, 409);
            this.freInformation.TabIndex = 14;
            // 
            // tpMore
            // 
            this.tpMore.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tpMore.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tpMore.Controls.Add(this.chkOverrideMoreOptions);
            this.tpMore.Controls.Add(this.chkOverrideDescription);
            this.tpMore.Controls.Add(this.gbOverrideMoreOptions);
            this.tpMore.Controls.Add(this.chkOverrideKeywords);
            this.tpMore.Controls.Add(this.freConnectionDescription);
            this.tpMore.Controls.Add(this.gbOverrideKeywords);
            this.tpMore.Location = new System.Drawing.Point(2, 2);
            this.tpMore.Name = "tpMore";
            this.tpMore.Size = new System.Drawing.Size(674, 468);
            this.tpMore.TabIndex = 34;
            // 
            // chkOverrideMoreOptions
            // 
            this.chkOverrideMoreOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkOverrideMoreOptions.AutoSize = true;
            this.chkOverrideMoreOptions.Location = new System.Drawing.Point(14, 330);
            this.chkOverrideMoreOptions.Name = "chkOverrideMoreOptions";
            this.chkOverrideMoreOptions.Size = new System.Drawing.Size(68, 17);
            this.chkOverrideMoreOptions.TabIndex = 12;
            this.chkOverrideMoreOptions.Tag = "[Value]";
            this.chkOverrideMoreOptions.Text = "Override";
            this.chkOverrideMoreOptions.UseVisualStyleBackColor = true;
            this.chkOverrideMoreOptions.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // chkOverrideDescription
            // 
            this.chkOverrideDescription.AutoSize = true;
            this.chkOverrideDescription.Location = new System.Drawing.Point(14, 2);
            this.chkOverrideDescription.Name = "chkOverrideDescription";
            this.chkOverrideDescription.Size = new System.Drawing.Size(123, 17);
            this.chkOverrideDescription.TabIndex = 9;
            this.chkOverrideDescription.Text = "Override description";
            this.chkOverrideDescription.UseVisualStyleBackColor = true;
            this.chkOverrideDescription.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // gbOverrideMoreOptions
            // 
            this.gbOverrideMoreOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbOverrideMoreOptions.Controls.Add(this.chkKeepTabPageOpenedOnDisconnect);
            this.gbOverrideMoreOptions.Controls.Add(this.lblColor);
            this.gbOverrideMoreOptions.Controls.Add(this.colorEdit);
            this.gbOverrideMoreOptions.Controls.Add(this.cbGroupTabName);
            this.gbOverrideMoreOptions.Controls.Add(this.lblTabName);
            this.gbOverrideMoreOptions.Controls.Add(this.chkShowInTrayicon);
            this.gbOverrideMoreOptions.Controls.Add(this.chkIncludeInSharedFavorites);
            this.gbOverrideMoreOptions.Location = new System.Drawing.Point(10, 331);
            this.gbOverrideMoreOptions.Name = "gbOverrideMoreOptions";
            this.gbOverrideMoreOptions.Size = new System.Drawing.Size(652, 111);
            this.gbOverrideMoreOptions.TabIndex = 14;
            this.gbOverrideMoreOptions.TabStop = false;
            // 
            // chkKeepTabPageOpenedOnDisconnect
            // 
            this.chkKeepTabPageOpenedOnDisconnect.AutoSize = true;
            this.chkKeepTabPageOpenedOnDisconnect.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkKeepTabPageOpenedOnDisconnect.Location = new System.Drawing.Point(299, 57);
            this.chkKeepTabPageOpenedOnDisconnect.Name = "chkKeepTabPageOpenedOnDisconnect";
            this.chkKeepTabPageOpenedOnDisconnect.Size = new System.Drawing.Size(204, 17);
            this.chkKeepTabPageOpenedOnDisconnect.TabIndex = 16;
            this.chkKeepTabPageOpenedOnDisconnect.Text = "Keep tab page opened on disconnect";
            this.chkKeepTabPageOpenedOnDisconnect.UseVisualStyleBackColor = true;
            this.chkKeepTabPageOpenedOnDisconnect.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // lblColor
            // 
            this.lblColor.AutoSize = true;
            this.lblColor.Location = new System.Drawing.Point(389, 27);
            this.lblColor.Name = "lblColor";
            this.lblColor.Size = new System.Drawing.Size(32, 13);
            this.lblColor.TabIndex = 2;
            this.lblColor.Text = "Color";
            // 
            // colorEdit
            // 
            this.colorEdit.EditValue = System.Drawing.Color.Empty;
            this.colorEdit.Location = new System.Drawing.Point(427, 23);
            this.colorEdit.Name = "colorEdit";
            this.colorEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorEdit.Size = new System.Drawing.Size(153, 20);
            this.colorEdit.TabIndex = 3;
            this.colorEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.colorEdit_KeyDown);
            // 
            // cbGroupTabName
            // 
            this.cbGroupTabName.FormattingEnabled = true;
            this.cbGroupTabName.Location = new System.Drawing.Point(146, 23);
            this.cbGroupTabName.Name = "cbGroupTabName";
            this.cbGroupTabName.Size = new System.Drawing.Size(237, 21);
            this.cbGroupTabName.Sorted = true;
            this.cbGroupTabName.TabIndex = 1;
            // 
            // lblTabName
            // 
            this.lblTabName.AutoSize = true;
            this.lblTabName.Location = new System.Drawing.Point(13, 27);
            this.lblTabName.Name = "lblTabName";
            this.lblTabName.Size = new System.Drawing.Size(98, 13);
            this.lblTabName.TabIndex = 0;
            this.lblTabName.Text = "Tab page category";
            // 
            // chkShowInTrayicon
            // 
            this.chkShowInTrayicon.AutoSize = true;
            this.chkShowInTrayicon.Location = new System.Drawing.Point(13, 57);
            this.chkShowInTrayicon.Name = "chkShowInTrayicon";
            this.chkShowInTrayicon.Size = new System.Drawing.Size(105, 17);
            this.chkShowInTrayicon.TabIndex = 4;
            this.chkShowInTrayicon.Text = "Show in trayicon";
            this.chkShowInTrayicon.UseVisualStyleBackColor = true;
            this.chkShowInTrayicon.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // chkIncludeInSharedFavorites
            // 
            this.chkIncludeInSharedFavorites.AutoSize = true;
            this.chkIncludeInSharedFavorites.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkIncludeInSharedFavorites.Location = new System.Drawing.Point(13, 80);
            this.chkIncludeInSharedFavorites.Name = "chkIncludeInSharedFavorites";
            this.chkIncludeInSharedFavorites.Size = new System.Drawing.Size(154, 17);
            this.chkIncludeInSharedFavorites.TabIndex = 5;
            this.chkIncludeInSharedFavorites.Text = "Include in shared favorites";
            this.chkIncludeInSharedFavorites.UseVisualStyleBackColor = true;
            this.chkIncludeInSharedFavorites.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // chkOverrideKeywords
            // 
            this.chkOverrideKeywords.AutoSize = true;
            this.chkOverrideKeywords.Location = new System.Drawing.Point(14, 152);
            this.chkOverrideKeywords.Name = "chkOverrideKeywords";
            this.chkOverrideKeywords.Size = new System.Drawing.Size(148, 17);
            this.chkOverrideKeywords.TabIndex = 11;
            this.chkOverrideKeywords.Text = "Override keywords / tags";
            this.chkOverrideKeywords.UseVisualStyleBackColor = true;
            this.chkOverrideKeywords.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // freConnectionDescription
            // 
            this.freConnectionDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.freConnectionDescription.BackColor = System.Drawing.Color.Transparent;
            this.freConnectionDescription.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.freConnectionDescription.IsViewMode = false;
            this.freConnectionDescription.Location = new System.Drawing.Point(8, 19);
            this.freConnectionDescription.Margin = new System.Windows.Forms.Padding(0);
            this.freConnectionDescription.Name = "freConnectionDescription";
            this.freConnectionDescription.Padding = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.freConnectionDescription.Size = new System.Drawing.Size(665, 130);
            this.freConnectionDescription.TabIndex = 10;
            // 
            // gbOverrideKeywords
            // 
            this.gbOverrideKeywords.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbOverrideKeywords.Controls.Add(this.txtKeywords);
            this.gbOverrideKeywords.Location = new System.Drawing.Point(10, 152);
            this.gbOverrideKeywords.Name = "gbOverrideKeywords";
            this.gbOverrideKeywords.Size = new System.Drawing.Size(652, 175);
            this.gbOverrideKeywords.TabIndex = 13;
            this.gbOverrideKeywords.TabStop = false;
            this.gbOverrideKeywords.Tag = "[Value]";
            // 
            // txtKeywords
            // 
            this.txtKeywords.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtKeywords.Location = new System.Drawing.Point(6, 20);
            this.txtKeywords.Multiline = true;
            this.txtKeywords.Name = "txtKeywords";
            this.txtKeywords.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtKeywords.Size = new System.Drawing.Size(640, 149);
            this.txtKeywords.TabIndex = 0;
            // 
            // tpVPN
            // 
            this.tpVPN.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tpVPN.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tpVPN.Controls.Add(this.chkOverrideVPN);
            this.tpVPN.Controls.Add(this.freConnectionVPNPanel);
            this.tpVPN.Location = new System.Drawing.Point(2, 2);
            this.tpVPN.Name = "tpVPN";
            this.tpVPN.Padding = new System.Windows.Forms.Padding(3);
            this.tpVPN.Size = new System.Drawing.Size(674, 468);
            this.tpVPN.TabIndex = 35;
            this.tpVPN.Text = "VPN";
            // 
            // chkOverrideVPN
            // 
            this.chkOverrideVPN.AutoSize = true;
            this.chkOverrideVPN.Location = new System.Drawing.Point(14, 2);
            this.chkOverrideVPN.Name = "chkOverrideVPN";
            this.chkOverrideVPN.Size = new System.Drawing.Size(90, 17);
            this.chkOverrideVPN.TabIndex = 33;
            this.chkOverrideVPN.Text = "Override VPN";
            this.chkOverrideVPN.UseVisualStyleBackColor = true;
            this.chkOverrideVPN.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // freConnectionVPNPanel
            // 
            this.freConnectionVPNPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.freConnectionVPNPanel.ConnectionEditMode = Daldevel.RemoteDesktopManager.ConnectionEditMode.Default;
            this.freConnectionVPNPanel.ConnectionSubType = null;
            this.freConnectionVPNPanel.ConnectionType = Daldevel.RemoteDesktopManager.ConnectionType.Undefined;
            this.freConnectionVPNPanel.CurrentConnectionID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.freConnectionVPNPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.freConnectionVPNPanel.Location = new System.Drawing.Point(6, 20);
            this.freConnectionVPNPanel.Name = "freConnectionVPNPanel";
            this.freConnectionVPNPanel.Size = new System.Drawing.Size(666, 446);
            this.freConnectionVPNPanel.TabIndex = 0;
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tabControl.Controls.Add(this.tpConnection);
            this.tabControl.Controls.Add(this.tpLogs);
            this.tabControl.Controls.Add(this.tpVPN);
            this.tabControl.Controls.Add(this.tpEvents);
            this.tabControl.Controls.Add(this.tpInformation);
            this.tabControl.Controls.Add(this.tpTools);
            this.tabControl.Controls.Add(this.tpMore);
            this.tabControl.Controls.Add(this.tpAdvanced);
            this.tabControl.Location = new System.Drawing.Point(175, 67);
            this.tabControl.Name = "tabControl";
            this.tabControl.Padding = new System.Windows.Forms.Padding(2);
            this.tabControl.Size = new System.Drawing.Size(683, 476);
            this.tabControl.TabIndex = 36;
            // 
            // tpLogs
            // 
            this.tpLogs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tpLogs.Controls.Add(this.chkOverrideLogs);
            this.tpLogs.Controls.Add(this.gbLogOptions);
            this.tpLogs.Location = new System.Drawing.Point(2, 2);
            this.tpLogs.Name = "tpLogs";
            this.tpLogs.Size = new System.Drawing.Size(674, 468);
            this.tpLogs.TabIndex = 38;
            // 
            // chkOverrideLogs
            // 
            this.chkOverrideLogs.AutoSize = true;
            this.chkOverrideLogs.Location = new System.Drawing.Point(14, 2);
            this.chkOverrideLogs.Name = "chkOverrideLogs";
            this.chkOverrideLogs.Size = new System.Drawing.Size(68, 17);
            this.chkOverrideLogs.TabIndex = 2;
            this.chkOverrideLogs.Tag = "[Value]";
            this.chkOverrideLogs.Text = "Override";
            this.chkOverrideLogs.UseVisualStyleBackColor = true;
            this.chkOverrideLogs.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // gbLogOptions
            // 
            this.gbLogOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbLogOptions.Controls.Add(this.chkCloseCommentIsRequired);
            this.gbLogOptions.Controls.Add(this.chkCloseCommentPrompt);
            this.gbLogOptions.Controls.Add(this.chkWarnIfAlreadyOpened);
            this.gbLogOptions.Controls.Add(this.chkOpenCommentIsRequired);
            this.gbLogOptions.Controls.Add(this.chkOpenCommentPrompt);
            this.gbLogOptions.Location = new System.Drawing.Point(5, 0);
            this.gbLogOptions.Name = "gbLogOptions";
            this.gbLogOptions.Size = new System.Drawing.Size(668, 466);
            this.gbLogOptions.TabIndex = 3;
            this.gbLogOptions.TabStop = false;
            this.gbLogOptions.Tag = "[Value]";
            // 
            // chkCloseCommentIsRequired
            // 
            this.chkCloseCommentIsRequired.AutoSize = true;
            this.chkCloseCommentIsRequired.Location = new System.Drawing.Point(354, 72);
            this.chkCloseCommentIsRequired.Name = "chkCloseCommentIsRequired";
            this.chkCloseCommentIsRequired.Size = new System.Drawing.Size(151, 17);
            this.chkCloseCommentIsRequired.TabIndex = 10;
            this.chkCloseCommentIsRequired.Text = "Close comment is required";
            this.chkCloseCommentIsRequired.UseVisualStyleBackColor = true;
            this.chkCloseCommentIsRequired.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // chkCloseCommentPrompt
            // 
            this.chkCloseCommentPrompt.AutoSize = true;
            this.chkCloseCommentPrompt.Location = new System.Drawing.Point(354, 40);
            this.chkCloseCommentPrompt.Name = "chkCloseCommentPrompt";
            this.chkCloseCommentPrompt.Size = new System.Drawing.Size(165, 17);
            this.chkCloseCommentPrompt.TabIndex = 9;
            this.chkCloseCommentPrompt.Text = "Prompt for comment on close";
            this.chkCloseCommentPrompt.UseVisualStyleBackColor = true;
            this.chkCloseCommentPrompt.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // chkWarnIfAlreadyOpened
            // 
            this.chkWarnIfAlreadyOpened.AutoSize = true;
            this.chkWarnIfAlreadyOpened.Location = new System.Drawing.Point(29, 104);
            this.chkWarnIfAlreadyOpened.Name = "chkWarnIfAlreadyOpened";
            this.chkWarnIfAlreadyOpened.Size = new System.Drawing.Size(139, 17);
            this.chkWarnIfAlreadyOpened.TabIndex = 2;
            this.chkWarnIfAlreadyOpened.Text = "Warn if already opened";
            this.chkWarnIfAlreadyOpened.UseVisualStyleBackColor = true;
            this.chkWarnIfAlreadyOpened.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // chkOpenCommentIsRequired
            // 
            this.chkOpenCommentIsRequired.AutoSize = true;
            this.chkOpenCommentIsRequired.Location = new System.Drawing.Point(29, 72);
            this.chkOpenCommentIsRequired.Name = "chkOpenCommentIsRequired";
            this.chkOpenCommentIsRequired.Size = new System.Drawing.Size(151, 17);
            this.chkOpenCommentIsRequired.TabIndex = 1;
            this.chkOpenCommentIsRequired.Text = "Open comment is required";
            this.chkOpenCommentIsRequired.UseVisualStyleBackColor = true;
            this.chkOpenCommentIsRequired.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // chkOpenCommentPrompt
            // 
            this.chkOpenCommentPrompt.AutoSize = true;
            this.chkOpenCommentPrompt.Location = new System.Drawing.Point(29, 40);
            this.chkOpenCommentPrompt.Name = "chkOpenCommentPrompt";
            this.chkOpenCommentPrompt.Size = new System.Drawing.Size(165, 17);
            this.chkOpenCommentPrompt.TabIndex = 0;
            this.chkOpenCommentPrompt.Text = "Prompt for comment on open";
            this.chkOpenCommentPrompt.UseVisualStyleBackColor = true;
            this.chkOpenCommentPrompt.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // tpEvents
            // 
            this.tpEvents.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tpEvents.Controls.Add(this.chkOverrideEvents);
            this.tpEvents.Controls.Add(this.freConnectionEventsPanel);
            this.tpEvents.Location = new System.Drawing.Point(2, 2);
            this.tpEvents.Name = "tpEvents";
            this.tpEvents.Size = new System.Drawing.Size(674, 468);
            this.tpEvents.TabIndex = 37;
            // 
            // chkOverrideEvents
            // 
            this.chkOverrideEvents.AutoSize = true;
            this.chkOverrideEvents.Location = new System.Drawing.Point(14, 2);
            this.chkOverrideEvents.Name = "chkOverrideEvents";
            this.chkOverrideEvents.Size = new System.Drawing.Size(68, 17);
            this.chkOverrideEvents.TabIndex = 2;
            this.chkOverrideEvents.Tag = "[Value]";
            this.chkOverrideEvents.Text = "Override";
            this.chkOverrideEvents.UseVisualStyleBackColor = true;
            this.chkOverrideEvents.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // freConnectionEventsPanel
            // 
            this.freConnectionEventsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.freConnectionEventsPanel.AutoScroll = true;
            this.freConnectionEventsPanel.ConnectionSubType = null;
            this.freConnectionEventsPanel.ConnectionType = Daldevel.RemoteDesktopManager.ConnectionType.Undefined;
            this.freConnectionEventsPanel.EmbeddedMode = false;
            this.freConnectionEventsPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.freConnectionEventsPanel.Location = new System.Drawing.Point(7, 21);
            this.freConnectionEventsPanel.Name = "freConnectionEventsPanel";
            this.freConnectionEventsPanel.Size = new System.Drawing.Size(661, 585);
            this.freConnectionEventsPanel.TabIndex = 3;
            // 
            // tpTools
            // 
            this.tpTools.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tpTools.Controls.Add(this.chkOverrideTools);
            this.tpTools.Controls.Add(this.freConnectionToolsPanel);
            this.tpTools.Location = new System.Drawing.Point(2, 2);
            this.tpTools.Name = "tpTools";
            this.tpTools.Size = new System.Drawing.Size(674, 468);
            this.tpTools.TabIndex = 39;
            // 
            // chkOverrideTools
            // 
            this.chkOverrideTools.AutoSize = true;
            this.chkOverrideTools.Location = new System.Drawing.Point(14, 2);
            this.chkOverrideTools.Name = "chkOverrideTools";
            this.chkOverrideTools.Size = new System.Drawing.Size(68, 17);
            this.chkOverrideTools.TabIndex = 2;
            this.chkOverrideTools.Tag = "[Value]";
            this.chkOverrideTools.Text = "Override";
            this.chkOverrideTools.UseVisualStyleBackColor = true;
            this.chkOverrideTools.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // freConnectionToolsPanel
            // 
            this.freConnectionToolsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.freConnectionToolsPanel.AutoScroll = true;
            this.freConnectionToolsPanel.ConnectionSubType = null;
            this.freConnectionToolsPanel.ConnectionType = Daldevel.RemoteDesktopManager.ConnectionType.Undefined;
            this.freConnectionToolsPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.freConnectionToolsPanel.GroupText = "";
            this.freConnectionToolsPanel.HideGroupLabels = false;
            this.freConnectionToolsPanel.Location = new System.Drawing.Point(5, 21);
            this.freConnectionToolsPanel.Name = "freConnectionToolsPanel";
            this.freConnectionToolsPanel.Size = new System.Drawing.Size(665, 439);
            this.freConnectionToolsPanel.TabIndex = 3;
            // 
            // tpAdvanced
            // 
            this.tpAdvanced.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tpAdvanced.Controls.Add(this.chkOverrideUsernameFormat);
            this.tpAdvanced.Controls.Add(this.gbUsernameFormat);
            this.tpAdvanced.Controls.Add(this.chkOverridePing);
            this.tpAdvanced.Controls.Add(this.chkOverrideAllowOpenMupltiple);
            this.tpAdvanced.Controls.Add(this.chkOverrideShowFooterEmbedded);
            this.tpAdvanced.Controls.Add(this.chkOverrideAllowPasswordVariable);
            this.tpAdvanced.Controls.Add(this.chkOverrideDomainHostOverride);
            this.tpAdvanced.Controls.Add(this.chkOverrideEncryptContentInDatabase);
            this.tpAdvanced.Controls.Add(this.chkOverrideSortPriority);
            this.tpAdvanced.Controls.Add(this.chkOverrideTabTitle);
            this.tpAdvanced.Controls.Add(this.gbOverrideTabTitle);
            this.tpAdvanced.Controls.Add(this.gbShowFooterEmbedded);
            this.tpAdvanced.Controls.Add(this.gbDomainHostOverride);
            this.tpAdvanced.Controls.Add(this.gbEncryptContentInDatabase);
            this.tpAdvanced.Controls.Add(this.gbSortPriority);
            this.tpAdvanced.Controls.Add(this.gbAllowOpenMupltiple);
            this.tpAdvanced.Controls.Add(this.gbPing);
            this.tpAdvanced.Controls.Add(this.gbAllowPasswordVariable);
            this.tpAdvanced.Location = new System.Drawing.Point(2, 2);
            this.tpAdvanced.Name = "tpAdvanced";
            this.tpAdvanced.Size = new System.Drawing.Size(674, 468);
            this.tpAdvanced.TabIndex = 39;
            // 
            // chkOverrideUsernameFormat
            // 
            this.chkOverrideUsernameFormat.AutoSize = true;
            this.chkOverrideUsernameFormat.BackColor = System.Drawing.Color.Transparent;
            this.chkOverrideUsernameFormat.Location = new System.Drawing.Point(357, 1);
            this.chkOverrideUsernameFormat.Name = "chkOverrideUsernameFormat";
            this.chkOverrideUsernameFormat.Size = new System.Drawing.Size(68, 17);
            this.chkOverrideUsernameFormat.TabIndex = 35;
            this.chkOverrideUsernameFormat.Tag = "[Value]";
            this.chkOverrideUsernameFormat.Text = "Override";
            this.chkOverrideUsernameFormat.UseVisualStyleBackColor = false;
            this.chkOverrideUsernameFormat.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // gbUsernameFormat
            // 
            this.gbUsernameFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbUsernameFormat.Controls.Add(this.cbUsernameFormat);
            this.gbUsernameFormat.Controls.Add(this.lblUsernameFormat);
            this.gbUsernameFormat.Location = new System.Drawing.Point(345, 2);
            this.gbUsernameFormat.Name = "gbUsernameFormat";
            this.gbUsernameFormat.Size = new System.Drawing.Size(328, 68);
            this.gbUsernameFormat.TabIndex = 34;
            this.gbUsernameFormat.TabStop = false;
            this.gbUsernameFormat.Tag = "[Value]";
            // 
            // cbUsernameFormat
            // 
            this.cbUsernameFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUsernameFormat.FormattingEnabled = true;
            this.cbUsernameFormat.Location = new System.Drawing.Point(155, 23);
            this.cbUsernameFormat.Name = "cbUsernameFormat";
            this.cbUsernameFormat.Size = new System.Drawing.Size(167, 21);
            this.cbUsernameFormat.TabIndex = 18;
            // 
            // lblUsernameFormat
            // 
            this.lblUsernameFormat.AutoSize = true;
            this.lblUsernameFormat.Location = new System.Drawing.Point(9, 27);
            this.lblUsernameFormat.Name = "lblUsernameFormat";
            this.lblUsernameFormat.Size = new System.Drawing.Size(93, 13);
            this.lblUsernameFormat.TabIndex = 17;
            this.lblUsernameFormat.Text = "User name format";
            // 
            // chkOverridePing
            // 
            this.chkOverridePing.AutoSize = true;
            this.chkOverridePing.BackColor = System.Drawing.Color.Transparent;
            this.chkOverridePing.Location = new System.Drawing.Point(14, 360);
            this.chkOverridePing.Name = "chkOverridePing";
            this.chkOverridePing.Size = new System.Drawing.Size(68, 17);
            this.chkOverridePing.TabIndex = 19;
            this.chkOverridePing.Tag = "[Value]";
            this.chkOverridePing.Text = "Override";
            this.chkOverridePing.UseVisualStyleBackColor = false;
            this.chkOverridePing.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // chkOverrideAllowOpenMupltiple
            // 
            this.chkOverrideAllowOpenMupltiple.AutoSize = true;
            this.chkOverrideAllowOpenMupltiple.BackColor = System.Drawing.Color.Transparent;
            this.chkOverrideAllowOpenMupltiple.Location = new System.Drawing.Point(14, 289);
            this.chkOverrideAllowOpenMupltiple.Name = "chkOverrideAllowOpenMupltiple";
            this.chkOverrideAllowOpenMupltiple.Size = new System.Drawing.Size(68, 17);
            this.chkOverrideAllowOpenMupltiple.TabIndex = 20;
            this.chkOverrideAllowOpenMupltiple.Tag = "[Value]";
            this.chkOverrideAllowOpenMupltiple.Text = "Override";
            this.chkOverrideAllowOpenMupltiple.UseVisualStyleBackColor = false;
            this.chkOverrideAllowOpenMupltiple.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // chkOverrideShowFooterEmbedded
            // 
            this.chkOverrideShowFooterEmbedded.AutoSize = true;
            this.chkOverrideShowFooterEmbedded.BackColor = System.Drawing.Color.Transparent;
            this.chkOverrideShowFooterEmbedded.Location = new System.Drawing.Point(357, 143);
            this.chkOverrideShowFooterEmbedded.Name = "chkOverrideShowFooterEmbedded";
            this.chkOverrideShowFooterEmbedded.Size = new System.Drawing.Size(68, 17);
            this.chkOverrideShowFooterEmbedded.TabIndex = 33;
            this.chkOverrideShowFooterEmbedded.Tag = "[Value]";
            this.chkOverrideShowFooterEmbedded.Text = "Override";
            this.chkOverrideShowFooterEmbedded.UseVisualStyleBackColor = false;
            this.chkOverrideShowFooterEmbedded.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // chkOverrideAllowPasswordVariable
            // 
            this.chkOverrideAllowPasswordVariable.AutoSize = true;
            this.chkOverrideAllowPasswordVariable.BackColor = System.Drawing.Color.Transparent;
            this.chkOverrideAllowPasswordVariable.Location = new System.Drawing.Point(357, 72);
            this.chkOverrideAllowPasswordVariable.Name = "chkOverrideAllowPasswordVariable";
            this.chkOverrideAllowPasswordVariable.Size = new System.Drawing.Size(68, 17);
            this.chkOverrideAllowPasswordVariable.TabIndex = 32;
            this.chkOverrideAllowPasswordVariable.Tag = "[Value]";
            this.chkOverrideAllowPasswordVariable.Text = "Override";
            this.chkOverrideAllowPasswordVariable.UseVisualStyleBackColor = false;
            this.chkOverrideAllowPasswordVariable.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // chkOverrideDomainHostOverride
            // 
            this.chkOverrideDomainHostOverride.AutoSize = true;
            this.chkOverrideDomainHostOverride.BackColor = System.Drawing.Color.Transparent;
            this.chkOverrideDomainHostOverride.Location = new System.Drawing.Point(14, 143);
            this.chkOverrideDomainHostOverride.Name = "chkOverrideDomainHostOverride";
            this.chkOverrideDomainHostOverride.Size = new System.Drawing.Size(68, 17);
            this.chkOverrideDomainHostOverride.TabIndex = 22;
            this.chkOverrideDomainHostOverride.Tag = "[Value]";
            this.chkOverrideDomainHostOverride.Text = "Override";
            this.chkOverrideDomainHostOverride.UseVisualStyleBackColor = false;
            this.chkOverrideDomainHostOverride.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // chkOverrideEncryptContentInDatabase
            // 
            this.chkOverrideEncryptContentInDatabase.AutoSize = true;
            this.chkOverrideEncryptContentInDatabase.BackColor = System.Drawing.Color.Transparent;
            this.chkOverrideEncryptContentInDatabase.Location = new System.Drawing.Point(14, 72);
            this.chkOverrideEncryptContentInDatabase.Name = "chkOverrideEncryptContentInDatabase";
            this.chkOverrideEncryptContentInDatabase.Size = new System.Drawing.Size(68, 17);
            this.chkOverrideEncryptContentInDatabase.TabIndex = 21;
            this.chkOverrideEncryptContentInDatabase.Tag = "[Value]";
            this.chkOverrideEncryptContentInDatabase.Text = "Override";
            this.chkOverrideEncryptContentInDatabase.UseVisualStyleBackColor = false;
            this.chkOverrideEncryptContentInDatabase.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // chkOverrideSortPriority
            // 
            this.chkOverrideSortPriority.AutoSize = true;
            this.chkOverrideSortPriority.BackColor = System.Drawing.Color.Transparent;
            this.chkOverrideSortPriority.Location = new System.Drawing.Point(14, 2);
            this.chkOverrideSortPriority.Name = "chkOverrideSortPriority";
            this.chkOverrideSortPriority.Size = new System.Drawing.Size(68, 17);
            this.chkOverrideSortPriority.TabIndex = 18;
            this.chkOverrideSortPriority.Tag = "[Value]";
            this.chkOverrideSortPriority.Text = "Override";
            this.chkOverrideSortPriority.UseVisualStyleBackColor = false;
            this.chkOverrideSortPriority.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // chkOverrideTabTitle
            // 
            this.chkOverrideTabTitle.AutoSize = true;
            this.chkOverrideTabTitle.BackColor = System.Drawing.Color.Transparent;
            this.chkOverrideTabTitle.Location = new System.Drawing.Point(14, 215);
            this.chkOverrideTabTitle.Name = "chkOverrideTabTitle";
            this.chkOverrideTabTitle.Size = new System.Drawing.Size(68, 17);
            this.chkOverrideTabTitle.TabIndex = 26;
            this.chkOverrideTabTitle.Tag = "[Value]";
            this.chkOverrideTabTitle.Text = "Override";
            this.chkOverrideTabTitle.UseVisualStyleBackColor = false;
            this.chkOverrideTabTitle.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // gbOverrideTabTitle
            // 
            this.gbOverrideTabTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbOverrideTabTitle.Controls.Add(this.txtTabTitle);
            this.gbOverrideTabTitle.Controls.Add(this.lblTabTitle);
            this.gbOverrideTabTitle.Location = new System.Drawing.Point(4, 215);
            this.gbOverrideTabTitle.Name = "gbOverrideTabTitle";
            this.gbOverrideTabTitle.Size = new System.Drawing.Size(669, 71);
            this.gbOverrideTabTitle.TabIndex = 31;
            this.gbOverrideTabTitle.TabStop = false;
            this.gbOverrideTabTitle.Tag = "[Value]";
            // 
            // txtTabTitle
            // 
            this.txtTabTitle.Location = new System.Drawing.Point(137, 22);
            this.txtTabTitle.Name = "txtTabTitle";
            this.txtTabTitle.Size = new System.Drawing.Size(179, 21);
            this.txtTabTitle.TabIndex = 13;
            // 
            // lblTabTitle
            // 
            this.lblTabTitle.AutoSize = true;
            this.lblTabTitle.Location = new System.Drawing.Point(18, 30);
            this.lblTabTitle.Name = "lblTabTitle";
            this.lblTabTitle.Size = new System.Drawing.Size(46, 13);
            this.lblTabTitle.TabIndex = 14;
            this.lblTabTitle.Text = "Tab title";
            // 
            // gbShowFooterEmbedded
            // 
            this.gbShowFooterEmbedded.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbShowFooterEmbedded.Controls.Add(this.chkShowFooterEmbedded);
            this.gbShowFooterEmbedded.Location = new System.Drawing.Point(345, 144);
            this.gbShowFooterEmbedded.Name = "gbShowFooterEmbedded";
            this.gbShowFooterEmbedded.Size = new System.Drawing.Size(328, 68);
            this.gbShowFooterEmbedded.TabIndex = 30;
            this.gbShowFooterEmbedded.TabStop = false;
            this.gbShowFooterEmbedded.Tag = "[Value]";
            // 
            // chkShowFooterEmbedded
            // 
            this.chkShowFooterEmbedded.AutoSize = true;
            this.chkShowFooterEmbedded.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkShowFooterEmbedded.Location = new System.Drawing.Point(20, 29);
            this.chkShowFooterEmbedded.Name = "chkShowFooterEmbedded";
            this.chkShowFooterEmbedded.Size = new System.Drawing.Size(141, 17);
            this.chkShowFooterEmbedded.TabIndex = 6;
            this.chkShowFooterEmbedded.Text = "Embedded footer visible";
            this.chkShowFooterEmbedded.UseVisualStyleBackColor = true;
            this.chkShowFooterEmbedded.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // gbDomainHostOverride
            // 
            this.gbDomainHostOverride.Controls.Add(this.chkDomainHostOverride);
            this.gbDomainHostOverride.Location = new System.Drawing.Point(4, 144);
            this.gbDomainHostOverride.Name = "gbDomainHostOverride";
            this.gbDomainHostOverride.Size = new System.Drawing.Size(331, 68);
            this.gbDomainHostOverride.TabIndex = 29;
            this.gbDomainHostOverride.TabStop = false;
            this.gbDomainHostOverride.Tag = "[Value]";
            // 
            // chkDomainHostOverride
            // 
            this.chkDomainHostOverride.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkDomainHostOverride.Location = new System.Drawing.Point(18, 14);
            this.chkDomainHostOverride.Name = "chkDomainHostOverride";
            this.chkDomainHostOverride.Size = new System.Drawing.Size(263, 47);
            this.chkDomainHostOverride.TabIndex = 4;
            this.chkDomainHostOverride.Text = "Force machine name as domain name (override the credentials)";
            this.chkDomainHostOverride.UseVisualStyleBackColor = true;
            // 
            // gbEncryptContentInDatabase
            // 
            this.gbEncryptContentInDatabase.Controls.Add(this.chkEncryptContentInDatabase);
            this.gbEncryptContentInDatabase.Location = new System.Drawing.Point(4, 73);
            this.gbEncryptContentInDatabase.Name = "gbEncryptContentInDatabase";
            this.gbEncryptContentInDatabase.Size = new System.Drawing.Size(331, 68);
            this.gbEncryptContentInDatabase.TabIndex = 27;
            this.gbEncryptContentInDatabase.TabStop = false;
            this.gbEncryptContentInDatabase.Tag = "[Value]";
            // 
            // chkEncryptContentInDatabase
            // 
            this.chkEncryptContentInDatabase.AutoSize = true;
            this.chkEncryptContentInDatabase.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkEncryptContentInDatabase.Location = new System.Drawing.Point(18, 29);
            this.chkEncryptContentInDatabase.Name = "chkEncryptContentInDatabase";
            this.chkEncryptContentInDatabase.Size = new System.Drawing.Size(200, 17);
            this.chkEncryptContentInDatabase.TabIndex = 3;
            this.chkEncryptContentInDatabase.Text = "Encrypt configuration in data source";
            this.chkEncryptContentInDatabase.UseVisualStyleBackColor = true;
            this.chkEncryptContentInDatabase.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // gbSortPriority
            // 
            this.gbSortPriority.Controls.Add(this.nuSortPriority);
            this.gbSortPriority.Controls.Add(this.lblSortPriority);
            this.gbSortPriority.Location = new System.Drawing.Point(4, 2);
            this.gbSortPriority.Name = "gbSortPriority";
            this.gbSortPriority.Size = new System.Drawing.Size(331, 68);
            this.gbSortPriority.TabIndex = 25;
            this.gbSortPriority.TabStop = false;
            this.gbSortPriority.Tag = "[Value]";
            // 
            // nuSortPriority
            // 
            this.nuSortPriority.Location = new System.Drawing.Point(220, 24);
            this.nuSortPriority.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.nuSortPriority.Name = "nuSortPriority";
            this.nuSortPriority.Size = new System.Drawing.Size(64, 21);
            this.nuSortPriority.TabIndex = 1;
            // 
            // lblSortPriority
            // 
            this.lblSortPriority.AutoSize = true;
            this.lblSortPriority.Location = new System.Drawing.Point(18, 27);
            this.lblSortPriority.Name = "lblSortPriority";
            this.lblSortPriority.Size = new System.Drawing.Size(64, 13);
            this.lblSortPriority.TabIndex = 0;
            this.lblSortPriority.Text = "Sort priority";
            // 
            // gbAllowOpenMupltiple
            // 
            this.gbAllowOpenMupltiple.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbAllowOpenMupltiple.Controls.Add(this.lblAllowOpenMultipleConnection);
            this.gbAllowOpenMupltiple.Controls.Add(this.cbAllowOpenMultipleConnections);
            this.gbAllowOpenMupltiple.Location = new System.Drawing.Point(4, 289);
            this.gbAllowOpenMupltiple.Name = "gbAllowOpenMupltiple";
            this.gbAllowOpenMupltiple.Size = new System.Drawing.Size(669, 68);
            this.gbAllowOpenMupltiple.TabIndex = 24;
            this.gbAllowOpenMupltiple.TabStop = false;
            this.gbAllowOpenMupltiple.Tag = "[Value]";
            // 
            // lblAllowOpenMultipleConnection
            // 
            this.lblAllowOpenMultipleConnection.AutoSize = true;
            this.lblAllowOpenMultipleConnection.Location = new System.Drawing.Point(18, 30);
            this.lblAllowOpenMultipleConnection.Name = "lblAllowOpenMultipleConnection";
            this.lblAllowOpenMultipleConnection.Size = new System.Drawing.Size(158, 13);
            this.lblAllowOpenMultipleConnection.TabIndex = 14;
            this.lblAllowOpenMultipleConnection.Text = "Allow open multiple connections";
            // 
            // cbAllowOpenMultipleConnections
            // 
            this.cbAllowOpenMultipleConnections.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAllowOpenMultipleConnections.FormattingEnabled = true;
            this.cbAllowOpenMultipleConnections.Location = new System.Drawing.Point(220, 27);
            this.cbAllowOpenMultipleConnections.Name = "cbAllowOpenMultipleConnections";
            this.cbAllowOpenMultipleConnections.Size = new System.Drawing.Size(166, 21);
            this.cbAllowOpenMultipleConnections.TabIndex = 13;
            // 
            // gbPing
            // 
            this.gbPing.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbPing.Controls.Add(this.lblOnlineDetection);
            this.gbPing.Controls.Add(this.cbPingConnectionMethod);
            this.gbPing.Controls.Add(this.lblCheckIsOnline);
            this.gbPing.Controls.Add(this.cbPingConnectionMode);
            this.gbPing.Location = new System.Drawing.Point(4, 360);
            this.gbPing.Name = "gbPing";
            this.gbPing.Size = new System.Drawing.Size(669, 99);
            this.gbPing.TabIndex = 23;
            this.gbPing.TabStop = false;
            this.gbPing.Tag = "[Value]";
            // 
            // lblOnlineDetection
            // 
            this.lblOnlineDetection.AutoSize = true;
            this.lblOnlineDetection.Location = new System.Drawing.Point(18, 55);
            this.lblOnlineDetection.Name = "lblOnlineDetection";
            this.lblOnlineDetection.Size = new System.Drawing.Size(85, 13);
            this.lblOnlineDetection.TabIndex = 17;
            this.lblOnlineDetection.Text = "Online detection";
            // 
            // cbPingConnectionMethod
            // 
            this.cbPingConnectionMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPingConnectionMethod.FormattingEnabled = true;
            this.cbPingConnectionMethod.Items.AddRange(new object[] {
            "Ping",
            "Port scan"});
            this.cbPingConnectionMethod.Location = new System.Drawing.Point(220, 51);
            this.cbPingConnectionMethod.Name = "cbPingConnectionMethod";
            this.cbPingConnectionMethod.Size = new System.Drawing.Size(166, 21);
            this.cbPingConnectionMethod.TabIndex = 18;
            // 
            // lblCheckIsOnline
            // 
            this.lblCheckIsOnline.AutoSize = true;
            this.lblCheckIsOnline.Location = new System.Drawing.Point(18, 28);
            this.lblCheckIsOnline.Name = "lblCheckIsOnline";
            this.lblCheckIsOnline.Size = new System.Drawing.Size(77, 13);
            this.lblCheckIsOnline.TabIndex = 0;
            this.lblCheckIsOnline.Text = "Check is online";
            // 
            // cbPingConnectionMode
            // 
            this.cbPingConnectionMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPingConnectionMode.FormattingEnabled = true;
            this.cbPingConnectionMode.Location = new System.Drawing.Point(220, 24);
            this.cbPingConnectionMode.Name = "cbPingConnectionMode";
            this.cbPingConnectionMode.Size = new System.Drawing.Size(166, 21);
            this.cbPingConnectionMode.TabIndex = 13;
            // 
            // gbAllowPasswordVariable
            // 
            this.gbAllowPasswordVariable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbAllowPasswordVariable.Controls.Add(this.chkAllowPasswordVariable);
            this.gbAllowPasswordVariable.Location = new System.Drawing.Point(345, 73);
            this.gbAllowPasswordVariable.Name = "gbAllowPasswordVariable";
            this.gbAllowPasswordVariable.Size = new System.Drawing.Size(328, 68);
            this.gbAllowPasswordVariable.TabIndex = 28;
            this.gbAllowPasswordVariable.TabStop = false;
            this.gbAllowPasswordVariable.Tag = "[Value]";
            // 
            // chkAllowPasswordVariable
            // 
            this.chkAllowPasswordVariable.AutoSize = true;
            this.chkAllowPasswordVariable.Location = new System.Drawing.Point(20, 29);
            this.chkAllowPasswordVariable.Name = "chkAllowPasswordVariable";
            this.chkAllowPasswordVariable.Size = new System.Drawing.Size(152, 17);
            this.chkAllowPasswordVariable.TabIndex = 7;
            this.chkAllowPasswordVariable.Text = "Allow password in variable";
            this.chkAllowPasswordVariable.UseVisualStyleBackColor = true;
            this.chkAllowPasswordVariable.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // FrmBatchEditGeneral
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(864, 587);
            this.Controls.Add(this.pnlCategory);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.horizontalPanel);
            this.Controls.Add(this.tabControl);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(880, 626);
            this.Name = "FrmBatchEditGeneral";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.Load += new System.EventHandler(this.FrmConnection_Load);
            this.horizontalPanel.ResumeLayout(false);
            this.pnlCategory.ResumeLayout(false);
            this.tpConnection.ResumeLayout(false);
            this.tpConnection.PerformLayout();
            this.gbOverrideJump.ResumeLayout(false);
            this.gbOverrideJump.PerformLayout();
            this.gbOverrideDisplay.ResumeLayout(false);
            this.gbOverrideDisplay.PerformLayout();
            this.gbOverrideGroup.ResumeLayout(false);
            this.gbOverrideGroup.PerformLayout();
            this.gbOverrideImage.ResumeLayout(false);
            this.gbOverrideClipboard.ResumeLayout(false);
            this.gbOverrideClipboard.PerformLayout();
            this.tpInformation.ResumeLayout(false);
            this.tpInformation.PerformLayout();
            this.gbContact.ResumeLayout(false);
            this.gbContact.PerformLayout();
            this.tpMore.ResumeLayout(false);
            this.tpMore.PerformLayout();
            this.gbOverrideMoreOptions.ResumeLayout(false);
            this.gbOverrideMoreOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorEdit.Properties)).EndInit();
            this.gbOverrideKeywords.ResumeLayout(false);
            this.gbOverrideKeywords.PerformLayout();
            this.tpVPN.ResumeLayout(false);
            this.tpVPN.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.tpLogs.ResumeLayout(false);
            this.tpLogs.PerformLayout();
            this.gbLogOptions.ResumeLayout(false);
            this.gbLogOptions.PerformLayout();
            this.tpEvents.ResumeLayout(false);
            this.tpEvents.PerformLayout();
            this.tpTools.ResumeLayout(false);
            this.tpTools.PerformLayout();
            this.tpAdvanced.ResumeLayout(false);
            this.tpAdvanced.PerformLayout();
            this.gbUsernameFormat.ResumeLayout(false);
            this.gbUsernameFormat.PerformLayout();
            this.gbOverrideTabTitle.ResumeLayout(false);
            this.gbOverrideTabTitle.PerformLayout();
            this.gbShowFooterEmbedded.ResumeLayout(false);
            this.gbShowFooterEmbedded.PerformLayout();
            this.gbDomainHostOverride.ResumeLayout(false);
            this.gbEncryptContentInDatabase.ResumeLayout(false);
            this.gbEncryptContentInDatabase.PerformLayout();
            this.gbSortPriority.ResumeLayout(false);
            this.gbSortPriority.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nuSortPriority)).EndInit();
            this.gbAllowOpenMupltiple.ResumeLayout(false);
            this.gbAllowOpenMupltiple.PerformLayout();
            this.gbPing.ResumeLayout(false);
            this.gbPing.PerformLayout();
            this.gbAllowPasswordVariable.ResumeLayout(false);
            this.gbAllowPasswordVariable.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion


    }
}
