/*
 * Lets the user choose a certificate store location and name, then pick a certificate from that
 * store by thumbprint. The browse button lists only certificates that have a private key, sorted
 * by friendly name, and copies the chosen thumbprint into the text box. OK checks that the
 * thumbprint names a certificate in the chosen store and that it has a private key, and keeps the
 * dialog open on either failure. The caller reads Thumbprint, StoreName and StoreLocation
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmSecurityProviderCertificate : FrmBorder
    {
        private IContainer components;
        private Button butCancel;
        private Label lblThumbprint;
        private Button butOk;
        private TextBox txtThumbprint;
        private HorizontalPanel horizontalPanel1;
        private Button butSelectCertificate;
        private ComboBox cbStoreName;
        private Label lblStore;
        private ComboBox cbStoreLocation;
        private Label lblLocation;
        private Button butCreateCertificate;
        private OfficePanel panel;
        private Label lblCertificatesMustHavePrivateKeyToBeShown;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader1;

        public string Thumbprint
        {
            get { return txtThumbprint.Text; }
        }

        /// <summary>
        /// Reads the combo's current selection each time it is called, so it reflects whatever the
        /// user has chosen at that moment.
        /// </summary>
        public StoreName StoreName
        {
            get { return Combo.GetValue<StoreName>(cbStoreName); }
        }

        public StoreLocation StoreLocation
        {
            get { return Combo.GetValue<StoreLocation>(cbStoreLocation); }
        }

        /// <summary>
        /// The combos can only be loaded after InitializeComponent creates them; CurrentUser and My
        /// are the initial selections.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            InitializeComponent(); 
            
            Combo.Load(cbStoreLocation, StoreLocation.CurrentUser);
            Combo.Load(cbStoreName, StoreName.My);
        }
        
        private void butCreateCertificate_Click(object sender, EventArgs e)
        {
            ActionManager.CreateCertificate();
        }

        /// <summary>
        /// The two checks run independently, so each failing check shows its own message. Either
        /// failure sets DialogResult to None, which cancels the close that the OK button would
        /// otherwise cause.
        /// </summary>
        private void butOk_Click(object sender, EventArgs e)
        {
            if (!CertificateManager.IsValidateCertificate(txtThumbprint.Text, StoreName, StoreLocation))
            {
                UIManager.ShowValidationMessage(MsgResources.InvalidCertificateThumbprintSpecified);
                this.DialogResult = DialogResult.None;
            }

            if (!CertificateManager.IsCertificateHasPrivateKey(txtThumbprint.Text, StoreName, StoreLocation))
            {
                UIManager.ShowValidationMessage(MsgResources.InvalidCertificateNoPrivateKeyFound);
                this.DialogResult = DialogResult.None;
            }
        }

        private void butSelectCertificate_Click(object sender, EventArgs e)
        {
            X509Store store = new X509Store(this.StoreName, this.StoreLocation);
            // OpenExistingOnly opens the store only if it already exists; a missing store makes
            // Open throw instead of creating it.
            store.Open(OpenFlags.OpenExistingOnly);
            X509Certificate2Collection all = store.Certificates;
            List<X509Certificate2> list = new List<X509Certificate2>();

            // Certificates without a private key are skipped, matching the hint label and the
            // check OK performs.
            foreach (X509Certificate2 certificate2 in all)
            {
                if (certificate2.HasPrivateKey)
                {
                    list.Add(certificate2);
                }
            }

            X509Certificate2Collection all2 = new X509Certificate2Collection();

            // Ordinal comparison sorts by character code, so "Zeta" comes before "alpha" because
            // uppercase letters have lower codes.
            list.Sort((c1, c2) => String.CompareOrdinal(c1.FriendlyName, c2.FriendlyName));

            foreach (X509Certificate2 c in list)
            {
                all2.Add(c);
            }

            // SingleSelection lets the user pick at most one certificate. If they cancel, the
            // result is empty and the thumbprint box keeps its previous text.
            X509Certificate2Collection scollection = X509Certificate2UI.SelectFromCollection(all2, this.freWizardHeader1.Title, this.freWizardHeader1.SubTitle, X509SelectionFlag.SingleSelection);

            if (scollection.Count > 0)
            {
                txtThumbprint.Text = scollection[0].Thumbprint;
            }

            store.Close();
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.butCancel = new System.Windows.Forms.Button();
            this.freWizardHeader1 = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.lblThumbprint = new System.Windows.Forms.Label();
            this.butOk = new System.Windows.Forms.Button();
            this.txtThumbprint = new System.Windows.Forms.TextBox();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.butCreateCertificate = new System.Windows.Forms.Button();
            this.butSelectCertificate = new System.Windows.Forms.Button();
            this.cbStoreName = new System.Windows.Forms.ComboBox();
            this.lblStore = new System.Windows.Forms.Label();
            this.cbStoreLocation = new System.Windows.Forms.ComboBox();
            this.lblLocation = new System.Windows.Forms.Label();
            this.panel = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.lblCertificatesMustHavePrivateKeyToBeShown = new System.Windows.Forms.Label();
            this.horizontalPanel1.SuspendLayout();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(467, 7);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 26);
            this.butCancel.TabIndex = 4;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // freWizardHeader1
            // 
            this.freWizardHeader1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader1.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader1.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardSecurityProviderLarge;
            this.freWizardHeader1.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader1.Name = "freWizardHeader1";
            this.freWizardHeader1.Size = new System.Drawing.Size(554, 61);
            this.freWizardHeader1.SubTitle = "Select the certificate to use for the encryption";
            this.freWizardHeader1.TabIndex = 0;
            this.freWizardHeader1.TabStop = false;
            this.freWizardHeader1.Title = "Certificate security provider";
            // 
            // lblThumbprint
            // 
            this.lblThumbprint.Location = new System.Drawing.Point(13, 67);
            this.lblThumbprint.Name = "lblThumbprint";
            this.lblThumbprint.Size = new System.Drawing.Size(78, 35);
            this.lblThumbprint.TabIndex = 1;
            this.lblThumbprint.Text = "Thumbprint";
            this.lblThumbprint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // butOk
            // 
            this.butOk.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(385, 7);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(75, 26);
            this.butOk.TabIndex = 3;
            this.butOk.Text = "OK";
            this.butOk.UseVisualStyleBackColor = true;
            this.butOk.Click += butOk_Click;
            // 
            // txtThumbprint
            // 
            this.txtThumbprint.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right))));
            this.txtThumbprint.Location = new System.Drawing.Point(102, 74);
            this.txtThumbprint.Name = "txtThumbprint";
            this.txtThumbprint.Size = new System.Drawing.Size(395, 21);
            this.txtThumbprint.TabIndex = 2;
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butCreateCertificate);
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 245);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(554, 38);
            this.horizontalPanel1.TabIndex = 6;
            // 
            // butCreateCertificate
            // 
            this.butCreateCertificate.Location = new System.Drawing.Point(12, 7);
            this.butCreateCertificate.Name = "butCreateCertificate";
            this.butCreateCertificate.Size = new System.Drawing.Size(147, 26);
            this.butCreateCertificate.TabIndex = 12;
            this.butCreateCertificate.Tag = "";
            this.butCreateCertificate.Text = "Create Certificate";
            this.butCreateCertificate.UseVisualStyleBackColor = true;
            this.butCreateCertificate.Click += new System.EventHandler(this.butCreateCertificate_Click);
            // 
            // butSelectCertificate
            // 
            this.butSelectCertificate.Location = new System.Drawing.Point(504, 72);
            this.butSelectCertificate.Name = "butSelectCertificate";
            this.butSelectCertificate.Size = new System.Drawing.Size(34, 25);
            this.butSelectCertificate.TabIndex = 7;
            this.butSelectCertificate.Tag = "[Value]";
            this.butSelectCertificate.Text = "...";
            this.butSelectCertificate.UseVisualStyleBackColor = true;
            this.butSelectCertificate.Click += new System.EventHandler(this.butSelectCertificate_Click);
            // 
            // cbStoreName
            // 
            this.cbStoreName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStoreName.FormattingEnabled = true;
            this.cbStoreName.Items.AddRange(new object[] {
            "CurrentUser",
            "LocalMachine"});
            this.cbStoreName.Location = new System.Drawing.Point(102, 44);
            this.cbStoreName.Name = "cbStoreName";
            this.cbStoreName.Size = new System.Drawing.Size(197, 21);
            this.cbStoreName.Sorted = true;
            this.cbStoreName.TabIndex = 10;
            this.cbStoreName.Tag = "[Value]";
            // 
            // lblStore
            // 
            this.lblStore.AutoSize = true;
            this.lblStore.Location = new System.Drawing.Point(13, 48);
            this.lblStore.Name = "lblStore";
            this.lblStore.Size = new System.Drawing.Size(33, 13);
            this.lblStore.TabIndex = 9;
            this.lblStore.Text = "Store";
            // 
            // cbStoreLocation
            // 
            this.cbStoreLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStoreLocation.FormattingEnabled = true;
            this.cbStoreLocation.Location = new System.Drawing.Point(102, 14);
            this.cbStoreLocation.Name = "cbStoreLocation";
            this.cbStoreLocation.Size = new System.Drawing.Size(197, 21);
            this.cbStoreLocation.Sorted = true;
            this.cbStoreLocation.TabIndex = 11;
            this.cbStoreLocation.Tag = "[Value]";
            // 
            // lblLocation
            // 
            this.lblLocation.AutoSize = true;
            this.lblLocation.Location = new System.Drawing.Point(13, 18);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(47, 13);
            this.lblLocation.TabIndex = 8;
            this.lblLocation.Text = "Location";
            // 
            // panel
            // 
            this.panel.Anchor = ((AnchorStyles)(((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right))));
            this.panel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel.Controls.Add(this.lblCertificatesMustHavePrivateKeyToBeShown);
            this.panel.Controls.Add(this.cbStoreName);
            this.panel.Controls.Add(this.cbStoreLocation);
            this.panel.Controls.Add(this.lblStore);
            this.panel.Controls.Add(this.lblThumbprint);
            this.panel.Controls.Add(this.txtThumbprint);
            this.panel.Controls.Add(this.lblLocation);
            this.panel.Controls.Add(this.butSelectCertificate);
            this.panel.Location = new System.Drawing.Point(4, 66);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(546, 172);
            this.panel.TabIndex = 12;
            // 
            // lblCertificatesMustHavePrivateKeyToBeShown
            // 
            this.lblCertificatesMustHavePrivateKeyToBeShown.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblCertificatesMustHavePrivateKeyToBeShown.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblCertificatesMustHavePrivateKeyToBeShown.Location = new System.Drawing.Point(13, 102);
            this.lblCertificatesMustHavePrivateKeyToBeShown.Name = "lblCertificatesMustHavePrivateKeyToBeShown";
            this.lblCertificatesMustHavePrivateKeyToBeShown.Size = new System.Drawing.Size(525, 24);
            this.lblCertificatesMustHavePrivateKeyToBeShown.TabIndex = 12;
            this.lblCertificatesMustHavePrivateKeyToBeShown.Text = "Certificates must have a private key in order to be shown.";
            this.lblCertificatesMustHavePrivateKeyToBeShown.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FrmSecurityProviderCertificate
            // 
            this.AcceptButton = this.butOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(554, 283);
            this.Controls.Add(this.freWizardHeader1);
            this.Controls.Add(this.horizontalPanel1);
            this.Controls.Add(this.panel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSecurityProviderCertificate";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.horizontalPanel1.ResumeLayout(false);
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
