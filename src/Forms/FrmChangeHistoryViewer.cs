/*
 * Shows change history text read-only in a resizable dialog, with a single OK button that closes
 * it. The text can be set through the constructor or the ChangeHistory property.
 */
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmChangeHistoryViewer : FrmBorder
    {
        public FrmChangeHistoryViewer(string changeHistory)
        {
            // This needs txtChangeHistory to exist already. Otherwise the assignment would fail.
            this.txtChangeHistory.Text = changeHistory;
        }

        /// <summary>
        /// Reads and writes the rich text box directly, so it reflects any later change.
        /// </summary>
        public string ChangeHistory
        {
            set { this.txtChangeHistory.Text = value; }
            get { return this.txtChangeHistory.Text; }
        }
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.InitializeComponent();

            this.Icon = Daldevel.RemoteDesktopManager.Managers.UIManager.ApplicationIcon;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmChangeHistoryViewer));
            this.imageListListView = new System.Windows.Forms.ImageList();
            this.txtChangeHistory = new Daldevel.RemoteDesktopManager.Controls.EnhancedRichTextBox();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.butOk = new System.Windows.Forms.Button();
            this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageListListView
            // 
            this.imageListListView.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListListView.ImageSize = new System.Drawing.Size(32, 32);
            this.imageListListView.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // txtChangeHistory
            // 
            this.txtChangeHistory.AcceptsTab = true;
            this.txtChangeHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtChangeHistory.Location = new System.Drawing.Point(0, 61);
            this.txtChangeHistory.Name = "txtChangeHistory";
            this.txtChangeHistory.ReadOnly = true;
            this.txtChangeHistory.Size = new System.Drawing.Size(574, 215);
            this.txtChangeHistory.TabIndex = 28;
            this.txtChangeHistory.Text = resources.GetString("txtChangeHistory.Text");
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 276);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(574, 38);
            this.horizontalPanel1.TabIndex = 27;
            // 
            // butOk
            // 
            this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(477, 6);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(75, 26);
            this.butOk.TabIndex = 2;
            this.butOk.Text = "OK";
            this.butOk.UseVisualStyleBackColor = true;
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = Daldevel.RemoteDesktopManager.Properties.Resources.DashboardChangeHistoryLarge;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(574, 61);
            this.freWizardHeader.SubTitle = "View the change history of the selected add-on.";
            this.freWizardHeader.TabIndex = 1;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Change history";
            // 
            // FrmChangeHistoryViewer
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(574, 314);
            this.Controls.Add(this.txtChangeHistory);
            this.Controls.Add(this.horizontalPanel1);
            this.Controls.Add(this.freWizardHeader);
            this.MinimumSize = new System.Drawing.Size(350, 350);
            this.Name = "FrmChangeHistoryViewer";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.horizontalPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
