/*
 * Lets the user override the offline mode for several users at once. The combo is filled on load
 * and enabled only while the Override box is ticked. On OK, and only when the box is ticked, each
 * passed UserInfo has its CustomSecurity parsed, its OfflineMode set to the chosen value and its
 * XML rewritten. No save call happens here, so the changes exist only in the passed objects.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Properties;

#endregion

namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmUserInfoBatchEdit : FrmBorder
    {
        /// <summary>
        /// Reads the combo's current selection, which is only meaningful after LoadDataInControls
        /// has filled it.
        /// </summary>
        public OfflineMode OfflineMode
        {
            get
            {
                return Combo.GetValue<OfflineMode>(this.cbOfflineMode);
            }
        }

        private readonly UserInfo[] userInfos;

        public FrmUserInfoBatchEdit(UserInfo[] userInfos)
        {
            this.userInfos = userInfos;
        }

        protected override string PlacementID
        {
            get
            {
                return DefaultPlacementID;
            }
        }

        protected override void CustomTranslate()
        {
            base.CustomTranslate();
            this.chkOverrideOfflineMode.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.chkOverride;
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.InitializeComponent();
        }

        private void FrmUserInfoBacthEdit_Load(object sender, EventArgs e)
        {
            this.LoadDataInControls();
            this.SetControlStates();
        }

        private void LoadDataInControls()
        {
            // Fills the combo with the two OfflineMode values passed here.
            Combo.Load(cbOfflineMode, RemoteDesktopManager.OfflineMode.ReadOnly, RemoteDesktopManager.OfflineMode.Cache); 
        }

        private void SaveDataFromControls()
        {
            // With Override unticked the users are left untouched, whatever the combo shows.
            if (this.chkOverrideOfflineMode.Checked == false)
                return;
            
            // Each user's CustomSecurity is read as an object, updated and written back as XML
            // into the same UserInfo the caller passed in.
            this.userInfos.ForEach(u => 
            {
                CustomSecurity cs = u.GetCustomSecurityObject();
                cs.OfflineMode = this.OfflineMode;
                u.CustomSecurity = cs.ToXml();
            });
        }

        /// <summary>
        /// Event adapter wired to both CheckedChanged and SelectedIndexChanged, so the enabled
        /// states follow the Override box.
        /// </summary>
        private void SetControlStates(object sender, EventArgs e)
        {
            SetControlStates();
        }

        private void SetControlStates()
        {
            this.cbOfflineMode.Enabled = this.chkOverrideOfflineMode.Checked;
            this.lblOfflineMode.Enabled = this.chkOverrideOfflineMode.Checked;
        }

        private void butOk_Click(object sender, EventArgs e)
        {
            this.SaveDataFromControls();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;
        private OfficePanel groupBox;
        private Button butOk;
        private Button butCancel;
        private HorizontalPanel horizontalPanel1;
        private Label lblOfflineMode;
        private ComboBox cbOfflineMode;
        private CheckBox chkOverrideOfflineMode; 
        private GroupBox gbOverrideOfflineMode; 
        private Frames.FreWizardHeader freWizardHeader;

        private void InitializeComponent()
        {
            this.butOk = new Button();
            this.butCancel = new Button();
            this.freWizardHeader = new Frames.FreWizardHeader();
            this.groupBox = new OfficePanel();
            this.chkOverrideOfflineMode = new CheckBox();
            this.gbOverrideOfflineMode = new GroupBox();
            this.cbOfflineMode = new ComboBox();
            this.lblOfflineMode = new Label();
            this.horizontalPanel1 = new HorizontalPanel();
            this.groupBox.SuspendLayout();
            this.gbOverrideOfflineMode.SuspendLayout(); 
            this.horizontalPanel1.SuspendLayout(); 
            this.SuspendLayout();

            // butOk
            this.butOk.Anchor = ((AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.butOk.DialogResult = DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(377, 6);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(75, 26);
            this.butOk.TabIndex = 2;
            this.butOk.Text = "OK";
            this.butOk.UseVisualStyleBackColor = true;
            this.butOk.Click += new System.EventHandler(this.butOk_Click);

            // butCancel
            this.butCancel.Anchor = ((AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(458, 6);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 26);
            this.butCancel.TabIndex = 3;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;

            // freWizardHeader
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = ImageLayout.Stretch;
            this.freWizardHeader.Dock = DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = Resources.DashboardUsersLarge;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(539, 61);
            this.freWizardHeader.SubTitle = "Edit user settings";
            this.freWizardHeader.TabIndex = 0;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "User management";

            // groupBox
            this.groupBox.Anchor = ((AnchorStyles) (((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
            this.groupBox.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.groupBox.Controls.Add(this.chkOverrideOfflineMode);
            this.groupBox.Controls.Add(this.gbOverrideOfflineMode);
            this.groupBox.Location = new System.Drawing.Point(4, 65);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(531, 229);
            this.groupBox.TabIndex = 0;

            // chkOverrideOfflineMode
            this.chkOverrideOfflineMode.AutoSize = true;
            this.chkOverrideOfflineMode.Location = new System.Drawing.Point(13, 3);
            this.chkOverrideOfflineMode.Name = "chkOverrideOfflineMode";
            this.chkOverrideOfflineMode.Size = new System.Drawing.Size(68, 17);
            this.chkOverrideOfflineMode.TabIndex = 0;
            this.chkOverrideOfflineMode.Tag = "[Value]";
            this.chkOverrideOfflineMode.Text = "Override";
            this.chkOverrideOfflineMode.UseVisualStyleBackColor = true;
            this.chkOverrideOfflineMode.CheckedChanged += new System.EventHandler(SetControlStates);

            // gbOverrideOfflineMode
            this.gbOverrideOfflineMode.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right)));
            this.gbOverrideOfflineMode.Controls.Add(this.cbOfflineMode);
            this.gbOverrideOfflineMode.Controls.Add(this.lblOfflineMode);
            this.gbOverrideOfflineMode.Location = new System.Drawing.Point(6, 2);
            this.gbOverrideOfflineMode.Name = "gbOverrideOfflineMode";
            this.gbOverrideOfflineMode.Size = new System.Drawing.Size(519, 221);
            this.gbOverrideOfflineMode.TabIndex = 1;
            this.gbOverrideOfflineMode.TabStop = false;
            this.gbOverrideOfflineMode.Tag = "[Value]";

            // cbOfflineMode
            this.cbOfflineMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbOfflineMode.FormattingEnabled = true;
            this.cbOfflineMode.Location = new System.Drawing.Point(165, 34);
            this.cbOfflineMode.Name = "cbOfflineMode";
            this.cbOfflineMode.Size = new System.Drawing.Size(180, 21);
            this.cbOfflineMode.Sorted = true;
            this.cbOfflineMode.TabIndex = 1;
            this.cbOfflineMode.Tag = "[Value]";
            this.cbOfflineMode.SelectedIndexChanged += new System.EventHandler(SetControlStates);

            // lblOfflineMode
            this.lblOfflineMode.AutoSize = true;
            this.lblOfflineMode.Location = new System.Drawing.Point(28, 38);
            this.lblOfflineMode.Name = "lblOfflineMode";
            this.lblOfflineMode.Size = new System.Drawing.Size(68, 13);
            this.lblOfflineMode.TabIndex = 0;
            this.lblOfflineMode.Text = "Offline mode";

            // horizontalPanel1
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Dock = DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 299);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(539, 38);
            this.horizontalPanel1.TabIndex = 1;
            
            // FrmUserInfoBatchEdit
            this.AcceptButton = this.butOk;
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(539, 337);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.groupBox);
            this.Controls.Add(this.horizontalPanel1);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(555, 375);
            this.Name = "FrmUserInfoBatchEdit";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.Load += new System.EventHandler(this.FrmUserInfoBacthEdit_Load);
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            this.gbOverrideOfflineMode.ResumeLayout(false);
            this.gbOverrideOfflineMode.PerformLayout();
            this.horizontalPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
