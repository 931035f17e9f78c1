/*
 * Shows a confirmation dialog warning that a connection is already opened by another user, with
 * read-only fields for who opened it, from which machine, since when and with what comment. The
 * caller fills those fields through the string properties and reads the choice from the dialog
 * result, where Continue is OK and Cancel is Cancel. A Logs tab is added only when the current
 * security settings allow viewing global logs. That tab's log list is loaded lazily, the first
 * time the tab is selected, and the tab is disposed when the form closes.
 */
using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmAlreadyOpenedConfirmation : FrmBorder
    {
        /// <summary>
        /// Set once the log list has been loaded, so later visits to the Logs tab do not reload it;
        /// it stays false while the connection is null.
        /// </summary>
        private Boolean logsActive = false;
        /// <summary>
        /// Null unless AddLogsTabPage ran, so any code using it must allow for null, as the close
        /// handler does.
        /// </summary>
        private TabPage tpLogs;

        /// <summary>
        /// Leaves connection null and adds no Logs tab, so no log loading can happen on a form
        /// built this way.
        /// </summary>
        public FrmAlreadyOpenedConfirmation()
        {
        }

        /// <summary>
        /// Uses freWizardHeaderAlreadyOpened and tabControl, so those controls must already exist
        /// when this constructor body runs.
        /// </summary>
        public FrmAlreadyOpenedConfirmation(Connection connection)
        {
            this.connection = connection;
            freWizardHeaderAlreadyOpened.Image = ImageManager.GetLargeImage(connection);

            if (SecurityManager.CustomSecurity.CanViewGlobalLogs)
            {
                AddLogsTabPage();
            }
        }

        #region Properties

        /// <summary>
        /// Each string property here passes straight through to a read-only text box; set them
        /// before showing the dialog.
        /// </summary>
        public string Comment
        {
            get { return txtComment.Text; }
            set { txtComment.Text = value; }
        }

        private Connection connection { get; set; }

        public string MachineName
        {
            get { return txtMachineName.Text; }
            set { txtMachineName.Text = value; }
        }

        public string OpenedSince
        {
            get { return txtOpenedSince.Text; }
            set { txtOpenedSince.Text = value; }
        }

        public string UserName
        {
            get { return txtUserName.Text; }
            set { txtUserName.Text = value; }
        }
        #endregion


        #region Override Methods

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            InitializeComponent();
            Text = ApplicationManager.ApplicationName;
        }

        #endregion
       
              #region Events
        #region Private Methods
        /// <summary>
        /// Builds the Logs tab in code rather than in the designer, so it exists only for permitted
        /// users; freEmbeddedLogList joins the form only through this tab.
        /// </summary>
        private void AddLogsTabPage()
        {
            tpLogs = new TabPage();
            tabControl.Controls.Add(tpLogs);
            tpLogs.Controls.Add(freEmbeddedLogList);
            // Location (4, 22) and TabIndex 1 place it as the page following tpGeneral, which uses
            // the same offset.
            tpLogs.Location = new System.Drawing.Point(4, 22);
            tpLogs.Name = "tpLogs";
            tpLogs.Padding = new System.Windows.Forms.Padding(3);
            tpLogs.Size = new System.Drawing.Size(677, 303);
            tpLogs.TabIndex = 1;
            tpLogs.Text = Properties.UIResources.lblLogs;
            tpLogs.UseVisualStyleBackColor = true;
        }

        #endregion

        #region Events
        /// <summary>
        /// tpLogs is not in the designer-built hierarchy at construction, so it is disposed here
        /// explicitly.
        /// </summary>
        private void FrmAlreadyOpenedConfirmation_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (tpLogs != null)
            {
                tpLogs.Dispose();
            }
        }

        private void tabControl_Selected(object sender, TabControlEventArgs e)
        {
            // The check against tpLogs never matches when the tab was not added, because tpLogs is
            // then null.
            if (!(this.logsActive) && tabControl.SelectedTab == tpLogs)
            {
                if (this.connection != null)
                {
                    this.logsActive = true;
                    this.freEmbeddedLogList.LoadConnectionInControls(this.connection);
                }
            }
         
        }

        #endregion
        #endregion

        #region Component Designer generated code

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.freWizardHeaderAlreadyOpened = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.txtComment = new System.Windows.Forms.TextBox();
            this.txtOpenedSince = new System.Windows.Forms.TextBox();
            this.lblOpenedSince = new System.Windows.Forms.Label();
            this.txtMachineName = new System.Windows.Forms.TextBox();
            this.lblMachineName = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lblComment = new System.Windows.Forms.Label();
            this.lblUserName = new System.Windows.Forms.Label();
            this.lblOpenComment = new Daldevel.RemoteDesktopManager.Controls.OfficeLabel();
            this.lblInformation = new Daldevel.RemoteDesktopManager.Controls.OfficeLabel();
            this.freEmbeddedLogList = new Daldevel.RemoteDesktopManager.Frames.FreConnectionLogList();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.butCancel = new System.Windows.Forms.Button();
            this.butContinue = new System.Windows.Forms.Button();
            this.tabControl.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // freWizardHeaderAlreadyOpened
            // 
            this.freWizardHeaderAlreadyOpened.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeaderAlreadyOpened.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeaderAlreadyOpened.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeaderAlreadyOpened.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeaderAlreadyOpened.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardSessionLarge;
            this.freWizardHeaderAlreadyOpened.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeaderAlreadyOpened.Name = "freWizardHeaderAlreadyOpened";
            this.freWizardHeaderAlreadyOpened.Size = new System.Drawing.Size(699, 61);
            this.freWizardHeaderAlreadyOpened.SubTitle = "Please confirm if you want to open that connection, you risk disconnecting the ot" +
                "her user.";
            this.freWizardHeaderAlreadyOpened.TabIndex = 2;
            this.freWizardHeaderAlreadyOpened.TabStop = false;
            this.freWizardHeaderAlreadyOpened.Title = "This session is already opened by another user!";
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Controls.Add(this.tpGeneral);
            this.tabControl.Location = new System.Drawing.Point(6, 66);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(689, 319);
            this.tabControl.TabIndex = 3;
            this.tabControl.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControl_Selected);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.txtComment);
            this.tpGeneral.Controls.Add(this.txtOpenedSince);
            this.tpGeneral.Controls.Add(this.lblOpenedSince);
            this.tpGeneral.Controls.Add(this.txtMachineName);
            this.tpGeneral.Controls.Add(this.lblMachineName);
            this.tpGeneral.Controls.Add(this.txtUserName);
            this.tpGeneral.Controls.Add(this.lblComment);
            this.tpGeneral.Controls.Add(this.lblUserName);
            this.tpGeneral.Controls.Add(this.lblOpenComment);
            this.tpGeneral.Controls.Add(this.lblInformation);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(681, 293);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // txtComment
            // 
            this.txtComment.Location = new System.Drawing.Point(119, 191);
            this.txtComment.Multiline = true;
            this.txtComment.Name = "txtComment";
            this.txtComment.ReadOnly = true;
            this.txtComment.Size = new System.Drawing.Size(511, 87);
            this.txtComment.TabIndex = 31;
            // 
            // txtOpenedSince
            // 
            this.txtOpenedSince.Location = new System.Drawing.Point(119, 109);
            this.txtOpenedSince.Name = "txtOpenedSince";
            this.txtOpenedSince.ReadOnly = true;
            this.txtOpenedSince.Size = new System.Drawing.Size(200, 21);
            this.txtOpenedSince.TabIndex = 30;
            // 
            // lblOpenedSince
            // 
            this.lblOpenedSince.AutoSize = true;
            this.lblOpenedSince.Location = new System.Drawing.Point(20, 112);
            this.lblOpenedSince.Name = "lblOpenedSince";
            this.lblOpenedSince.Size = new System.Drawing.Size(72, 13);
            this.lblOpenedSince.TabIndex = 29;
            this.lblOpenedSince.Tag = global::Daldevel.RemoteDesktopManager.Properties.MsgResources._;
            this.lblOpenedSince.Text = "Opened since";
            // 
            // txtMachineName
            // 
            this.txtMachineName.Location = new System.Drawing.Point(119, 73);
            this.txtMachineName.Name = "txtMachineName";
            this.txtMachineName.ReadOnly = true;
            this.txtMachineName.Size = new System.Drawing.Size(200, 21);
            this.txtMachineName.TabIndex = 28;
            // 
            // lblMachineName
            // 
            this.lblMachineName.AutoSize = true;
            this.lblMachineName.Location = new System.Drawing.Point(20, 76);
            this.lblMachineName.Name = "lblMachineName";
            this.lblMachineName.Size = new System.Drawing.Size(75, 13);
            this.lblMachineName.TabIndex = 27;
            this.lblMachineName.Tag = global::Daldevel.RemoteDesktopManager.Properties.MsgResources._;
            this.lblMachineName.Text = "Machine name";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(119, 37);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.ReadOnly = true;
            this.txtUserName.Size = new System.Drawing.Size(200, 21);
            this.txtUserName.TabIndex = 26;
            // 
            // lblComment
            // 
            this.lblComment.AutoSize = true;
            this.lblComment.Location = new System.Drawing.Point(20, 194);
            this.lblComment.Name = "lblComment";
            this.lblComment.Size = new System.Drawing.Size(52, 13);
            this.lblComment.TabIndex = 25;
            this.lblComment.Tag = global::Daldevel.RemoteDesktopManager.Properties.MsgResources._;
            this.lblComment.Text = "Comment";
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new System.Drawing.Point(20, 40);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(58, 13);
            this.lblUserName.TabIndex = 24;
            this.lblUserName.Tag = global::Daldevel.RemoteDesktopManager.Properties.MsgResources._;
            this.lblUserName.Text = "User name";
            // 
            // lblOpenComment
            // 
            this.lblOpenComment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOpenComment.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblOpenComment.Location = new System.Drawing.Point(5, 148);
            this.lblOpenComment.Name = "lblOpenComment";
            this.lblOpenComment.Size = new System.Drawing.Size(671, 23);
            this.lblOpenComment.TabIndex = 23;
            this.lblOpenComment.Tag = global::Daldevel.RemoteDesktopManager.Properties.MsgResources._;
            this.lblOpenComment.Text = "Open Comment";
            // 
            // lblInformation
            // 
            this.lblInformation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInformation.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblInformation.Location = new System.Drawing.Point(5, 3);
            this.lblInformation.Name = "lblInformation";
            this.lblInformation.Size = new System.Drawing.Size(671, 23);
            this.lblInformation.TabIndex = 22;
            this.lblInformation.Tag = global::Daldevel.RemoteDesktopManager.Properties.MsgResources._;
            this.lblInformation.Text = "Information";
            // 
            // freEmbeddedLogList
            // 
            this.freEmbeddedLogList.BackColor = System.Drawing.Color.Transparent;
            this.freEmbeddedLogList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.freEmbeddedLogList.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freEmbeddedLogList.Location = new System.Drawing.Point(3, 3);
            this.freEmbeddedLogList.MinimumSize = new System.Drawing.Size(672, 300);
            this.freEmbeddedLogList.Name = "freEmbeddedLogList";
            this.freEmbeddedLogList.Padding = new System.Windows.Forms.Padding(2);
            this.freEmbeddedLogList.Size = new System.Drawing.Size(672, 300);
            this.freEmbeddedLogList.TabIndex = 0;
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butContinue);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 390);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(699, 38);
            this.horizontalPanel1.TabIndex = 21;
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(614, 7);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 26);
            this.butCancel.TabIndex = 3;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // butContinue
            // 
            this.butContinue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butContinue.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butContinue.Location = new System.Drawing.Point(524, 7);
            this.butContinue.Name = "butContinue";
            this.butContinue.Size = new System.Drawing.Size(85, 26);
            this.butContinue.TabIndex = 2;
            this.butContinue.Text = "Continue";
            this.butContinue.UseVisualStyleBackColor = true;
            // 
            // FrmAlreadyOpenedConfirmation
            // 
            this.AcceptButton = this.butContinue;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(699, 428);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.freWizardHeaderAlreadyOpened);
            this.Controls.Add(this.horizontalPanel1);
            this.MinimumSize = new System.Drawing.Size(715, 466);
            this.Name = "FrmAlreadyOpenedConfirmation";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmAlreadyOpenedConfirmation";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmAlreadyOpenedConfirmation_FormClosed);
            this.tabControl.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.horizontalPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Label lblComment;
        private Label lblUserName;
        private OfficeLabel lblOpenComment;
        private OfficeLabel lblInformation;
        private HorizontalPanel horizontalPanel1;
        private Button butCancel;
        /// <summary>
        /// butContinue returns DialogResult.OK and is the AcceptButton; butCancel returns Cancel
        /// and is the CancelButton.
        /// </summary>
        private Button butContinue;
        private TextBox txtComment;
        private TextBox txtOpenedSince;
        private Label lblOpenedSince;
        private TextBox txtMachineName;
        private Label lblMachineName;
        private TextBox txtUserName;
        private TabControl tabControl;
        private TabPage tpGeneral;
        private Daldevel.RemoteDesktopManager.Frames.FreConnectionLogList freEmbeddedLogList;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeaderAlreadyOpened;

    }
}
