/*
 * Dialog for choosing which sections an inventory report includes, with one checkbox per section.
 * The constructor copies the six flags of a connection's InventoryReport into the checkboxes, and
 * the caller reads the choices back through the matching boolean properties. All six checkboxes
 * share one CheckedChanged handler, which keeps Ok enabled only while at least one section is
 * chosen.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmInventoryReportOptions : FrmBorder
    {
        #region fields

        private IContainer components;
        private Button butCancel;
        private Button butOk;
        private OfficePanel groupBoxA;
        private HorizontalPanel horizontalPanel1;
        private CheckBox chkShowWindowsHotFixes;
        private CheckBox chkShowProducts;
        private CheckBox chkShowLocalAccounts;
        private CheckBox chkShowLogicalDrives;
        private CheckBox chkShowNetworkAdapters;
        private CheckBox chkShowSystemInformation;
        private FreWizardHeader freWizardHeader;

        #endregion

        #region constructor

        /// <summary>
        /// The checkboxes must already exist when this body runs, and only DoInitializeComponent
        /// creates them. Each assignment that turns a box on raises CheckedChanged, which
        /// re-evaluates whether Ok is enabled.
        /// </summary>
        public FrmInventoryReportOptions(Connection connection)
        {
            chkShowSystemInformation.Checked = connection.InventoryReport.ShowSystemInformations;
            chkShowLogicalDrives.Checked = connection.InventoryReport.ShowLogicalDrives;
            chkShowNetworkAdapters.Checked = connection.InventoryReport.ShowNetworkAdapters;
            chkShowLocalAccounts.Checked = connection.InventoryReport.ShowLocalAccounts;
            chkShowProducts.Checked = connection.InventoryReport.ShowProducts;
            chkShowWindowsHotFixes.Checked = connection.InventoryReport.ShowWindowsHotFixs;
        }

        #endregion

        #region methods and events

        /// <summary>
        /// Ok stays enabled while any box is checked. For example, if only Products is checked,
        /// unchecking it makes every operand false and disables Ok, so an empty selection cannot be
        /// confirmed with that button.
        /// </summary>
        private void chkShow_CheckedChanged(object sender, EventArgs e)
        {
            butOk.Enabled = chkShowLocalAccounts.Checked
                            || chkShowLogicalDrives.Checked
                            || chkShowNetworkAdapters.Checked
                            || chkShowProducts.Checked
                            || chkShowSystemInformation.Checked
                            || chkShowWindowsHotFixes.Checked;
        }

        #endregion

        #region properties

        /// <summary>
        /// Each property reads or writes its checkbox directly. Setting one to a different value
        /// therefore also raises CheckedChanged and updates Ok.
        /// </summary>
        public bool ShowLocalAccounts
        {
            get => chkShowLocalAccounts.Checked;
            set => chkShowLocalAccounts.Checked = value;
        }

        public bool ShowLogicalDrives
        {
            get => chkShowLogicalDrives.Checked;
            set => chkShowLogicalDrives.Checked = value;
        }

        public bool ShowNetworkAdapters
        {
            get => chkShowNetworkAdapters.Checked;
            set => chkShowNetworkAdapters.Checked = value;
        }

        public bool ShowProducts
        {
            get => chkShowProducts.Checked;
            set => chkShowProducts.Checked = value;
        }

        public bool ShowSystemInformations
        {
            get => chkShowSystemInformation.Checked;
            set => chkShowSystemInformation.Checked = value;
        }

        public bool ShowWindowsHotFixs
        {
            get => chkShowWindowsHotFixes.Checked;
            set => chkShowWindowsHotFixes.Checked = value;
        }
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            InitializeComponent();
        }

        #endregion

        #region designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Ok and Cancel close the dialog through their DialogResult values and are also the Accept
        /// and Cancel buttons, so Enter and Escape act the same way. The doubled ampersand in the
        /// Products caption shows as a single ampersand.
        /// </summary>
        private void InitializeComponent()
        {
            this.butCancel = new Button();
            this.butOk = new Button();
            this.groupBoxA = new OfficePanel();
            this.chkShowWindowsHotFixes = new CheckBox();
            this.chkShowProducts = new CheckBox();
            this.chkShowSystemInformation = new CheckBox();
            this.chkShowLocalAccounts = new CheckBox();
            this.chkShowNetworkAdapters = new CheckBox();
            this.chkShowLogicalDrives = new CheckBox();
            this.freWizardHeader = new FreWizardHeader();
            this.horizontalPanel1 = new HorizontalPanel();
            this.groupBoxA.SuspendLayout();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // butCancel
            // 
            this.butCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new Point(397, 7);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new Size(75, 26);
            this.butCancel.TabIndex = 3;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // butOk
            // 
            this.butOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butOk.DialogResult = DialogResult.OK;
            this.butOk.Location = new Point(317, 7);
            this.butOk.Name = "butOk";
            this.butOk.Size = new Size(75, 26);
            this.butOk.TabIndex = 2;
            this.butOk.Text = "Ok";
            this.butOk.UseVisualStyleBackColor = true;
            // 
            // groupBoxA
            // 
            this.groupBoxA.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBoxA.BackColor = SystemColors.ControlLightLight;
            this.groupBoxA.Controls.Add(this.chkShowWindowsHotFixes);
            this.groupBoxA.Controls.Add(this.chkShowProducts);
            this.groupBoxA.Controls.Add(this.chkShowSystemInformation);
            this.groupBoxA.Controls.Add(this.chkShowLocalAccounts);
            this.groupBoxA.Controls.Add(this.chkShowNetworkAdapters);
            this.groupBoxA.Controls.Add(this.chkShowLogicalDrives);
            this.groupBoxA.Location = new Point(4, 66);
            this.groupBoxA.Name = "groupBoxA";
            this.groupBoxA.Size = new Size(473, 193);
            this.groupBoxA.TabIndex = 0;
            // 
            // chkShowWindowsHotFixes
            // 
            this.chkShowWindowsHotFixes.AutoSize = true;
            this.chkShowWindowsHotFixes.Location = new Point(82, 139);
            this.chkShowWindowsHotFixes.Name = "chkShowWindowsHotFixes";
            this.chkShowWindowsHotFixes.Size = new Size(114, 17);
            this.chkShowWindowsHotFixes.TabIndex = 9;
            this.chkShowWindowsHotFixes.Text = "Windows HotFixes";
            this.chkShowWindowsHotFixes.UseVisualStyleBackColor = true;
            this.chkShowWindowsHotFixes.CheckedChanged += new EventHandler(this.chkShow_CheckedChanged);
            // 
            // chkShowProducts
            // 
            this.chkShowProducts.AutoSize = true;
            this.chkShowProducts.Location = new Point(82, 116);
            this.chkShowProducts.Name = "chkShowProducts";
            this.chkShowProducts.Size = new Size(171, 17);
            this.chkShowProducts.TabIndex = 8;
            this.chkShowProducts.Text = "Products (Software && Version)";
            this.chkShowProducts.UseVisualStyleBackColor = true;
            this.chkShowProducts.CheckedChanged += new EventHandler(this.chkShow_CheckedChanged);
            // 
            // chkShowSystemInformation
            // 
            this.chkShowSystemInformation.AutoSize = true;
            this.chkShowSystemInformation.Location = new Point(82, 24);
            this.chkShowSystemInformation.Name = "chkShowSystemInformation";
            this.chkShowSystemInformation.Size = new Size(120, 17);
            this.chkShowSystemInformation.TabIndex = 0;
            this.chkShowSystemInformation.Text = "System Information";
            this.chkShowSystemInformation.UseVisualStyleBackColor = true;
            this.chkShowSystemInformation.CheckedChanged += new EventHandler(this.chkShow_CheckedChanged);
            // 
            // chkShowLocalAccounts
            // 
            this.chkShowLocalAccounts.AutoSize = true;
            this.chkShowLocalAccounts.Location = new Point(82, 93);
            this.chkShowLocalAccounts.Name = "chkShowLocalAccounts";
            this.chkShowLocalAccounts.Size = new Size(97, 17);
            this.chkShowLocalAccounts.TabIndex = 6;
            this.chkShowLocalAccounts.Text = "Local Accounts";
            this.chkShowLocalAccounts.UseVisualStyleBackColor = true;
            this.chkShowLocalAccounts.CheckedChanged += new EventHandler(this.chkShow_CheckedChanged);
            // 
            // chkShowNetworkAdapters
            // 
            this.chkShowNetworkAdapters.AutoSize = true;
            this.chkShowNetworkAdapters.Location = new Point(82, 70);
            this.chkShowNetworkAdapters.Name = "chkShowNetworkAdapters";
            this.chkShowNetworkAdapters.Size = new Size(113, 17);
            this.chkShowNetworkAdapters.TabIndex = 4;
            this.chkShowNetworkAdapters.Text = "Network Adapters";
            this.chkShowNetworkAdapters.UseVisualStyleBackColor = true;
            this.chkShowNetworkAdapters.CheckedChanged += new EventHandler(this.chkShow_CheckedChanged);
            // 
            // chkShowLogicalDrives
            // 
            this.chkShowLogicalDrives.AutoSize = true;
            this.chkShowLogicalDrives.Location = new Point(82, 47);
            this.chkShowLogicalDrives.Name = "chkShowLogicalDrives";
            this.chkShowLogicalDrives.Size = new Size(91, 17);
            this.chkShowLogicalDrives.TabIndex = 2;
            this.chkShowLogicalDrives.Text = "Logical Drives";
            this.chkShowLogicalDrives.UseVisualStyleBackColor = true;
            this.chkShowLogicalDrives.CheckedChanged += new EventHandler(this.chkShow_CheckedChanged);
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = ImageLayout.Stretch;
            this.freWizardHeader.Dock = DockStyle.Top;
            this.freWizardHeader.Font = new Font("Tahoma", 8.25f);
            this.freWizardHeader.Image = Resources.DashboardInventoryReportLarge;
            this.freWizardHeader.Location = new Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new Size(482, 61);
            this.freWizardHeader.SubTitle = "Configure the report settings";
            this.freWizardHeader.TabIndex = 1;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Inventory Report Options";
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Dock = DockStyle.Bottom;
            this.horizontalPanel1.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.horizontalPanel1.Location = new Point(0, 265);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new Size(482, 38);
            this.horizontalPanel1.TabIndex = 20;
            // 
            // FrmInventoryReportOptions
            // 
            this.AcceptButton = this.butOk;
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new Size(482, 303);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.groupBoxA);
            this.Controls.Add(this.horizontalPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmInventoryReportOptions";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.groupBoxA.ResumeLayout(false);
            this.groupBoxA.PerformLayout();
            this.horizontalPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
