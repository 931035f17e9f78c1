using System.ComponentModel;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmCompare : FrmBorder
    {
        private IContainer components = null;
        private Button butClose;
        private HorizontalPanel horizontalPanel;
        private WebBrowser webBrowser;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;

        public FrmCompare(string html)
        {
            this.webBrowser.DocumentText = html;
            this.webBrowser.Focus();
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

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.butClose = new System.Windows.Forms.Button();
            this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.horizontalPanel = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.horizontalPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // butClose
            // 
            this.butClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butClose.Location = new System.Drawing.Point(841, 7);
            this.butClose.Name = "butClose";
            this.butClose.Size = new System.Drawing.Size(75, 26);
            this.butClose.TabIndex = 2;
            this.butClose.Text = "Close";
            this.butClose.UseVisualStyleBackColor = true;
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardCompareLarge;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(924, 61);
            this.freWizardHeader.SubTitle = "Identifies differences in the XML representation of two session modifications.";
            this.freWizardHeader.TabIndex = 3;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Compare Session Modifications";
            // 
            // horizontalPanel
            // 
            this.horizontalPanel.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel.Controls.Add(this.butClose);
            this.horizontalPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel.Location = new System.Drawing.Point(0, 488);
            this.horizontalPanel.Name = "horizontalPanel";
            this.horizontalPanel.Size = new System.Drawing.Size(924, 38);
            this.horizontalPanel.TabIndex = 22;
            // 
            // webBrowser
            // 
            this.webBrowser.AllowNavigation = false;
            this.webBrowser.AllowWebBrowserDrop = false;
            this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser.Location = new System.Drawing.Point(0, 61);
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.ScriptErrorsSuppressed = true;
            this.webBrowser.ScrollBarsEnabled = false;
            this.webBrowser.Size = new System.Drawing.Size(924, 427);
            this.webBrowser.TabIndex = 23;
            // 
            // FrmCompare
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.butClose;
            this.ClientSize = new System.Drawing.Size(924, 526);
            this.Controls.Add(this.webBrowser);
            this.Controls.Add(this.horizontalPanel);
            this.Controls.Add(this.freWizardHeader);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(440, 275);
            this.Name = "FrmCompare";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.horizontalPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
