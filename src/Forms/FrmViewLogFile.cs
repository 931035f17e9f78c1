/*
 * Shows a block of text, usually a log file's contents, in a read-only, non-wrapping text box,
 * with buttons to copy it, open its folder or delete the file. The four-argument constructor
 * stores the file name and options that the click and Shown handlers read later. When scrollToEnd
 * is set, the view jumps to the last line once the form is displayed.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmViewLogFile : FrmBorder
    {
        #region Variables

        private System.Windows.Forms.Button butCopy;
        private System.Windows.Forms.Button butClearLog;
        private System.Windows.Forms.Button butOpen;
        private System.Windows.Forms.LinkLabel lblFileName;
        private System.Windows.Forms.TextBox txtLog;
        private readonly System.ComponentModel.Container components;
        private HorizontalPanel horizontalPanel1;
        /// <summary>
        /// Read by Clear Log and Open Folder; when null, the Open Folder button is hidden.
        /// </summary>
        private readonly string fileName;

        private readonly bool scrollToEnd;
        internal Frames.FreWizardHeader freWizardHeader;

        #endregion

        #region Constructors / Destructor

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtLog = new System.Windows.Forms.TextBox();
            this.butClearLog = new System.Windows.Forms.Button();
            this.butOpen = new System.Windows.Forms.Button();
            this.butCopy = new System.Windows.Forms.Button();
            this.lblFileName = new System.Windows.Forms.LinkLabel();
            this.horizontalPanel1 = new Controls.HorizontalPanel();
            this.freWizardHeader = new Frames.FreWizardHeader();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtLog
            // 
            this.txtLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLog.Location = new System.Drawing.Point(5, 63);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtLog.Size = new System.Drawing.Size(613, 334);
            this.txtLog.TabIndex = 0;
            this.txtLog.WordWrap = false;
            // 
            // butClearLog
            // 
            this.butClearLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butClearLog.Location = new System.Drawing.Point(483, 7);
            this.butClearLog.Name = "butClearLog";
            this.butClearLog.Size = new System.Drawing.Size(75, 26);
            this.butClearLog.TabIndex = 3;
            this.butClearLog.Text = "Clear Log";
            this.butClearLog.UseVisualStyleBackColor = true;
            this.butClearLog.Click += new System.EventHandler(this.butDelete_Click);
            // 
            // butOpen
            // 
            this.butOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butOpen.Location = new System.Drawing.Point(402, 7);
            this.butOpen.Name = "butOpen";
            this.butOpen.Size = new System.Drawing.Size(75, 26);
            this.butOpen.TabIndex = 2;
            this.butOpen.Text = "Open Folder";
            this.butOpen.UseVisualStyleBackColor = true;
            this.butOpen.Click += new System.EventHandler(this.butOpenFolder_Click);
            // 
            // butCopy
            // 
            this.butCopy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butCopy.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonCopySmall;
            this.butCopy.Location = new System.Drawing.Point(562, 7);
            this.butCopy.Name = "butCopy";
            this.butCopy.Size = new System.Drawing.Size(54, 26);
            this.butCopy.TabIndex = 4;
            this.butCopy.UseVisualStyleBackColor = true;
            this.butCopy.Click += new System.EventHandler(this.butCopy_Click);
            // 
            // lblFileName
            // 
            this.lblFileName.ActiveLinkColor = System.Drawing.Color.Blue;
            this.lblFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFileName.AutoEllipsis = true;
            this.lblFileName.BackColor = System.Drawing.Color.Transparent;
            this.lblFileName.DisabledLinkColor = System.Drawing.Color.Blue;
            this.lblFileName.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFileName.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lblFileName.LinkColor = System.Drawing.Color.Blue;
            this.lblFileName.Location = new System.Drawing.Point(12, 12);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(387, 16);
            this.lblFileName.TabIndex = 1;
            this.lblFileName.TabStop = true;
            this.lblFileName.Text = "filename";
            this.lblFileName.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblFileName_LinkClicked);
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butClearLog);
            this.horizontalPanel1.Controls.Add(this.lblFileName);
            this.horizontalPanel1.Controls.Add(this.butOpen);
            this.horizontalPanel1.Controls.Add(this.butCopy);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 404);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(624, 38);
            this.horizontalPanel1.TabIndex = 5;
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Image = null;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(624, 61);
            this.freWizardHeader.SubTitle = "View content";
            this.freWizardHeader.TabIndex = 6;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "";
            // 
            // FrmViewLogFile
            // 
            this.ClientSize = new System.Drawing.Size(624, 442);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.horizontalPanel1);
            this.Controls.Add(this.txtLog);
            this.MinimumSize = new System.Drawing.Size(640, 480);
            this.Name = "FrmViewLogFile";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Log File";
            this.Load += new System.EventHandler(this.FrmViewLogFile_Load);
            this.Shown += new System.EventHandler(this.FrmViewLogFile_Shown);
            this.horizontalPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Leaves fileName null and scrollToEnd false, so nothing is scrolled and the file buttons
        /// have no file to act on.
        /// </summary>
        public FrmViewLogFile()
        {            
            InitializeComponent();

            freWizardHeader.Title = ApplicationManager.Descriptor.ApplicationName;            
            freWizardHeader.SubTitle = UIResources.FrmViewLogFile_WizardSubTitle;
        }

        public FrmViewLogFile(string text, string fileName, bool scrollToEnd, bool canClear)
        {
            InitializeComponent();
            txtLog.Text = text;
            lblFileName.Text = fileName;
            this.fileName = fileName;
            this.scrollToEnd = scrollToEnd;

            // The folder handler derives its path from fileName, so the button only appears when a
            // name was given.
            butOpen.Visible = (fileName != null);
            butClearLog.Visible = canClear;

            this.CloseOnEscape = true;

            freWizardHeader.Title = ApplicationManager.Descriptor.ApplicationName;            
            freWizardHeader.SubTitle = UIResources.FrmViewLogFile_WizardSubTitle;
        }

        protected override string PlacementID { get { return DefaultPlacementID; } }

        #endregion

        #region Event Handlers

        public void ScrollToEnd()
        {
            WinFormsUtils.ScrollToEnd(txtLog);
        }

        private void FrmViewLogFile_Load(object sender, EventArgs e)
        {
            // A read-only text box otherwise paints with the control background; this gives it the
            // normal window color.
            txtLog.BackColor = System.Drawing.SystemColors.Window;
        }

        private void FrmViewLogFile_Shown(object sender, EventArgs e)
        {
            if (scrollToEnd)
                WinFormsUtils.ScrollToEnd(txtLog);
        }

        private void butCopy_Click(object sender, EventArgs e)
        {
            ClipboardManager.SetText(txtLog.Text);
        }

        /// <summary>
        /// The file on disk is deleted first and then the view is emptied; if the file is already
        /// gone, the text stays as it is.
        /// </summary>
        private void butDelete_Click(object sender, EventArgs e)
        {
            if (!File.Exists(fileName))
                return;

            File.Delete(fileName);
            txtLog.Clear();
        }

        private void butOpenFolder_Click(object sender, EventArgs e)
        {
            string folder = Path.GetDirectoryName(fileName);
            FileManager.BrowseFolder(folder);
        }

        /// <summary>
        /// Passes the label text, which the constructor set to the file name, to the process
        /// starter.
        /// </summary>
        private void lblFileName_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            BusinessHelper.StartProcess(lblFileName.Text);
        }

        #endregion
    }
}
