/*
 * Shows a blob container's name as read-only text and lets the user choose its public read access
 * level from a three-entry drop-down. The constructor fills the drop-down and preselects the entry
 * that matches the permissions read from the container. Changing the selection shows that entry's
 * description below the list. The caller reads SelectedBlobContainerPublicAccessType after the
 * dialog closes; the form never writes permissions back itself.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Properties;
using Microsoft.WindowsAzure.StorageClient;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmAzureContainerProperties : FrmBorder
    {
        private IContainer components;
        private Button butCancel;
        private Button butOk;
        private OfficePanel groupBox;
        private Label lblContainerName;
        private HorizontalPanel horizontalPanel1;
        private Label lblContainerACL;
        private TextBox txtName;
        private Label lblDescription;
        private ComboBox cbACL;
        private FreWizardHeader freWizardHeader;

        public FrmAzureContainerProperties(CloudBlobContainer blobContainer)
        {
            // With a null container nothing is loaded: BlobContainer stays null, the list stays
            // empty, and the selected access type reads as Off.
            if (blobContainer == null)
                return;
            
            this.BlobContainer = blobContainer;
            LoadInControl();
        }

        public CloudBlobContainer BlobContainer { get; private set; }

        /// <summary>
        /// Each list item's Data is an object array holding the access type and then its
        /// description. Off is returned when nothing is selected or Data is not an array.
        /// </summary>
        public BlobContainerPublicAccessType SelectedBlobContainerPublicAccessType 
        { 
            get
            {
                var simpleComboBoxValue = cbACL.SelectedItem as SimpleComboBoxValue;
                if (simpleComboBoxValue == null)
                    return BlobContainerPublicAccessType.Off;

                var obj = simpleComboBoxValue.Data as object[];
                if (obj == null)
                    return BlobContainerPublicAccessType.Off;

                return (BlobContainerPublicAccessType)obj[0];
            }
        }

        #region Base Implementation

        /// <summary>
        /// Calls the base setup first, so this form's own controls are built after the base
        /// class's.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            InitializeComponent();
        }

        #endregion

        private void LoadInControl()
        {
            // Clearing first keeps the list at exactly three entries if this runs again.
            this.cbACL.Items.Clear();
            this.cbACL.Items.Add(new SimpleComboBoxValue(BusinessResources.FullPublicReadAccess, new object[] { BlobContainerPublicAccessType.Container, BusinessResources.FullPublicReadAccessDescription }));
            this.cbACL.Items.Add(new SimpleComboBoxValue(BusinessResources.PublicReadAccessForBlobsOnly, new object[] { BlobContainerPublicAccessType.Blob, BusinessResources.PublicReadAccessForBlobsOnlyDescription }));
            this.cbACL.Items.Add(new SimpleComboBoxValue(BusinessResources.NoPublicReadAccess, new object[] { BlobContainerPublicAccessType.Off, BusinessResources.NoPublicReadAccessDescription }));

            this.txtName.Text = this.BlobContainer.Name;
            
            // If the permissions come back null, no entry is selected and the description label
            // keeps its placeholder text.
            var containerPemrissions = BlobContainer.GetPermissions();
            if (containerPemrissions == null)
                return;

            foreach (var item in cbACL.Items)
            {
                var obj = (item as SimpleComboBoxValue).Data as object[];
                // Only the first match is selected. Setting SelectedItem raises
                // SelectedIndexChanged, which fills the description label.
                if (obj != null && obj.Length == 2 && (BlobContainerPublicAccessType)obj[0] == containerPemrissions.PublicAccess)
                {
                    this.cbACL.SelectedItem = item;
                    break;
                }
            }
            
        }

        private void cbACL_SelectedIndexChanged(object sender, EventArgs e)
        {
            var simpleComboBoxValue = cbACL.SelectedItem as SimpleComboBoxValue;
            if (simpleComboBoxValue == null)
                return;

            var obj = simpleComboBoxValue.Data as object[];
            if (obj == null)
                return;

            // Element 1 is the description paired with the access type in LoadInControl.
            this.lblDescription.Text = obj[1].ToString();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// OK and Cancel close the dialog through their DialogResult values and are also wired as
        /// the Enter and Escape buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.butCancel = new Button();
            this.butOk = new Button();
            this.groupBox = new OfficePanel();
            this.lblDescription = new Label();
            this.cbACL = new ComboBox();
            this.txtName = new TextBox();
            this.lblContainerACL = new Label();
            this.lblContainerName = new Label();
            this.freWizardHeader = new FreWizardHeader();
            this.horizontalPanel1 = new HorizontalPanel();
            this.groupBox.SuspendLayout();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // butCancel
            // 
            this.butCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new Point(280, 7);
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
            this.butOk.Location = new Point(200, 7);
            this.butOk.Name = "butOk";
            this.butOk.Size = new Size(75, 26);
            this.butOk.TabIndex = 2;
            this.butOk.Text = "Ok";
            this.butOk.UseVisualStyleBackColor = true;
            // 
            // groupBox
            // 
            this.groupBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox.BackColor = SystemColors.ControlLightLight;
            this.groupBox.Controls.Add(this.lblDescription);
            this.groupBox.Controls.Add(this.cbACL);
            this.groupBox.Controls.Add(this.txtName);
            this.groupBox.Controls.Add(this.lblContainerACL);
            this.groupBox.Controls.Add(this.lblContainerName);
            this.groupBox.Location = new Point(5, 68);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new Size(355, 167);
            this.groupBox.TabIndex = 0;
            // 
            // lblDescription
            // 
            this.lblDescription.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDescription.BackColor = Color.Transparent;
            this.lblDescription.ForeColor = Color.Blue;
            this.lblDescription.Location = new Point(17, 85);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new Size(303, 79);
            this.lblDescription.TabIndex = 21;
            this.lblDescription.Tag = "[Value]";
            this.lblDescription.Text = "[Description]";
            // 
            // cbACL
            // 
            this.cbACL.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbACL.FormattingEnabled = true;
            this.cbACL.Location = new Point(105, 61);
            this.cbACL.Name = "cbACL";
            this.cbACL.Size = new Size(215, 21);
            this.cbACL.TabIndex = 69;
            this.cbACL.Tag = "[Value]";
            this.cbACL.SelectedIndexChanged += new EventHandler(this.cbACL_SelectedIndexChanged);
            // 
            // txtName
            // 
            this.txtName.Location = new Point(105, 31);
            this.txtName.Name = "txtName";
            this.txtName.ReadOnly = true;
            this.txtName.Size = new Size(215, 21);
            this.txtName.TabIndex = 68;
            // 
            // lblContainerACL
            // 
            this.lblContainerACL.AutoSize = true;
            this.lblContainerACL.Location = new Point(14, 64);
            this.lblContainerACL.Name = "lblContainerACL";
            this.lblContainerACL.Size = new Size(76, 13);
            this.lblContainerACL.TabIndex = 64;
            this.lblContainerACL.Tag = "[Value]";
            this.lblContainerACL.Text = "Container ACL";
            // 
            // lblContainerName
            // 
            this.lblContainerName.AutoSize = true;
            this.lblContainerName.Location = new Point(14, 34);
            this.lblContainerName.Name = "lblContainerName";
            this.lblContainerName.Size = new Size(34, 13);
            this.lblContainerName.TabIndex = 0;
            this.lblContainerName.Tag = "[Value]";
            this.lblContainerName.Text = "Name";
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = ImageLayout.Stretch;
            this.freWizardHeader.Dock = DockStyle.Top;
            this.freWizardHeader.Font = new Font("Tahoma", 8.25f);
            this.freWizardHeader.Image = null;
            this.freWizardHeader.Location = new Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new Size(365, 61);
            this.freWizardHeader.SubTitle = "Modify container ACL";
            this.freWizardHeader.TabIndex = 1;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Blob Container Properties";
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Dock = DockStyle.Bottom;
            this.horizontalPanel1.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.horizontalPanel1.Location = new Point(0, 241);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new Size(365, 38);
            this.horizontalPanel1.TabIndex = 20;
            // 
            // FrmAzureContainerProperties
            // 
            this.AcceptButton = this.butOk;
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new Size(365, 279);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.groupBox);
            this.Controls.Add(this.horizontalPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAzureContainerProperties";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            this.horizontalPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
