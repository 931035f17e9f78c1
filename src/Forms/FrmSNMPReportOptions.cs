/*
 * Edits the SNMP report settings of a connection in a modal dialog. The constructor copies the
 * stored command, community, comma-separated OIDs and trim flag into the controls. The caller
 * reads the edited values back through the read-only properties, which query the controls live.
 * SetControlsState re-evaluates whether Ok may be pressed each time the command, community or OID
 * text changes.
 */
using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.AddOn.Controls;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmSNMPReportOptions : FrmBorder
    {
        public FrmSNMPReportOptions(Connection connection)
        {
            Combo.SetValue(this.cbCommand, connection.SNMPReport.Command);
            this.txtCommunity.Password = connection.SNMPReport.Community;
            // Community does not apply to SNMP v3, so the box is disabled for that version.
            this.txtCommunity.Enabled = connection.SNMPReport.Version != SnmpVersion.V3;
            // Stored OIDs are comma-separated; splitting puts each on its own line, so "x,y" shows
            // as two lines.
            this.txtOIDs.Lines = connection.SNMPReport.OIDs.Split(',');
            this.chkTrimMIBNames.Checked = connection.SNMPReport.TrimMIBNames;
        }

        #region Properties

        public SnmpCommand Command
        {
            get { return Combo.GetValue<SnmpCommand>(this.cbCommand); }
        }

        public string Community
        {
            // A disabled community box yields an empty string even if it still holds text.
            get { return this.txtCommunity.Enabled ? this.txtCommunity.Password : string.Empty; }
        }

        public string OIDs
        {
            get { return this.GetOIDs(); }
        }

        public bool TrimMIBNames
        {
            get { return this.chkTrimMIBNames.Checked; }
        }

        #endregion

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.InitializeComponent();

            Combo.Load(this.cbCommand, SnmpCommand.Walk);
        }

        #region Private Methods

        /// <summary>
        /// Turns free-form OID input into one comma-separated string. CR, LF and commas become
        /// spaces, runs of spaces collapse to one, and the result is trimmed before the spaces are
        /// rejoined with commas. For example, "a,\r\nb  c" becomes "a   b  c", then "a b c", then
        /// "a,b,c". Empty input gives an empty string.
        /// </summary>
        private string GetOIDs()
        {
            string input = this.txtOIDs.Text.Replace("\r", " ").Replace("\n", " ").Replace(",", " ");
            while (input.Contains("  "))
            {
                input = input.Replace("  ", " ");
            }

            return input.Trim().Replace(" ", ",");
        }

        private void SetControlsState()
        {
            // Ok requires a community only when the community box is enabled, and requires OID
            // text only for the Get command.
            this.butOk.Enabled = (!this.txtCommunity.Enabled || !string.IsNullOrEmpty(this.txtCommunity.Text))
                && (this.Command != SnmpCommand.Get || !string.IsNullOrEmpty(this.txtOIDs.Text));
        }

        #endregion

        #region Events

        private void cbCommand_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SetControlsState();
        }

        private void txtCommunity_TextChanged(object sender, EventArgs e)
        {
            this.SetControlsState();
        }

        private void txtOIDs_TextChanged(object sender, EventArgs e)
        {
            this.SetControlsState();
        }

        #endregion

        #region Component Designer generated code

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.butCancel = new System.Windows.Forms.Button();
            this.butOk = new System.Windows.Forms.Button();
            this.groupBoxA = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.chkTrimMIBNames = new System.Windows.Forms.CheckBox();
            this.lblOIDs = new System.Windows.Forms.Label();
            this.txtOIDs = new System.Windows.Forms.TextBox();
            this.txtCommunity = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.lblCommunity = new System.Windows.Forms.Label();
            this.frePasswordTextBox2 = new Daldevel.RemoteDesktopManager.Frames.FrePasswordTextBox();
            this.cbCommand = new System.Windows.Forms.ComboBox();
            this.lblCommand = new System.Windows.Forms.Label();
            this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.groupBoxA.SuspendLayout();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(473, 7);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 26);
            this.butCancel.TabIndex = 3;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // butOk
            // 
            this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(393, 7);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(75, 26);
            this.butOk.TabIndex = 2;
            this.butOk.Text = "Ok";
            this.butOk.UseVisualStyleBackColor = true;
            // 
            // groupBoxA
            // 
            this.groupBoxA.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxA.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.groupBoxA.Controls.Add(this.chkTrimMIBNames);
            this.groupBoxA.Controls.Add(this.lblOIDs);
            this.groupBoxA.Controls.Add(this.txtOIDs);
            this.groupBoxA.Controls.Add(this.txtCommunity);
            this.groupBoxA.Controls.Add(this.lblCommunity);
            this.groupBoxA.Controls.Add(this.frePasswordTextBox2);
            this.groupBoxA.Controls.Add(this.cbCommand);
            this.groupBoxA.Controls.Add(this.lblCommand);
            this.groupBoxA.Location = new System.Drawing.Point(4, 66);
            this.groupBoxA.Name = "groupBoxA";
            this.groupBoxA.Size = new System.Drawing.Size(549, 232);
            this.groupBoxA.TabIndex = 0;
            // 
            // chkTrimMIBNames
            // 
            this.chkTrimMIBNames.AutoSize = true;
            this.chkTrimMIBNames.Location = new System.Drawing.Point(155, 193);
            this.chkTrimMIBNames.Name = "chkTrimMIBNames";
            this.chkTrimMIBNames.Size = new System.Drawing.Size(101, 17);
            this.chkTrimMIBNames.TabIndex = 62;
            this.chkTrimMIBNames.Text = "Trim MIB names";
            this.chkTrimMIBNames.UseVisualStyleBackColor = true;
            // 
            // lblOIDs
            // 
            this.lblOIDs.AutoSize = true;
            this.lblOIDs.Location = new System.Drawing.Point(27, 96);
            this.lblOIDs.Name = "lblOIDs";
            this.lblOIDs.Size = new System.Drawing.Size(31, 13);
            this.lblOIDs.TabIndex = 61;
            this.lblOIDs.Text = "OIDs";
            // 
            // txtOIDs
            // 
            this.txtOIDs.AcceptsReturn = true;
            this.txtOIDs.Location = new System.Drawing.Point(155, 92);
            this.txtOIDs.Multiline = true;
            this.txtOIDs.Name = "txtOIDs";
            this.txtOIDs.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtOIDs.Size = new System.Drawing.Size(243, 93);
            this.txtOIDs.TabIndex = 60;
            this.txtOIDs.TextChanged += new System.EventHandler(this.txtOIDs_TextChanged);
            // 
            // txtCommunity
            // 
            this.txtCommunity.Location = new System.Drawing.Point(155, 59);
            this.txtCommunity.Name = "txtCommunity";
            this.txtCommunity.Size = new System.Drawing.Size(157, 21);
            this.txtCommunity.TabIndex = 57;
            this.txtCommunity.UseSystemPasswordChar = true;
            this.txtCommunity.TextChanged += new System.EventHandler(this.txtCommunity_TextChanged);
            // 
            // lblCommunity
            // 
            this.lblCommunity.AutoSize = true;
            this.lblCommunity.Location = new System.Drawing.Point(27, 62);
            this.lblCommunity.Name = "lblCommunity";
            this.lblCommunity.Size = new System.Drawing.Size(60, 13);
            this.lblCommunity.TabIndex = 58;
            this.lblCommunity.Text = "Community";
            // 
            // frePasswordTextBox2
            // 
            this.frePasswordTextBox2.BackColor = System.Drawing.Color.Transparent;
            this.frePasswordTextBox2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.frePasswordTextBox2.CanGeneratePassword = true;
            this.frePasswordTextBox2.CanRevealPassword = true;
            this.frePasswordTextBox2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.frePasswordTextBox2.ForceRevealEnabled = false;
            this.frePasswordTextBox2.Location = new System.Drawing.Point(318, 57);
            this.frePasswordTextBox2.Name = "frePasswordTextBox2";
            this.frePasswordTextBox2.Size = new System.Drawing.Size(46, 24);
            this.frePasswordTextBox2.TabIndex = 59;
            this.frePasswordTextBox2.TabStop = false;
            this.frePasswordTextBox2.TextBox = this.txtCommunity;
            this.frePasswordTextBox2.TouchConnection = null;
            // 
            // cbCommand
            // 
            this.cbCommand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCommand.FormattingEnabled = true;
            this.cbCommand.Items.AddRange(new object[] {
            "Other",
            "Remote Desktop Manager"});
            this.cbCommand.Location = new System.Drawing.Point(155, 28);
            this.cbCommand.Name = "cbCommand";
            this.cbCommand.Size = new System.Drawing.Size(209, 21);
            this.cbCommand.TabIndex = 49;
            this.cbCommand.SelectedIndexChanged += new System.EventHandler(this.cbCommand_SelectedIndexChanged);
            // 
            // lblCommand
            // 
            this.lblCommand.AutoSize = true;
            this.lblCommand.Location = new System.Drawing.Point(27, 31);
            this.lblCommand.Name = "lblCommand";
            this.lblCommand.Size = new System.Drawing.Size(54, 13);
            this.lblCommand.TabIndex = 50;
            this.lblCommand.Text = "Command";
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardSNMPLarge;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(558, 61);
            this.freWizardHeader.SubTitle = "Configure the report settings";
            this.freWizardHeader.TabIndex = 1;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "SNMP Report Options";
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 304);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(558, 38);
            this.horizontalPanel1.TabIndex = 20;
            // 
            // FrmSNMPReportOptions
            // 
            this.AcceptButton = this.butOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(558, 342);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.groupBoxA);
            this.Controls.Add(this.horizontalPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSNMPReportOptions";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.groupBoxA.ResumeLayout(false);
            this.groupBoxA.PerformLayout();
            this.horizontalPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Controls.OfficePanel groupBoxA;
        private Controls.HorizontalPanel horizontalPanel1;
        private System.Windows.Forms.ComboBox cbCommand;
        private System.Windows.Forms.Label lblCommand;
        private System.Windows.Forms.Label lblOIDs;
        private System.Windows.Forms.TextBox txtOIDs;
        private PasswordTextBox txtCommunity;
        private System.Windows.Forms.Label lblCommunity;
        private System.Windows.Forms.CheckBox chkTrimMIBNames;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.Button butOk;
        /// <summary>
        /// Attached to txtCommunity through its TextBox property, so it works on the community box.
        /// </summary>
        private Daldevel.RemoteDesktopManager.Frames.FrePasswordTextBox frePasswordTextBox2;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;
    }
}
