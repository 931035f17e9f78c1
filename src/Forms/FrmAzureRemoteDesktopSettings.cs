/*
 * Collects remote desktop settings for an Azure subscription in a dialog. The constructor asks a
 * service management channel for the subscription's certificates and loads them, sorted by common
 * name, into the certificate combo box. The properties read and write the inputs, and Password
 * returns the typed password encrypted to the selected certificate. Every input's change event
 * runs SetControlStates, which enables OK only when remote desktop is off or all fields are valid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Pkcs;

using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.AddOn;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Frames;

using Daldevel.AzureManagement;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmAzureRemoteDesktopSettings : FrmBorder
    {
        public FrmAzureRemoteDesktopSettings(string subscriptionID, string thumbprint, string subscriptionName)
        {
            // cbCertificate is only created in InitializeComponent, so DoInitializeComponent must
            // already have run before this body executes.
            IServiceManagement serviceManagement  = ServiceManagementHelper.CreateServiceManagementChannel(thumbprint);

            CertificateList certs = serviceManagement.ListCertificates(subscriptionID, subscriptionName);

            // The data source is a List<SimpleComboBoxValue>. The Thumbprint setter casts to
            // exactly that type and does nothing if the cast fails.
            this.cbCertificate.DataSource = certs.Select(cert =>
                {
                	return new SimpleComboBoxValue(cert.CommonName, cert);
                }).OrderBy(ag =>
                	{
                		return ag.DisplayName;
                	}).ToList();
        }


        /// <summary>
        /// Returns null when nothing is selected, and also when the selected item's Data is not a
        /// Certificate.
        /// </summary>
        public Certificate Certificate
        {
            get
            {
                if (cbCertificate.SelectedItem == null)
                {
                    return null;
                }

                return (cbCertificate.SelectedItem as SimpleComboBoxValue).Data as Certificate;
            }
        }

        /// <summary>
        /// Setting this raises ValueChanged on the picker, which reruns SetControlStates.
        /// </summary>
        public DateTime ExpireOn
        {
            get
            {
                return this.dtExpiration.Value;
            }
            set
            {
                this.dtExpiration.Value = value;
            }
        }

        public bool IsRemoteDesktopEnabled
        {
            get
            {
                return this.chkRemoteDesktopEnabled.Checked;
            }
            set
            {
                this.chkRemoteDesktopEnabled.Checked = value;
            }
        }

        /// <summary>
        /// Needs a selected certificate, because Certificate is dereferenced without a check. Each
        /// read encrypts again, so the text differs between reads even for the same password.
        /// </summary>
        public string Password
        {
            get
            {
                return this.GetEncryptedText(this.Certificate.X509Certificate2, this.txtPassword.Password);
            }
        }

        public string Thumbprint
        {
            get
            {
                if (cbCertificate.SelectedItem == null)
                {
                    return null;
                }

                var ce = (cbCertificate.SelectedItem as SimpleComboBoxValue).Data as Certificate;
                if (ce == null)
                {
                    return null;
                }

                return ce.Thumbprint;
            }
            // Walks every item and selects each one whose thumbprint matches. With duplicates the
            // last match stays selected, and with no match the current selection is kept.
            set
            {
                var CB = cbCertificate.DataSource as List<SimpleComboBoxValue>;
                if (CB == null)
                {
                    return;
                }

                CB.ForEach(i =>
                {
                    var ce = i.Data as Certificate;
                    if (ce == null)
                    {
                        return;
                    }
                    
                    if (ce.Thumbprint != value)
                    {
                        return;
                    }

                    cbCertificate.SelectedItem = i;
                });
            }
        }

        /// <summary>
        /// The designer makes txtUsername read-only, so its text normally arrives through this
        /// setter. Its TextChanged then reruns validation.
        /// </summary>
        public string UserName
        {
            get
            {
                return this.txtUsername.Text;
            }
            set
            {
                this.txtUsername.Text = value;
            }
        }

        protected override string PlacementID
        {
            get
            {
                return FrmBorder.DefaultPlacementID;
            }
        }

        /// <summary>
        /// Turns the text into UTF-8 bytes and wraps them as CMS data content. It then envelopes
        /// them for the certificate's public key and returns the DER encoding as base64. Only the
        /// holder of the matching private key can decrypt the result.
        /// </summary>
        public string GetEncryptedText(X509Certificate2 cert, string text)
        {
            byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(text);
            ContentInfo content = new ContentInfo(byteArray);
            EnvelopedCms envelope = new EnvelopedCms(content);
            envelope.Encrypt(new CmsRecipient(cert));
            return Convert.ToBase64String(envelope.Encode());
        }

        public void SetCertificate(string thumbprint)
        {

        }

        /// <summary>
        /// The controls must exist before SetControlStates reads them, and running it here makes OK
        /// start in a consistent state.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.InitializeComponent();
            this.SetControlStates();
        }

        private void SetControlStates()
        {
            // An unchecked box makes this true at once. When checked, for example, the password
            // "a" typed twice, a non-empty user name, a selected certificate and an expiry one day
            // ahead give true. An expiry at or before now gives false.
            bool flag = !this.chkRemoteDesktopEnabled.Checked || (!string.IsNullOrEmpty(this.txtPassword.Password) && !string.IsNullOrEmpty(this.txtRetypePassword.Password) && this.txtPassword.Password == this.txtRetypePassword.Password && !string.IsNullOrEmpty(this.txtUsername.Text) && this.cbCertificate.SelectedIndex != -1 && this.dtExpiration.Value > DateTime.Now);
            this.butOk.Enabled = flag;
            
            // All inputs follow the checkbox, so they are disabled and ignored by validation while
            // remote desktop is off.
            this.txtUsername.Enabled = this.chkRemoteDesktopEnabled.Checked;
            this.txtPassword.Enabled = this.chkRemoteDesktopEnabled.Checked;
            this.txtRetypePassword.Enabled = this.chkRemoteDesktopEnabled.Checked;
            this.cbCertificate.Enabled = this.chkRemoteDesktopEnabled.Checked;
            this.dtExpiration.Enabled = this.chkRemoteDesktopEnabled.Checked;
        }

        /// <summary>
        /// Adapts the parameterless method to EventHandler so the designer can wire it to the
        /// change events.
        /// </summary>
        private void SetControlStates(object sender, EventArgs e)
        {
            this.SetControlStates();
        }

        /// <summary>
        /// Disposes the designer container first, then lets the base form release its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.butCancel = new System.Windows.Forms.Button();
            this.butOk = new System.Windows.Forms.Button();
            this.pnlContainer = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.gbRemoteDesktopEnabled = new System.Windows.Forms.GroupBox();
            this.chkRemoteDesktopEnabled = new System.Windows.Forms.CheckBox();
            this.dtExpiration = new System.Windows.Forms.DateTimePicker();
            this.lblUserName = new System.Windows.Forms.Label();
            this.lblAcountWillBeDeletedAfterExpiration = new System.Windows.Forms.Label();
            this.txtUsername = new System.Windows.Forms.TextBox();
            this.lblExpirationTime = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.cbCertificate = new System.Windows.Forms.ComboBox();
            this.txtPassword = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.lblCertificate = new System.Windows.Forms.Label();
            this.lblRetypePassword = new System.Windows.Forms.Label();
            this.txtRetypePassword = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.pnlContainer.SuspendLayout();
            this.gbRemoteDesktopEnabled.SuspendLayout();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(400, 7);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(83, 26);
            this.butCancel.TabIndex = 1;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // butOk
            // 
            this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(311, 7);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(83, 26);
            this.butOk.TabIndex = 0;
            this.butOk.Text = "Ok";
            this.butOk.UseVisualStyleBackColor = true;
            // 
            // pnlContainer
            // 
            this.pnlContainer.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlContainer.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlContainer.Controls.Add(this.gbRemoteDesktopEnabled);
            this.pnlContainer.Location = new System.Drawing.Point(4, 65);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new System.Drawing.Size(479, 280);
            this.pnlContainer.TabIndex = 1;
            // 
            // gbRemoteDesktopEnabled
            // 
            this.gbRemoteDesktopEnabled.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbRemoteDesktopEnabled.Controls.Add(this.chkRemoteDesktopEnabled);
            this.gbRemoteDesktopEnabled.Controls.Add(this.dtExpiration);
            this.gbRemoteDesktopEnabled.Controls.Add(this.lblUserName);
            this.gbRemoteDesktopEnabled.Controls.Add(this.lblAcountWillBeDeletedAfterExpiration);
            this.gbRemoteDesktopEnabled.Controls.Add(this.txtUsername);
            this.gbRemoteDesktopEnabled.Controls.Add(this.lblExpirationTime);
            this.gbRemoteDesktopEnabled.Controls.Add(this.lblPassword);
            this.gbRemoteDesktopEnabled.Controls.Add(this.cbCertificate);
            this.gbRemoteDesktopEnabled.Controls.Add(this.txtPassword);
            this.gbRemoteDesktopEnabled.Controls.Add(this.lblCertificate);
            this.gbRemoteDesktopEnabled.Controls.Add(this.lblRetypePassword);
            this.gbRemoteDesktopEnabled.Controls.Add(this.txtRetypePassword);
            this.gbRemoteDesktopEnabled.Location = new System.Drawing.Point(10, 8);
            this.gbRemoteDesktopEnabled.Name = "gbRemoteDesktopEnabled";
            this.gbRemoteDesktopEnabled.Size = new System.Drawing.Size(461, 262);
            this.gbRemoteDesktopEnabled.TabIndex = 23;
            this.gbRemoteDesktopEnabled.TabStop = false;
            this.gbRemoteDesktopEnabled.Tag = "[Value]";
            // 
            // chkRemoteDesktopEnabled
            // 
            this.chkRemoteDesktopEnabled.AutoSize = true;
            this.chkRemoteDesktopEnabled.Checked = true;
            this.chkRemoteDesktopEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRemoteDesktopEnabled.Location = new System.Drawing.Point(9, 0);
            this.chkRemoteDesktopEnabled.Name = "chkRemoteDesktopEnabled";
            this.chkRemoteDesktopEnabled.Size = new System.Drawing.Size(145, 17);
            this.chkRemoteDesktopEnabled.TabIndex = 0;
            this.chkRemoteDesktopEnabled.Text = "Remote desktop enabled";
            this.chkRemoteDesktopEnabled.UseVisualStyleBackColor = true;
            this.chkRemoteDesktopEnabled.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // dtExpiration
            // 
            this.dtExpiration.Location = new System.Drawing.Point(10, 208);
            this.dtExpiration.Name = "dtExpiration";
            this.dtExpiration.Size = new System.Drawing.Size(200, 21);
            this.dtExpiration.TabIndex = 5;
            this.dtExpiration.ValueChanged += new System.EventHandler(this.SetControlStates);
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new System.Drawing.Point(6, 32);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(58, 13);
            this.lblUserName.TabIndex = 4;
            this.lblUserName.Text = "User name";
            // 
            // lblAcountWillBeDeletedAfterExpiration
            // 
            this.lblAcountWillBeDeletedAfterExpiration.AutoSize = true;
            this.lblAcountWillBeDeletedAfterExpiration.Location = new System.Drawing.Point(7, 232);
            this.lblAcountWillBeDeletedAfterExpiration.Name = "lblAcountWillBeDeletedAfterExpiration";
            this.lblAcountWillBeDeletedAfterExpiration.Size = new System.Drawing.Size(347, 13);
            this.lblAcountWillBeDeletedAfterExpiration.TabIndex = 21;
            this.lblAcountWillBeDeletedAfterExpiration.Text = "The User Account will automatically be delete after the expiration time.";
            // 
            // txtUsername
            // 
            this.txtUsername.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtUsername.Location = new System.Drawing.Point(9, 48);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.ReadOnly = true;
            this.txtUsername.Size = new System.Drawing.Size(446, 21);
            this.txtUsername.TabIndex = 1;
            this.txtUsername.TabStop = false;
            this.txtUsername.TextChanged += new System.EventHandler(this.SetControlStates);
            // 
            // lblExpirationTime
            // 
            this.lblExpirationTime.AutoSize = true;
            this.lblExpirationTime.Location = new System.Drawing.Point(7, 192);
            this.lblExpirationTime.Name = "lblExpirationTime";
            this.lblExpirationTime.Size = new System.Drawing.Size(78, 13);
            this.lblExpirationTime.TabIndex = 20;
            this.lblExpirationTime.Text = "Expiration time";
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(6, 72);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(53, 13);
            this.lblPassword.TabIndex = 14;
            this.lblPassword.Text = "Password";
            // 
            // cbCertificate
            // 
            this.cbCertificate.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbCertificate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCertificate.FormattingEnabled = true;
            this.cbCertificate.Location = new System.Drawing.Point(9, 168);
            this.cbCertificate.Name = "cbCertificate";
            this.cbCertificate.Size = new System.Drawing.Size(446, 21);
            this.cbCertificate.TabIndex = 4;
            this.cbCertificate.Tag = "[Value]";
            this.cbCertificate.SelectedValueChanged += new System.EventHandler(this.SetControlStates);
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(9, 88);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(445, 21);
            this.txtPassword.TabIndex = 2;
            this.txtPassword.UseSystemPasswordChar = true;
            this.txtPassword.TextChanged += new System.EventHandler(this.SetControlStates);
            // 
            // lblCertificate
            // 
            this.lblCertificate.AutoSize = true;
            this.lblCertificate.Location = new System.Drawing.Point(6, 152);
            this.lblCertificate.Name = "lblCertificate";
            this.lblCertificate.Size = new System.Drawing.Size(57, 13);
            this.lblCertificate.TabIndex = 18;
            this.lblCertificate.Text = "Certificate";
            // 
            // lblRetypePassword
            // 
            this.lblRetypePassword.AutoSize = true;
            this.lblRetypePassword.Location = new System.Drawing.Point(6, 112);
            this.lblRetypePassword.Name = "lblRetypePassword";
            this.lblRetypePassword.Size = new System.Drawing.Size(91, 13);
            this.lblRetypePassword.TabIndex = 16;
            this.lblRetypePassword.Text = "Retype password";
            // 
            // txtRetypePassword
            // 
            this.txtRetypePassword.Location = new System.Drawing.Point(9, 128);
            this.txtRetypePassword.Name = "txtRetypePassword";
            this.txtRetypePassword.PasswordChar = '*';
            this.txtRetypePassword.Size = new System.Drawing.Size(445, 21);
            this.txtRetypePassword.TabIndex = 3;
            this.txtRetypePassword.UseSystemPasswordChar = true;
            this.txtRetypePassword.TextChanged += new System.EventHandler(this.SetControlStates);
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.AzureDeploymentConfigureRDPLarge;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(487, 61);
            this.freWizardHeader.SubTitle = "Configure Remote Desktop settings";
            this.freWizardHeader.TabIndex = 0;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = global::Daldevel.RemoteDesktopManager.Properties.Resources.FrmAzureRemoteDesktopSettings_Title;
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 351);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(487, 38);
            this.horizontalPanel1.TabIndex = 2;
            // 
            // FrmAzureRemoteDesktopSettings
            // 
            this.AcceptButton = this.butOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(487, 389);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.pnlContainer);
            this.Controls.Add(this.horizontalPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAzureRemoteDesktopSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.pnlContainer.ResumeLayout(false);
            this.gbRemoteDesktopEnabled.ResumeLayout(false);
            this.gbRemoteDesktopEnabled.PerformLayout();
            this.horizontalPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        private IContainer components;
        private Button butCancel;
        private Button butOk;
        private OfficePanel pnlContainer;
        private TextBox txtUsername;
        private HorizontalPanel horizontalPanel1;
        private Label lblUserName;
        private Label lblPassword;
        private PasswordTextBox txtPassword;
        private PasswordTextBox txtRetypePassword;
        private Label lblRetypePassword;
        private Label lblCertificate;
        private ComboBox cbCertificate;
        private Label lblExpirationTime;
        private Label lblAcountWillBeDeletedAfterExpiration;
        private DateTimePicker dtExpiration;
        private GroupBox gbRemoteDesktopEnabled;
        private CheckBox chkRemoteDesktopEnabled;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;
    }
}
