using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
namespace Daldevel.RemoteDesktopManager.Forms
{
    partial class FrmProfilingViewer
    {
        private System.Windows.Forms.Button butCopy;
        private System.Windows.Forms.Button butClearLog;
        private System.Windows.Forms.TextBox txtLog;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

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
            this.txtLog = new System.Windows.Forms.TextBox();
            this.butClearLog = new System.Windows.Forms.Button();
            this.butCopy = new System.Windows.Forms.Button();
            this.horizontalPanel1 = new HorizontalPanel();
            this.butSendLogToSupport = new System.Windows.Forms.Button();
            this.butAddMarker = new System.Windows.Forms.Button();
            this.txtMarker = new System.Windows.Forms.TextBox();
            this.freWizardHeader = new FreWizardHeader();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpPerformance = new System.Windows.Forms.TabPage();
            this.tpDebugOnly = new System.Windows.Forms.TabPage();
            this.txtLogDebug = new System.Windows.Forms.TextBox();
            this.butBrowse = new System.Windows.Forms.Button();
            this.numDebugLevel = new System.Windows.Forms.NumericUpDown();
            this.lblDebugLevel = new System.Windows.Forms.Label();
            this.horizontalPanel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tpPerformance.SuspendLayout();
            this.tpDebugOnly.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDebugLevel)).BeginInit();
            this.SuspendLayout();
            // 
            // txtLog
            // 
            this.txtLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLog.Location = new System.Drawing.Point(3, 3);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtLog.Size = new System.Drawing.Size(591, 322);
            this.txtLog.TabIndex = 0;
            this.txtLog.WordWrap = false;
            // 
            // butClearLog
            // 
            this.butClearLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butClearLog.Location = new System.Drawing.Point(490, 7);
            this.butClearLog.Name = "butClearLog";
            this.butClearLog.Size = new System.Drawing.Size(75, 26);
            this.butClearLog.TabIndex = 3;
            this.butClearLog.Text = "Clear Log";
            this.butClearLog.UseVisualStyleBackColor = true;
            this.butClearLog.Click += new System.EventHandler(this.butDelete_Click);
            // 
            // butCopy
            // 
            this.butCopy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butCopy.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonCopySmall;
            this.butCopy.Location = new System.Drawing.Point(571, 7);
            this.butCopy.Name = "butCopy";
            this.butCopy.Size = new System.Drawing.Size(39, 26);
            this.butCopy.TabIndex = 4;
            this.butCopy.UseVisualStyleBackColor = true;
            this.butCopy.Click += new System.EventHandler(this.butCopy_Click);
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butSendLogToSupport);
            this.horizontalPanel1.Controls.Add(this.butAddMarker);
            this.horizontalPanel1.Controls.Add(this.txtMarker);
            this.horizontalPanel1.Controls.Add(this.butClearLog);
            this.horizontalPanel1.Controls.Add(this.butCopy);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 427);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.PaintAsHeader = false;
            this.horizontalPanel1.Size = new System.Drawing.Size(618, 38);
            this.horizontalPanel1.TabIndex = 1;
            this.horizontalPanel1.DoubleClick += new System.EventHandler(this.horizontalPanel1_DoubleClick);
            // 
            // butSendLogToSupport
            // 
            this.butSendLogToSupport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butSendLogToSupport.Location = new System.Drawing.Point(323, 7);
            this.butSendLogToSupport.Name = "butSendLogToSupport";
            this.butSendLogToSupport.Size = new System.Drawing.Size(161, 26);
            this.butSendLogToSupport.TabIndex = 2;
            this.butSendLogToSupport.Text = "Send Trace to Support";
            this.butSendLogToSupport.UseVisualStyleBackColor = true;
            this.butSendLogToSupport.Click += new System.EventHandler(this.butSendLogToSupport_Click);
            // 
            // butAddMarker
            // 
            this.butAddMarker.Location = new System.Drawing.Point(162, 7);
            this.butAddMarker.Name = "butAddMarker";
            this.butAddMarker.Size = new System.Drawing.Size(83, 26);
            this.butAddMarker.TabIndex = 1;
            this.butAddMarker.Text = "Add Marker";
            this.butAddMarker.UseVisualStyleBackColor = true;
            this.butAddMarker.Click += new System.EventHandler(this.butAddMarker_Click);
            // 
            // txtMarker
            // 
            this.txtMarker.Location = new System.Drawing.Point(5, 9);
            this.txtMarker.Name = "txtMarker";
            this.txtMarker.Size = new System.Drawing.Size(151, 23);
            this.txtMarker.TabIndex = 0;
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardProfilerLarge;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(618, 61);
            this.freWizardHeader.SubTitle = "View the performance profiling logs in real time";
            this.freWizardHeader.TabIndex = 2;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Performance profiling";
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tpPerformance);
            this.tabControl1.Controls.Add(this.tpDebugOnly);
            this.tabControl1.Location = new System.Drawing.Point(5, 67);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(605, 354);
            this.tabControl1.TabIndex = 3;
            // 
            // tpPerformance
            // 
            this.tpPerformance.Controls.Add(this.txtLog);
            this.tpPerformance.Location = new System.Drawing.Point(4, 22);
            this.tpPerformance.Name = "tpPerformance";
            this.tpPerformance.Padding = new System.Windows.Forms.Padding(3);
            this.tpPerformance.Size = new System.Drawing.Size(597, 328);
            this.tpPerformance.TabIndex = 0;
            this.tpPerformance.Text = "Performance";
            this.tpPerformance.UseVisualStyleBackColor = true;
            // 
            // tpDebugOnly
            // 
            this.tpDebugOnly.Controls.Add(this.butBrowse);
            this.tpDebugOnly.Controls.Add(this.lblDebugLevel);
            this.tpDebugOnly.Controls.Add(this.numDebugLevel);
            this.tpDebugOnly.Controls.Add(this.txtLogDebug);
            this.tpDebugOnly.Location = new System.Drawing.Point(4, 22);
            this.tpDebugOnly.Name = "tpDebugOnly";
            this.tpDebugOnly.Padding = new System.Windows.Forms.Padding(3);
            this.tpDebugOnly.Size = new System.Drawing.Size(597, 328);
            this.tpDebugOnly.TabIndex = 1;
            this.tpDebugOnly.Text = "Debug only";
            this.tpDebugOnly.UseVisualStyleBackColor = true;
            // 
            // txtLogDebug
            // 
            this.txtLogDebug.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLogDebug.Location = new System.Drawing.Point(3, 38);
            this.txtLogDebug.Multiline = true;
            this.txtLogDebug.Name = "txtLogDebug";
            this.txtLogDebug.ReadOnly = true;
            this.txtLogDebug.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtLogDebug.Size = new System.Drawing.Size(591, 287);
            this.txtLogDebug.TabIndex = 1;
            this.txtLogDebug.WordWrap = false;
            // 
            // butBrowse
            // 
            this.butBrowse.Location = new System.Drawing.Point(192, 7);
            this.butBrowse.Name = "butBrowse";
            this.butBrowse.Size = new System.Drawing.Size(28, 22);
            this.butBrowse.TabIndex = 5;
            this.butBrowse.Text = "...";
            this.butBrowse.UseVisualStyleBackColor = true;
            this.butBrowse.Click += new System.EventHandler(this.butBrowse_Click);
            // 
            // numDebugLevel
            // 
            this.numDebugLevel.Location = new System.Drawing.Point(106, 8);
            this.numDebugLevel.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numDebugLevel.Name = "numDebugLevel";
            this.numDebugLevel.Size = new System.Drawing.Size(80, 21);
            this.numDebugLevel.TabIndex = 4;
            this.numDebugLevel.ValueChanged += new System.EventHandler(this.numDebugLevel_ValueChanged);
            // 
            // lblDebugLevel
            // 
            this.lblDebugLevel.AutoSize = true;
            this.lblDebugLevel.Location = new System.Drawing.Point(6, 12);
            this.lblDebugLevel.Name = "lblDebugLevel";
            this.lblDebugLevel.Size = new System.Drawing.Size(63, 13);
            this.lblDebugLevel.TabIndex = 3;
            this.lblDebugLevel.Text = "Debug level";
            // 
            // FrmProfilingViewer
            // 
            this.ClientSize = new System.Drawing.Size(618, 465);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.horizontalPanel1);
            this.MinimumSize = new System.Drawing.Size(530, 325);
            this.Name = "FrmProfilingViewer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Performance Profiling";
            this.Load += new System.EventHandler(this.FrmViewLogFile_Load);
            this.horizontalPanel1.ResumeLayout(false);
            this.horizontalPanel1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tpPerformance.ResumeLayout(false);
            this.tpPerformance.PerformLayout();
            this.tpDebugOnly.ResumeLayout(false);
            this.tpDebugOnly.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDebugLevel)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button butSendLogToSupport;

        private HorizontalPanel horizontalPanel1;

        private System.Windows.Forms.Button butAddMarker;
        private System.Windows.Forms.TextBox txtMarker;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tpPerformance;
        private System.Windows.Forms.TabPage tpDebugOnly;
        private System.Windows.Forms.TextBox txtLogDebug;
        private System.Windows.Forms.Button butBrowse;
        private System.Windows.Forms.Label lblDebugLevel;
        private System.Windows.Forms.NumericUpDown numDebugLevel;
        private FreWizardHeader freWizardHeader;
    }
}
