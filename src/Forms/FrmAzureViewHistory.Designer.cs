namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmAzureViewHistory
    {
        #region Designer generated code
        private Daldevel.RemoteDesktopManager.Controls.HorizontalPanel pnlBottom;
        private System.Windows.Forms.Button butClose;
        private Daldevel.RemoteDesktopManager.Controls.HorizontalPanel pnlHistory;
        private System.Windows.Forms.DataGridView dgHistory;
        private Daldevel.RemoteDesktopManager.Controls.HorizontalPanel pnlMain;
        private System.Windows.Forms.BindingSource bsHistory;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox imStatusIcon;
        private System.Windows.Forms.Label lblOperation;
        private System.Windows.Forms.Label lblStartDateTime;
        private System.Windows.Forms.TextBox txtOperationCompletedTime;
        private System.Windows.Forms.TextBox txtOperationStartedTime;
        private System.Windows.Forms.TextBox txtOperation;
        private System.Windows.Forms.Label lblEndDateTime;
        private System.Windows.Forms.CheckBox chkUsedServiceManagementApi;
        private System.Windows.Forms.TextBox txtClientIP;
        private System.Windows.Forms.Label lblEmailOrIP;
        private System.Windows.Forms.TextBox txtErrorDescription;
        private System.Windows.Forms.Label lblErrorCode;
        private System.Windows.Forms.TextBox txtErrorCode;
        private System.Windows.Forms.Label lblErrorDescription;
        private System.Windows.Forms.Label lblDuration;
        private System.Windows.Forms.TextBox txtDuration;
        private System.Windows.Forms.Label lblRoleInstance;
        private System.Windows.Forms.TextBox txtRoleInstance;
        private System.Windows.Forms.TextBox txtDeployment;
        private System.Windows.Forms.TextBox txtHostedService;
        private System.Windows.Forms.Label lblDeployment;
        private System.Windows.Forms.Label lblHostedService;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlBottom = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.butClose = new System.Windows.Forms.Button();
            this.pnlHistory = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.lblRoleInstance = new System.Windows.Forms.Label();
            this.txtRoleInstance = new System.Windows.Forms.TextBox();
            this.txtDeployment = new System.Windows.Forms.TextBox();
            this.txtHostedService = new System.Windows.Forms.TextBox();
            this.lblDeployment = new System.Windows.Forms.Label();
            this.lblHostedService = new System.Windows.Forms.Label();
            this.lblDuration = new System.Windows.Forms.Label();
            this.txtDuration = new System.Windows.Forms.TextBox();
            this.txtErrorDescription = new System.Windows.Forms.TextBox();
            this.lblErrorCode = new System.Windows.Forms.Label();
            this.txtErrorCode = new System.Windows.Forms.TextBox();
            this.lblErrorDescription = new System.Windows.Forms.Label();
            this.chkUsedServiceManagementApi = new System.Windows.Forms.CheckBox();
            this.txtClientIP = new System.Windows.Forms.TextBox();
            this.lblEmailOrIP = new System.Windows.Forms.Label();
            this.txtOperationCompletedTime = new System.Windows.Forms.TextBox();
            this.txtOperationStartedTime = new System.Windows.Forms.TextBox();
            this.txtOperation = new System.Windows.Forms.TextBox();
            this.lblEndDateTime = new System.Windows.Forms.Label();
            this.lblStartDateTime = new System.Windows.Forms.Label();
            this.lblOperation = new System.Windows.Forms.Label();
            this.imStatusIcon = new System.Windows.Forms.PictureBox();
            this.dgHistory = new System.Windows.Forms.DataGridView();
            this.bsHistory = new System.Windows.Forms.BindingSource(this.components);
            this.pnlMain = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.pnlBottom.SuspendLayout();
            this.pnlHistory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imStatusIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsHistory)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            //
            //pnlBottom
            //
            this.pnlBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlBottom.Controls.Add(this.butClose);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Font = new System.Drawing.Font("Segoe UI", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlBottom.Location = new System.Drawing.Point(0, 404);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(624, 38);
            this.pnlBottom.TabIndex = 2;
            //
            //butClose
            //
            this.butClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.butClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butClose.Location = new System.Drawing.Point(543, 6);
            this.butClose.Name = "butClose";
            this.butClose.Size = new System.Drawing.Size(75, 26);
            this.butClose.TabIndex = 0;
            this.butClose.Text = "Close";
            this.butClose.UseVisualStyleBackColor = true;
            //
            //pnlHistory
            //
            this.pnlHistory.BackColor = System.Drawing.Color.Transparent;
            this.pnlHistory.Controls.Add(this.lblRoleInstance);
            this.pnlHistory.Controls.Add(this.txtRoleInstance);
            this.pnlHistory.Controls.Add(this.txtDeployment);
            this.pnlHistory.Controls.Add(this.txtHostedService);
            this.pnlHistory.Controls.Add(this.lblDeployment);
            this.pnlHistory.Controls.Add(this.lblHostedService);
            this.pnlHistory.Controls.Add(this.lblDuration);
            this.pnlHistory.Controls.Add(this.txtDuration);
            this.pnlHistory.Controls.Add(this.txtErrorDescription);
            this.pnlHistory.Controls.Add(this.lblErrorCode);
            this.pnlHistory.Controls.Add(this.txtErrorCode);
            this.pnlHistory.Controls.Add(this.lblErrorDescription);
            this.pnlHistory.Controls.Add(this.chkUsedServiceManagementApi);
            this.pnlHistory.Controls.Add(this.txtClientIP);
            this.pnlHistory.Controls.Add(this.lblEmailOrIP);
            this.pnlHistory.Controls.Add(this.txtOperationCompletedTime);
            this.pnlHistory.Controls.Add(this.txtOperationStartedTime);
            this.pnlHistory.Controls.Add(this.txtOperation);
            this.pnlHistory.Controls.Add(this.lblEndDateTime);
            this.pnlHistory.Controls.Add(this.lblStartDateTime);
            this.pnlHistory.Controls.Add(this.lblOperation);
            this.pnlHistory.Controls.Add(this.imStatusIcon);
            this.pnlHistory.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlHistory.Font = new System.Drawing.Font("Segoe UI", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlHistory.Location = new System.Drawing.Point(0, 218);
            this.pnlHistory.Name = "pnlHistory";
            this.pnlHistory.Size = new System.Drawing.Size(624, 186);
            this.pnlHistory.TabIndex = 1;
            //
            //lblRoleInstance
            //
            this.lblRoleInstance.AutoSize = true;
            this.lblRoleInstance.Location = new System.Drawing.Point(362, 9);
            this.lblRoleInstance.Name = "lblRoleInstance";
            this.lblRoleInstance.Size = new System.Drawing.Size(77, 15);
            this.lblRoleInstance.TabIndex = 21;
            this.lblRoleInstance.Text = "Role instance";
            //
            //txtRoleInstance
            //
            this.txtRoleInstance.Location = new System.Drawing.Point(364, 27);
            this.txtRoleInstance.Name = "txtRoleInstance";
            this.txtRoleInstance.ReadOnly = true;
            this.txtRoleInstance.Size = new System.Drawing.Size(150, 23);
            this.txtRoleInstance.TabIndex = 2;
            //
            //txtDeployment
            //
            this.txtDeployment.Location = new System.Drawing.Point(208, 27);
            this.txtDeployment.Name = "txtDeployment";
            this.txtDeployment.ReadOnly = true;
            this.txtDeployment.Size = new System.Drawing.Size(150, 23);
            this.txtDeployment.TabIndex = 1;
            //
            //txtHostedService
            //
            this.txtHostedService.Location = new System.Drawing.Point(52, 27);
            this.txtHostedService.Name = "txtHostedService";
            this.txtHostedService.ReadOnly = true;
            this.txtHostedService.Size = new System.Drawing.Size(150, 23);
            this.txtHostedService.TabIndex = 0;
            //
            //lblDeployment
            //
            this.lblDeployment.AutoSize = true;
            this.lblDeployment.Location = new System.Drawing.Point(205, 9);
            this.lblDeployment.Name = "lblDeployment";
            this.lblDeployment.Size = new System.Drawing.Size(72, 15);
            this.lblDeployment.TabIndex = 20;
            this.lblDeployment.Text = "Deployment";
            //
            //lblHostedService
            //
            this.lblHostedService.AutoSize = true;
            this.lblHostedService.Location = new System.Drawing.Point(50, 9);
            this.lblHostedService.Name = "lblHostedService";
            this.lblHostedService.Size = new System.Drawing.Size(84, 15);
            this.lblHostedService.TabIndex = 18;
            this.lblHostedService.Text = "Hosted service";
            //
            //lblDuration
            //
            this.lblDuration.AutoSize = true;
            this.lblDuration.Location = new System.Drawing.Point(362, 93);
            this.lblDuration.Name = "lblDuration";
            this.lblDuration.Size = new System.Drawing.Size(53, 15);
            this.lblDuration.TabIndex = 15;
            this.lblDuration.Text = "Duration";
            //
            //txtDuration
            //
            this.txtDuration.Location = new System.Drawing.Point(365, 111);
            this.txtDuration.Name = "txtDuration";
            this.txtDuration.ReadOnly = true;
            this.txtDuration.Size = new System.Drawing.Size(150, 23);
            this.txtDuration.TabIndex = 6;
            //
            //txtErrorDescription
            //
            this.txtErrorDescription.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtErrorDescription.Location = new System.Drawing.Point(54, 243);
            this.txtErrorDescription.Name = "txtErrorDescription";
            this.txtErrorDescription.ReadOnly = true;
            this.txtErrorDescription.Size = new System.Drawing.Size(563, 23);
            this.txtErrorDescription.TabIndex = 10;
            //
            //lblErrorCode
            //
            this.lblErrorCode.AutoSize = true;
            this.lblErrorCode.Location = new System.Drawing.Point(51, 181);
            this.lblErrorCode.Name = "lblErrorCode";
            this.lblErrorCode.Size = new System.Drawing.Size(61, 15);
            this.lblErrorCode.TabIndex = 13;
            this.lblErrorCode.Text = "Error code";
            //
            //txtErrorCode
            //
            this.txtErrorCode.Location = new System.Drawing.Point(53, 199);
            this.txtErrorCode.Name = "txtErrorCode";
            this.txtErrorCode.ReadOnly = true;
            this.txtErrorCode.Size = new System.Drawing.Size(150, 23);
            this.txtErrorCode.TabIndex = 9;
            //
            //lblErrorDescription
            //
            this.lblErrorDescription.AutoSize = true;
            this.lblErrorDescription.Location = new System.Drawing.Point(51, 225);
            this.lblErrorDescription.Name = "lblErrorDescription";
            this.lblErrorDescription.Size = new System.Drawing.Size(94, 15);
            this.lblErrorDescription.TabIndex = 11;
            this.lblErrorDescription.Text = "Error description";
            //
            //chkUsedServiceManagementApi
            //
            this.chkUsedServiceManagementApi.AutoSize = true;
            this.chkUsedServiceManagementApi.Enabled = false;
            this.chkUsedServiceManagementApi.Location = new System.Drawing.Point(209, 155);
            this.chkUsedServiceManagementApi.Name = "chkUsedServiceManagementApi";
            this.chkUsedServiceManagementApi.Size = new System.Drawing.Size(44, 19);
            this.chkUsedServiceManagementApi.TabIndex = 8;
            this.chkUsedServiceManagementApi.Text = "API";
            this.chkUsedServiceManagementApi.UseVisualStyleBackColor = true;
            //
            //txtClientIP
            //
            this.txtClientIP.Location = new System.Drawing.Point(53, 155);
            this.txtClientIP.Name = "txtClientIP";
            this.txtClientIP.ReadOnly = true;
            this.txtClientIP.Size = new System.Drawing.Size(150, 23);
            this.txtClientIP.TabIndex = 7;
            //
            //lblEmailOrIP
            //
            this.lblEmailOrIP.AutoSize = true;
            this.lblEmailOrIP.Location = new System.Drawing.Point(51, 137);
            this.lblEmailOrIP.Name = "lblEmailOrIP";
            this.lblEmailOrIP.Size = new System.Drawing.Size(51, 15);
            this.lblEmailOrIP.TabIndex = 8;
            this.lblEmailOrIP.Text = "Email/IP";
            //
            //txtOperationCompletedTime
            //
            this.txtOperationCompletedTime.Location = new System.Drawing.Point(209, 111);
            this.txtOperationCompletedTime.Name = "txtOperationCompletedTime";
            this.txtOperationCompletedTime.ReadOnly = true;
            this.txtOperationCompletedTime.Size = new System.Drawing.Size(150, 23);
            this.txtOperationCompletedTime.TabIndex = 5;
            //
            //txtOperationStartedTime
            //
            this.txtOperationStartedTime.Location = new System.Drawing.Point(53, 111);
            this.txtOperationStartedTime.Name = "txtOperationStartedTime";
            this.txtOperationStartedTime.ReadOnly = true;
            this.txtOperationStartedTime.Size = new System.Drawing.Size(150, 23);
            this.txtOperationStartedTime.TabIndex = 4;
            //
            //txtOperation
            //
            this.txtOperation.Location = new System.Drawing.Point(54, 67);
            this.txtOperation.Name = "txtOperation";
            this.txtOperation.ReadOnly = true;
            this.txtOperation.Size = new System.Drawing.Size(266, 23);
            this.txtOperation.TabIndex = 3;
            //
            //lblEndDateTime
            //
            this.lblEndDateTime.AutoSize = true;
            this.lblEndDateTime.Location = new System.Drawing.Point(206, 93);
            this.lblEndDateTime.Name = "lblEndDateTime";
            this.lblEndDateTime.Size = new System.Drawing.Size(82, 15);
            this.lblEndDateTime.TabIndex = 4;
            this.lblEndDateTime.Text = "End date/time";
            //
            //lblStartDateTime
            //
            this.lblStartDateTime.AutoSize = true;
            this.lblStartDateTime.Location = new System.Drawing.Point(51, 93);
            this.lblStartDateTime.Name = "lblStartDateTime";
            this.lblStartDateTime.Size = new System.Drawing.Size(86, 15);
            this.lblStartDateTime.TabIndex = 3;
            this.lblStartDateTime.Text = "Start date/time";
            //
            //lblOperation
            //
            this.lblOperation.AutoSize = true;
            this.lblOperation.Location = new System.Drawing.Point(51, 49);
            this.lblOperation.Name = "lblOperation";
            this.lblOperation.Size = new System.Drawing.Size(60, 15);
            this.lblOperation.TabIndex = 2;
            this.lblOperation.Text = "Operation";
            //
            //imStatusIcon
            //
            this.imStatusIcon.Location = new System.Drawing.Point(8, 18);
            this.imStatusIcon.Name = "imStatusIcon";
            this.imStatusIcon.Size = new System.Drawing.Size(32, 32);
            this.imStatusIcon.TabIndex = 1;
            this.imStatusIcon.TabStop = false;
            //
            //dgHistory
            //
            this.dgHistory.AutoGenerateColumns = false;
            this.dgHistory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgHistory.DataSource = this.bsHistory;
            this.dgHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgHistory.Location = new System.Drawing.Point(8, 8);
            this.dgHistory.Name = "dgHistory";
            this.dgHistory.Size = new System.Drawing.Size(608, 202);
            this.dgHistory.TabIndex = 0;
            this.dgHistory.CellFormatting += dgHistory_CellFormatting;
            this.dgHistory.DataError += dgHistory_DataError;
            this.dgHistory.RowEnter += dgHistory_RowEnter;
            //
            //pnlMain
            //
            this.pnlMain.BackColor = System.Drawing.Color.Transparent;
            this.pnlMain.Controls.Add(this.dgHistory);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Font = new System.Drawing.Font("Segoe UI", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Padding = new System.Windows.Forms.Padding(8);
            this.pnlMain.Size = new System.Drawing.Size(624, 218);
            this.pnlMain.TabIndex = 0;
            //
            //FrmAzureViewHistory
            //
            this.ClientSize = new System.Drawing.Size(624, 442);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlHistory);
            this.Controls.Add(this.pnlBottom);
            this.MinimumSize = new System.Drawing.Size(640, 480);
            this.Name = "FrmAzureViewHistory";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ShowInTaskbar = false;
            this.Text = "Azure History";
            this.Shown += FrmAzureViewHistory_Shown;
            this.pnlBottom.ResumeLayout(false);
            this.pnlHistory.ResumeLayout(false);
            this.pnlHistory.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imStatusIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsHistory)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
