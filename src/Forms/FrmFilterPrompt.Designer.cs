namespace Daldevel.RemoteDesktopManager.Forms
{
    partial class FrmFilterPrompt
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFilterPrompt));
            this.groupBoxA = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.freConnectionTreeView = new Daldevel.RemoteDesktopManager.Frames.ConnectionViews.FreConnectionTreeListView();
            this.freConnectionFilter = new Daldevel.RemoteDesktopManager.Frames.FreConnectionFilter();
            this.freWizardHeader1 = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.cmConnection = new System.Windows.Forms.ContextMenuStrip();
            this.groupBoxA.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxA
            // 
            this.groupBoxA.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.groupBoxA.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.groupBoxA.Controls.Add(this.freConnectionTreeView);
            this.groupBoxA.Controls.Add(this.freConnectionFilter);
            this.groupBoxA.Location = new System.Drawing.Point(6, 66);
            this.groupBoxA.Name = "groupBoxA";
            this.groupBoxA.Size = new System.Drawing.Size(537, 339);
            this.groupBoxA.TabIndex = 0;
            // 
            // freConnectionTreeView
            // 
            this.freConnectionTreeView.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.freConnectionTreeView.CustomFilterString = null;
            this.freConnectionTreeView.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freConnectionTreeView.Location = new System.Drawing.Point(7, 38);
            this.freConnectionTreeView.MultiSelect = true;
            this.freConnectionTreeView.Name = "freConnectionTreeView";
            this.freConnectionTreeView.Size = new System.Drawing.Size(523, 294);
            this.freConnectionTreeView.TabIndex = 1;
            // 
            // freConnectionFilter
            // 
            this.freConnectionFilter.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freConnectionFilter.Filter = null;
            this.freConnectionFilter.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freConnectionFilter.Image = ((System.Drawing.Image)(resources.GetObject("freConnectionFilter.Image")));
            this.freConnectionFilter.Location = new System.Drawing.Point(7, 9);
            this.freConnectionFilter.MaximumSize = new System.Drawing.Size(400, 50);
            this.freConnectionFilter.Name = "freConnectionFilter";
            this.freConnectionFilter.ShowFilterDialogOnDoubleClick = false;
            this.freConnectionFilter.Size = new System.Drawing.Size(353, 21);
            this.freConnectionFilter.TabIndex = 0;
            // 
            // freWizardHeader1
            // 
            this.freWizardHeader1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader1.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader1.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardSearchLarge;
            this.freWizardHeader1.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader1.Name = "freWizardHeader1";
            this.freWizardHeader1.Size = new System.Drawing.Size(549, 61);
            this.freWizardHeader1.SubTitle = "Enter a value to filter";
            this.freWizardHeader1.TabIndex = 1;
            this.freWizardHeader1.TabStop = false;
            this.freWizardHeader1.Title = "Filter Dialog";
            // 
            // cmConnection
            // 
            this.cmConnection.Name = "contextMenuStrip1";
            this.cmConnection.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.cmConnection.Size = new System.Drawing.Size(61, 4);
            this.cmConnection.Opening += new System.ComponentModel.CancelEventHandler(this.cmConnection_Opening);
            // 
            // FrmFilterPrompt
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(549, 411);
            this.Controls.Add(this.freWizardHeader1);
            this.Controls.Add(this.groupBoxA);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmFilterPrompt";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.FrmFilterPrompt_Shown);
            this.VisibleChanged += new System.EventHandler(this.FrmFilterPrompt_VisibleChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmFilterPrompt_KeyDown);
            this.groupBoxA.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Controls.OfficePanel groupBoxA;
        private System.Windows.Forms.ContextMenuStrip cmConnection;
        private Daldevel.RemoteDesktopManager.Frames.FreConnectionFilter freConnectionFilter;
        private Daldevel.RemoteDesktopManager.Frames.ConnectionViews.FreConnectionTreeListView freConnectionTreeView;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader1;
    }
}
