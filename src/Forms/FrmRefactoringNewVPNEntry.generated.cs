/*
 * Shows a fixed-size dialog that asks for the name of a new VPN entry, which callers read and
 * write through NewVPNEntryName. Ok starts disabled and is enabled only once the name has
 * non-whitespace text. Ok and Cancel close the dialog through their DialogResult values, and the
 * form stores nothing itself.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms
{
	public class FrmRefactoringNewVPNEntry
		: FrmBorder
	{
        private IContainer components;
        private Button butCancel;
        private Button butOk;
        private OfficePanel groupBoxA;
        private TextBox txtNewCedentialEntryName;
        private Label lblNewEntryName;
        private HorizontalPanel horizontalPanel1;
        private FreWizardHeader freWizardHeader;

		protected override void DoInitializeComponent()
		{
            base.DoInitializeComponent();
            InitializeComponent();
		}

		public string NewVPNEntryName
		{
			get { return txtNewCedentialEntryName.Text; }
			set { txtNewCedentialEntryName.Text = value; }
		}

        private void txtTextValue_TextChanged(object sender, EventArgs e)
        {
            // Because of the trim, a name made only of spaces, such as "  ", keeps Ok disabled.
            butOk.Enabled = !string.IsNullOrEmpty(txtNewCedentialEntryName.Text.Trim());
        }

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
            butCancel = new Button();
            butOk = new Button();
            groupBoxA = new OfficePanel();
            txtNewCedentialEntryName = new TextBox();
            lblNewEntryName = new Label();
            freWizardHeader = new FreWizardHeader();
            horizontalPanel1 = new HorizontalPanel();
            groupBoxA.SuspendLayout();
            horizontalPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // butCancel
            // 
            butCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            butCancel.DialogResult = DialogResult.Cancel;
            butCancel.Location = new Point(363, 7);
            butCancel.Name = "butCancel";
            butCancel.Size = new Size(75, 26);
            butCancel.TabIndex = 3;
            butCancel.Text = "Cancel";
            butCancel.UseVisualStyleBackColor = true;
            // 
            // butOk
            // 
            butOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            butOk.DialogResult = DialogResult.OK;
            butOk.Enabled = false;
            butOk.Location = new Point(283, 7);
            butOk.Name = "butOk";
            butOk.Size = new Size(75, 26);
            butOk.TabIndex = 2;
            butOk.Text = "Ok";
            butOk.UseVisualStyleBackColor = true;
            // 
            // groupBoxA
            // 
            groupBoxA.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            groupBoxA.BackColor = SystemColors.ControlLightLight;
            groupBoxA.Controls.Add(txtNewCedentialEntryName);
            groupBoxA.Controls.Add(lblNewEntryName);
            groupBoxA.Location = new Point(5, 67);
            groupBoxA.Name = "groupBoxA";
            groupBoxA.Size = new Size(438, 171);
            groupBoxA.TabIndex = 0;
            // 
            // txtNewCedentialEntryName
            // 
            txtNewCedentialEntryName.Location = new Point(116, 26);
            txtNewCedentialEntryName.Multiline = true;
            txtNewCedentialEntryName.Name = "txtNewCedentialEntryName";
            txtNewCedentialEntryName.Size = new Size(232, 19);
            txtNewCedentialEntryName.TabIndex = 1;
            txtNewCedentialEntryName.TextChanged += txtTextValue_TextChanged;
            // 
            // lblNewEntryName
            // 
            lblNewEntryName.AutoSize = true;
            lblNewEntryName.Location = new Point(14, 29);
            lblNewEntryName.Name = "lblNewEntryName";
            lblNewEntryName.Size = new Size(86, 13);
            lblNewEntryName.TabIndex = 0;
            lblNewEntryName.Tag = MsgResources._;
            lblNewEntryName.Text = "New entry name";
            // 
            // freWizardHeader
            // 
            freWizardHeader.BackColor = SystemColors.ControlLightLight;
            freWizardHeader.BackgroundImageLayout = ImageLayout.Stretch;
            freWizardHeader.Dock = DockStyle.Top;
            freWizardHeader.Font = new Font("Tahoma", 8.25f);
            freWizardHeader.Image = Resources.DashboardVPNLarge;
            freWizardHeader.Location = new Point(0, 0);
            freWizardHeader.Name = "freWizardHeader";
            freWizardHeader.Size = new Size(448, 62);
            freWizardHeader.SubTitle = "A VPN entry will be extracted from the selected session and will be linked to the session.";
            freWizardHeader.TabIndex = 1;
            freWizardHeader.TabStop = false;
            freWizardHeader.Title = "VPN Extraction";
            // 
            // horizontalPanel1
            // 
            horizontalPanel1.BackColor = Color.Transparent;
            horizontalPanel1.Controls.Add(butCancel);
            horizontalPanel1.Controls.Add(butOk);
            horizontalPanel1.Dock = DockStyle.Bottom;
            horizontalPanel1.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            horizontalPanel1.Location = new Point(0, 245);
            horizontalPanel1.Name = "horizontalPanel1";
            horizontalPanel1.Size = new Size(448, 38);
            horizontalPanel1.TabIndex = 20;
            // 
            // FrmRefactoringNewVPNEntry
            // 
            AcceptButton = butOk;
            AutoScaleMode = AutoScaleMode.None;
            CancelButton = butCancel;
            ClientSize = new Size(448, 283);
            Controls.Add(freWizardHeader);
            Controls.Add(groupBoxA);
            Controls.Add(horizontalPanel1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmRefactoringNewVPNEntry";
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Remote Desktop Manager";
            groupBoxA.ResumeLayout(false);
            groupBoxA.PerformLayout();
            horizontalPanel1.ResumeLayout(false);
            ResumeLayout(false);
        }
	}
}
