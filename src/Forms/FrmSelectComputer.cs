/*
 * A dialog that lists computers in a grid and, through Computer, hands back either the current
 * row's computer name or its IP address, depending on the checkbox. The grid is filled on Load.
 * Pressing OK with no current row calls CancelClose, and double-clicking the grid acts like
 * pressing OK.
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
    public class FrmSelectComputer : FrmBorder
    {
        private IContainer components;
        private OfficePanel gbComputers;
        private Button butOk;
        private Button butCancel;
        private FreComputers freComputers;
        private CheckBox chkSelectByIP;
        private HorizontalPanel horizontalPanel1;
        private FreWizardHeader freWizardHeader;

        /// <summary>
        /// Returns an empty string when no row is current; otherwise it reads the IP column when
        /// chkSelectByIP is checked and the Computer column when it is not.
        /// </summary>
        public string Computer
        {
            get
            {
                if (freComputers.CurrentRow == null)
                {
                    return string.Empty;
                }

                if (chkSelectByIP.Checked)
                {
                    return freComputers.CurrentRow["IP"].ToString();
                }

                return freComputers.CurrentRow["Computer"].ToString();
            }
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            InitializeComponent();
        }

        private void FrmSelectComputer_Load(object sender, EventArgs e)
        {
            // MultiSelect is set to false after loading, which overrides the true set in
            // InitializeComponent, so the grid allows one selection at a time.
            freComputers.LoadData(false, true, false, false);
            freComputers.MultiSelect = false;
        }

        private void butOk_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Computer))
                CancelClose();
        }

        private void freComputers1_DoubleClick(object sender, EventArgs e)
        {
            butOk.PerformClick();
        }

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
            this.gbComputers = new OfficePanel();
            this.freComputers = new FreComputers();
            this.butOk = new Button();
            this.butCancel = new Button();
            this.chkSelectByIP = new CheckBox();
            this.freWizardHeader = new FreWizardHeader();
            this.horizontalPanel1 = new HorizontalPanel();
            this.gbComputers.SuspendLayout();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbComputers
            // 
            this.gbComputers.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gbComputers.BackColor = SystemColors.ControlLightLight;
            this.gbComputers.Controls.Add(this.freComputers);
            this.gbComputers.Location = new Point(5, 66);
            this.gbComputers.Name = "gbComputers";
            this.gbComputers.Padding = new Padding(2);
            this.gbComputers.Size = new Size(573, 251);
            this.gbComputers.TabIndex = 0;
            this.gbComputers.Text = "Computers";
            // 
            // freComputers
            // 
            this.freComputers.Dock = DockStyle.Fill;
            this.freComputers.Location = new Point(2, 2);
            this.freComputers.MultiSelect = true;
            this.freComputers.Name = "freComputers";
            this.freComputers.Size = new Size(569, 247);
            this.freComputers.TabIndex = 0;
            this.freComputers.DoubleClick += new EventHandler(this.freComputers1_DoubleClick);
            // 
            // butOk
            // 
            this.butOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butOk.DialogResult = DialogResult.OK;
            this.butOk.Location = new Point(422, 7);
            this.butOk.Name = "butOk";
            this.butOk.Size = new Size(75, 26);
            this.butOk.TabIndex = 1;
            this.butOk.Text = "OK";
            this.butOk.UseVisualStyleBackColor = true;
            this.butOk.Click += new EventHandler(this.butOk_Click);
            // 
            // butCancel
            // 
            this.butCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new Point(503, 7);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new Size(75, 26);
            this.butCancel.TabIndex = 2;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // chkSelectByIP
            // 
            this.chkSelectByIP.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.chkSelectByIP.AutoSize = true;
            this.chkSelectByIP.Location = new Point(12, 11);
            this.chkSelectByIP.Name = "chkSelectByIP";
            this.chkSelectByIP.Size = new Size(129, 19);
            this.chkSelectByIP.TabIndex = 3;
            this.chkSelectByIP.Text = "Select by IP address";
            this.chkSelectByIP.UseVisualStyleBackColor = true;
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = ImageLayout.Stretch;
            this.freWizardHeader.Dock = DockStyle.Top;
            this.freWizardHeader.Font = new Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = Resources.DashboardSessionLarge;
            this.freWizardHeader.Location = new Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new Size(584, 61);
            this.freWizardHeader.SubTitle = "Select a computer / host";
            this.freWizardHeader.TabIndex = 4;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Computer list";
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.chkSelectByIP);
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Dock = DockStyle.Bottom;
            this.horizontalPanel1.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new Point(0, 324);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new Size(584, 38);
            this.horizontalPanel1.TabIndex = 13;
            // 
            // FrmSelectComputer
            // 
            this.AcceptButton = this.butOk;
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new Size(584, 362);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.gbComputers);
            this.Controls.Add(this.horizontalPanel1);
            this.MinimumSize = new Size(600, 400);
            this.Name = "FrmSelectComputer";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.Load += new EventHandler(this.FrmSelectComputer_Load);
            this.gbComputers.ResumeLayout(false);
            this.horizontalPanel1.ResumeLayout(false);
            this.horizontalPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
