/*
 * A dialog that collects a deployment name, a package location and a configuration file, and shows
 * the subscription, service name and target environment read-only. The package and configuration
 * can each be picked from a local file dialog or from the Azure storage browser. A storage pick
 * also stores the selected item in PackageObject or ConfigurationObject, and a local pick clears
 * it. Both storage buttons share the subscription id, the certificate thumbprint, the account
 * dictionary and the chosen storage service name, so the account listing made on one browse is
 * reused by the next.
 */
namespace Daldevel.RemoteDesktopManager.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using Daldevel.AzureManagement;
    using Managers;
    using Microsoft.WindowsAzure.StorageClient;
    using Properties;

    using Daldevel.RemoteDesktopManager.AddOn.Controls;

    public partial class FrmAzureCreateNewDeployment : FrmBorder
    {

        /// <summary>
        /// The subscription id and thumbprint are kept only for the storage calls; the other three
        /// values go straight into the read-only text boxes.
        /// </summary>
        public FrmAzureCreateNewDeployment(string subscriptionID, string subscriptionName, string thumbprint, string serviceName, string targetEnvironment)
        {
            this.subscriptionId = subscriptionID;
            this.thumbprint = thumbprint;
            this.txtServiceName.Text = serviceName;
            this.txtSubscription.Text = subscriptionName;
            this.txtTargetEnvironment.Text = targetEnvironment;

        }

        private readonly string subscriptionId;
        /// <summary>
        /// Maps each storage service name to its primary key; it is cleared and refilled in place
        /// by BrowseStorageFile.
        /// </summary>
        private readonly Dictionary<string, string> accounts = new Dictionary<string, string>();
        private readonly string thumbprint;
        /// <summary>
        /// Stays empty until a storage browse finds a storage service; while it is empty, each
        /// storage browse lists the accounts again.
        /// </summary>
        private string serviceName;

        public string ConfigurationFile { get { return this.txtConfigurationFile.Text; } set { this.txtConfigurationFile.Text = value; } }

        /// <summary>
        /// Holds the item returned by the storage browser; a successful local pick resets it to
        /// null.
        /// </summary>
        public object ConfigurationObject { get; set; }

        public string DeploymentName
        {
            get { return this.txtDeploymentName.Text; }
            set { this.txtDeploymentName.Text = value; }
        }

        public string PackageLocation
        {
            get { return this.txtPackageLocation.Text; }
            set { this.txtPackageLocation.Text = value; }
        }

        public object PackageObject { get; set; }



        protected override string PlacementID
        {
            get { return DefaultPlacementID; }
        }

        /// <summary>
        /// Returns true only when the user accepts a file, and only then overwrites the text box.
        /// If the current text is not a usable path, its exception is ignored and the dialog opens
        /// without a start directory. Any other exception also yields false.
        /// </summary>
        public static bool BrowseLocalFile(TextBox textBox, string filter)
        {
            if (textBox == null) return false;

            try
            {
                OpenFileDialog filedialog = new OpenFileDialog { Filter = filter };

                if (!string.IsNullOrEmpty(textBox.Text))
                {
                    try
                    {
                        string initialDirectory = System.IO.Path.GetDirectoryName(textBox.Text);

                        filedialog.InitialDirectory = initialDirectory;
                    }
                    catch
                    {
                    }
                }

                if (filedialog.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                {
                    return false;
                }

                textBox.Text = filedialog.FileName;
                return true;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// On the first call (serviceName empty), it uses the thumbprint's certificate to list the
        /// subscription's storage services and preselects the first one. It returns null without
        /// showing the browser if the certificate is missing or there are no storage services. The
        /// wait indicator is hidden in the finally block, so it closes on these early returns too.
        /// </summary>
        public static object BrowseStorageFile(string subscriptionId, string thumbprint, ref string serviceName, Dictionary<string, string> accounts, TextBox textBox, string filter)
        {
            UIManager.ShowWaitProgress(MsgResources.AccessingAzureStorageAccounts, 500);
            FrmAzureStorageBrowser storageBrowser;
            try
            {
                using (new WaitCursor())
                {
                    if (string.IsNullOrEmpty(serviceName))
                    {
                        var serviceManagement = ServiceManagementHelper.CreateServiceManagementChannel(thumbprint);
                        if (serviceManagement == null)
                        {
                            UIManager.ShowWarningMessage(string.Format(MsgResources.CertificateWithThumbprintXNotFoundPleaseMakeSureTheCertificateIsInstalled, thumbprint));
                            return null;
                        }

                        var storageServices = serviceManagement.ListStorageServices(subscriptionId);
                        var service = storageServices.FirstOrDefault();
                        if (service == null)
                        {
                            return null;
                        }

                        serviceName = service.ServiceName;

                        if (accounts == null)
                        {
                            accounts = new Dictionary<string, string>();
                        }

                        // Clearing first keeps Dictionary.Add from throwing on names left over
                        // from an earlier listing.
                        accounts.Clear();
                        storageServices.ForEach(s => accounts.Add(s.ServiceName, serviceManagement.GetStorageKeys(subscriptionId, s.ServiceName).StorageServiceKeys.Primary));


                    }

                    storageBrowser = new FrmAzureStorageBrowser(serviceName, accounts);
                }
            }
            finally
            {
                UIManager.HideWaitProgress();
            }

            if (storageBrowser.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
            {
                return null;
            }

            // Written back even when no item was selected, so later calls open on the last service
            // that was viewed.
            serviceName = storageBrowser.ServiceName;

            var uri = storageBrowser.SelectedUri;
            if (uri == null)
            {
                textBox.Text = string.Empty;
                return null;

            }

            textBox.Text = uri.ToString();
            return storageBrowser.SelectedItem;
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.InitializeComponent();
            this.SetControlStates();
        }

        private void SetControlStates()
        {
            // For example, with a deployment name of "v1" and a package filled in but no
            // configuration file, OK stays disabled.
            bool enabled = !string.IsNullOrEmpty(this.txtDeploymentName.Text) && !string.IsNullOrEmpty(this.txtPackageLocation.Text) && !string.IsNullOrEmpty(this.txtConfigurationFile.Text);

            this.butOk.Enabled = enabled;
        }

        /// <summary>
        /// Wired to TextChanged on the deployment, package and configuration boxes, so the OK state
        /// follows every edit.
        /// </summary>
        private void SetControlStates(object sender, EventArgs e)
        {
            this.SetControlStates();
        }

        private void butConfigurationBrowseLocally_Click(object sender, EventArgs e)
        {

            if (BrowseLocalFile(this.txtConfigurationFile, "Windows Azure Configuration Files (*.cscfg)|*.cscfg"))
            {
                this.ConfigurationObject = null;
            }
        }

        private void butConfigurationBrowseStorage_Click(object sender, EventArgs e)
        {
            var serviceName = this.serviceName;
            // If the browser is cancelled this returns null, so ConfigurationObject is cleared
            // while the text box keeps its previous text.
            var configurationObject = BrowseStorageFile(this.subscriptionId, this.thumbprint, ref serviceName, this.accounts, this.txtConfigurationFile, "Windows Azure Configuration Files (*.cscfg)|*.cscfg");
            this.ConfigurationObject = configurationObject;
            // Copied back so the next storage browse from either button skips listing the accounts
            // again.
            this.serviceName = serviceName;
        }

        private void butPackageBrowseLocally_Click(object sender, EventArgs e)
        {
            if (BrowseLocalFile(this.txtPackageLocation, "Windows Azure Packages (*.cspkg)|*.cspkg"))
            {
                this.PackageObject = null;
            }
        }

        private void butPackageBrowseStorage_Click(object sender, EventArgs e)
        {
            var serviceName = this.serviceName;
            var packageObject = BrowseStorageFile(this.subscriptionId, this.thumbprint, ref serviceName, this.accounts, this.txtPackageLocation, "Windows Azure Packages (*.cspkg)|*.cspkg");
            this.PackageObject = packageObject;
            this.serviceName = serviceName;

        }
    }
}
