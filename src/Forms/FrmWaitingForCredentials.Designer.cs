namespace Daldevel.RemoteDesktopManager.Forms
{
    partial class FrmWaitingForCredentials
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
            this.components = new System.ComponentModel.Container();
            this.butCancel = new System.Windows.Forms.Button();
            this.imApplication = new System.Windows.Forms.PictureBox();
            this.butFocusWebForm = new System.Windows.Forms.LinkLabel();
            this.lblWaitingForCredentialsText = new System.Windows.Forms.Label();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            ((System.ComponentModel.ISupportInitialize)(this.imApplication)).BeginInit();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(349, 7);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 26);
            this.butCancel.TabIndex = 0;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // imApplication
            // 
            this.imApplication.BackColor = System.Drawing.Color.Transparent;
            this.imApplication.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonCredentialsLarge;
            this.imApplication.Location = new System.Drawing.Point(12, 12);
            this.imApplication.Name = "imApplication";
            this.imApplication.Size = new System.Drawing.Size(32, 32);
            this.imApplication.TabIndex = 15;
            this.imApplication.TabStop = false;
            // 
            // butFocusWebForm
            // 
            this.butFocusWebForm.AutoSize = true;
            this.butFocusWebForm.Location = new System.Drawing.Point(179, 42);
            this.butFocusWebForm.Name = "butFocusWebForm";
            this.butFocusWebForm.Size = new System.Drawing.Size(113, 17);
            this.butFocusWebForm.TabIndex = 16;
            this.butFocusWebForm.TabStop = true;
            this.butFocusWebForm.Text = "Focus Web Form";
            this.butFocusWebForm.Visible = false;
            this.butFocusWebForm.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.butFocusWebForm_LinkClicked);
            // 
            // lblWaitingForCredentialsText
            // 
            this.lblWaitingForCredentialsText.Location = new System.Drawing.Point(60, 9);
            this.lblWaitingForCredentialsText.Name = "lblWaitingForCredentialsText";
            this.lblWaitingForCredentialsText.Size = new System.Drawing.Size(358, 39);
            this.lblWaitingForCredentialsText.TabIndex = 17;
            this.lblWaitingForCredentialsText.Text = "Remote Desktop Manager will now open a web page, please fill the credentials with" +
    " your favorite tool and submit the form. This window will close automatically.";
            // 
            // timer
            // 
            this.timer.Interval = 500;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 59);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(436, 38);
            this.horizontalPanel1.TabIndex = 18;
            // 
            // FrmWaitingForCredentials
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(436, 97);
            this.Controls.Add(this.butFocusWebForm);
            this.Controls.Add(this.imApplication);
            this.Controls.Add(this.lblWaitingForCredentialsText);
            this.Controls.Add(this.horizontalPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmWaitingForCredentials";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmWaitingForCredentials_FormClosed);
            this.Load += new System.EventHandler(this.FrmWaitingForCredentials_Load);
            this.Shown += new System.EventHandler(this.FrmWaitingForCredentials_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.imApplication)).EndInit();
            this.horizontalPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.PictureBox imApplication;
        private System.Windows.Forms.LinkLabel butFocusWebForm;
        private System.Windows.Forms.Label lblWaitingForCredentialsText;
        private System.Windows.Forms.Timer timer;
        private Daldevel.RemoteDesktopManager.Controls.HorizontalPanel horizontalPanel1;
    }
}
