using System;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmEditDataEntrySecurityQuestionsValues : FrmBorder
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.Button butOk;
        private System.Windows.Forms.TextBox txtQuestion1;
        private System.Windows.Forms.Label lblQuestion;
        private Daldevel.RemoteDesktopManager.Controls.HorizontalPanel horizontalPanel1;
        private System.Windows.Forms.Label lblAnswer;
        private Daldevel.RemoteDesktopManager.Controls.OfficePanel panel;
        private System.Windows.Forms.Button butViewAnswer5;
        private AddOn.Controls.PasswordTextBox txtAnswer5;
        private System.Windows.Forms.TextBox txtQuestion5;
        private System.Windows.Forms.Button butViewAnswer4;
        private AddOn.Controls.PasswordTextBox txtAnswer4;
        private System.Windows.Forms.TextBox txtQuestion4;
        private System.Windows.Forms.Button butViewAnswer3;
        private AddOn.Controls.PasswordTextBox txtAnswer3;
        private System.Windows.Forms.TextBox txtQuestion3;
        private System.Windows.Forms.Button butViewAnswer2;
        private AddOn.Controls.PasswordTextBox txtAnswer2;
        private System.Windows.Forms.TextBox txtQuestion2;
        private System.Windows.Forms.Button butViewAnswer1;
        private AddOn.Controls.PasswordTextBox txtAnswer1;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;

        public string Answer1 
        { 
            get { return this.txtAnswer1.Password; } 
            set { this.txtAnswer1.Password = value; } 
        }

        public string Answer2
        {
            get { return this.txtAnswer2.Password; } 
            set { this.txtAnswer2.Password = value; }
        }

        public string Answer3
        {
            get { return this.txtAnswer3.Password; } 
            set { this.txtAnswer3.Password = value; }
        }
        public string Answer4
        {
            get { return this.txtAnswer4.Password; } 
            set { this.txtAnswer4.Password = value; }
        }
        public string Answer5
        {
            get { return this.txtAnswer5.Password; } 
            set { this.txtAnswer5.Password = value; }
        }

        public DataEntryOtherValue Data { get; set; }

        public System.Drawing.Image Image
        {
            get { return this.freWizardHeader.Image; }
            set { this.freWizardHeader.Image = value; }
        }

        public string Question1 
        { 
            get { return this.txtQuestion1.Text; } 
            set { this.txtQuestion1.Text = value; } 
        }

        public string Question2
        {
            get { return this.txtQuestion2.Text; } 
            set { this.txtQuestion2.Text = value; }
        }

        public string Question3
        {
            get { return this.txtQuestion3.Text; } 
            set { this.txtQuestion3.Text = value; }
        }
        public string Question4
        {
            get { return this.txtQuestion4.Text; } 
            set { this.txtQuestion4.Text = value; }
        }
        public string Question5
        {
            get { return this.txtQuestion5.Text; } 
            set { this.txtQuestion5.Text = value; }
        }

        public bool ReadOnly { get; set; }
        protected override string PlacementID
        {
            get
            {
                return DefaultPlacementID;
            }
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.InitializeComponent();
        }

        private void FrmEditDataEntrySecurityQuestionsValues_Load(object sender, EventArgs e)
        {
            this.txtQuestion1.ReadOnly = this.ReadOnly;
            this.txtQuestion2.ReadOnly = this.ReadOnly;
            this.txtQuestion3.ReadOnly = this.ReadOnly;
            this.txtQuestion4.ReadOnly = this.ReadOnly;
            this.txtQuestion5.ReadOnly = this.ReadOnly;

            this.txtAnswer1.ReadOnly = this.ReadOnly;
            this.txtAnswer2.ReadOnly = this.ReadOnly;
            this.txtAnswer3.ReadOnly = this.ReadOnly;
            this.txtAnswer4.ReadOnly = this.ReadOnly;
            this.txtAnswer5.ReadOnly = this.ReadOnly;

            this.butOk.Enabled = !this.ReadOnly;
        }

        private void SetControlStates()
        {
            SetViewButtonText(this.txtAnswer1, this.butViewAnswer1);
            SetViewButtonText(this.txtAnswer2, this.butViewAnswer2);
            SetViewButtonText(this.txtAnswer3, this.butViewAnswer3); 
            SetViewButtonText(this.txtAnswer4, this.butViewAnswer4); 
            SetViewButtonText(this.txtAnswer5, this.butViewAnswer5);


            bool isEnabled = SecurityManager.RevealPasswordDisabled ? false : SecurityManager.AllowRevealPassword;

            this.butViewAnswer1.Enabled = isEnabled;
            this.butViewAnswer2.Enabled = isEnabled;
            this.butViewAnswer3.Enabled = isEnabled;
            this.butViewAnswer4.Enabled = isEnabled;
            this.butViewAnswer5.Enabled = isEnabled;
        }
        private void butViewAnswer1_Click(object sender, EventArgs e)
        {
            this.txtAnswer1.ForceReveal(!this.txtAnswer1.IsRevealed);
            this.SetControlStates();
        }

        private void butViewAnswer2_Click(object sender, EventArgs e)
        {
            this.txtAnswer2.ForceReveal(!this.txtAnswer2.IsRevealed);
            this.SetControlStates();
        }

        private void butViewAnswer3_Click(object sender, EventArgs e)
        {
            this.txtAnswer3.ForceReveal(!this.txtAnswer3.IsRevealed);
            this.SetControlStates();
        }

        private void butViewAnswer4_Click(object sender, EventArgs e)
        {
            this.txtAnswer4.ForceReveal(!this.txtAnswer4.IsRevealed);
            this.SetControlStates();
        }

        private void butViewAnswer5_Click(object sender, EventArgs e)
        {
            this.txtAnswer5.ForceReveal(!this.txtAnswer5.IsRevealed);
            this.SetControlStates();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code


        private void InitializeComponent()
        {
            this.butOk = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.panel = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.butViewAnswer5 = new System.Windows.Forms.Button();
            this.txtAnswer5 = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.lblQuestion = new System.Windows.Forms.Label();
            this.txtQuestion5 = new System.Windows.Forms.TextBox();
            this.lblAnswer = new System.Windows.Forms.Label();
            this.butViewAnswer4 = new System.Windows.Forms.Button();
            this.txtQuestion1 = new System.Windows.Forms.TextBox();
            this.txtAnswer4 = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.txtAnswer1 = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.txtQuestion4 = new System.Windows.Forms.TextBox();
            this.butViewAnswer1 = new System.Windows.Forms.Button();
            this.butViewAnswer3 = new System.Windows.Forms.Button();
            this.txtQuestion2 = new System.Windows.Forms.TextBox();
            this.txtAnswer3 = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.txtAnswer2 = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.txtQuestion3 = new System.Windows.Forms.TextBox();
            this.butViewAnswer2 = new System.Windows.Forms.Button();
            this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.horizontalPanel1 = new HorizontalPanel();
            this.panel.SuspendLayout();
            horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // butOk
            // 
            this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(298, 6);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(75, 26);
            this.butOk.TabIndex = 0;
            this.butOk.Text = "Ok";
            this.butOk.UseVisualStyleBackColor = true;
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(378, 6);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 26);
            this.butCancel.TabIndex = 1;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // panel
            // 
            this.panel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel.Controls.Add(this.butViewAnswer5);
            this.panel.Controls.Add(this.txtAnswer5);
            this.panel.Controls.Add(this.lblQuestion);
            this.panel.Controls.Add(this.txtQuestion5);
            this.panel.Controls.Add(this.lblAnswer);
            this.panel.Controls.Add(this.butViewAnswer4);
            this.panel.Controls.Add(this.txtQuestion1);
            this.panel.Controls.Add(this.txtAnswer4);
            this.panel.Controls.Add(this.txtAnswer1);
            this.panel.Controls.Add(this.txtQuestion4);
            this.panel.Controls.Add(this.butViewAnswer1);
            this.panel.Controls.Add(this.butViewAnswer3);
            this.panel.Controls.Add(this.txtQuestion2);
            this.panel.Controls.Add(this.txtAnswer3);
            this.panel.Controls.Add(this.txtAnswer2);
            this.panel.Controls.Add(this.txtQuestion3);
            this.panel.Controls.Add(this.butViewAnswer2);
            this.panel.Location = new System.Drawing.Point(6, 67);
            this.panel.Name = "panel";
            this.panel.Padding = new System.Windows.Forms.Padding(8, 4, 8, 6);
            this.panel.Size = new System.Drawing.Size(449, 169);
            this.panel.TabIndex = 9;
            // 
            // butViewAnswer5
            // 
            this.butViewAnswer5.Image = ((System.Drawing.Image)(Resources.RibbonViewSmall));
            this.butViewAnswer5.Location = new System.Drawing.Point(408, 131);
            this.butViewAnswer5.Name = "butViewAnswer5";
            this.butViewAnswer5.Size = new System.Drawing.Size(24, 24);
            this.butViewAnswer5.TabIndex = 20;
            this.butViewAnswer5.UseVisualStyleBackColor = true;
            this.butViewAnswer5.Click += new System.EventHandler(this.butViewAnswer5_Click);
            // 
            // txtAnswer5
            // 
            this.txtAnswer5.Location = new System.Drawing.Point(276, 133);
            this.txtAnswer5.Name = "txtAnswer5";
            this.txtAnswer5.Size = new System.Drawing.Size(130, 21);
            this.txtAnswer5.TabIndex = 19;
            this.txtAnswer5.UseSystemPasswordChar = true;
            // 
            // lblQuestion
            // 
            this.lblQuestion.AutoSize = true;
            this.lblQuestion.Location = new System.Drawing.Point(11, 9);
            this.lblQuestion.Name = "lblQuestion";
            this.lblQuestion.Size = new System.Drawing.Size(50, 13);
            this.lblQuestion.TabIndex = 4;
            this.lblQuestion.Text = "Question";
            // 
            // txtQuestion5
            // 
            this.txtQuestion5.Location = new System.Drawing.Point(14, 133);
            this.txtQuestion5.Multiline = true;
            this.txtQuestion5.Name = "txtQuestion5";
            this.txtQuestion5.Size = new System.Drawing.Size(250, 21);
            this.txtQuestion5.TabIndex = 18;
            // 
            // lblAnswer
            // 
            this.lblAnswer.AutoSize = true;
            this.lblAnswer.Location = new System.Drawing.Point(273, 9);
            this.lblAnswer.Name = "lblAnswer";
            this.lblAnswer.Size = new System.Drawing.Size(43, 13);
            this.lblAnswer.TabIndex = 5;
            this.lblAnswer.Text = "Answer";
            // 
            // butViewAnswer4
            // 
            this.butViewAnswer4.Image = ((System.Drawing.Image)(Resources.RibbonViewSmall));
            this.butViewAnswer4.Location = new System.Drawing.Point(408, 104);
            this.butViewAnswer4.Name = "butViewAnswer4";
            this.butViewAnswer4.Size = new System.Drawing.Size(24, 24);
            this.butViewAnswer4.TabIndex = 17;
            this.butViewAnswer4.UseVisualStyleBackColor = true;
            this.butViewAnswer4.Click += new System.EventHandler(this.butViewAnswer4_Click);
            // 
            // txtQuestion1
            // 
            this.txtQuestion1.Location = new System.Drawing.Point(14, 25);
            this.txtQuestion1.Multiline = true;
            this.txtQuestion1.Name = "txtQuestion1";
            this.txtQuestion1.Size = new System.Drawing.Size(250, 21);
            this.txtQuestion1.TabIndex = 0;
            // 
            // txtAnswer4
            // 
            this.txtAnswer4.Location = new System.Drawing.Point(276, 106);
            this.txtAnswer4.Name = "txtAnswer4";
            this.txtAnswer4.Size = new System.Drawing.Size(130, 21);
            this.txtAnswer4.TabIndex = 16;
            this.txtAnswer4.UseSystemPasswordChar = true;
            // 
            // txtAnswer1
            // 
            this.txtAnswer1.Location = new System.Drawing.Point(276, 25);
            this.txtAnswer1.Name = "txtAnswer1";
            this.txtAnswer1.Size = new System.Drawing.Size(130, 21);
            this.txtAnswer1.TabIndex = 7;
            this.txtAnswer1.UseSystemPasswordChar = true;
            // 
            // txtQuestion4
            // 
            this.txtQuestion4.Location = new System.Drawing.Point(14, 106);
            this.txtQuestion4.Multiline = true;
            this.txtQuestion4.Name = "txtQuestion4";
            this.txtQuestion4.Size = new System.Drawing.Size(250, 21);
            this.txtQuestion4.TabIndex = 15;
            // 
            // butViewAnswer1
            // 
            this.butViewAnswer1.Image = ((System.Drawing.Image)(Resources.RibbonViewSmall));
            this.butViewAnswer1.Location = new System.Drawing.Point(408, 23);
            this.butViewAnswer1.Name = "butViewAnswer1";
            this.butViewAnswer1.Size = new System.Drawing.Size(24, 24);
            this.butViewAnswer1.TabIndex = 8;
            this.butViewAnswer1.UseVisualStyleBackColor = true;
            this.butViewAnswer1.Click += new System.EventHandler(this.butViewAnswer1_Click);
            // 
            // butViewAnswer3
            // 
            this.butViewAnswer3.Image = ((System.Drawing.Image)(Resources.RibbonViewSmall));
            this.butViewAnswer3.Location = new System.Drawing.Point(408, 77);
            this.butViewAnswer3.Name = "butViewAnswer3";
            this.butViewAnswer3.Size = new System.Drawing.Size(24, 24);
            this.butViewAnswer3.TabIndex = 14;
            this.butViewAnswer3.UseVisualStyleBackColor = true;
            this.butViewAnswer3.Click += new System.EventHandler(this.butViewAnswer3_Click);
            // 
            // txtQuestion2
            // 
            this.txtQuestion2.Location = new System.Drawing.Point(14, 52);
            this.txtQuestion2.Multiline = true;
            this.txtQuestion2.Name = "txtQuestion2";
            this.txtQuestion2.Size = new System.Drawing.Size(250, 21);
            this.txtQuestion2.TabIndex = 9;
            // 
            // txtAnswer3
            // 
            this.txtAnswer3.Location = new System.Drawing.Point(276, 79);
            this.txtAnswer3.Name = "txtAnswer3";
            this.txtAnswer3.Size = new System.Drawing.Size(130, 21);
            this.txtAnswer3.TabIndex = 13;
            this.txtAnswer3.UseSystemPasswordChar = true;
            // 
            // txtAnswer2
            // 
            this.txtAnswer2.Location = new System.Drawing.Point(276, 52);
            this.txtAnswer2.Name = "txtAnswer2";
            this.txtAnswer2.Size = new System.Drawing.Size(130, 21);
            this.txtAnswer2.TabIndex = 10;
            this.txtAnswer2.UseSystemPasswordChar = true;
            // 
            // txtQuestion3
            // 
            this.txtQuestion3.Location = new System.Drawing.Point(14, 79);
            this.txtQuestion3.Multiline = true;
            this.txtQuestion3.Name = "txtQuestion3";
            this.txtQuestion3.Size = new System.Drawing.Size(250, 21);
            this.txtQuestion3.TabIndex = 12;
            // 
            // butViewAnswer2
            // 
            this.butViewAnswer2.Image = ((System.Drawing.Image)(Resources.RibbonViewSmall));
            this.butViewAnswer2.Location = new System.Drawing.Point(408, 50);
            this.butViewAnswer2.Name = "butViewAnswer2";
            this.butViewAnswer2.Size = new System.Drawing.Size(24, 24);
            this.butViewAnswer2.TabIndex = 11;
            this.butViewAnswer2.UseVisualStyleBackColor = true;
            this.butViewAnswer2.Click += new System.EventHandler(this.butViewAnswer2_Click);
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = ((System.Drawing.Image)(Resources.DashboardSecurityLarge));
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(461, 61);
            this.freWizardHeader.SubTitle = "Fill in your security questions regarding this entry.";
            this.freWizardHeader.TabIndex = 7;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Data entry - security questions";
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 242);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(461, 38);
            this.horizontalPanel1.TabIndex = 6;
            // 
            // FrmEditDataEntrySecurityQuestionsValues
            // 
            this.AcceptButton = this.butOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(461, 280);
            this.Controls.Add(this.panel);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.horizontalPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(467, 308);
            this.MinimizeBox = false;
            this.Name = "FrmEditDataEntrySecurityQuestionsValues";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.Load += new System.EventHandler(this.FrmEditDataEntrySecurityQuestionsValues_Load);
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout(); 
            horizontalPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
