/*
 * Shows a fixed-size dialog that asks for an entry name and whether to keep the group/folder,
 * under a header whose title and subtitle callers can replace. The checkbox starts from the stored
 * OptionManager setting when the form is built, and the Ok click writes it back, so the choice
 * carries over to the next time the dialog opens. Ok stays disabled until the name has
 * non-whitespace text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms
{
	public class FrmRefactoringConvertEntry
		: FrmBorder
	{
        private IContainer components;
        private Button butCancel;
        private Button butOk;
        private OfficePanel groupBoxA;
        private TextBox txtEntryName;
        private Label lblEntryName;
        private HorizontalPanel horizontalPanel1;
        private CheckBox chkKeepGroupFolder;
        private FreWizardHeader freWizardHeader;

		protected override void DoInitializeComponent()
		{
            base.DoInitializeComponent();
            InitializeComponent();

            chkKeepGroupFolder.Checked = OptionManager.OptionExtension.RefactoringConvertEntryKeepGroupFolder;
		}

		/// <summary>
		/// Setting a non-empty name here raises TextChanged, which enables Ok before the dialog is
		/// shown.
		/// </summary>
		public string EntryName
		{
			get { return txtEntryName.Text; }
			set { txtEntryName.Text = value; }
		}

        public bool KeepInTheSameGroup
        {
            get { return chkKeepGroupFolder.Checked; }
            set { chkKeepGroupFolder.Checked = value; }
        }

        public string SubTitle
        {
            get { return freWizardHeader.SubTitle; }
            set { freWizardHeader.SubTitle = value; }
        }

        public string Title
        {
            get { return freWizardHeader.Title; }
            set { freWizardHeader.Title = value; }
        }


        private void txtTextValue_TextChanged(object sender, EventArgs e)
        {
            // Trim makes a name of only spaces count as empty, so "   " leaves Ok disabled.
            butOk.Enabled = !string.IsNullOrEmpty(txtEntryName.Text.Trim());
        }

        private void butOk_Click(object sender, EventArgs e)
        {
            // This runs only on Ok, so Cancel leaves the stored setting unchanged.
            OptionManager.OptionExtension.RefactoringConvertEntryKeepGroupFolder = chkKeepGroupFolder.Checked;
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
            chkKeepGroupFolder = new CheckBox();
            txtEntryName = new TextBox();
            lblEntryName = new Label();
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
            butCancel.Location = new Point(367, 7);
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
            butOk.Location = new Point(287, 7);
            butOk.Name = "butOk";
            butOk.Size = new Size(75, 26);
            butOk.TabIndex = 2;
            butOk.Text = "Ok";
            butOk.UseVisualStyleBackColor = true;
            butOk.Click += butOk_Click;
            // 
            // groupBoxA
            // 
            groupBoxA.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            groupBoxA.BackColor = SystemColors.ControlLightLight;
            groupBoxA.Controls.Add(chkKeepGroupFolder);
            groupBoxA.Controls.Add(txtEntryName);
            groupBoxA.Controls.Add(lblEntryName);
            groupBoxA.Location = new Point(5, 67);
            groupBoxA.Name = "groupBoxA";
            groupBoxA.Size = new Size(442, 102);
            groupBoxA.TabIndex = 0;
            // 
            // chkKeepGroupFolder
            // 
            chkKeepGroupFolder.AutoSize = true;
            chkKeepGroupFolder.Location = new Point(116, 49);
            chkKeepGroupFolder.Name = "chkKeepGroupFolder";
            chkKeepGroupFolder.Size = new Size(113, 17);
            chkKeepGroupFolder.TabIndex = 4;
            chkKeepGroupFolder.Text = "Keep group/folder";
            chkKeepGroupFolder.UseVisualStyleBackColor = true;
            // 
            // txtEntryName
            // 
            txtEntryName.Location = new Point(116, 17);
            txtEntryName.Multiline = true;
            txtEntryName.Name = "txtEntryName";
            txtEntryName.Size = new Size(289, 19);
            txtEntryName.TabIndex = 1;
            txtEntryName.TextChanged += txtTextValue_TextChanged;
            // 
            // lblEntryName
            // 
            lblEntryName.AutoSize = true;
            lblEntryName.Location = new Point(14, 20);
            lblEntryName.Name = "lblEntryName";
            lblEntryName.Size = new Size(62, 13);
            lblEntryName.TabIndex = 0;
            lblEntryName.Tag = MsgResources._;
            lblEntryName.Text = "Entry name";
            // 
            // freWizardHeader
            // 
            freWizardHeader.BackColor = SystemColors.ControlLightLight;
            freWizardHeader.BackgroundImageLayout = ImageLayout.Stretch;
            freWizardHeader.Dock = DockStyle.Top;
            freWizardHeader.Font = new Font("Tahoma", 8.25f);
            freWizardHeader.Image = Resources.DashboardCredentialsLarge;
            freWizardHeader.Location = new Point(0, 0);
            freWizardHeader.Name = "freWizardHeader";
            freWizardHeader.Size = new Size(452, 62);
            freWizardHeader.SubTitle = "The entry will be converted to a Credential Entry.";
            freWizardHeader.TabIndex = 1;
            freWizardHeader.TabStop = false;
            freWizardHeader.Tag = "[Value]";
            freWizardHeader.Title = "Conversion to Credential Entry";
            // 
            // horizontalPanel1
            // 
            horizontalPanel1.BackColor = Color.Transparent;
            horizontalPanel1.Controls.Add(butCancel);
            horizontalPanel1.Controls.Add(butOk);
            horizontalPanel1.Dock = DockStyle.Bottom;
            horizontalPanel1.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            horizontalPanel1.Location = new Point(0, 175);
            horizontalPanel1.Name = "horizontalPanel1";
            horizontalPanel1.Size = new Size(452, 38);
            horizontalPanel1.TabIndex = 20;
            // 
            // FrmRefactoringConvertEntry
            // 
            AcceptButton = butOk;
            AutoScaleMode = AutoScaleMode.None;
            CancelButton = butCancel;
            ClientSize = new Size(452, 213);
            Controls.Add(freWizardHeader);
            Controls.Add(groupBoxA);
            Controls.Add(horizontalPanel1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmRefactoringConvertEntry";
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
