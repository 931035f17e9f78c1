namespace Daldevel.RemoteDesktopManager.Forms
{
    partial class FrmResetLayoutOption
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Controls.OfficePanel groupBoxA;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.Button butOk;
        private System.Windows.Forms.Label lblLicenseDate;
        private Controls.HorizontalPanel horizontalPanel;
        private System.Windows.Forms.CheckBox chkQuickAccessToolBarLayout;
        private System.Windows.Forms.CheckBox chkNavigationPaneLayout;
        private System.Windows.Forms.CheckBox chkWindowsLayout;
        private System.Windows.Forms.CheckBox chkFilterSettings;
        private System.Windows.Forms.CheckBox chkTreeColumns;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.butOk = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.groupBoxA = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.chkTreeColumns = new System.Windows.Forms.CheckBox();
            this.chkQuickAccessToolBarLayout = new System.Windows.Forms.CheckBox();
            this.chkNavigationPaneLayout = new System.Windows.Forms.CheckBox();
            this.chkWindowsLayout = new System.Windows.Forms.CheckBox();
            this.chkFilterSettings = new System.Windows.Forms.CheckBox();
            this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.horizontalPanel = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.lblLicenseDate = new System.Windows.Forms.Label();
            this.groupBoxA.SuspendLayout();
            this.horizontalPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // butOk
            // 
            this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(296, 6);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(75, 26);
            this.butOk.TabIndex = 1;
            this.butOk.Text = "OK";
            this.butOk.UseVisualStyleBackColor = true;
            this.butOk.Click += new System.EventHandler(this.butOk_Click);
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(373, 6);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 26);
            this.butCancel.TabIndex = 2;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // groupBoxA
            // 
            this.groupBoxA.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxA.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.groupBoxA.Controls.Add(this.chkTreeColumns);
            this.groupBoxA.Controls.Add(this.chkQuickAccessToolBarLayout);
            this.groupBoxA.Controls.Add(this.chkNavigationPaneLayout);
            this.groupBoxA.Controls.Add(this.chkWindowsLayout);
            this.groupBoxA.Controls.Add(this.chkFilterSettings);
            this.groupBoxA.Location = new System.Drawing.Point(6, 67);
            this.groupBoxA.Name = "groupBoxA";
            this.groupBoxA.Size = new System.Drawing.Size(440, 153);
            this.groupBoxA.TabIndex = 1;
            // 
            // chkTreeColumns
            // 
            this.chkTreeColumns.AutoSize = true;
            this.chkTreeColumns.Location = new System.Drawing.Point(95, 112);
            this.chkTreeColumns.Name = "chkTreeColumns";
            this.chkTreeColumns.Size = new System.Drawing.Size(105, 17);
            this.chkTreeColumns.TabIndex = 4;
            this.chkTreeColumns.Text = "Tree list columns";
            this.chkTreeColumns.UseVisualStyleBackColor = true;
            this.chkTreeColumns.CheckedChanged += new System.EventHandler(this.chkFilter_CheckedChanged);
            // 
            // chkQuickAccessToolBarLayout
            // 
            this.chkQuickAccessToolBarLayout.AutoSize = true;
            this.chkQuickAccessToolBarLayout.Location = new System.Drawing.Point(95, 66);
            this.chkQuickAccessToolBarLayout.Name = "chkQuickAccessToolBarLayout";
            this.chkQuickAccessToolBarLayout.Size = new System.Drawing.Size(160, 17);
            this.chkQuickAccessToolBarLayout.TabIndex = 3;
            this.chkQuickAccessToolBarLayout.Text = "Quick access tool bar layout";
            this.chkQuickAccessToolBarLayout.UseVisualStyleBackColor = true;
            this.chkQuickAccessToolBarLayout.CheckedChanged += new System.EventHandler(this.chkFilter_CheckedChanged);
            // 
            // chkNavigationPaneLayout
            // 
            this.chkNavigationPaneLayout.AutoSize = true;
            this.chkNavigationPaneLayout.Location = new System.Drawing.Point(95, 43);
            this.chkNavigationPaneLayout.Name = "chkNavigationPaneLayout";
            this.chkNavigationPaneLayout.Size = new System.Drawing.Size(137, 17);
            this.chkNavigationPaneLayout.TabIndex = 2;
            this.chkNavigationPaneLayout.Text = "Navigation pane layout";
            this.chkNavigationPaneLayout.UseVisualStyleBackColor = true;
            this.chkNavigationPaneLayout.CheckedChanged += new System.EventHandler(this.chkFilter_CheckedChanged);
            // 
            // chkWindowsLayout
            // 
            this.chkWindowsLayout.AutoSize = true;
            this.chkWindowsLayout.Location = new System.Drawing.Point(95, 20);
            this.chkWindowsLayout.Name = "chkWindowsLayout";
            this.chkWindowsLayout.Size = new System.Drawing.Size(102, 17);
            this.chkWindowsLayout.TabIndex = 1;
            this.chkWindowsLayout.Text = "Windows layout";
            this.chkWindowsLayout.UseVisualStyleBackColor = true;
            this.chkWindowsLayout.CheckedChanged += new System.EventHandler(this.chkFilter_CheckedChanged);
            // 
            // chkFilterSettings
            // 
            this.chkFilterSettings.AutoSize = true;
            this.chkFilterSettings.Location = new System.Drawing.Point(95, 89);
            this.chkFilterSettings.Name = "chkFilterSettings";
            this.chkFilterSettings.Size = new System.Drawing.Size(91, 17);
            this.chkFilterSettings.TabIndex = 0;
            this.chkFilterSettings.Text = "Filter settings";
            this.chkFilterSettings.UseVisualStyleBackColor = true;
            this.chkFilterSettings.CheckedChanged += new System.EventHandler(this.chkFilter_CheckedChanged);
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardNavigationLarge;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(452, 61);
            this.freWizardHeader.SubTitle = "Select what you want to reset";
            this.freWizardHeader.TabIndex = 0;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Reset layout of the application";
            // 
            // horizontalPanel
            // 
            this.horizontalPanel.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel.Controls.Add(this.lblLicenseDate);
            this.horizontalPanel.Controls.Add(this.butCancel);
            this.horizontalPanel.Controls.Add(this.butOk);
            this.horizontalPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel.Location = new System.Drawing.Point(0, 226);
            this.horizontalPanel.Name = "horizontalPanel";
            this.horizontalPanel.Size = new System.Drawing.Size(452, 38);
            this.horizontalPanel.TabIndex = 2;
            // 
            // lblLicenseDate
            // 
            this.lblLicenseDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblLicenseDate.AutoSize = true;
            this.lblLicenseDate.ForeColor = System.Drawing.Color.Navy;
            this.lblLicenseDate.Location = new System.Drawing.Point(12, 12);
            this.lblLicenseDate.Name = "lblLicenseDate";
            this.lblLicenseDate.Size = new System.Drawing.Size(0, 15);
            this.lblLicenseDate.TabIndex = 0;
            // 
            // FrmResetLayoutOption
            // 
            this.AcceptButton = this.butOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(452, 264);
            this.Controls.Add(this.groupBoxA);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.horizontalPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmResetLayoutOption";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Reset Layout Options";
            this.groupBoxA.ResumeLayout(false);
            this.groupBoxA.PerformLayout();
            this.horizontalPanel.ResumeLayout(false);
            this.horizontalPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
