namespace RemoteDesktopManager.AddOn.PDFAddOn
{
    partial class FrePDFConnectionSettings : System.Windows.Forms.UserControl, ISessionEditorUserControl
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        #region Methods

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.groupBoxA = new System.Windows.Forms.GroupBox();
            this.cbPDFViewerKind = new System.Windows.Forms.ComboBox();
            this.lblPDFViewer = new System.Windows.Forms.Label();
            this.butBrowse = new System.Windows.Forms.Button();
            this.lblFileName = new System.Windows.Forms.Label();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.txtPdfFilename = new System.Windows.Forms.TextBox();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.lblUseDefaultCredentials = new System.Windows.Forms.CheckBox();
            this.tabControl.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.groupBoxA.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tpGeneral);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(493, 335);
            this.tabControl.TabIndex = 0;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.groupBoxA);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(485, 309);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // groupBoxA
            // 
            this.groupBoxA.Controls.Add(this.lblUseDefaultCredentials);
            this.groupBoxA.Controls.Add(this.cbPDFViewerKind);
            this.groupBoxA.Controls.Add(this.lblPDFViewer);
            this.groupBoxA.Controls.Add(this.butBrowse);
            this.groupBoxA.Controls.Add(this.lblFileName);
            this.groupBoxA.Controls.Add(this.pictureBox);
            this.groupBoxA.Controls.Add(this.txtPdfFilename);
            this.groupBoxA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxA.Location = new System.Drawing.Point(3, 3);
            this.groupBoxA.Name = "groupBoxA";
            this.groupBoxA.Size = new System.Drawing.Size(479, 303);
            this.groupBoxA.TabIndex = 0;
            this.groupBoxA.TabStop = false;
            // 
            // cbPDFViewerKind
            // 
            this.cbPDFViewerKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPDFViewerKind.FormattingEnabled = true;
            this.cbPDFViewerKind.Items.AddRange(new object[] {
            "Default",
            "Acrobat Reader",
            "PDF-XChange Viewer",
            "PDF-XChange Viewer Pro",
            "Embedded FireFox using default PDF viewer"});
            this.cbPDFViewerKind.Location = new System.Drawing.Point(147, 88);
            this.cbPDFViewerKind.Name = "cbPDFViewerKind";
            this.cbPDFViewerKind.Size = new System.Drawing.Size(257, 21);
            this.cbPDFViewerKind.TabIndex = 18;
            this.cbPDFViewerKind.Tag = "[Value]";
            this.cbPDFViewerKind.SelectedIndexChanged += new System.EventHandler(this.cbPDFViewerKind_SelectedIndexChanged);
            // 
            // lblPDFViewer
            // 
            this.lblPDFViewer.AutoSize = true;
            this.lblPDFViewer.Location = new System.Drawing.Point(61, 91);
            this.lblPDFViewer.Name = "lblPDFViewer";
            this.lblPDFViewer.Size = new System.Drawing.Size(63, 13);
            this.lblPDFViewer.TabIndex = 17;
            this.lblPDFViewer.Text = "PDF Viewer";
            // 
            // butBrowse
            // 
            this.butBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butBrowse.Location = new System.Drawing.Point(435, 47);
            this.butBrowse.Name = "butBrowse";
            this.butBrowse.Size = new System.Drawing.Size(33, 23);
            this.butBrowse.TabIndex = 16;
            this.butBrowse.Text = "...";
            this.butBrowse.UseVisualStyleBackColor = true;
            this.butBrowse.Click += new System.EventHandler(this.butBrowse_Click);
            // 
            // lblFileName
            // 
            this.lblFileName.AutoSize = true;
            this.lblFileName.Location = new System.Drawing.Point(61, 52);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(49, 13);
            this.lblFileName.TabIndex = 0;
            this.lblFileName.Text = "Filename";
            // 
            // pictureBox
            // 
            this.pictureBox.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox.Location = new System.Drawing.Point(17, 20);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(32, 32);
            this.pictureBox.TabIndex = 14;
            this.pictureBox.TabStop = false;
            // 
            // txtPdfFilename
            // 
            this.txtPdfFilename.AcceptsReturn = true;
            this.txtPdfFilename.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPdfFilename.Location = new System.Drawing.Point(147, 49);
            this.txtPdfFilename.Name = "txtPdfFilename";
            this.txtPdfFilename.Size = new System.Drawing.Size(282, 20);
            this.txtPdfFilename.TabIndex = 1;
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "pdf";
            this.openFileDialog.Filter = "Acrobat Reader File|*.pdf";
            // 
            // lblUseDefaultCredentials
            // 
            this.lblUseDefaultCredentials.AutoSize = true;
            this.lblUseDefaultCredentials.Location = new System.Drawing.Point(147, 131);
            this.lblUseDefaultCredentials.Name = "lblUseDefaultCredentials";
            this.lblUseDefaultCredentials.Size = new System.Drawing.Size(131, 17);
            this.lblUseDefaultCredentials.TabIndex = 19;
            this.lblUseDefaultCredentials.Text = "UseDefaultCredentials";
            this.lblUseDefaultCredentials.UseVisualStyleBackColor = true;
            // 
            // FrePDFConnectionSettings
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tabControl);
            this.Name = "FrePDFConnectionSettings";
            this.Size = new System.Drawing.Size(493, 335);
            this.tabControl.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.groupBoxA.ResumeLayout(false);
            this.groupBoxA.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);

        }

        // General
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tpGeneral;
        private System.Windows.Forms.GroupBox groupBoxA;
        private System.Windows.Forms.Label lblFileName;
        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.TextBox txtPdfFilename;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.Button butBrowse;
        private System.Windows.Forms.ComboBox cbPDFViewerKind;
        private System.Windows.Forms.Label lblPDFViewer;
        private System.Windows.Forms.CheckBox lblUseDefaultCredentials;

        #endregion

        #endregion
    }
}
