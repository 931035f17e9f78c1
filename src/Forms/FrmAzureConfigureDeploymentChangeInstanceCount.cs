/*
 * Shows a dialog for choosing a role instance count from 1 to 9999 with a numeric spinner, exposed
 * to the caller as the int InstanceCount. It also shows warning text recommending at least two
 * instances, plus link labels. Clicking a link label opens that label's own text in a browser
 * through WebBrowserConnector.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmAzureConfigureDeploymentChangeInstanceCount : FrmBorder
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.Button butOk;
        private Daldevel.RemoteDesktopManager.Controls.OfficePanel pnlContainer;
        private Daldevel.RemoteDesktopManager.Controls.HorizontalPanel horizontalPanel1;
        private System.Windows.Forms.Label lblInstanceCount;
        private System.Windows.Forms.NumericUpDown numInstanceCount;
        private LinkLabel lblLinkFindMoreSolutionsInTheWindowsAzureSupportForum;
        private LinkLabel lblLinkForMoreInformationPleaseVisit;
        private LinkLabel lblLinkDoingSoAlsoEnablesCoverageOfTheWindowsAzureComputeSLA;
        private Label lblFindMoreSolutionsInTheWindowsAzureSupportForum;
        private Label lblForMoreInformationPleaseVisit;
        private Label lblDoingSoAlsoEnablesCoverageOfTheWindowsAzureComputeSLA;
        private Label lblWarningWeRecommendThatYouDeployAtLeastTwoInstancesPerRoleToEnsureHighAvailability;
        private Label lblWarning;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;

        public int InstanceCount
        {
            // The spinner has no decimal places, so the decimal value is whole and converts
            // exactly, for example 3m becomes 3.
            get { return Convert.ToInt32(numInstanceCount.Value); }
            // Values outside Minimum 1 and Maximum 9999 make NumericUpDown throw
            // ArgumentOutOfRangeException, so InstanceCount = 0 fails.
            set { numInstanceCount.Value = value; }
        }

        protected override string PlacementID
        {
            get { return DefaultPlacementID; }
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            InitializeComponent();
        }

        /// <summary>
        /// The label's Text is used as the address, so changing a link's text changes where it
        /// opens. A sender that is not a LinkLabel is ignored.
        /// </summary>
        private void link_Click(object sender, EventArgs e)
        {
            LinkLabel lbl = sender as LinkLabel;
            if (lbl == null)
                return;

            WebBrowserConnector.OpenBrowser(lbl.Text);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// BeginInit and EndInit wrap the spinner setup, so Minimum, Maximum and Value are applied
        /// together rather than checked one by one.
        /// </summary>
        private void InitializeComponent()
        {
            this.butCancel = new System.Windows.Forms.Button();
            this.butOk = new System.Windows.Forms.Button();
            pnlContainer = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            lblLinkFindMoreSolutionsInTheWindowsAzureSupportForum = new System.Windows.Forms.LinkLabel();
            lblFindMoreSolutionsInTheWindowsAzureSupportForum = new System.Windows.Forms.Label();
            lblLinkForMoreInformationPleaseVisit = new System.Windows.Forms.LinkLabel();
            lblForMoreInformationPleaseVisit = new System.Windows.Forms.Label();
            lblLinkDoingSoAlsoEnablesCoverageOfTheWindowsAzureComputeSLA = new System.Windows.Forms.LinkLabel();
            lblDoingSoAlsoEnablesCoverageOfTheWindowsAzureComputeSLA = new System.Windows.Forms.Label();
            lblWarningWeRecommendThatYouDeployAtLeastTwoInstancesPerRoleToEnsureHighAvailability = new System.Windows.Forms.Label();
            lblWarning = new System.Windows.Forms.Label();
            this.lblInstanceCount = new System.Windows.Forms.Label();
            this.numInstanceCount = new System.Windows.Forms.NumericUpDown();
            this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.pnlContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numInstanceCount)).BeginInit();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            // butCancel
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(367, 7);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(83, 26);
            this.butCancel.TabIndex = 1;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // butOk
            this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(278, 7);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(83, 26);
            this.butOk.TabIndex = 0;
            this.butOk.Text = "Ok";
            this.butOk.UseVisualStyleBackColor = true;
            // pnlContainer
            this.pnlContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlContainer.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlContainer.Controls.Add(lblLinkFindMoreSolutionsInTheWindowsAzureSupportForum);
            this.pnlContainer.Controls.Add(lblFindMoreSolutionsInTheWindowsAzureSupportForum);
            this.pnlContainer.Controls.Add(lblLinkForMoreInformationPleaseVisit);
            this.pnlContainer.Controls.Add(lblForMoreInformationPleaseVisit);
            this.pnlContainer.Controls.Add(lblLinkDoingSoAlsoEnablesCoverageOfTheWindowsAzureComputeSLA);
            this.pnlContainer.Controls.Add(lblDoingSoAlsoEnablesCoverageOfTheWindowsAzureComputeSLA);
            this.pnlContainer.Controls.Add(lblWarningWeRecommendThatYouDeployAtLeastTwoInstancesPerRoleToEnsureHighAvailability);
            this.pnlContainer.Controls.Add(lblWarning);
            this.pnlContainer.Controls.Add(this.lblInstanceCount);
            this.pnlContainer.Controls.Add(this.numInstanceCount);
            this.pnlContainer.Location = new System.Drawing.Point(5, 65);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new System.Drawing.Size(444, 250);
            this.pnlContainer.TabIndex = 1;
            // lblLinkFindMoreSolutionsInTheWindowsAzureSupportForum
            this.lblLinkFindMoreSolutionsInTheWindowsAzureSupportForum.AutoSize = true;
            this.lblLinkFindMoreSolutionsInTheWindowsAzureSupportForum.Location = new System.Drawing.Point(8, 221);
            this.lblLinkFindMoreSolutionsInTheWindowsAzureSupportForum.Name = "lblLinkFindMoreSolutionsInTheWindowsAzureSupportForum";
            this.lblLinkFindMoreSolutionsInTheWindowsAzureSupportForum.Size = new System.Drawing.Size(400, 13);
            this.lblLinkFindMoreSolutionsInTheWindowsAzureSupportForum.TabIndex = 9;
            this.lblLinkFindMoreSolutionsInTheWindowsAzureSupportForum.TabStop = true;
            this.lblLinkFindMoreSolutionsInTheWindowsAzureSupportForum.Text =
                "http://social.msdn.microsoft.com/Forums/en-US/category/windowsazureplatform/";
            this.lblLinkFindMoreSolutionsInTheWindowsAzureSupportForum.Click +=
                new System.EventHandler(link_Click);
            // lblFindMoreSolutionsInTheWindowsAzureSupportForum
            this.lblFindMoreSolutionsInTheWindowsAzureSupportForum.AutoSize = true;
            this.lblFindMoreSolutionsInTheWindowsAzureSupportForum.Location = new System.Drawing.Point(8, 208);
            this.lblFindMoreSolutionsInTheWindowsAzureSupportForum.Name = "lblFindMoreSolutionsInTheWindowsAzureSupportForum";
            this.lblFindMoreSolutionsInTheWindowsAzureSupportForum.Size = new System.Drawing.Size(281, 13);
            this.lblFindMoreSolutionsInTheWindowsAzureSupportForum.TabIndex = 8;
            this.lblFindMoreSolutionsInTheWindowsAzureSupportForum.Text =
                "Find more solutions in the Windows Azure support forum.";
            // lblLinkForMoreInformationPleaseVisit
            this.lblLinkForMoreInformationPleaseVisit.AutoSize = true;
            this.lblLinkForMoreInformationPleaseVisit.Location = new System.Drawing.Point(8, 182);
            this.lblLinkForMoreInformationPleaseVisit.Name = "lblLinkForMoreInformationPleaseVisit";
            this.lblLinkForMoreInformationPleaseVisit.Size = new System.Drawing.Size(351, 13);
            this.lblLinkForMoreInformationPleaseVisit.TabIndex = 7;
            this.lblLinkForMoreInformationPleaseVisit.TabStop = true;
            this.lblLinkForMoreInformationPleaseVisit.Tag = "[Value]";
            this.lblLinkForMoreInformationPleaseVisit.Text =
                "http://msdn.microsoft.com/en-us/library/windowsazure/gg236576.aspx";
            this.lblLinkForMoreInformationPleaseVisit.Click += new System.EventHandler(link_Click);
            // lblForMoreInformationPleaseVisit
            this.lblForMoreInformationPleaseVisit.AutoSize = true;
            this.lblForMoreInformationPleaseVisit.Location = new System.Drawing.Point(8, 169);
            this.lblForMoreInformationPleaseVisit.Name = "lblForMoreInformationPleaseVisit";
            this.lblForMoreInformationPleaseVisit.Size = new System.Drawing.Size(167, 13);
            this.lblForMoreInformationPleaseVisit.TabIndex = 6;
            this.lblForMoreInformationPleaseVisit.Text = "For more information please visit.";
            // lblLinkDoingSoAlsoEnablesCoverageOfTheWindowsAzureComputeSLA
            this.lblLinkDoingSoAlsoEnablesCoverageOfTheWindowsAzureComputeSLA.AutoSize = true;
            this.lblLinkDoingSoAlsoEnablesCoverageOfTheWindowsAzureComputeSLA.Location = new System.Drawing.Point(8, 141);
            this.lblLinkDoingSoAlsoEnablesCoverageOfTheWindowsAzureComputeSLA.Name = "lblLinkDoingSoAlsoEnablesCoverageOfTheWindowsAzureComputeSLA";
            this.lblLinkDoingSoAlsoEnablesCoverageOfTheWindowsAzureComputeSLA.Size = new System.Drawing.Size(386, 13);
            this.lblLinkDoingSoAlsoEnablesCoverageOfTheWindowsAzureComputeSLA.TabIndex = 5;
            this.lblLinkDoingSoAlsoEnablesCoverageOfTheWindowsAzureComputeSLA.TabStop = true;
            this.lblLinkDoingSoAlsoEnablesCoverageOfTheWindowsAzureComputeSLA.Tag = "[Value]";
            this.lblLinkDoingSoAlsoEnablesCoverageOfTheWindowsAzureComputeSLA.Text =
                "http://www.microsoft.com/download/en/details.aspx?displaylang=en&id=24434";
            this.lblLinkDoingSoAlsoEnablesCoverageOfTheWindowsAzureComputeSLA.Click += new System.EventHandler(link_Click);
            // lblDoingSoAlsoEnablesCoverageOfTheWindowsAzureComputeSLA
            this.lblDoingSoAlsoEnablesCoverageOfTheWindowsAzureComputeSLA.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDoingSoAlsoEnablesCoverageOfTheWindowsAzureComputeSLA.Location = new System.Drawing.Point(8, 115);
            this.lblDoingSoAlsoEnablesCoverageOfTheWindowsAzureComputeSLA.Name = "lblDoingSoAlsoEnablesCoverageOfTheWindowsAzureComputeSLA";
            this.lblDoingSoAlsoEnablesCoverageOfTheWindowsAzureComputeSLA.Size = new System.Drawing.Size(428, 26);
            this.lblDoingSoAlsoEnablesCoverageOfTheWindowsAzureComputeSLA.TabIndex = 4;
            this.lblDoingSoAlsoEnablesCoverageOfTheWindowsAzureComputeSLA.Text =
                "Doing so also enables coverage of the Windows Azure Compute SLA, which guarantees 99.95% uptime.";
            // lblWarningWeRecommendThatYouDeployAtLeastTwoInstancesPerRoleToEnsureHighAvailability
            this.lblWarningWeRecommendThatYouDeployAtLeastTwoInstancesPerRoleToEnsureHighAvailability.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblWarningWeRecommendThatYouDeployAtLeastTwoInstancesPerRoleToEnsureHighAvailability.Location = new System.Drawing.Point(8, 83);
            this.lblWarningWeRecommendThatYouDeployAtLeastTwoInstancesPerRoleToEnsureHighAvailability.Name = "lblWarningWeRecommendThatYouDeployAtLeastTwoInstancesPerRoleToEnsureHighAvailability";
            this.lblWarningWeRecommendThatYouDeployAtLeastTwoInstancesPerRoleToEnsureHighAvailability.Size = new System.Drawing.Size(428, 32);
            this.lblWarningWeRecommendThatYouDeployAtLeastTwoInstancesPerRoleToEnsureHighAvailability.TabIndex = 3;
            this.lblWarningWeRecommendThatYouDeployAtLeastTwoInstancesPerRoleToEnsureHighAvailability.Text =
                "We recommend that you deploy at least two instances per role to ensure high availability in case one of the instances becomes unavailable.";
            // lblWarning
            this.lblWarning.AutoSize = true;
            this.lblWarning.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                ((byte)(0)));
            this.lblWarning.ForeColor = Color.Red;
            this.lblWarning.Location = new System.Drawing.Point(8, 67);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new System.Drawing.Size(62, 16);
            this.lblWarning.TabIndex = 2;
            this.lblWarning.Text = "Warning";
            // lblInstanceCount
            this.lblInstanceCount.AutoSize = true;
            this.lblInstanceCount.Location = new System.Drawing.Point(8, 26);
            this.lblInstanceCount.Name = "lblInstanceCount";
            this.lblInstanceCount.Size = new System.Drawing.Size(79, 13);
            this.lblInstanceCount.TabIndex = 0;
            this.lblInstanceCount.Text = "Instance count";
            // numInstanceCount
            this.numInstanceCount.Location = new System.Drawing.Point(93, 24);
            this.numInstanceCount.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numInstanceCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numInstanceCount.Name = "numInstanceCount";
            this.numInstanceCount.Size = new System.Drawing.Size(58, 21);
            this.numInstanceCount.TabIndex = 1;
            this.numInstanceCount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // freWizardHeader
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.AzureDeploymentSpinNumberLarge;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(454, 61);
            this.freWizardHeader.SubTitle = "Please modify role instance count";
            this.freWizardHeader.TabIndex = 0;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Configure Deployment Instance Count";
            // horizontalPanel1
            horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            horizontalPanel1.Controls.Add(this.butCancel);
            horizontalPanel1.Controls.Add(this.butOk);
            horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            horizontalPanel1.Location = new System.Drawing.Point(0, 321);
            horizontalPanel1.Name = "horizontalPanel1";
            horizontalPanel1.Size = new System.Drawing.Size(454, 38);
            horizontalPanel1.TabIndex = 2;
            // FrmAzureConfigureDeploymentChangeInstanceCount
            this.AcceptButton = this.butOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(454, 359);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.pnlContainer);
            this.Controls.Add(horizontalPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAzureConfigureDeploymentChangeInstanceCount";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.pnlContainer.ResumeLayout(false);
            this.pnlContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numInstanceCount)).EndInit();
            horizontalPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
