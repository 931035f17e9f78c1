namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    partial class FreWebBrowserToolBar
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SimpleButton butGo;
        private DevExpress.XtraEditors.SimpleButton butStop;
        private DevExpress.XtraEditors.SimpleButton butRefresh;
        private DevExpress.XtraEditors.SimpleButton butBack;
        private DevExpress.XtraEditors.SimpleButton butForward;
        private System.Windows.Forms.TextBox txtUrl;
        private System.Windows.Forms.PictureBox picStatus;
        private System.Windows.Forms.PictureBox picFavicon;
        private DevExpress.XtraEditors.SimpleButton butFillLogin;
        private DevExpress.XtraEditors.SimpleButton butTypingMacro;
        private System.Windows.Forms.ToolTip toolTip;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.picFavicon = new System.Windows.Forms.PictureBox();
            this.picStatus = new System.Windows.Forms.PictureBox();
            this.txtUrl = new System.Windows.Forms.TextBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.butTypingMacro = new DevExpress.XtraEditors.SimpleButton();
            this.butFillLogin = new DevExpress.XtraEditors.SimpleButton();
            this.butGo = new DevExpress.XtraEditors.SimpleButton();
            this.butStop = new DevExpress.XtraEditors.SimpleButton();
            this.butRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.butBack = new DevExpress.XtraEditors.SimpleButton();
            this.butForward = new DevExpress.XtraEditors.SimpleButton();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picFavicon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.butTypingMacro);
            this.panel1.Controls.Add(this.butFillLogin);
            this.panel1.Controls.Add(this.picFavicon);
            this.panel1.Controls.Add(this.picStatus);
            this.panel1.Controls.Add(this.butGo);
            this.panel1.Controls.Add(this.butStop);
            this.panel1.Controls.Add(this.butRefresh);
            this.panel1.Controls.Add(this.butBack);
            this.panel1.Controls.Add(this.butForward);
            this.panel1.Controls.Add(this.txtUrl);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(541, 35);
            this.panel1.TabIndex = 5;
            // 
            // picFavicon
            // 
            this.picFavicon.Location = new System.Drawing.Point(152, 9);
            this.picFavicon.Name = "picFavicon";
            this.picFavicon.Size = new System.Drawing.Size(16, 16);
            this.picFavicon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picFavicon.TabIndex = 9;
            this.picFavicon.TabStop = false;
            // 
            // picStatus
            // 
            this.picStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picStatus.Location = new System.Drawing.Point(506, 1);
            this.picStatus.Name = "picStatus";
            this.picStatus.Size = new System.Drawing.Size(32, 32);
            this.picStatus.TabIndex = 8;
            this.picStatus.TabStop = false;
            // 
            // txtUrl
            // 
            this.txtUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtUrl.Location = new System.Drawing.Point(175, 7);
            this.txtUrl.Name = "txtUrl";
            this.txtUrl.Size = new System.Drawing.Size(290, 20);
            this.txtUrl.TabIndex = 1;
            this.txtUrl.Text = "C:\\Dev\\daldevel\\RemoteDesktopManager\\Core\\Resources\\BackSmall.png";
            this.txtUrl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtUrl_KeyDown);
            // 
            // butTypingMacro
            // 
            this.butTypingMacro.Cursor = System.Windows.Forms.Cursors.Hand;
            this.butTypingMacro.Enabled = false;
            this.butTypingMacro.Location = new System.Drawing.Point(123, 6);
            this.butTypingMacro.Name = "butTypingMacro";
            this.butTypingMacro.Size = new System.Drawing.Size(23, 23);
            this.butTypingMacro.TabIndex = 11;
            this.butTypingMacro.Text = "Execute Typing Macro";
            this.toolTip.SetToolTip(this.butTypingMacro, "Execute Typing Macro (Ctrl+Alt+A)");
            this.butTypingMacro.Click += new System.EventHandler(this.butTypingMacro_Click);
            // 
            // butFillLogin
            // 
            this.butFillLogin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.butFillLogin.Enabled = false;
            this.butFillLogin.Location = new System.Drawing.Point(99, 6);
            this.butFillLogin.Name = "butFillLogin";
            this.butFillLogin.Size = new System.Drawing.Size(23, 23);
            this.butFillLogin.TabIndex = 10;
            this.butFillLogin.Text = "Fill Login";
            this.toolTip.SetToolTip(this.butFillLogin, "Fill the auto login information in the current page");
            this.butFillLogin.Click += new System.EventHandler(this.butFillLogin_Click);
            // 
            // butGo
            // 
            this.butGo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butGo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.butGo.Location = new System.Drawing.Point(473, 6);
            this.butGo.Name = "butGo";
            this.butGo.Size = new System.Drawing.Size(27, 23);
            this.butGo.TabIndex = 7;
            this.butGo.Text = "Go";
            this.toolTip.SetToolTip(this.butGo, "Navigate");
            this.butGo.Click += new System.EventHandler(this.butGo_Click);
            // 
            // butStop
            // 
            this.butStop.Cursor = System.Windows.Forms.Cursors.Hand;
            this.butStop.Location = new System.Drawing.Point(75, 6);
            this.butStop.Name = "butStop";
            this.butStop.Size = new System.Drawing.Size(23, 23);
            this.butStop.TabIndex = 6;
            this.toolTip.SetToolTip(this.butStop, "Stop");
            this.butStop.Click += new System.EventHandler(this.butStop_Click);
            // 
            // butRefresh
            // 
            this.butRefresh.Cursor = System.Windows.Forms.Cursors.Hand;
            this.butRefresh.Location = new System.Drawing.Point(51, 6);
            this.butRefresh.Name = "butRefresh";
            this.butRefresh.Size = new System.Drawing.Size(23, 23);
            this.butRefresh.TabIndex = 5;
            this.toolTip.SetToolTip(this.butRefresh, "Refresh");
            this.butRefresh.Click += new System.EventHandler(this.butRefresh_Click);
            // 
            // butBack
            // 
            this.butBack.Cursor = System.Windows.Forms.Cursors.Hand;
            this.butBack.Location = new System.Drawing.Point(3, 6);
            this.butBack.Name = "butBack";
            this.butBack.Size = new System.Drawing.Size(23, 23);
            this.butBack.TabIndex = 4;
            this.toolTip.SetToolTip(this.butBack, "Previous");
            this.butBack.Click += new System.EventHandler(this.butPrevious_Click);
            // 
            // butForward
            // 
            this.butForward.Cursor = System.Windows.Forms.Cursors.Hand;
            this.butForward.Location = new System.Drawing.Point(27, 6);
            this.butForward.Name = "butForward";
            this.butForward.Size = new System.Drawing.Size(23, 23);
            this.butForward.TabIndex = 3;
            this.toolTip.SetToolTip(this.butForward, "Next");
            this.butForward.Click += new System.EventHandler(this.butForward_Click);
            // 
            // FreWebBrowserToolBar
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "FreWebBrowserToolBar";
            this.Size = new System.Drawing.Size(541, 36);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picFavicon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
