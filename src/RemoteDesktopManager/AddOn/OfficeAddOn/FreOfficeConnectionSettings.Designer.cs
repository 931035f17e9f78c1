namespace RemoteDesktopManager.AddOn.OfficeAddOn
{
    partial class FreOfficeConnectionSettings : System.Windows.Forms.UserControl, ISessionEditorUserControl2, ISessionEditorUserControl3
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
            this.butOpenEmbedded = new System.Windows.Forms.Button();
            this.txtFileNameEmbedded = new System.Windows.Forms.TextBox();
            this.rbEmbedded = new System.Windows.Forms.RadioButton();
            this.butOpenLink = new System.Windows.Forms.Button();
            this.pictureBoxA = new System.Windows.Forms.PictureBox();
            this.txtFileNameLocalShortcut = new System.Windows.Forms.TextBox();
            this.rbLocalShortcut = new System.Windows.Forms.RadioButton();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.tabControl.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.groupBoxA.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxA)).BeginInit();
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
            this.groupBoxA.Controls.Add(this.butOpenEmbedded);
            this.groupBoxA.Controls.Add(this.txtFileNameEmbedded);
            this.groupBoxA.Controls.Add(this.rbEmbedded);
            this.groupBoxA.Controls.Add(this.butOpenLink);
            this.groupBoxA.Controls.Add(this.pictureBoxA);
            this.groupBoxA.Controls.Add(this.txtFileNameLocalShortcut);
            this.groupBoxA.Controls.Add(this.rbLocalShortcut);
            this.groupBoxA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxA.Location = new System.Drawing.Point(3, 3);
            this.groupBoxA.Name = "groupBoxA";
            this.groupBoxA.Size = new System.Drawing.Size(479, 303);
            this.groupBoxA.TabIndex = 0;
            this.groupBoxA.TabStop = false;
            // 
            // butOpenEmbedded
            // 
            this.butOpenEmbedded.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butOpenEmbedded.Location = new System.Drawing.Point(440, 120);
            this.butOpenEmbedded.Name = "butOpenEmbedded";
            this.butOpenEmbedded.Size = new System.Drawing.Size(33, 23);
            this.butOpenEmbedded.TabIndex = 20;
            this.butOpenEmbedded.Text = "...";
            this.butOpenEmbedded.UseVisualStyleBackColor = true;
            this.butOpenEmbedded.Click += new System.EventHandler(this.butOpenEmbedded_Click);
            // 
            // txtFileNameEmbedded
            // 
            this.txtFileNameEmbedded.AcceptsReturn = true;
            this.txtFileNameEmbedded.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFileNameEmbedded.Location = new System.Drawing.Point(79, 121);
            this.txtFileNameEmbedded.Name = "txtFileNameEmbedded";
            this.txtFileNameEmbedded.Size = new System.Drawing.Size(355, 20);
            this.txtFileNameEmbedded.TabIndex = 19;
            // 
            // rbEmbedded
            // 
            this.rbEmbedded.AutoSize = true;
            this.rbEmbedded.Location = new System.Drawing.Point(65, 91);
            this.rbEmbedded.Name = "rbEmbedded";
            this.rbEmbedded.Size = new System.Drawing.Size(76, 17);
            this.rbEmbedded.TabIndex = 18;
            this.rbEmbedded.TabStop = true;
            this.rbEmbedded.Text = "Embedded";
            this.rbEmbedded.UseVisualStyleBackColor = true;
            this.rbEmbedded.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // butOpenLink
            // 
            this.butOpenLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butOpenLink.Location = new System.Drawing.Point(440, 52);
            this.butOpenLink.Name = "butOpenLink";
            this.butOpenLink.Size = new System.Drawing.Size(33, 23);
            this.butOpenLink.TabIndex = 16;
            this.butOpenLink.Text = "...";
            this.butOpenLink.UseVisualStyleBackColor = true;
            this.butOpenLink.Click += new System.EventHandler(this.butOpenLocalShortcut_Click);
            // 
            // pictureBoxA
            // 
            this.pictureBoxA.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxA.Location = new System.Drawing.Point(17, 20);
            this.pictureBoxA.Name = "pictureBoxA";
            this.pictureBoxA.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxA.TabIndex = 14;
            this.pictureBoxA.TabStop = false;
            // 
            // txtFileNameLocalShortcut
            // 
            this.txtFileNameLocalShortcut.AcceptsReturn = true;
            this.txtFileNameLocalShortcut.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFileNameLocalShortcut.Location = new System.Drawing.Point(79, 53);
            this.txtFileNameLocalShortcut.Name = "txtFileNameLocalShortcut";
            this.txtFileNameLocalShortcut.Size = new System.Drawing.Size(355, 20);
            this.txtFileNameLocalShortcut.TabIndex = 1;
            // 
            // rbLocalShortcut
            // 
            this.rbLocalShortcut.AutoSize = true;
            this.rbLocalShortcut.Location = new System.Drawing.Point(62, 30);
            this.rbLocalShortcut.Name = "rbLocalShortcut";
            this.rbLocalShortcut.Size = new System.Drawing.Size(92, 17);
            this.rbLocalShortcut.TabIndex = 17;
            this.rbLocalShortcut.TabStop = true;
            this.rbLocalShortcut.Text = "Local shortcut";
            this.rbLocalShortcut.UseVisualStyleBackColor = true;
            this.rbLocalShortcut.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "Office";
            this.openFileDialog.Filter = "Acrobat Reader File|*.Office";
            // 
            // FreOfficeConnectionSettings
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tabControl);
            this.Name = "FreOfficeConnectionSettings";
            this.Size = new System.Drawing.Size(493, 335);
            this.tabControl.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.groupBoxA.ResumeLayout(false);
            this.groupBoxA.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxA)).EndInit();
            this.ResumeLayout(false);

        }

        // General
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tpGeneral;
        private System.Windows.Forms.GroupBox groupBoxA;
        private System.Windows.Forms.PictureBox pictureBoxA;
        private System.Windows.Forms.TextBox txtFileNameLocalShortcut;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.Button butOpenLink;
        private System.Windows.Forms.Button butOpenEmbedded;
        private System.Windows.Forms.TextBox txtFileNameEmbedded;
        private System.Windows.Forms.RadioButton rbEmbedded;
        private System.Windows.Forms.RadioButton rbLocalShortcut;
        
        #endregion

        #endregion
    }
}
