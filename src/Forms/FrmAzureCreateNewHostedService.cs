/*
 * Windows Forms dialog that collects the settings for a new hosted service and an optional first
 * deployment: names, region or affinity group, deployment slot, package and configuration sources,
 * and certificates. The constructor opens a service management channel with the given thumbprint
 * and fills the region and affinity group lists for the subscription. The browse handlers fill the
 * package and configuration boxes and keep the chosen storage object, or clear it after a local
 * browse. Pressing Ok checks that every certificate thumbprint in the configuration has a matching
 * added certificate and calls CancelClose if any is missing. Callers read the results through the
 * public properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Daldevel.AzureManagement;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames.Embedded;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmAzureCreateNewHostedService : FrmBorder
    {
        private readonly IServiceManagement serviceManagement;
        
        private readonly string subscriptionId;

        private readonly string thumbprint;

        /// <summary>
        /// Storage service name shared by both storage browse handlers; each passes it by ref and
        /// stores whatever comes back, so the second browse starts from the first one's choice.
        /// </summary>
        private string serviceName;

        /// <summary>
        /// Passed to every BrowseStorageFile call, so both browse handlers work on the same
        /// dictionary for the life of the dialog.
        /// </summary>
        private readonly Dictionary<string, string> accounts = new Dictionary<string, string>();
        
        /// <summary>
        /// Filled only by butAddCertificate_Click, which adds only entries whose X509Certificate2
        /// is non-null and whose thumbprint is not already present.
        /// </summary>
        private readonly List<CertificateFile> certificateFiles = new List<CertificateFile>();

        private System.ComponentModel.IContainer components;
        private Button butCancel;
        private Button butOk;
        private OfficePanel pnlContainer;
        private TextBox txtSubscription;
        private HorizontalPanel horizontalPanel1;
        private Button butPackageBrowseLocally;
        private Label lblSubscription;
        private Label lblConfigurationFile;
        private TextBox txtConfigurationFile;
        private Label lblPackageLocation;
        private TextBox txtPackageLocation;
        private Label lblDeploymentName;
        private TextBox txtDeploymentName;
        private Label lblEnterUrlPrefixForYourService;
        private TextBox txtServiceName;
        private Label lblEnterANameForYourService;
        private TextBox txtHostedServiceName;
        private Button butConfigurationBrowseStorage;
        private Button butPackageBrowseStorage;
        private Button butConfigurationBrowseLocally;
        private Label lblCloudappNet;
        private RadioButton rbDoNotDeploy;
        private Label lblDeploymentOptions;
        private RadioButton rbDeployToProduction;
        private RadioButton rbDeployToStaging;
        private RadioButton rbAffinityGroup;
        private ComboBox cbAffinityGroup;
        private RadioButton rbRegion;
        private Label lblRegionOrAffinityGrooup;
        private CheckBox chkStartAfterSuccessfulDeployment;
        private ComboBox cbRegion;
        private Panel panel1;
        private Button butAddCertificate;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;

        public FrmAzureCreateNewHostedService(string subscriptionID, string subscriptionName, 
            string thumbprint)
        {
            subscriptionId = subscriptionID;
            this.thumbprint = thumbprint;

            txtHostedServiceName.Text = serviceName;
            txtSubscription.Text = subscriptionName;

            // The channel and both list calls run inside the constructor with no error handling,
            // so a failing remote call throws out of the constructor.
            serviceManagement = ServiceManagementHelper.CreateServiceManagementChannel(this.thumbprint);

            AffinityGroupList affinityGroups = serviceManagement.ListAffinityGroups(subscriptionId);
            LocationList locations = serviceManagement.ListLocations(subscriptionId);

            // Each entry shows the group's label but carries its Name as Data, which AffinityGroup
            // reads back; entries are sorted by the shown text.
            cbAffinityGroup.DataSource = affinityGroups
                .Select(ag => new SimpleComboBoxValue(ag.Label, ag.Name))
                .OrderBy(ag => ag.DisplayName)
                .ToList();

            cbRegion.DataSource = locations
                .Select(l => new SimpleComboBoxValue(l.DisplayName, l.Name))
                .OrderBy(l => l.DisplayName)
                .ToList();
        }
        
        public string AffinityGroup
        {
            get
            {
                // Yields the Data of the selected entry only while the affinity group option is
                // checked; otherwise null, so at most one of this and LocationRegion is non-null.
                return rbAffinityGroup.Checked
                    ? ((SimpleComboBoxValue) cbAffinityGroup.SelectedItem).Data as string
                    : null;
            }
        }

        public CertificateFile[] Certificates
        {
            get { return certificateFiles.ToArray(); }
        }

        public string ConfigurationFile
        {
            get { return txtConfigurationFile.Text; }
            set { txtConfigurationFile.Text = value; }
        }

        public object ConfigurationObject { get; set; }

        public string DeploymentName
        {
            get { return txtDeploymentName.Text; }
            set { txtDeploymentName.Text = value; }
        }

        public string DeploymentSlot
        {
            get
            {
                // Returns the slot in lower case, "staging" or "production"; with "Do not deploy"
                // checked neither branch matches and the result is null.
                if (rbDeployToStaging.Checked)
                {
                    return "Staging".ToLower();
                }

                return rbDeployToProduction.Checked ? "Production".ToLower() : null;
            }
        }

        public bool DoNotDeploy
        {
            get { return rbDoNotDeploy.Checked; }
        }

        public string HostedServiceName
        {
            get { return txtHostedServiceName.Text; }
        }

        public string LocationRegion
        {
            get
            {
                return rbRegion.Checked
                    ? ((SimpleComboBoxValue) cbRegion.SelectedItem).Data as string
                    : null;
            }
        }

        public string PackageLocation
        {
            get { return txtPackageLocation.Text; }
            set { txtPackageLocation.Text = value; }
        }

        public object PackageObject { get; set; }

        public string ServiceName
        {
            get { return txtServiceName.Text; }
        }

        public bool StartAfterSuccessfulDeployment
        {
            get { return chkStartAfterSuccessfulDeployment.Checked; }
        }

        protected override String PlacementID
        {
            get { return DefaultPlacementID;}
        }

        /// <summary>
        /// Namespace of the service configuration schema; ExtractThumbprints prefixes every element
        /// name with it, because unqualified names would match nothing.
        /// </summary>
        private XNamespace Namespace
        {
            get { return "http://schemas.microsoft.com/ServiceHosting/2008/10/ServiceConfiguration"; }
        }



        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            InitializeComponent();
            SetControlStates();
        }
        
        /// <summary>
        /// Reads the configuration text for either the typed path or the stored storage object and
        /// returns every thumbprint attribute under Role, then Certificates, then Certificate.
        /// Empty or null text yields an empty array, and XElement.Parse throws on malformed XML.
        /// Certificate elements without a thumbprint are skipped, while duplicates are kept: two
        /// roles that list the same certificate give that thumbprint twice.
        /// </summary>
        private IEnumerable<string> ExtractThumbprints()
        {
            string xconfiguration = FreEmbeddedAzure.GetConfiguration(ConfigurationFile, ConfigurationObject);

            if (string.IsNullOrEmpty(xconfiguration))
            {
                return new string[0];
            }

            XElement doc = XElement.Parse(xconfiguration);

            List<XElement> certComponents = doc
                .Elements(Namespace + "Role")
                .SelectMany(r =>
                    r.Elements(Namespace + "Certificates"),
                    (r, cs) => new { r, cs })
                .SelectMany(a =>
                    a.cs.Elements(Namespace + "Certificate"),
                    (a, c) => c)
                .ToList();

            return certComponents
                    .Select(c => new { Attribute = c.Attribute("thumbprint") })
                    .Where(c => c.Attribute != null)
                    .Select(a => a.Attribute.Value)
                    .ToList();
        }

        /// <summary>
        /// Runs after layout and on every CheckedChanged. Each combo box is usable only while its
        /// own option is checked, and the deployment name, start option, package and configuration
        /// inputs are disabled while "Do not deploy" is checked.
        /// </summary>
        private void SetControlStates()
        {
            cbRegion.Enabled = rbRegion.Checked;
            cbAffinityGroup.Enabled = rbAffinityGroup.Checked;

            bool deploymentNeeded = !rbDoNotDeploy.Checked;

            chkStartAfterSuccessfulDeployment.Enabled = deploymentNeeded;
            txtDeploymentName.Enabled = deploymentNeeded;

            txtPackageLocation.Enabled = deploymentNeeded;
            butPackageBrowseLocally.Enabled = deploymentNeeded;
            butPackageBrowseStorage.Enabled = deploymentNeeded;

            txtConfigurationFile.Enabled = deploymentNeeded;
            butConfigurationBrowseLocally.Enabled = deploymentNeeded;
            butConfigurationBrowseStorage.Enabled = deploymentNeeded;
        }

        /// <summary>
        /// Matches the EventHandler signature so designer event wiring can reach the parameterless
        /// overload.
        /// </summary>
        private void SetControlStates(object sender, EventArgs e)
        {
            SetControlStates();
        }

        /// <summary>
        /// When no deployment is made there is no configuration to check, so validation passes at
        /// once.
        /// </summary>
        private bool ValidateValues()
        {
            if (rbDoNotDeploy.Checked)
            {
                return true;
            }
            
            IEnumerable<string> thumbprints = ExtractThumbprints();
            bool allThumbsFound = true;

            // Each thumbprint must equal, with exact case-sensitive string comparison, the
            // Thumbprint of an added certificate. The && keeps the result false after the first
            // miss, and an empty thumbprint list leaves it true.
            thumbprints.ForEach(t =>
                allThumbsFound = allThumbsFound && certificateFiles
                    .Where(c => c.X509Certificate2 != null && c.X509Certificate2.Thumbprint == t)
                    .Any());

            if (!allThumbsFound)
            {
                UIManager.ShowErrorMessage(MsgResources.RequiredCertificateNotFound, false);
            }
            
            return allThumbsFound;
        }

        /// <summary>
        /// Opens the upload dialog with the current URL prefix text, then wraps the returned bytes
        /// and password as a pfx CertificateFile.
        /// </summary>
        private void butAddCertificate_Click(object sender, EventArgs e)
        {
            using (FrmAzureUploadCertificate f = new FrmAzureUploadCertificate(txtServiceName.Text))
            {
                if (f.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                {
                    return;
                }
                
                CertificateFile c = new CertificateFile
                    {
                        Data = f.Certificate,
                        CertificateFormat = "pfx",
                        Password = f.Password
                    };

                // A null X509Certificate2 means the data could not be loaded with the given
                // password, so the user gets an error and nothing is added.
                if (c.X509Certificate2 == null)
                {
                    UIManager.ShowErrorMessage(MsgResources.YourCertificateOrPasswordIsInvalid, false);
                    return;
                }
                
                // A certificate whose thumbprint is already in the list is dropped without any
                // message.
                if (certificateFiles.Where(cf => cf.X509Certificate2.Thumbprint == c.X509Certificate2.Thumbprint).Any())
                {
                    return;
                }

                certificateFiles.Add(c);
            }
        }

        private void butConfigurationBrowseLocally_Click(object sender, EventArgs e)
        {
            if (FrmAzureCreateNewDeployment.BrowseLocalFile(txtConfigurationFile,
                "Windows Azure Configuration Files (*.cscfg)|*.cscfg"))
            {
                // Clears the stored storage object only when a file was picked, so the
                // configuration is then read from the local path alone.
                ConfigurationObject = null;
            }
        }

        private void butConfigurationBrowseStorage_Click(object sender, EventArgs e)
        {
            var browseServiceName = serviceName;
            
            // The returned storage object replaces ConfigurationObject unconditionally, and the
            // possibly changed service name is stored for later browses.
            var storageAccount = FrmAzureCreateNewDeployment.BrowseStorageFile(subscriptionId, thumbprint, 
                ref browseServiceName, accounts, txtConfigurationFile, 
                "Windows Azure Configuration Files (*.cscfg)|*.cscfg");
            
            ConfigurationObject = storageAccount;
            serviceName = browseServiceName;
        }

        /// <summary>
        /// butOk carries DialogResult.OK, so the dialog would otherwise close with OK; a failed
        /// validation calls CancelClose instead.
        /// </summary>
        private void butOk_Click(object sender, EventArgs e)
        {
            if (!ValidateValues())
            {
                CancelClose();
            }
        }

        private void butPackageBrowseLocally_Click(object sender, EventArgs e)
        {
            if (FrmAzureCreateNewDeployment.BrowseLocalFile(txtPackageLocation,
                "Windows Azure Packages (*.cspkg)|*.cspkg"))
            {
                // Same as the configuration browse: a local package choice drops any earlier
                // storage object.
                PackageObject = null;
            }
        }

        private void butPackageBrowseStorage_Click(object sender, EventArgs e)
        {
            var browseServiceName = serviceName;
            var storageAccount = FrmAzureCreateNewDeployment.BrowseStorageFile(subscriptionId, thumbprint,
                ref browseServiceName, accounts, txtPackageLocation,
                "Windows Azure Packages (*.cspkg)|*.cspkg");

            PackageObject = storageAccount;
            serviceName = browseServiceName;
        }



        protected override void Dispose(Boolean disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It sets staging, region and start after deployment as the defaults and
        /// routes every radio button's and the check box's CheckedChanged to SetControlStates.
        /// </summary>
        private void InitializeComponent()
        {
            this.butCancel = new System.Windows.Forms.Button();
            this.butOk = new System.Windows.Forms.Button();
            this.pnlContainer = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.butAddCertificate = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbRegion = new System.Windows.Forms.ComboBox();
            this.rbRegion = new System.Windows.Forms.RadioButton();
            this.cbAffinityGroup = new System.Windows.Forms.ComboBox();
            this.rbAffinityGroup = new System.Windows.Forms.RadioButton();
            this.rbDoNotDeploy = new System.Windows.Forms.RadioButton();
            this.lblDeploymentOptions = new System.Windows.Forms.Label();
            this.rbDeployToProduction = new System.Windows.Forms.RadioButton();
            this.rbDeployToStaging = new System.Windows.Forms.RadioButton();
            this.lblRegionOrAffinityGrooup = new System.Windows.Forms.Label();
            this.chkStartAfterSuccessfulDeployment = new System.Windows.Forms.CheckBox();
            this.lblCloudappNet = new System.Windows.Forms.Label();
            this.butConfigurationBrowseStorage = new System.Windows.Forms.Button();
            this.butPackageBrowseStorage = new System.Windows.Forms.Button();
            this.butConfigurationBrowseLocally = new System.Windows.Forms.Button();
            this.lblConfigurationFile = new System.Windows.Forms.Label();
            this.txtConfigurationFile = new System.Windows.Forms.TextBox();
            this.lblPackageLocation = new System.Windows.Forms.Label();
            this.txtPackageLocation = new System.Windows.Forms.TextBox();
            this.lblDeploymentName = new System.Windows.Forms.Label();
            this.txtDeploymentName = new System.Windows.Forms.TextBox();
            this.lblEnterUrlPrefixForYourService = new System.Windows.Forms.Label();
            this.txtServiceName = new System.Windows.Forms.TextBox();
            this.lblEnterANameForYourService = new System.Windows.Forms.Label();
            this.txtHostedServiceName = new System.Windows.Forms.TextBox();
            this.lblSubscription = new System.Windows.Forms.Label();
            this.butPackageBrowseLocally = new System.Windows.Forms.Button();
            this.txtSubscription = new System.Windows.Forms.TextBox();
            this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.pnlContainer.SuspendLayout();
            this.panel1.SuspendLayout();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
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
            this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(311, 7);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(83, 26);
            this.butOk.TabIndex = 0;
            this.butOk.Text = "Ok";
            this.butOk.UseVisualStyleBackColor = true;
            this.butOk.Click += new System.EventHandler(this.butOk_Click);
            // 
            // pnlContainer
            // 
            this.pnlContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlContainer.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlContainer.Controls.Add(this.butAddCertificate);
            this.pnlContainer.Controls.Add(this.panel1);
            this.pnlContainer.Controls.Add(this.rbDoNotDeploy);
            this.pnlContainer.Controls.Add(this.lblDeploymentOptions);
            this.pnlContainer.Controls.Add(this.rbDeployToProduction);
            this.pnlContainer.Controls.Add(this.rbDeployToStaging);
            this.pnlContainer.Controls.Add(this.lblRegionOrAffinityGrooup);
            this.pnlContainer.Controls.Add(this.chkStartAfterSuccessfulDeployment);
            this.pnlContainer.Controls.Add(this.lblCloudappNet);
            this.pnlContainer.Controls.Add(this.butConfigurationBrowseStorage);
            this.pnlContainer.Controls.Add(this.butPackageBrowseStorage);
            this.pnlContainer.Controls.Add(this.butConfigurationBrowseLocally);
            this.pnlContainer.Controls.Add(this.lblConfigurationFile);
            this.pnlContainer.Controls.Add(this.txtConfigurationFile);
            this.pnlContainer.Controls.Add(this.lblPackageLocation);
            this.pnlContainer.Controls.Add(this.txtPackageLocation);
            this.pnlContainer.Controls.Add(this.lblDeploymentName);
            this.pnlContainer.Controls.Add(this.txtDeploymentName);
            this.pnlContainer.Controls.Add(this.lblEnterUrlPrefixForYourService);
            this.pnlContainer.Controls.Add(this.txtServiceName);
            this.pnlContainer.Controls.Add(this.lblEnterANameForYourService);
            this.pnlContainer.Controls.Add(this.txtHostedServiceName);
            this.pnlContainer.Controls.Add(this.lblSubscription);
            this.pnlContainer.Controls.Add(this.butPackageBrowseLocally);
            this.pnlContainer.Controls.Add(this.txtSubscription);
            this.pnlContainer.Location = new System.Drawing.Point(4, 64);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new System.Drawing.Size(479, 475);
            this.pnlContainer.TabIndex = 0;
            // 
            // butAddCertificate
            // 
            this.butAddCertificate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butAddCertificate.Location = new System.Drawing.Point(8, 440);
            this.butAddCertificate.Name = "butAddCertificate";
            this.butAddCertificate.Size = new System.Drawing.Size(102, 22);
            this.butAddCertificate.TabIndex = 24;
            this.butAddCertificate.Text = "Add Certificate";
            this.butAddCertificate.UseVisualStyleBackColor = true;
            this.butAddCertificate.Click += new System.EventHandler(this.butAddCertificate_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cbRegion);
            this.panel1.Controls.Add(this.rbRegion);
            this.panel1.Controls.Add(this.cbAffinityGroup);
            this.panel1.Controls.Add(this.rbAffinityGroup);
            this.panel1.Location = new System.Drawing.Point(10, 161);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(465, 29);
            this.panel1.TabIndex = 3;
            // 
            // cbRegion
            // 
            this.cbRegion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRegion.FormattingEnabled = true;
            this.cbRegion.Location = new System.Drawing.Point(22, 4);
            this.cbRegion.Name = "cbRegion";
            this.cbRegion.Size = new System.Drawing.Size(167, 21);
            this.cbRegion.TabIndex = 1;
            this.cbRegion.Tag = "[Value]";
            // 
            // rbRegion
            // 
            this.rbRegion.AutoSize = true;
            this.rbRegion.Checked = true;
            this.rbRegion.Location = new System.Drawing.Point(2, 7);
            this.rbRegion.Name = "rbRegion";
            this.rbRegion.Size = new System.Drawing.Size(14, 13);
            this.rbRegion.TabIndex = 0;
            this.rbRegion.TabStop = true;
            this.rbRegion.Tag = "[Value]";
            this.rbRegion.UseVisualStyleBackColor = true;
            this.rbRegion.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // cbAffinityGroup
            // 
            this.cbAffinityGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbAffinityGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAffinityGroup.FormattingEnabled = true;
            this.cbAffinityGroup.Location = new System.Drawing.Point(218, 4);
            this.cbAffinityGroup.Name = "cbAffinityGroup";
            this.cbAffinityGroup.Size = new System.Drawing.Size(243, 21);
            this.cbAffinityGroup.TabIndex = 3;
            this.cbAffinityGroup.Tag = "[Value]";
            // 
            // rbAffinityGroup
            // 
            this.rbAffinityGroup.AutoSize = true;
            this.rbAffinityGroup.Location = new System.Drawing.Point(198, 7);
            this.rbAffinityGroup.Name = "rbAffinityGroup";
            this.rbAffinityGroup.Size = new System.Drawing.Size(14, 13);
            this.rbAffinityGroup.TabIndex = 2;
            this.rbAffinityGroup.Tag = "[Value]";
            this.rbAffinityGroup.UseVisualStyleBackColor = true;
            this.rbAffinityGroup.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // rbDoNotDeploy
            // 
            this.rbDoNotDeploy.AutoSize = true;
            this.rbDoNotDeploy.Location = new System.Drawing.Point(10, 253);
            this.rbDoNotDeploy.Name = "rbDoNotDeploy";
            this.rbDoNotDeploy.Size = new System.Drawing.Size(92, 17);
            this.rbDoNotDeploy.TabIndex = 6;
            this.rbDoNotDeploy.Tag = global::Daldevel.RemoteDesktopManager.Properties.MsgResources._;
            this.rbDoNotDeploy.Text = "Do not deploy";
            this.rbDoNotDeploy.UseVisualStyleBackColor = true;
            this.rbDoNotDeploy.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // lblDeploymentOptions
            // 
            this.lblDeploymentOptions.AutoSize = true;
            this.lblDeploymentOptions.Location = new System.Drawing.Point(8, 191);
            this.lblDeploymentOptions.Name = "lblDeploymentOptions";
            this.lblDeploymentOptions.Size = new System.Drawing.Size(102, 13);
            this.lblDeploymentOptions.TabIndex = 12;
            this.lblDeploymentOptions.Text = "Deployment options";
            // 
            // rbDeployToProduction
            // 
            this.rbDeployToProduction.AutoSize = true;
            this.rbDeployToProduction.Location = new System.Drawing.Point(11, 230);
            this.rbDeployToProduction.Name = "rbDeployToProduction";
            this.rbDeployToProduction.Size = new System.Drawing.Size(188, 17);
            this.rbDeployToProduction.TabIndex = 5;
            this.rbDeployToProduction.Tag = global::Daldevel.RemoteDesktopManager.Properties.MsgResources._;
            this.rbDeployToProduction.Text = "Deploy to production environment";
            this.rbDeployToProduction.UseVisualStyleBackColor = true;
            this.rbDeployToProduction.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // rbDeployToStaging
            // 
            this.rbDeployToStaging.AutoSize = true;
            this.rbDeployToStaging.Checked = true;
            this.rbDeployToStaging.Location = new System.Drawing.Point(11, 207);
            this.rbDeployToStaging.Name = "rbDeployToStaging";
            this.rbDeployToStaging.Size = new System.Drawing.Size(172, 17);
            this.rbDeployToStaging.TabIndex = 4;
            this.rbDeployToStaging.TabStop = true;
            this.rbDeployToStaging.Tag = global::Daldevel.RemoteDesktopManager.Properties.MsgResources._;
            this.rbDeployToStaging.Text = "Deploy to staging environment";
            this.rbDeployToStaging.UseVisualStyleBackColor = true;
            this.rbDeployToStaging.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // lblRegionOrAffinityGrooup
            // 
            this.lblRegionOrAffinityGrooup.AutoSize = true;
            this.lblRegionOrAffinityGrooup.Location = new System.Drawing.Point(8, 145);
            this.lblRegionOrAffinityGrooup.Name = "lblRegionOrAffinityGrooup";
            this.lblRegionOrAffinityGrooup.Size = new System.Drawing.Size(166, 13);
            this.lblRegionOrAffinityGrooup.TabIndex = 7;
            this.lblRegionOrAffinityGrooup.Text = "Choose a region or affinity group";
            // 
            // chkStartAfterSuccessfulDeployment
            // 
            this.chkStartAfterSuccessfulDeployment.AutoSize = true;
            this.chkStartAfterSuccessfulDeployment.Checked = true;
            this.chkStartAfterSuccessfulDeployment.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkStartAfterSuccessfulDeployment.Location = new System.Drawing.Point(11, 276);
            this.chkStartAfterSuccessfulDeployment.Name = "chkStartAfterSuccessfulDeployment";
            this.chkStartAfterSuccessfulDeployment.Size = new System.Drawing.Size(188, 17);
            this.chkStartAfterSuccessfulDeployment.TabIndex = 7;
            this.chkStartAfterSuccessfulDeployment.Text = "Start after successful deployment";
            this.chkStartAfterSuccessfulDeployment.UseVisualStyleBackColor = true;
            this.chkStartAfterSuccessfulDeployment.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // lblCloudappNet
            // 
            this.lblCloudappNet.AutoSize = true;
            this.lblCloudappNet.Location = new System.Drawing.Point(397, 120);
            this.lblCloudappNet.Name = "lblCloudappNet";
            this.lblCloudappNet.Size = new System.Drawing.Size(74, 13);
            this.lblCloudappNet.TabIndex = 6;
            this.lblCloudappNet.Tag = "[Value]";
            this.lblCloudappNet.Text = ".cloudapp.net";
            // 
            // butConfigurationBrowseStorage
            // 
            this.butConfigurationBrowseStorage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butConfigurationBrowseStorage.Location = new System.Drawing.Point(352, 402);
            this.butConfigurationBrowseStorage.Name = "butConfigurationBrowseStorage";
            this.butConfigurationBrowseStorage.Size = new System.Drawing.Size(119, 22);
            this.butConfigurationBrowseStorage.TabIndex = 14;
            this.butConfigurationBrowseStorage.Text = "Browse storage...";
            this.butConfigurationBrowseStorage.UseVisualStyleBackColor = true;
            this.butConfigurationBrowseStorage.Click += new System.EventHandler(this.butConfigurationBrowseStorage_Click);
            // 
            // butPackageBrowseStorage
            // 
            this.butPackageBrowseStorage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butPackageBrowseStorage.Location = new System.Drawing.Point(352, 362);
            this.butPackageBrowseStorage.Name = "butPackageBrowseStorage";
            this.butPackageBrowseStorage.Size = new System.Drawing.Size(119, 22);
            this.butPackageBrowseStorage.TabIndex = 11;
            this.butPackageBrowseStorage.Text = "Browse storage...";
            this.butPackageBrowseStorage.UseVisualStyleBackColor = true;
            this.butPackageBrowseStorage.Click += new System.EventHandler(this.butPackageBrowseStorage_Click);
            // 
            // butConfigurationBrowseLocally
            // 
            this.butConfigurationBrowseLocally.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butConfigurationBrowseLocally.Location = new System.Drawing.Point(227, 402);
            this.butConfigurationBrowseLocally.Name = "butConfigurationBrowseLocally";
            this.butConfigurationBrowseLocally.Size = new System.Drawing.Size(119, 22);
            this.butConfigurationBrowseLocally.TabIndex = 13;
            this.butConfigurationBrowseLocally.Text = "Browse locally...";
            this.butConfigurationBrowseLocally.UseVisualStyleBackColor = true;
            this.butConfigurationBrowseLocally.Click += new System.EventHandler(this.butConfigurationBrowseLocally_Click);
            // 
            // lblConfigurationFile
            // 
            this.lblConfigurationFile.AutoSize = true;
            this.lblConfigurationFile.Location = new System.Drawing.Point(8, 388);
            this.lblConfigurationFile.Name = "lblConfigurationFile";
            this.lblConfigurationFile.Size = new System.Drawing.Size(89, 13);
            this.lblConfigurationFile.TabIndex = 23;
            this.lblConfigurationFile.Text = "Configuration file";
            // 
            // txtConfigurationFile
            // 
            this.txtConfigurationFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtConfigurationFile.Location = new System.Drawing.Point(11, 404);
            this.txtConfigurationFile.Name = "txtConfigurationFile";
            this.txtConfigurationFile.Size = new System.Drawing.Size(210, 21);
            this.txtConfigurationFile.TabIndex = 12;
            // 
            // lblPackageLocation
            // 
            this.lblPackageLocation.AutoSize = true;
            this.lblPackageLocation.Location = new System.Drawing.Point(8, 348);
            this.lblPackageLocation.Name = "lblPackageLocation";
            this.lblPackageLocation.Size = new System.Drawing.Size(87, 13);
            this.lblPackageLocation.TabIndex = 19;
            this.lblPackageLocation.Text = "Package location";
            // 
            // txtPackageLocation
            // 
            this.txtPackageLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPackageLocation.Location = new System.Drawing.Point(11, 364);
            this.txtPackageLocation.Name = "txtPackageLocation";
            this.txtPackageLocation.Size = new System.Drawing.Size(210, 21);
            this.txtPackageLocation.TabIndex = 9;
            // 
            // lblDeploymentName
            // 
            this.lblDeploymentName.AutoSize = true;
            this.lblDeploymentName.Location = new System.Drawing.Point(8, 308);
            this.lblDeploymentName.Name = "lblDeploymentName";
            this.lblDeploymentName.Size = new System.Drawing.Size(93, 13);
            this.lblDeploymentName.TabIndex = 17;
            this.lblDeploymentName.Text = "Deployment name";
            // 
            // txtDeploymentName
            // 
            this.txtDeploymentName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDeploymentName.Location = new System.Drawing.Point(11, 324);
            this.txtDeploymentName.Name = "txtDeploymentName";
            this.txtDeploymentName.Size = new System.Drawing.Size(460, 21);
            this.txtDeploymentName.TabIndex = 8;
            // 
            // lblEnterUrlPrefixForYourService
            // 
            this.lblEnterUrlPrefixForYourService.AutoSize = true;
            this.lblEnterUrlPrefixForYourService.Location = new System.Drawing.Point(8, 101);
            this.lblEnterUrlPrefixForYourService.Name = "lblEnterUrlPrefixForYourService";
            this.lblEnterUrlPrefixForYourService.Size = new System.Drawing.Size(174, 13);
            this.lblEnterUrlPrefixForYourService.TabIndex = 4;
            this.lblEnterUrlPrefixForYourService.Text = "Enter a URL prefix for your service";
            // 
            // txtServiceName
            // 
            this.txtServiceName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtServiceName.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtServiceName.Location = new System.Drawing.Point(8, 117);
            this.txtServiceName.Name = "txtServiceName";
            this.txtServiceName.Size = new System.Drawing.Size(380, 21);
            this.txtServiceName.TabIndex = 2;
            // 
            // lblEnterANameForYourService
            // 
            this.lblEnterANameForYourService.AutoSize = true;
            this.lblEnterANameForYourService.Location = new System.Drawing.Point(8, 57);
            this.lblEnterANameForYourService.Name = "lblEnterANameForYourService";
            this.lblEnterANameForYourService.Size = new System.Drawing.Size(150, 13);
            this.lblEnterANameForYourService.TabIndex = 2;
            this.lblEnterANameForYourService.Text = "Enter a name for your service";
            // 
            // txtHostedServiceName
            // 
            this.txtHostedServiceName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtHostedServiceName.Location = new System.Drawing.Point(8, 73);
            this.txtHostedServiceName.Name = "txtHostedServiceName";
            this.txtHostedServiceName.Size = new System.Drawing.Size(460, 21);
            this.txtHostedServiceName.TabIndex = 1;
            // 
            // lblSubscription
            // 
            this.lblSubscription.AutoSize = true;
            this.lblSubscription.Location = new System.Drawing.Point(8, 12);
            this.lblSubscription.Name = "lblSubscription";
            this.lblSubscription.Size = new System.Drawing.Size(65, 13);
            this.lblSubscription.TabIndex = 0;
            this.lblSubscription.Text = "Subscription";
            // 
            // butPackageBrowseLocally
            // 
            this.butPackageBrowseLocally.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butPackageBrowseLocally.Location = new System.Drawing.Point(227, 362);
            this.butPackageBrowseLocally.Name = "butPackageBrowseLocally";
            this.butPackageBrowseLocally.Size = new System.Drawing.Size(119, 22);
            this.butPackageBrowseLocally.TabIndex = 10;
            this.butPackageBrowseLocally.Text = "Browse locally...";
            this.butPackageBrowseLocally.UseVisualStyleBackColor = true;
            this.butPackageBrowseLocally.Click += new System.EventHandler(this.butPackageBrowseLocally_Click);
            // 
            // txtSubscription
            // 
            this.txtSubscription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSubscription.Location = new System.Drawing.Point(8, 28);
            this.txtSubscription.Name = "txtSubscription";
            this.txtSubscription.ReadOnly = true;
            this.txtSubscription.Size = new System.Drawing.Size(460, 21);
            this.txtSubscription.TabIndex = 0;
            this.txtSubscription.TabStop = false;
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.AzureHostedServiceLarge;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(487, 61);
            this.freWizardHeader.SubTitle = "Create new hosted service and deployment";
            this.freWizardHeader.TabIndex = 2;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Create a new Azure Hosted Service";
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 545);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(487, 38);
            this.horizontalPanel1.TabIndex = 1;
            // 
            // FrmAzureCreateNewHostedService
            // 
            this.AcceptButton = this.butOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(487, 583);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.pnlContainer);
            this.Controls.Add(this.horizontalPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAzureCreateNewHostedService";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.pnlContainer.ResumeLayout(false);
            this.pnlContainer.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.horizontalPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
