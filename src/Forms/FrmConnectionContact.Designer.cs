using System;
using Daldevel.RemoteDesktopManager.Properties;
using System.Collections.Generic;
using Daldevel.RemoteDesktopManager.Frames;
namespace Daldevel.RemoteDesktopManager.Forms
{
	partial class FrmConnectionContact
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button butCancel;
		private System.Windows.Forms.Button butOk;
		private System.Windows.Forms.GroupBox gbGeneral;
		private System.Windows.Forms.TextBox txtFirstName;
		private System.Windows.Forms.Label lblFirstName;
		private System.Windows.Forms.ComboBox cbGroup;
		private System.Windows.Forms.Label lblGroupFolder;
		private System.Windows.Forms.ComboBox cbSecurityGroup;
		private System.Windows.Forms.Label lblSecurityGroup;
		private Daldevel.RemoteDesktopManager.Controls.OfficePanel tabControl;
		private System.Windows.Forms.Panel tpGeneral;
		private System.Windows.Forms.Button butSelectGroup;
		private System.Windows.Forms.Panel tpMore;
		private Daldevel.RemoteDesktopManager.Controls.OfficePanel pnlTypes;
        private System.Windows.Forms.Panel pnlTypeContainer;
		private System.Windows.Forms.Panel pnlSettings;
		private System.Windows.Forms.Panel tpAdvanced;
		private System.Windows.Forms.Panel pnlMiscellaneous;
		private System.Windows.Forms.NumericUpDown nuSortPriority;
		private System.Windows.Forms.Label lblSortPriority;
		private System.Windows.Forms.Panel pnlKeywordsTags;
		private System.Windows.Forms.TextBox txtKeywords;
		private System.Windows.Forms.CheckBox chkShowInTrayicon;
		private System.Windows.Forms.Label lblColor;
        private DevExpress.XtraEditors.ColorEdit colorEdit;
		private System.Windows.Forms.ComboBox cbDisplay;
		private System.Windows.Forms.Label lblDisplay;
		private System.Windows.Forms.TextBox txtLastName;
		private System.Windows.Forms.Label lblLastName;
		private System.Windows.Forms.Label lblJobTitle;
		private System.Windows.Forms.GroupBox groupBox;
		private System.Windows.Forms.TextBox txtCell;
		private System.Windows.Forms.TextBox txtTitle;
		private System.Windows.Forms.ComboBox cbPrefix;
		private System.Windows.Forms.Label lblPrefix;
		private System.Windows.Forms.TextBox txtSkype;
		private System.Windows.Forms.Label lblSkype;
		private System.Windows.Forms.TextBox txtCustomerNumber;
		private System.Windows.Forms.ComboBox cbCountry;
		private System.Windows.Forms.Label lblCity;
		private System.Windows.Forms.TextBox txtFax;
		private System.Windows.Forms.TextBox txtPhone;
		private System.Windows.Forms.TextBox txtZipCode;
		private System.Windows.Forms.TextBox txtState;
		private System.Windows.Forms.TextBox txtEmail;
		private System.Windows.Forms.TextBox txtCompany;
		private System.Windows.Forms.Label lblHomePhone;
		private System.Windows.Forms.Label lblCountry;
		private System.Windows.Forms.Label lblState;
		private System.Windows.Forms.Label lblZipCode;
		private System.Windows.Forms.Label lblAddress;
		private System.Windows.Forms.Label lblCompany;
		private System.Windows.Forms.Label lblCustomerNumber;
		private System.Windows.Forms.Button butViewMap;
		private System.Windows.Forms.Button butCallSkype;
		private System.Windows.Forms.Button butEmailContact;
		private System.Windows.Forms.Label lblCell;
		private System.Windows.Forms.Label lblEmail;
		private System.Windows.Forms.Label lblFax;
		private System.Windows.Forms.TextBox txtMiddleName;
		private System.Windows.Forms.Label lblMiddleName;
		private System.Windows.Forms.GroupBox groupBoxB;
		private System.Windows.Forms.GroupBox groupBoxA;
		private System.Windows.Forms.Label lblWorkPhone;
		private System.Windows.Forms.TextBox txtWorkPhone;
		private System.Windows.Forms.TextBox txtAddress;
		private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.Button butViewSecurity;
		private Daldevel.RemoteDesktopManager.Controls.ButtonTextFocused butViewVariableList;
		private System.Windows.Forms.Panel tpSubConnections;
		private System.Windows.Forms.Panel tpAttachments;
		private System.Windows.Forms.Timer tmFirstLoad;
		private Daldevel.RemoteDesktopManager.Controls.OfficeLabel lblKeywordsTags;
		private Daldevel.RemoteDesktopManager.Controls.OfficeLabel lblDescription;
		private System.Windows.Forms.Panel tpLogs;
		private Daldevel.RemoteDesktopManager.Controls.OfficeLabel lblLogs;
		private Daldevel.RemoteDesktopManager.Controls.OfficeLabel lblMiscellaneous;
		private Daldevel.RemoteDesktopManager.Controls.OfficeLabel lblIDs;
		private System.Windows.Forms.Panel tpInformation;
        private System.Windows.Forms.ComboBox cbGender;
        private System.Windows.Forms.Label lblGender;
		private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Button butOpenWebsite;
        private System.Windows.Forms.TextBox txtWebSite;
        private System.Windows.Forms.Label lblWebsite;
		private Controls.OfficePanel pnlCategory;
        private Controls.TreeViewXP tvCategory;
        private System.Windows.Forms.LinkLabel butCredentials;
        private System.Collections.Generic.List<FreContactTypeSettings> editorFrameList;
        private Daldevel.RemoteDesktopManager.Frames.FreAttachmentList freAttachmentList;
        private Daldevel.RemoteDesktopManager.Frames.FreConnectionDescription freConnectionDescription;
        private Daldevel.RemoteDesktopManager.Frames.FreConnectionImagePanel freConnectionImagePanel;
        private Daldevel.RemoteDesktopManager.Frames.FreConnectionLogList freConnectionLogList;
        private Daldevel.RemoteDesktopManager.Frames.FreConnectionShortcutPanel freConnectionShortcutPanel;
        private Daldevel.RemoteDesktopManager.Frames.FreInformation freInformation;
        private Daldevel.RemoteDesktopManager.Frames.FreSubConnectionListPanel freSubConnectionListPanel;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;
        private Daldevel.RemoteDesktopManager.Frames.FreInfoText lblSortPriorityText;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

            freConnectionImagePanel.OnGetDefaultLargeImage -= GetDefaultLargeImage;

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();

			this.tmFirstLoad = new System.Windows.Forms.Timer(this.components);
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);

            this.butViewMap = new System.Windows.Forms.Button();
            this.butOpenWebsite = new System.Windows.Forms.Button();
            this.butCallSkype = new System.Windows.Forms.Button();
            this.butEmailContact = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
			this.pnlCategory = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
			this.tvCategory = new Daldevel.RemoteDesktopManager.Controls.TreeViewXP();
			this.butViewSecurity = new System.Windows.Forms.Button();
			this.butViewVariableList = new Daldevel.RemoteDesktopManager.Controls.ButtonTextFocused();
            this.pnlTypes = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
			this.pnlTypeContainer = new System.Windows.Forms.Panel();
            this.tabControl = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.tpGeneral = new System.Windows.Forms.Panel();
            this.gbGeneral = new System.Windows.Forms.GroupBox();
            this.butCredentials = new System.Windows.Forms.LinkLabel();
            this.lblGender = new System.Windows.Forms.Label();
            this.cbGender = new System.Windows.Forms.ComboBox();
			this.txtMiddleName = new System.Windows.Forms.TextBox();
			this.lblMiddleName = new System.Windows.Forms.Label();
			this.txtTitle = new System.Windows.Forms.TextBox();
			this.cbPrefix = new System.Windows.Forms.ComboBox();
			this.lblPrefix = new System.Windows.Forms.Label();
			this.txtLastName = new System.Windows.Forms.TextBox();
			this.lblLastName = new System.Windows.Forms.Label();
			this.lblJobTitle = new System.Windows.Forms.Label();
			this.txtFirstName = new System.Windows.Forms.TextBox();
			this.lblFirstName = new System.Windows.Forms.Label();
            this.groupBoxB = new System.Windows.Forms.GroupBox();
			this.txtCity = new System.Windows.Forms.TextBox();
			this.txtAddress = new System.Windows.Forms.TextBox();
			this.lblAddress = new System.Windows.Forms.Label();
			this.lblCity = new System.Windows.Forms.Label();
			this.lblZipCode = new System.Windows.Forms.Label();
			this.txtCompany = new System.Windows.Forms.TextBox();
			this.lblCompany = new System.Windows.Forms.Label();
			this.lblState = new System.Windows.Forms.Label();
			this.lblCountry = new System.Windows.Forms.Label();
			this.cbCountry = new System.Windows.Forms.ComboBox();
			this.txtState = new System.Windows.Forms.TextBox();
			this.txtZipCode = new System.Windows.Forms.TextBox();
            this.groupBoxA = new System.Windows.Forms.GroupBox();
            this.txtWebSite = new System.Windows.Forms.TextBox();
            this.lblWebsite = new System.Windows.Forms.Label();
            this.lblWorkPhone = new System.Windows.Forms.Label();
            this.txtWorkPhone = new System.Windows.Forms.TextBox();
            this.lblEmail = new System.Windows.Forms.Label();
            this.lblHomePhone = new System.Windows.Forms.Label();
            this.lblCell = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.txtPhone = new System.Windows.Forms.TextBox();
            this.txtSkype = new System.Windows.Forms.TextBox();
            this.lblSkype = new System.Windows.Forms.Label();
            this.lblFax = new System.Windows.Forms.Label();
            this.txtFax = new System.Windows.Forms.TextBox();
            this.txtCell = new System.Windows.Forms.TextBox();
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.lblGroupFolder = new System.Windows.Forms.Label();
            this.cbGroup = new System.Windows.Forms.ComboBox();
            this.pnlSettings = new System.Windows.Forms.Panel();
            this.txtCustomerNumber = new System.Windows.Forms.TextBox();
            this.lblCustomerNumber = new System.Windows.Forms.Label();
            this.cbDisplay = new System.Windows.Forms.ComboBox();
            this.cbSecurityGroup = new System.Windows.Forms.ComboBox();
            this.lblSecurityGroup = new System.Windows.Forms.Label();
            this.freConnectionImagePanel = new Daldevel.RemoteDesktopManager.Frames.FreConnectionImagePanel();
            this.lblDisplay = new System.Windows.Forms.Label();
            this.butSelectGroup = new System.Windows.Forms.Button();
            this.tpMore = new System.Windows.Forms.Panel();
            this.pnlKeywordsTags = new System.Windows.Forms.Panel();
            this.txtKeywords = new System.Windows.Forms.TextBox();
            this.lblKeywordsTags = new Daldevel.RemoteDesktopManager.Controls.OfficeLabel();
            this.freConnectionDescription = new Daldevel.RemoteDesktopManager.Frames.FreConnectionDescription();
            this.lblDescription = new Daldevel.RemoteDesktopManager.Controls.OfficeLabel();
            this.tpInformation = new System.Windows.Forms.Panel();
            this.freInformation = new Daldevel.RemoteDesktopManager.Frames.FreInformation();
            this.tpSubConnections = new System.Windows.Forms.Panel();
            this.freSubConnectionListPanel = new Daldevel.RemoteDesktopManager.Frames.FreSubConnectionListPanel();
            this.tpAttachments = new System.Windows.Forms.Panel();
            this.freAttachmentList = new Daldevel.RemoteDesktopManager.Frames.FreAttachmentList();
            this.tpLogs = new System.Windows.Forms.Panel();
            this.lblLogs = new Daldevel.RemoteDesktopManager.Controls.OfficeLabel();
            this.freConnectionLogList = new Daldevel.RemoteDesktopManager.Frames.FreConnectionLogList();
            this.tpAdvanced = new System.Windows.Forms.Panel();
            this.freConnectionShortcutPanel = new Daldevel.RemoteDesktopManager.Frames.FreConnectionShortcutPanel();
            this.lblIDs = new Daldevel.RemoteDesktopManager.Controls.OfficeLabel();
            this.pnlMiscellaneous = new System.Windows.Forms.Panel();
            this.lblColor = new System.Windows.Forms.Label();
            this.colorEdit = new DevExpress.XtraEditors.ColorEdit();
            this.chkShowInTrayicon = new System.Windows.Forms.CheckBox();
            this.nuSortPriority = new System.Windows.Forms.NumericUpDown();
            this.lblSortPriority = new System.Windows.Forms.Label();
			this.lblSortPriorityText = new Daldevel.RemoteDesktopManager.Frames.FreInfoText();
			this.lblMiscellaneous = new Daldevel.RemoteDesktopManager.Controls.OfficeLabel();
			this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
			this.butOk = new System.Windows.Forms.Button();
			this.pnlCategory.SuspendLayout();
            this.pnlTypes.SuspendLayout();
            this.tabControl.SuspendLayout();
			this.tpGeneral.SuspendLayout();
            this.gbGeneral.SuspendLayout();
            this.groupBoxB.SuspendLayout();
            this.groupBoxA.SuspendLayout();
            this.groupBox.SuspendLayout();
			this.pnlSettings.SuspendLayout();
			this.tpMore.SuspendLayout();
            this.pnlKeywordsTags.SuspendLayout();
			this.tpInformation.SuspendLayout();
			this.tpSubConnections.SuspendLayout();
			this.tpAttachments.SuspendLayout();
			this.tpLogs.SuspendLayout();
			this.tpAdvanced.SuspendLayout();
			this.pnlMiscellaneous.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nuSortPriority)).BeginInit();
			this.SuspendLayout();

			this.tmFirstLoad.Tick += new System.EventHandler(this.tmFirstLoad_Tick);


            // 
            // butViewMap
            // 

			this.butViewMap.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.GoogleMapsSmall;
            this.butViewMap.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butViewMap.Location = new System.Drawing.Point(258, 171);
            this.butViewMap.Name = "butViewMap";
            this.butViewMap.Size = new System.Drawing.Size(26, 26);
            this.butViewMap.TabIndex = 6;
            this.butViewMap.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.toolTip.SetToolTip(this.butViewMap, "View Map");
            this.butViewMap.UseVisualStyleBackColor = true;
            this.butViewMap.Click += new EventHandler(this.butViewMap_Click);
            // 
            // butOpenWebsite
            // 
            this.butOpenWebsite.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonWebSmall;
            this.butOpenWebsite.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butOpenWebsite.Location = new System.Drawing.Point(265, 174);
            this.butOpenWebsite.Name = "butOpenWebsite";
            this.butOpenWebsite.Size = new System.Drawing.Size(26, 26);
            this.butOpenWebsite.TabIndex = 9;
            this.butOpenWebsite.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip.SetToolTip(this.butOpenWebsite, "Call (Skype)");
            this.butOpenWebsite.UseVisualStyleBackColor = true;
            this.butOpenWebsite.Click += new EventHandler(this.butWebSite_Click);
            // 
            // butCallSkype
            // 
            this.butCallSkype.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.ApplicationSkypeSmall;
            this.butCallSkype.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butCallSkype.Location = new System.Drawing.Point(265, 147);
            this.butCallSkype.Name = "butCallSkype";
            this.butCallSkype.Size = new System.Drawing.Size(26, 26);
            this.butCallSkype.TabIndex = 8;
            this.butCallSkype.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip.SetToolTip(this.butCallSkype, "Call (Skype)");
            this.butCallSkype.UseVisualStyleBackColor = true;
            this.butCallSkype.Click += new EventHandler(this.butCallSkype_Click);
            // 
            // butEmailContact
            // 
            this.butEmailContact.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonMailSmall;
            this.butEmailContact.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butEmailContact.Location = new System.Drawing.Point(265, 12);
            this.butEmailContact.Name = "butEmailContact";
            this.butEmailContact.Size = new System.Drawing.Size(26, 26);
            this.butEmailContact.TabIndex = 1;
            this.butEmailContact.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip.SetToolTip(this.butEmailContact, "Email Contact");
            this.butEmailContact.UseVisualStyleBackColor = true;
            this.butEmailContact.Click += new System.EventHandler(this.butEmailContact_Click);
			// 
			// butCancel
			// 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.Location = new System.Drawing.Point(741, 573);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(75, 26);
			this.butCancel.TabIndex = 4;
			this.butCancel.Text = "Cancel";
			this.butCancel.UseVisualStyleBackColor = true;
			// 
            // pnlCategory
            // 
            this.pnlCategory.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlCategory.Controls.Add(this.tvCategory);
            this.pnlCategory.Location = new System.Drawing.Point(5, 68);
            this.pnlCategory.Name = "pnlCategory";
            this.pnlCategory.Padding = new System.Windows.Forms.Padding(4);
            this.pnlCategory.Size = new System.Drawing.Size(196, 162);
            this.pnlCategory.TabIndex = 28;
            // 
            // tvCategory
            // 
            this.tvCategory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tvCategory.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvCategory.FullRowSelect = true;
            this.tvCategory.HideSelection = false;
            this.tvCategory.Location = new System.Drawing.Point(6, 7);
            this.tvCategory.Name = "tvCategory";
            this.tvCategory.Size = new System.Drawing.Size(183, 148);
            this.tvCategory.TabIndex = 0;
            this.tvCategory.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvCategory_AfterSelect);
            // 
            // butViewSecurity
            // 
            this.butViewSecurity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.butViewSecurity.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonSecuritySmall;
            this.butViewSecurity.Location = new System.Drawing.Point(5, 573);
            this.butViewSecurity.Name = "butViewSecurity";
            this.butViewSecurity.Size = new System.Drawing.Size(75, 26);
            this.butViewSecurity.TabIndex = 24;
            this.butViewSecurity.Tag = "[Value]";
            this.butViewSecurity.UseVisualStyleBackColor = true;
            this.butViewSecurity.Click += new System.EventHandler(this.butViewSecurity_Click);
			// 
			// butViewVariableList
			// 
            this.butViewVariableList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.butViewVariableList.AutoSize = true;
			this.butViewVariableList.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonVariableSmall;
			this.butViewVariableList.Location = new System.Drawing.Point(206, 573);
			this.butViewVariableList.Name = "butViewVariableList";
			this.butViewVariableList.Size = new System.Drawing.Size(186, 26);
			this.butViewVariableList.TabIndex = 23;
			this.butViewVariableList.TabStop = false;
			this.butViewVariableList.Text = "View Variables List";
			this.butViewVariableList.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.butViewVariableList.Click += new System.EventHandler(this.butViewVariableList_Click);
            // 
            // pnlTypes
            // 
			this.pnlTypes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)));
			this.pnlTypes.BackColor = System.Drawing.SystemColors.Control;
            this.pnlTypes.Controls.Add(this.pnlTypeContainer);
            this.pnlTypes.Location = new System.Drawing.Point(5, 236);
            this.pnlTypes.Name = "pnlTypes";
			this.pnlTypes.Padding = new System.Windows.Forms.Padding(2);
			this.pnlTypes.Size = new System.Drawing.Size(196, 335);
            this.pnlTypes.TabIndex = 20;
            // 
            // pnlTypeContainer
            // 
			this.pnlTypeContainer.AutoScroll = true;
			this.pnlTypeContainer.BackColor = System.Drawing.SystemColors.Control;
			this.pnlTypeContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTypeContainer.ForeColor = System.Drawing.Color.Navy;
            this.pnlTypeContainer.Location = new System.Drawing.Point(2, 2);
            this.pnlTypeContainer.Name = "pnlTypeContainer";
			this.pnlTypeContainer.Padding = new System.Windows.Forms.Padding(2);
			this.pnlTypeContainer.Size = new System.Drawing.Size(192, 331);
            this.pnlTypeContainer.TabIndex = 0;
			// 
			// tabControl
			// 
			this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.tabControl.Controls.Add(this.tpGeneral);
			this.tabControl.Controls.Add(this.tpMore);
			this.tabControl.Controls.Add(this.tpInformation);
			this.tabControl.Controls.Add(this.tpSubConnections);
			this.tabControl.Controls.Add(this.tpAttachments);
			this.tabControl.Controls.Add(this.tpLogs);
			this.tabControl.Controls.Add(this.tpAdvanced);
			this.tabControl.Location = new System.Drawing.Point(206, 68);
			this.tabControl.Name = "tabControl";
            this.tabControl.Padding = new System.Windows.Forms.Padding(2);
            this.tabControl.Size = new System.Drawing.Size(614, 503);
            this.tabControl.TabIndex = 1;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.gbGeneral);
            this.tpGeneral.Controls.Add(this.groupBoxB);
            this.tpGeneral.Controls.Add(this.groupBoxA);
            this.tpGeneral.Controls.Add(this.groupBox);
			this.tpGeneral.Location = new System.Drawing.Point(4, 7);
			this.tpGeneral.Name = "tpGeneral";
			this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
			this.tpGeneral.Size = new System.Drawing.Size(606, 487);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            // 
            // gbGeneral
            // 
            this.gbGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
            this.gbGeneral.Controls.Add(this.butCredentials);
            this.gbGeneral.Controls.Add(this.lblGender);
            this.gbGeneral.Controls.Add(this.cbGender);
            this.gbGeneral.Controls.Add(this.txtMiddleName);
            this.gbGeneral.Controls.Add(this.lblMiddleName);
            this.gbGeneral.Controls.Add(this.txtTitle);
            this.gbGeneral.Controls.Add(this.cbPrefix);
            this.gbGeneral.Controls.Add(this.lblPrefix);
            this.gbGeneral.Controls.Add(this.txtLastName);
            this.gbGeneral.Controls.Add(this.lblLastName);
            this.gbGeneral.Controls.Add(this.lblJobTitle);
            this.gbGeneral.Controls.Add(this.txtFirstName);
            this.gbGeneral.Controls.Add(this.lblFirstName);
            this.gbGeneral.Location = new System.Drawing.Point(3, 3);
            this.gbGeneral.Name = "gbGeneral";
            this.gbGeneral.Size = new System.Drawing.Size(597, 138);
            this.gbGeneral.TabIndex = 0;
            this.gbGeneral.TabStop = false;
            // 
            // butCredentials
            // 
            this.butCredentials.AutoSize = true;
            this.butCredentials.Location = new System.Drawing.Point(13, 106);
            this.butCredentials.Name = "butCredentials";
            this.butCredentials.Size = new System.Drawing.Size(61, 13);
            this.butCredentials.TabIndex = 68;
            this.butCredentials.Text = "Credentials";
            this.butCredentials.TabStop = true;
            this.butCredentials.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.butCredentials_LinkClicked);    
            // 
            // lblGender
            // 
            this.lblGender.AutoSize = true;
            this.lblGender.Location = new System.Drawing.Point(13, 78);
            this.lblGender.Name = "lblGender";
            this.lblGender.Size = new System.Drawing.Size(42, 13);
            this.lblGender.TabIndex = 65;
            this.lblGender.Text = "Gender";
            this.lblGender.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.cbGender.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGender.FormattingEnabled = true;
            this.cbGender.Location = new System.Drawing.Point(102, 75);
            this.cbGender.Name = "cbGender";
            this.cbGender.Size = new System.Drawing.Size(118, 21);
            this.cbGender.TabIndex = 2;
            this.cbGender.Tag = "[Value]";

            // 
            // txtMiddleName
            // 
            this.txtMiddleName.Location = new System.Drawing.Point(102, 46);
            this.txtMiddleName.Name = "txtMiddleName";
            this.txtMiddleName.Size = new System.Drawing.Size(118, 21);
            this.txtMiddleName.TabIndex = 1;

            // 
            // lblMiddleName
            // 
            this.lblMiddleName.AutoSize = true;
            this.lblMiddleName.Location = new System.Drawing.Point(13, 50);
            this.lblMiddleName.Name = "lblMiddleName";
            this.lblMiddleName.Size = new System.Drawing.Size(66, 13);
            this.lblMiddleName.TabIndex = 63;
            this.lblMiddleName.Text = "Middle name";
            
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(390, 75);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(198, 21);
            this.txtTitle.TabIndex = 5;

            // 
            // cbPrefix
            // 
            this.cbPrefix.FormattingEnabled = true;
            this.cbPrefix.Location = new System.Drawing.Point(390, 46);
            this.cbPrefix.Name = "cbPrefix";
            this.cbPrefix.Size = new System.Drawing.Size(133, 21);
            this.cbPrefix.TabIndex = 4;
            this.cbPrefix.Tag = "[Value]";

            // 
            // lblPrefix
            // 
            this.lblPrefix.AutoSize = true;
            this.lblPrefix.Location = new System.Drawing.Point(303, 50);
            this.lblPrefix.Name = "lblPrefix";
            this.lblPrefix.Size = new System.Drawing.Size(35, 13);
            this.lblPrefix.TabIndex = 39;
            this.lblPrefix.Text = "Prefix";
            this.lblPrefix.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtLastName
            // 
            this.txtLastName.Location = new System.Drawing.Point(390, 18);
            this.txtLastName.Name = "txtLastName";
            this.txtLastName.Size = new System.Drawing.Size(198, 21);
            this.txtLastName.TabIndex = 3;

            // 
            // lblLastName
            // 
            this.lblLastName.AutoSize = true;
            this.lblLastName.Location = new System.Drawing.Point(303, 22);
            this.lblLastName.Name = "lblLastName";
            this.lblLastName.Size = new System.Drawing.Size(56, 13);
            this.lblLastName.TabIndex = 29;
            this.lblLastName.Text = "Last name";
            // 
            // lblJobTitle
            // 
            this.lblJobTitle.AutoSize = true;
            this.lblJobTitle.Location = new System.Drawing.Point(303, 79);
            this.lblJobTitle.Name = "lblJobTitle";
            this.lblJobTitle.Size = new System.Drawing.Size(45, 13);
            this.lblJobTitle.TabIndex = 27;
            this.lblJobTitle.Text = "Job title";
            // 
            // txtFirstName
            // 
            this.txtFirstName.Location = new System.Drawing.Point(102, 18);
            this.txtFirstName.Name = "txtFirstName";
            this.txtFirstName.Size = new System.Drawing.Size(176, 21);
            this.txtFirstName.TabIndex = 0;

            // 
            // lblFirstName
            // 
            this.lblFirstName.AutoSize = true;
            this.lblFirstName.Location = new System.Drawing.Point(13, 22);
            this.lblFirstName.Name = "lblFirstName";
            this.lblFirstName.Size = new System.Drawing.Size(57, 13);
            this.lblFirstName.TabIndex = 0;
            this.lblFirstName.Text = "First name";
            // 
            // groupBoxB
            // 
            this.groupBoxB.Controls.Add(this.butViewMap);
			this.groupBoxB.Controls.Add(this.txtCity);
			this.groupBoxB.Controls.Add(this.txtAddress);
			this.groupBoxB.Controls.Add(this.lblAddress);
			this.groupBoxB.Controls.Add(this.lblCity);
			this.groupBoxB.Controls.Add(this.lblZipCode);
			this.groupBoxB.Controls.Add(this.txtCompany);
			this.groupBoxB.Controls.Add(this.lblCompany);
			this.groupBoxB.Controls.Add(this.lblState);
			this.groupBoxB.Controls.Add(this.lblCountry);
			this.groupBoxB.Controls.Add(this.cbCountry);
			this.groupBoxB.Controls.Add(this.txtState);
			this.groupBoxB.Controls.Add(this.txtZipCode);
            this.groupBoxB.Location = new System.Drawing.Point(3, 147);
            this.groupBoxB.Name = "groupBoxB";
            this.groupBoxB.Size = new System.Drawing.Size(297, 206);
            this.groupBoxB.TabIndex = 1;
            this.groupBoxB.TabStop = false;

            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(90, 92);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(194, 21);
            this.txtCity.TabIndex = 2;

            // 
            // txtAddress
            // 
			this.txtAddress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtAddress.Location = new System.Drawing.Point(90, 41);
			this.txtAddress.Multiline = true;
			this.txtAddress.Name = "txtAddress";
			this.txtAddress.Size = new System.Drawing.Size(194, 45);
			this.txtAddress.TabIndex = 1;

            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.Location = new System.Drawing.Point(13, 42);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(46, 13);
            this.lblAddress.TabIndex = 47;
            this.lblAddress.Text = "Address";
            this.lblAddress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCity
            // 
            this.lblCity.AutoSize = true;
            this.lblCity.Location = new System.Drawing.Point(13, 96);
            this.lblCity.Name = "lblCity";
            this.lblCity.Size = new System.Drawing.Size(26, 13);
            this.lblCity.TabIndex = 48;
            this.lblCity.Text = "City";
            this.lblCity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblZipCode
            // 
            this.lblZipCode.Location = new System.Drawing.Point(13, 146);
            this.lblZipCode.Name = "lblZipCode";
            this.lblZipCode.Size = new System.Drawing.Size(75, 20);
            this.lblZipCode.TabIndex = 51;
            this.lblZipCode.Text = "Zip code";
            this.lblZipCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // 
            // txtCompany
            // 
            this.txtCompany.Location = new System.Drawing.Point(90, 15);
            this.txtCompany.Name = "txtCompany";
            this.txtCompany.Size = new System.Drawing.Size(194, 21);
            this.txtCompany.TabIndex = 0;

            // 
            // lblCompany
            // 
            this.lblCompany.AutoSize = true;
            this.lblCompany.Location = new System.Drawing.Point(13, 19);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(52, 13);
            this.lblCompany.TabIndex = 35;
            this.lblCompany.Text = "Company";
            this.lblCompany.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblState
            // 
            this.lblState.AutoSize = true;
            this.lblState.Location = new System.Drawing.Point(13, 123);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(33, 13);
            this.lblState.TabIndex = 49;
            this.lblState.Text = "State";
            this.lblState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCountry
            // 
            this.lblCountry.AutoSize = true;
            this.lblCountry.Location = new System.Drawing.Point(13, 177);
            this.lblCountry.Name = "lblCountry";
            this.lblCountry.Size = new System.Drawing.Size(46, 13);
            this.lblCountry.TabIndex = 53;
            this.lblCountry.Text = "Country";
            this.lblCountry.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbCountry
            // 
            this.cbCountry.FormattingEnabled = true;
            this.cbCountry.Location = new System.Drawing.Point(90, 173);
            this.cbCountry.Name = "cbCountry";
            this.cbCountry.Size = new System.Drawing.Size(165, 21);
            this.cbCountry.TabIndex = 5;
            this.cbCountry.Tag = "[Value]";

            // 
            // txtState
            // 
            this.txtState.Location = new System.Drawing.Point(90, 119);
            this.txtState.Name = "txtState";
            this.txtState.Size = new System.Drawing.Size(165, 21);
            this.txtState.TabIndex = 3;

            // 
            // txtZipCode
            // 
            this.txtZipCode.Location = new System.Drawing.Point(90, 146);
            this.txtZipCode.Name = "txtZipCode";
            this.txtZipCode.Size = new System.Drawing.Size(165, 21);
            this.txtZipCode.TabIndex = 4;

            // 
            // groupBoxA
            // 
			this.groupBoxA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxA.Controls.Add(this.butOpenWebsite);
            this.groupBoxA.Controls.Add(this.txtWebSite);
            this.groupBoxA.Controls.Add(this.lblWebsite);
            this.groupBoxA.Controls.Add(this.lblWorkPhone);
            this.groupBoxA.Controls.Add(this.txtWorkPhone);
            this.groupBoxA.Controls.Add(this.lblEmail);
            this.groupBoxA.Controls.Add(this.lblHomePhone);
            this.groupBoxA.Controls.Add(this.lblCell);
            this.groupBoxA.Controls.Add(this.txtEmail);
            this.groupBoxA.Controls.Add(this.butCallSkype);
            this.groupBoxA.Controls.Add(this.txtPhone);
            this.groupBoxA.Controls.Add(this.txtSkype);
            this.groupBoxA.Controls.Add(this.butEmailContact);
            this.groupBoxA.Controls.Add(this.lblSkype);
            this.groupBoxA.Controls.Add(this.lblFax);
            this.groupBoxA.Controls.Add(this.txtFax);
            this.groupBoxA.Controls.Add(this.txtCell);
            this.groupBoxA.Location = new System.Drawing.Point(303, 147);
            this.groupBoxA.Name = "groupBoxA";
            this.groupBoxA.Size = new System.Drawing.Size(297, 206);
            this.groupBoxA.TabIndex = 65;
            this.groupBoxA.TabStop = false;

            // 
            // txtWebSite
            // 
            this.txtWebSite.Location = new System.Drawing.Point(94, 177);
            this.txtWebSite.Name = "txtWebSite";
            this.txtWebSite.Size = new System.Drawing.Size(168, 21);
            this.txtWebSite.TabIndex = 7;

            // 
            // lblWebsite
            // 
            this.lblWebsite.AutoSize = true;
            this.lblWebsite.Location = new System.Drawing.Point(8, 181);
            this.lblWebsite.Name = "lblWebsite";
            this.lblWebsite.Size = new System.Drawing.Size(49, 13);
            this.lblWebsite.TabIndex = 66;
            this.lblWebsite.Text = "Web site";
            this.lblWebsite.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblWorkPhone
            // 
            this.lblWorkPhone.AutoSize = true;
            this.lblWorkPhone.Location = new System.Drawing.Point(8, 73);
            this.lblWorkPhone.Name = "lblWorkPhone";
            this.lblWorkPhone.Size = new System.Drawing.Size(65, 13);
            this.lblWorkPhone.TabIndex = 63;
            this.lblWorkPhone.Text = "Work phone";
            this.lblWorkPhone.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // 
            // txtWorkPhone
            // 
            this.txtWorkPhone.Location = new System.Drawing.Point(94, 69);
            this.txtWorkPhone.Name = "txtWorkPhone";
            this.txtWorkPhone.Size = new System.Drawing.Size(168, 21);
            this.txtWorkPhone.TabIndex = 3;

            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Location = new System.Drawing.Point(8, 19);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(31, 13);
            this.lblEmail.TabIndex = 60;
            this.lblEmail.Text = "Email";
            this.lblEmail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblHomePhone
            // 
            this.lblHomePhone.AutoSize = true;
            this.lblHomePhone.Location = new System.Drawing.Point(8, 46);
            this.lblHomePhone.Name = "lblHomePhone";
            this.lblHomePhone.Size = new System.Drawing.Size(67, 13);
            this.lblHomePhone.TabIndex = 44;
            this.lblHomePhone.Text = "Home phone";
            this.lblHomePhone.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCell
            // 
            this.lblCell.AutoSize = true;
            this.lblCell.Location = new System.Drawing.Point(8, 100);
            this.lblCell.Name = "lblCell";
            this.lblCell.Size = new System.Drawing.Size(24, 13);
            this.lblCell.TabIndex = 62;
            this.lblCell.Text = "Cell";
            this.lblCell.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(94, 15);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(168, 21);
            this.txtEmail.TabIndex = 0;

            // 
            // txtPhone
            // 
            this.txtPhone.Location = new System.Drawing.Point(94, 42);
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Size = new System.Drawing.Size(168, 21);
            this.txtPhone.TabIndex = 2;

            // 
            // txtSkype
            // 
            this.txtSkype.Location = new System.Drawing.Point(94, 150);
            this.txtSkype.Name = "txtSkype";
            this.txtSkype.Size = new System.Drawing.Size(168, 21);
            this.txtSkype.TabIndex = 6;

            // 
            // lblSkype
            // 
            this.lblSkype.AutoSize = true;
            this.lblSkype.Location = new System.Drawing.Point(8, 154);
            this.lblSkype.Name = "lblSkype";
            this.lblSkype.Size = new System.Drawing.Size(36, 13);
            this.lblSkype.TabIndex = 55;
            this.lblSkype.Text = "Skype";
            this.lblSkype.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFax
            // 
            this.lblFax.AutoSize = true;
            this.lblFax.Location = new System.Drawing.Point(8, 127);
            this.lblFax.Name = "lblFax";
            this.lblFax.Size = new System.Drawing.Size(25, 13);
            this.lblFax.TabIndex = 61;
            this.lblFax.Text = "Fax";
            this.lblFax.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // 
            // txtFax
            // 
            this.txtFax.Location = new System.Drawing.Point(94, 123);
            this.txtFax.Name = "txtFax";
            this.txtFax.Size = new System.Drawing.Size(168, 21);
            this.txtFax.TabIndex = 5;

            // 
            // txtCell
            // 
            this.txtCell.Location = new System.Drawing.Point(94, 96);
            this.txtCell.Name = "txtCell";
            this.txtCell.Size = new System.Drawing.Size(168, 21);
            this.txtCell.TabIndex = 4;

            // 
            // groupBox
            // 
            this.groupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox.Controls.Add(this.lblGroupFolder);
            this.groupBox.Controls.Add(this.cbGroup);
            this.groupBox.Controls.Add(this.pnlSettings);
            this.groupBox.Controls.Add(this.cbDisplay);
            this.groupBox.Controls.Add(this.cbSecurityGroup);
            this.groupBox.Controls.Add(this.lblSecurityGroup);
            this.groupBox.Controls.Add(this.freConnectionImagePanel);
            this.groupBox.Controls.Add(this.lblDisplay);
            this.groupBox.Controls.Add(this.butSelectGroup);
            this.groupBox.Location = new System.Drawing.Point(3, 359);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(599, 118);
            this.groupBox.TabIndex = 2;
            this.groupBox.TabStop = false;
            // 
            // lblGroupFolder
            // 
            this.lblGroupFolder.AutoSize = true;
            this.lblGroupFolder.Location = new System.Drawing.Point(7, 23);
            this.lblGroupFolder.Name = "lblGroupFolder";
            this.lblGroupFolder.Size = new System.Drawing.Size(74, 13);
            this.lblGroupFolder.TabIndex = 2;
            this.lblGroupFolder.Text = "Group / folder";

            // 
            // cbGroup
            // 
            this.cbGroup.FormattingEnabled = true;
            this.cbGroup.Location = new System.Drawing.Point(90, 19);
            this.cbGroup.Name = "cbGroup";
            this.cbGroup.Size = new System.Drawing.Size(291, 21);
            this.cbGroup.Sorted = true;
            this.cbGroup.TabIndex = 0;

            // 
            // pnlSettings
            // 
			this.pnlSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlSettings.BackColor = System.Drawing.Color.Transparent;
            this.pnlSettings.Controls.Add(this.txtCustomerNumber);
            this.pnlSettings.Controls.Add(this.lblCustomerNumber);
            this.pnlSettings.Location = new System.Drawing.Point(10, 78);
            this.pnlSettings.Name = "pnlSettings";
            this.pnlSettings.Size = new System.Drawing.Size(583, 132);
            this.pnlSettings.TabIndex = 8;
            // 
            // txtCustomerNumber
            // 
            this.txtCustomerNumber.Location = new System.Drawing.Point(80, 9);
            this.txtCustomerNumber.Name = "txtCustomerNumber";
            this.txtCustomerNumber.Size = new System.Drawing.Size(144, 21);
            this.txtCustomerNumber.TabIndex = 0;

            // 
            // lblCustomerNumber
            // 
            this.lblCustomerNumber.AutoSize = true;
            this.lblCustomerNumber.Location = new System.Drawing.Point(-2, 12);
            this.lblCustomerNumber.Name = "lblCustomerNumber";
            this.lblCustomerNumber.Size = new System.Drawing.Size(64, 13);
            this.lblCustomerNumber.TabIndex = 37;
            this.lblCustomerNumber.Text = "Customer #";
            this.lblCustomerNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbDisplay
            // 
            this.cbDisplay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDisplay.FormattingEnabled = true;
            this.cbDisplay.Location = new System.Drawing.Point(90, 48);
            this.cbDisplay.Name = "cbDisplay";
            this.cbDisplay.Size = new System.Drawing.Size(194, 21);
            this.cbDisplay.Sorted = true;
            this.cbDisplay.TabIndex = 1;
            this.cbDisplay.Tag = "[Value]";

            // 
            // cbSecurityGroup
            // 
            this.cbSecurityGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSecurityGroup.FormattingEnabled = true;
            this.cbSecurityGroup.Location = new System.Drawing.Point(390, 48);
            this.cbSecurityGroup.Name = "cbSecurityGroup";
            this.cbSecurityGroup.Size = new System.Drawing.Size(203, 21);
            this.cbSecurityGroup.Sorted = true;
            this.cbSecurityGroup.TabIndex = 2;
            this.cbSecurityGroup.Tag = "[Value]";

            // 
            // lblSecurityGroup
            // 
            this.lblSecurityGroup.AutoSize = true;
            this.lblSecurityGroup.Location = new System.Drawing.Point(304, 51);
            this.lblSecurityGroup.Name = "lblSecurityGroup";
            this.lblSecurityGroup.Size = new System.Drawing.Size(46, 13);
            this.lblSecurityGroup.TabIndex = 5;
            this.lblSecurityGroup.Text = "Security";
            // 
            // freConnectionImagePanel
            // 
            this.freConnectionImagePanel.Descriptors = null;
            this.freConnectionImagePanel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freConnectionImagePanel.ImageBytes = null;
            this.freConnectionImagePanel.IsViewMode = false;
            this.freConnectionImagePanel.Location = new System.Drawing.Point(434, 12);
            this.freConnectionImagePanel.Name = "freConnectionImagePanel";
            this.freConnectionImagePanel.Size = new System.Drawing.Size(147, 36);
            this.freConnectionImagePanel.TabIndex = 3;
            // 
            // lblDisplay
            // 
            this.lblDisplay.AutoSize = true;
            this.lblDisplay.Location = new System.Drawing.Point(7, 51);
            this.lblDisplay.Name = "lblDisplay";
            this.lblDisplay.Size = new System.Drawing.Size(41, 13);
            this.lblDisplay.TabIndex = 23;
            this.lblDisplay.Text = "Display";
            // 
            // butSelectGroup
            // 
            this.butSelectGroup.Location = new System.Drawing.Point(383, 18);
            this.butSelectGroup.Name = "butSelectGroup";
            this.butSelectGroup.Size = new System.Drawing.Size(28, 22);
            this.butSelectGroup.TabIndex = 1;
            this.butSelectGroup.Text = "...";
            this.butSelectGroup.UseVisualStyleBackColor = true;
            this.butSelectGroup.Click += new System.EventHandler(this.butSelectGroup_Click);
            // 
            // tpMore
            // 
			this.tpMore.Controls.Add(this.pnlKeywordsTags);
            this.tpMore.Controls.Add(this.lblKeywordsTags);
            this.tpMore.Controls.Add(this.freConnectionDescription);
            this.tpMore.Controls.Add(this.lblDescription);
            this.tpMore.Location = new System.Drawing.Point(4, 22);
            this.tpMore.Name = "tpMore";
            this.tpMore.Padding = new System.Windows.Forms.Padding(3);
            this.tpMore.Size = new System.Drawing.Size(606, 438);
            this.tpMore.TabIndex = 2;
            this.tpMore.Text = "More";
            // 
            // pnlKeywordsTags
            // 
			this.pnlKeywordsTags.Controls.Add(this.txtKeywords);
			this.pnlKeywordsTags.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlKeywordsTags.Location = new System.Drawing.Point(3, 214);
			this.pnlKeywordsTags.Name = "pnlKeywordsTags";
			this.pnlKeywordsTags.Size = new System.Drawing.Size(600, 261);
			this.pnlKeywordsTags.TabIndex = 4;
			this.pnlKeywordsTags.Text = "Keywords / Tags";
            // 
            // txtKeywords
            // 
			this.txtKeywords.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.txtKeywords.Location = new System.Drawing.Point(6, 7);
            this.txtKeywords.Multiline = true;
            this.txtKeywords.Name = "txtKeywords";
            this.txtKeywords.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtKeywords.Size = new System.Drawing.Size(588, 209);
            this.txtKeywords.TabIndex = 0;
            // 
            // lblKeywordsTags
            // 
			this.lblKeywordsTags.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblKeywordsTags.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblKeywordsTags.Location = new System.Drawing.Point(3, 191);
			this.lblKeywordsTags.Name = "lblKeywordsTags";
			this.lblKeywordsTags.Size = new System.Drawing.Size(600, 23);
			this.lblKeywordsTags.TabIndex = 21;
 			this.lblKeywordsTags.Tag = MsgResources._;
			this.lblKeywordsTags.Text = "Keywords/tags";
            // 
            // freConnectionDescription
            // 
			this.freConnectionDescription.BackColor = System.Drawing.Color.Transparent;
			this.freConnectionDescription.Dock = System.Windows.Forms.DockStyle.Top;
            this.freConnectionDescription.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freConnectionDescription.IsViewMode = false;
			this.freConnectionDescription.Location = new System.Drawing.Point(3, 26);
			this.freConnectionDescription.Margin = new System.Windows.Forms.Padding(0);
            this.freConnectionDescription.Name = "freConnectionDescription";
            this.freConnectionDescription.Padding = new System.Windows.Forms.Padding(0, 0, 6, 0);
			this.freConnectionDescription.Size = new System.Drawing.Size(600, 165);
            this.freConnectionDescription.TabIndex = 0;
            // 
            // lblDescription
            // 
			this.lblDescription.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDescription.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblDescription.Location = new System.Drawing.Point(3, 3);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(600, 23);
			this.lblDescription.TabIndex = 20;
			this.lblDescription.Tag = MsgResources._;
            this.lblDescription.Text = "Description";
            // 
            // tpInformation
            // 
			this.tpInformation.Controls.Add(this.freInformation);
			this.tpInformation.Location = new System.Drawing.Point(4, 22);
			this.tpInformation.Name = "tpInformation";
			this.tpInformation.Padding = new System.Windows.Forms.Padding(3);
			this.tpInformation.Size = new System.Drawing.Size(606, 438);
			this.tpInformation.TabIndex = 7;
			this.tpInformation.Text = "Information";
            // 
            // freInformation
            // 
			this.freInformation.ContactLinkID = MsgResources._;
			this.freInformation.Dock = System.Windows.Forms.DockStyle.Fill;
			this.freInformation.Font = new System.Drawing.Font("Tahoma", 8.25F);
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
			this.freInformation.Location = new System.Drawing.Point(3, 3);
          this.freInformation.MinimumSize = new System.Drawing.Size(606, 312);
			this.freInformation.Name = "freInformation";
			this.freInformation.Size = new System.Drawing.Size(606, 432);
			this.freInformation.TabIndex = 3;
			// 
			// tpSubConnections
			// 
			this.tpSubConnections.Controls.Add(this.freSubConnectionListPanel);
			this.tpSubConnections.Location = new System.Drawing.Point(4, 22);
			this.tpSubConnections.Name = "tpSubConnections";
			this.tpSubConnections.Padding = new System.Windows.Forms.Padding(3);
			this.tpSubConnections.Size = new System.Drawing.Size(606, 438);
			this.tpSubConnections.TabIndex = 4;
			this.tpSubConnections.Text = "Sub Connections";
			// 
			// freSubConnectionListPanel
			// 
			this.freSubConnectionListPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.freSubConnectionListPanel.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.freSubConnectionListPanel.Location = new System.Drawing.Point(3, 3);
			this.freSubConnectionListPanel.Name = "freSubConnectionListPanel";
			this.freSubConnectionListPanel.Size = new System.Drawing.Size(600, 432);
			this.freSubConnectionListPanel.TabIndex = 1;
			// 
			// tpAttachments
			// 
			this.tpAttachments.Controls.Add(this.freAttachmentList);
			this.tpAttachments.Location = new System.Drawing.Point(4, 22);
			this.tpAttachments.Name = "tpAttachments";
			this.tpAttachments.Padding = new System.Windows.Forms.Padding(3);
			this.tpAttachments.Size = new System.Drawing.Size(606, 438);
			this.tpAttachments.TabIndex = 5;
			this.tpAttachments.Text = "Attachments";
			// 
			// freAttachmentList
			// 
			this.freAttachmentList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.freAttachmentList.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.freAttachmentList.Location = new System.Drawing.Point(3, 3);
			this.freAttachmentList.Name = "freAttachmentList";
			this.freAttachmentList.ReadOnly = false;
			this.freAttachmentList.Size = new System.Drawing.Size(600, 432);
			this.freAttachmentList.TabIndex = 2;
			this.freAttachmentList.ViewMode = AllConnectionView.Tile;
			// 
			// tpLogs
			// 
			this.tpLogs.AutoScroll = true;
			this.tpLogs.Controls.Add(this.lblLogs);
			this.tpLogs.Controls.Add(this.freConnectionLogList);
			this.tpLogs.Location = new System.Drawing.Point(4, 22);
			this.tpLogs.Name = "tpLogs";
			this.tpLogs.Padding = new System.Windows.Forms.Padding(3);
			this.tpLogs.Size = new System.Drawing.Size(606, 438);
			this.tpLogs.TabIndex = 6;
			this.tpLogs.Text = "Logs";
			// 
			// lblLogs
			// 
			this.lblLogs.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblLogs.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblLogs.Location = new System.Drawing.Point(3, 3);
			this.lblLogs.Name = "lblLogs";
			this.lblLogs.Size = new System.Drawing.Size(600, 23);
			this.lblLogs.TabIndex = 21;
			this.lblLogs.Tag = MsgResources._;
			this.lblLogs.Text = "Logs";
			// 
			// freConnectionLogList
			// 
			this.freConnectionLogList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.freConnectionLogList.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.freConnectionLogList.Location = new System.Drawing.Point(5, 28);
			this.freConnectionLogList.MinimumSize = new System.Drawing.Size(672, 300);
			this.freConnectionLogList.Name = "freConnectionLogList";
			this.freConnectionLogList.Padding = new System.Windows.Forms.Padding(2);
			this.freConnectionLogList.Size = new System.Drawing.Size(672, 404);
			this.freConnectionLogList.TabIndex = 20;
			// 
			// tpAdvanced
			// 
			this.tpAdvanced.Controls.Add(this.freConnectionShortcutPanel);
			this.tpAdvanced.Controls.Add(this.lblIDs);
			this.tpAdvanced.Controls.Add(this.pnlMiscellaneous);
			this.tpAdvanced.Controls.Add(this.lblMiscellaneous);
			this.tpAdvanced.Location = new System.Drawing.Point(4, 22);
			this.tpAdvanced.Name = "tpAdvanced";
			this.tpAdvanced.Padding = new System.Windows.Forms.Padding(3);
			this.tpAdvanced.Size = new System.Drawing.Size(606, 438);
			this.tpAdvanced.TabIndex = 3;
			this.tpAdvanced.Text = "Advanced";
			// 
			// freConnectionShortcutPanel
			// 
			this.freConnectionShortcutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.freConnectionShortcutPanel.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.freConnectionShortcutPanel.Location = new System.Drawing.Point(3, 170);
			this.freConnectionShortcutPanel.Name = "freConnectionShortcutPanel";
			this.freConnectionShortcutPanel.Size = new System.Drawing.Size(600, 265);
			this.freConnectionShortcutPanel.TabIndex = 23;
			// 
			// lblIDs
			// 
			this.lblIDs.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblIDs.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblIDs.Location = new System.Drawing.Point(3, 147);
			this.lblIDs.Name = "lblIDs";
			this.lblIDs.Size = new System.Drawing.Size(600, 23);
			this.lblIDs.TabIndex = 24;
			this.lblIDs.Tag = MsgResources._;
			this.lblIDs.Text = "IDs";
			// 
			// pnlMiscellaneous
			// 
			this.pnlMiscellaneous.Controls.Add(this.lblColor);
			this.pnlMiscellaneous.Controls.Add(this.colorEdit);
			this.pnlMiscellaneous.Controls.Add(this.chkShowInTrayicon);
			this.pnlMiscellaneous.Controls.Add(this.nuSortPriority);
			this.pnlMiscellaneous.Controls.Add(this.lblSortPriority);
			this.pnlMiscellaneous.Controls.Add(this.lblSortPriorityText);
			this.pnlMiscellaneous.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlMiscellaneous.Location = new System.Drawing.Point(3, 26);
			this.pnlMiscellaneous.Name = "pnlMiscellaneous";
			this.pnlMiscellaneous.Size = new System.Drawing.Size(600, 121);
			this.pnlMiscellaneous.TabIndex = 5;
			this.pnlMiscellaneous.Text = "Miscellaneous";
			// 
			// lblColor
			// 
			this.lblColor.AutoSize = true;
			this.lblColor.Location = new System.Drawing.Point(14, 90);
			this.lblColor.Name = "lblColor";
			this.lblColor.Size = new System.Drawing.Size(32, 13);
			this.lblColor.TabIndex = 21;
			this.lblColor.Text = "Color";
			// 
			// colorEdit
			// 
            this.colorEdit.EditValue = System.Drawing.Color.Empty;
            this.colorEdit.Location = new System.Drawing.Point(119, 86);
            this.colorEdit.Name = "colorEdit";
            this.colorEdit.Size = new System.Drawing.Size(153, 20);
            this.colorEdit.TabIndex = 20;
            this.colorEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.colorEdit_KeyDown);

			// 
			// chkShowInTrayicon
			// 
			this.chkShowInTrayicon.AutoSize = true;
			this.chkShowInTrayicon.Location = new System.Drawing.Point(119, 58);
			this.chkShowInTrayicon.Name = "chkShowInTrayicon";
			this.chkShowInTrayicon.Size = new System.Drawing.Size(105, 17);
			this.chkShowInTrayicon.TabIndex = 12;
			this.chkShowInTrayicon.Text = "Show in trayicon";
			this.chkShowInTrayicon.UseVisualStyleBackColor = true;
			// 
			// nuSortPriority
			// 
			this.nuSortPriority.Location = new System.Drawing.Point(119, 17);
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
			this.lblSortPriority.Location = new System.Drawing.Point(14, 20);
			this.lblSortPriority.Name = "lblSortPriority";
			this.lblSortPriority.Size = new System.Drawing.Size(64, 13);
			this.lblSortPriority.TabIndex = 0;
			this.lblSortPriority.Text = "Sort priority";
			// 
			// lblSortPriorityText
			// 
			this.lblSortPriorityText.BackColor = System.Drawing.Color.Transparent;
            this.lblSortPriorityText.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.lblSortPriorityText.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblSortPriorityText.ForeColor = System.Drawing.Color.Navy;
            this.lblSortPriorityText.Location = new System.Drawing.Point(248, 7);
            this.lblSortPriorityText.Name = "lblSortPriorityText";
            this.lblSortPriorityText.Size = new System.Drawing.Size(343, 47);
            this.lblSortPriorityText.TabIndex = 2;
            this.lblSortPriorityText.TabStop = false;
            this.lblSortPriorityText.Text = "The default sorting priority is 0. Change this value to a greater value to show the session before others in the list / tree view.";
			// 
			// lblMiscellaneous
			// 
			this.lblMiscellaneous.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblMiscellaneous.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblMiscellaneous.Location = new System.Drawing.Point(3, 3);
			this.lblMiscellaneous.Name = "lblMiscellaneous";
			this.lblMiscellaneous.Size = new System.Drawing.Size(600, 23);
			this.lblMiscellaneous.TabIndex = 22;
			this.lblMiscellaneous.Tag = MsgResources._;
			this.lblMiscellaneous.Text = "Miscellaneous";
            // 
            // freWizardHeader
            // 
			this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardContactLarge;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(824, 61);
            this.freWizardHeader.SubTitle = "Manage a contact";
            this.freWizardHeader.TabIndex = 0;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Contact";
            // 
            // butOk
            // 
            this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(661, 573);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(75, 26);
            this.butOk.TabIndex = 3;
            this.butOk.Text = "Ok";
            this.butOk.UseVisualStyleBackColor = true;
            this.butOk.Click += new System.EventHandler(this.butOk_Click);
			// 
			// FrmConnectionContact
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoScroll = true;
			this.CancelButton = this.butCancel;
			this.ClientSize = new System.Drawing.Size(824, 602);
			this.Controls.Add(this.pnlCategory);
			this.Controls.Add(this.butViewSecurity);
			this.Controls.Add(this.butViewVariableList);
			this.Controls.Add(this.pnlTypes);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.freWizardHeader);
			this.Controls.Add(this.butOk);
			this.Controls.Add(this.butCancel);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(840, 640);
			this.Name = "FrmConnectionContact";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Remote Desktop Manager";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmConnectionContact_FormClosed);
			this.Load += new System.EventHandler(this.FrmConnection_Load);
			this.Shown += new System.EventHandler(this.FrmConnectionContact_Shown);
			this.pnlCategory.ResumeLayout(false);
            this.pnlTypes.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
			this.tpGeneral.ResumeLayout(false);
            this.gbGeneral.ResumeLayout(false);
            this.gbGeneral.PerformLayout();
            this.groupBoxB.ResumeLayout(false);
            this.groupBoxB.PerformLayout();
            this.groupBoxA.ResumeLayout(false);
            this.groupBoxA.PerformLayout();
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
			this.pnlSettings.ResumeLayout(false);
			this.pnlSettings.PerformLayout();
			this.tpMore.ResumeLayout(false);
            this.pnlKeywordsTags.ResumeLayout(false);
            this.pnlKeywordsTags.PerformLayout();
			this.tpInformation.ResumeLayout(false);
			this.tpSubConnections.ResumeLayout(false);
			this.tpAttachments.ResumeLayout(false);
			this.tpLogs.ResumeLayout(false);
			this.tpAdvanced.ResumeLayout(false);
			this.pnlMiscellaneous.ResumeLayout(false);
			this.pnlMiscellaneous.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nuSortPriority)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
