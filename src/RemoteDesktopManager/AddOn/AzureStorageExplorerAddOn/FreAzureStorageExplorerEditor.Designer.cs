namespace RemoteDesktopManager.AddOn.AzureStorageExplorerAddOn
{
	partial class FreAzureStorageExplorerEditor
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tpGeneral = new System.Windows.Forms.TabPage();
			this.groupBoxA = new System.Windows.Forms.GroupBox();
			this.frePasswordTextBox = new Daldevel.RemoteDesktopManager.Frames.FrePasswordTextBox();
			this.txtAccountSharedKey = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
			this.chkUseXLargeImageForRoot = new System.Windows.Forms.CheckBox();
			this.chkShowFilesInTreeView = new System.Windows.Forms.CheckBox();
			this.butTestConnection = new System.Windows.Forms.Button();
			this.chkUseDevelopmentStorage = new System.Windows.Forms.CheckBox();
			this.chkUseSSL = new System.Windows.Forms.CheckBox();
			this.lblAccountSharedKey = new System.Windows.Forms.Label();
			this.txtContainer = new System.Windows.Forms.TextBox();
			this.lblContainer = new System.Windows.Forms.Label();
			this.lblAccountName = new System.Windows.Forms.Label();
			this.pictureBoxA = new System.Windows.Forms.PictureBox();
			this.txtAccountName = new System.Windows.Forms.TextBox();
			this.tpLocal = new System.Windows.Forms.TabPage();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.butBrowse = new System.Windows.Forms.Button();
			this.txtLocalPath = new System.Windows.Forms.TextBox();
			this.chkShowLocalFiles = new System.Windows.Forms.CheckBox();
			this.lblLocalPath = new System.Windows.Forms.Label();
			this.tabControl.SuspendLayout();
			this.tpGeneral.SuspendLayout();
			this.groupBoxA.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxA)).BeginInit();
			this.tpLocal.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tpGeneral);
			this.tabControl.Controls.Add(this.tpLocal);
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(580, 335);
			this.tabControl.TabIndex = 0;
			// 
			// tpGeneral
			// 
			this.tpGeneral.Controls.Add(this.groupBoxA);
			this.tpGeneral.Location = new System.Drawing.Point(4, 22);
			this.tpGeneral.Name = "tpGeneral";
			this.tpGeneral.Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
			this.tpGeneral.Size = new System.Drawing.Size(572, 309);
			this.tpGeneral.TabIndex = 0;
			this.tpGeneral.Text = "General";
			this.tpGeneral.UseVisualStyleBackColor = true;
			// 
			// groupBoxA
			// 
			this.groupBoxA.Controls.Add(this.frePasswordTextBox);
			this.groupBoxA.Controls.Add(this.txtAccountSharedKey);
			this.groupBoxA.Controls.Add(this.chkUseXLargeImageForRoot);
			this.groupBoxA.Controls.Add(this.chkShowFilesInTreeView);
			this.groupBoxA.Controls.Add(this.butTestConnection);
			this.groupBoxA.Controls.Add(this.chkUseDevelopmentStorage);
			this.groupBoxA.Controls.Add(this.chkUseSSL);
			this.groupBoxA.Controls.Add(this.lblAccountSharedKey);
			this.groupBoxA.Controls.Add(this.txtContainer);
			this.groupBoxA.Controls.Add(this.lblContainer);
			this.groupBoxA.Controls.Add(this.lblAccountName);
			this.groupBoxA.Controls.Add(this.pictureBoxA);
			this.groupBoxA.Controls.Add(this.txtAccountName);
			this.groupBoxA.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxA.Location = new System.Drawing.Point(8, 4);
			this.groupBoxA.Name = "groupBoxA";
			this.groupBoxA.Size = new System.Drawing.Size(556, 297);
			this.groupBoxA.TabIndex = 0;
			this.groupBoxA.TabStop = false;
			// 
			// frePasswordTextBox
			// 
			this.frePasswordTextBox.BackColor = System.Drawing.Color.Transparent;
			this.frePasswordTextBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.frePasswordTextBox.CanGeneratePassword = false;
			this.frePasswordTextBox.CanRevealPassword = true;
			this.frePasswordTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.frePasswordTextBox.ForceRevealEnabled = false;
			this.frePasswordTextBox.Location = new System.Drawing.Point(479, 43);
			this.frePasswordTextBox.Name = "frePasswordTextBox";
			this.frePasswordTextBox.Size = new System.Drawing.Size(46, 24);
			this.frePasswordTextBox.TabIndex = 26;
			this.frePasswordTextBox.TabStop = false;
			this.frePasswordTextBox.TextBox = this.txtAccountSharedKey;
			this.frePasswordTextBox.TouchConnection = null;
			// 
			// txtAccountSharedKey
			// 
			this.txtAccountSharedKey.Location = new System.Drawing.Point(197, 45);
			this.txtAccountSharedKey.Name = "txtAccountSharedKey";
			this.txtAccountSharedKey.Size = new System.Drawing.Size(276, 20);
			this.txtAccountSharedKey.TabIndex = 1;
			this.txtAccountSharedKey.UseSystemPasswordChar = true;
			this.txtAccountSharedKey.TextChanged += new System.EventHandler(this.SetControlStates);
			// 
			// chkUseXLargeImageForRoot
			// 
			this.chkUseXLargeImageForRoot.AutoSize = true;
			this.chkUseXLargeImageForRoot.Location = new System.Drawing.Point(197, 174);
			this.chkUseXLargeImageForRoot.Name = "chkUseXLargeImageForRoot";
			this.chkUseXLargeImageForRoot.Size = new System.Drawing.Size(138, 17);
			this.chkUseXLargeImageForRoot.TabIndex = 6;
			this.chkUseXLargeImageForRoot.Text = "Use large image for root";
			this.chkUseXLargeImageForRoot.UseVisualStyleBackColor = true;
			this.chkUseXLargeImageForRoot.Click += new System.EventHandler(this.SetControlStates);
			// 
			// chkShowFilesInTreeView
			// 
			this.chkShowFilesInTreeView.AutoSize = true;
			this.chkShowFilesInTreeView.Location = new System.Drawing.Point(197, 151);
			this.chkShowFilesInTreeView.Name = "chkShowFilesInTreeView";
			this.chkShowFilesInTreeView.Size = new System.Drawing.Size(131, 17);
			this.chkShowFilesInTreeView.TabIndex = 5;
			this.chkShowFilesInTreeView.Text = "Show files in tree view";
			this.chkShowFilesInTreeView.UseVisualStyleBackColor = true;
			this.chkShowFilesInTreeView.Click += new System.EventHandler(this.SetControlStates);
			// 
			// butTestConnection
			// 
			this.butTestConnection.Location = new System.Drawing.Point(396, 173);
			this.butTestConnection.Name = "butTestConnection";
			this.butTestConnection.Size = new System.Drawing.Size(117, 23);
			this.butTestConnection.TabIndex = 7;
			this.butTestConnection.Text = "Test Connection";
			this.butTestConnection.UseVisualStyleBackColor = true;
			this.butTestConnection.Click += new System.EventHandler(this.butTestConnection_Click);
			// 
			// chkUseDevelopmentStorage
			// 
			this.chkUseDevelopmentStorage.AutoSize = true;
			this.chkUseDevelopmentStorage.Location = new System.Drawing.Point(197, 128);
			this.chkUseDevelopmentStorage.Name = "chkUseDevelopmentStorage";
			this.chkUseDevelopmentStorage.Size = new System.Drawing.Size(147, 17);
			this.chkUseDevelopmentStorage.TabIndex = 4;
			this.chkUseDevelopmentStorage.Text = "Use development storage";
			this.chkUseDevelopmentStorage.UseVisualStyleBackColor = true;
			this.chkUseDevelopmentStorage.CheckedChanged += new System.EventHandler(this.chkUseDevelopmentStorage_CheckedChanged);
			// 
			// chkUseSSL
			// 
			this.chkUseSSL.AutoSize = true;
			this.chkUseSSL.Location = new System.Drawing.Point(197, 105);
			this.chkUseSSL.Name = "chkUseSSL";
			this.chkUseSSL.Size = new System.Drawing.Size(68, 17);
			this.chkUseSSL.TabIndex = 3;
			this.chkUseSSL.Text = "Use SSL";
			this.chkUseSSL.UseVisualStyleBackColor = true;
			this.chkUseSSL.CheckedChanged += new System.EventHandler(this.SetControlStates);
			// 
			// lblAccountSharedKey
			// 
			this.lblAccountSharedKey.AutoSize = true;
			this.lblAccountSharedKey.Location = new System.Drawing.Point(65, 49);
			this.lblAccountSharedKey.Name = "lblAccountSharedKey";
			this.lblAccountSharedKey.Size = new System.Drawing.Size(102, 13);
			this.lblAccountSharedKey.TabIndex = 12;
			this.lblAccountSharedKey.Text = "Account shared key";
			// 
			// txtContainer
			// 
			this.txtContainer.Location = new System.Drawing.Point(197, 74);
			this.txtContainer.Name = "txtContainer";
			this.txtContainer.Size = new System.Drawing.Size(215, 20);
			this.txtContainer.TabIndex = 2;
			// 
			// lblContainer
			// 
			this.lblContainer.AutoSize = true;
			this.lblContainer.Location = new System.Drawing.Point(65, 77);
			this.lblContainer.Name = "lblContainer";
			this.lblContainer.Size = new System.Drawing.Size(52, 13);
			this.lblContainer.TabIndex = 13;
			this.lblContainer.Text = "Container";
			// 
			// lblAccountName
			// 
			this.lblAccountName.AutoSize = true;
			this.lblAccountName.Location = new System.Drawing.Point(65, 22);
			this.lblAccountName.Name = "lblAccountName";
			this.lblAccountName.Size = new System.Drawing.Size(76, 13);
			this.lblAccountName.TabIndex = 11;
			this.lblAccountName.Text = "Account name";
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
			// txtAccountName
			// 
			this.txtAccountName.Location = new System.Drawing.Point(197, 18);
			this.txtAccountName.Name = "txtAccountName";
			this.txtAccountName.Size = new System.Drawing.Size(215, 20);
			this.txtAccountName.TabIndex = 0;
			this.txtAccountName.TextChanged += new System.EventHandler(this.SetControlStates);
			// 
			// tpLocal
			// 
			this.tpLocal.Controls.Add(this.groupBox1);
			this.tpLocal.Location = new System.Drawing.Point(4, 22);
			this.tpLocal.Name = "tpLocal";
			this.tpLocal.Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
			this.tpLocal.Size = new System.Drawing.Size(572, 309);
			this.tpLocal.TabIndex = 1;
			this.tpLocal.Text = "Local";
			this.tpLocal.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.pictureBox1);
			this.groupBox1.Controls.Add(this.butBrowse);
			this.groupBox1.Controls.Add(this.txtLocalPath);
			this.groupBox1.Controls.Add(this.chkShowLocalFiles);
			this.groupBox1.Controls.Add(this.lblLocalPath);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox1.Location = new System.Drawing.Point(8, 4);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(556, 297);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonSessionLarge;
			this.pictureBox1.Location = new System.Drawing.Point(17, 20);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 32);
			this.pictureBox1.TabIndex = 19;
			this.pictureBox1.TabStop = false;
			// 
			// butBrowse
			// 
			this.butBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.butBrowse.Location = new System.Drawing.Point(522, 43);
			this.butBrowse.Name = "butBrowse";
			this.butBrowse.Size = new System.Drawing.Size(28, 22);
			this.butBrowse.TabIndex = 17;
			this.butBrowse.Text = "...";
			this.butBrowse.UseVisualStyleBackColor = true;
			this.butBrowse.Click += new System.EventHandler(this.butBrowse_Click);
			// 
			// txtLocalPath
			// 
			this.txtLocalPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtLocalPath.Location = new System.Drawing.Point(173, 44);
			this.txtLocalPath.Name = "txtLocalPath";
			this.txtLocalPath.Size = new System.Drawing.Size(343, 20);
			this.txtLocalPath.TabIndex = 16;
			// 
			// chkShowLocalFiles
			// 
			this.chkShowLocalFiles.AutoSize = true;
			this.chkShowLocalFiles.Location = new System.Drawing.Point(173, 21);
			this.chkShowLocalFiles.Name = "chkShowLocalFiles";
			this.chkShowLocalFiles.Size = new System.Drawing.Size(99, 17);
			this.chkShowLocalFiles.TabIndex = 15;
			this.chkShowLocalFiles.Text = "Show local files";
			this.chkShowLocalFiles.UseVisualStyleBackColor = true;
			// 
			// lblLocalPath
			// 
			this.lblLocalPath.AutoSize = true;
			this.lblLocalPath.Location = new System.Drawing.Point(65, 48);
			this.lblLocalPath.Name = "lblLocalPath";
			this.lblLocalPath.Size = new System.Drawing.Size(57, 13);
			this.lblLocalPath.TabIndex = 18;
			this.lblLocalPath.Text = "Local path";
			// 
			// FreAzureStorageExplorerEditor
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.tabControl);
			this.Name = "FreAzureStorageExplorerEditor";
			this.Size = new System.Drawing.Size(580, 335);
			this.tabControl.ResumeLayout(false);
			this.tpGeneral.ResumeLayout(false);
			this.groupBoxA.ResumeLayout(false);
			this.groupBoxA.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxA)).EndInit();
			this.tpLocal.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tpGeneral;
		private System.Windows.Forms.GroupBox groupBoxA;
		private System.Windows.Forms.CheckBox chkUseSSL;
		private System.Windows.Forms.Label lblAccountSharedKey;
		private Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox txtAccountSharedKey;
		private Daldevel.RemoteDesktopManager.Frames.FrePasswordTextBox frePasswordTextBox;
		private System.Windows.Forms.TextBox txtContainer;
		private System.Windows.Forms.Label lblContainer;
		private System.Windows.Forms.Label lblAccountName;
		private System.Windows.Forms.PictureBox pictureBoxA;
		private System.Windows.Forms.TextBox txtAccountName;
		private System.Windows.Forms.CheckBox chkUseDevelopmentStorage;
		private System.Windows.Forms.Button butTestConnection;
		private System.Windows.Forms.CheckBox chkUseXLargeImageForRoot;
		private System.Windows.Forms.CheckBox chkShowFilesInTreeView;
		private System.Windows.Forms.TabPage tpLocal;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button butBrowse;
		private System.Windows.Forms.TextBox txtLocalPath;
		private System.Windows.Forms.CheckBox chkShowLocalFiles;
		private System.Windows.Forms.Label lblLocalPath;
		private System.Windows.Forms.PictureBox pictureBox1;
	}
}
