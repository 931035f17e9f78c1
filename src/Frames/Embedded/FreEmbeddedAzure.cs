/*
 * Shows the Azure subscriptions of a connection as a tree (subscription, hosted service, a
 * certificates group plus deployments, roles, role instances) and runs management actions on the
 * selected node from the toolbar. Setup and Refresh start asynchronous requests on the cached
 * IServiceManagement for each subscription's thumbprint. Each completion callback marshals to the
 * UI thread, builds the next level of the tree, and starts further requests. Tree nodes are kept
 * by name and synchronised in place: existing children are snapshotted, matched ones are reused,
 * and leftovers are removed. Back-links set during that sync let the Current* properties walk from
 * any selected node up to its AzureSubscription, which every action handler needs.
 */
using Daldevel.AzureManagement;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.WindowsAzure.StorageClient;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors;


namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    public class FreEmbeddedAzure : FreEmbeddedView
    {
        #region Fields

        /// <summary>
        /// Cache of management channels keyed by certificate thumbprint, filled lazily by
        /// GetServiceManagement so all subscriptions that share a certificate share one channel.
        /// </summary>
        private Dictionary<string, IServiceManagement> serviceManagementDictionary;
        /// <summary>
        /// Subscriptions returned by GetSubscription responses; LoadTreeView takes the first entry
        /// here whose ID the hosted-service group key contains.
        /// </summary>
        private List<Subscription> subscriptions;
        /// <summary>
        /// Number of asynchronous requests still pending; ShowProgress adds one before each Begin
        /// call and HideProgress takes one away in its callback, and the status bar is visible
        /// while this is non-zero.
        /// </summary>
        private int progressCount;

        /// <summary>
        /// Detail frames for the right-hand panel, one per node type, created on first selection by
        /// NodeSelected and then reused with a new bound object.
        /// </summary>
        private FreAzureSubscription freAzureSubscription;
        private FreAzureHostedService freAzureHostedService;
        private FreAzureDeployment freAzureDeployment;
        private FreAzureRole freAzureRole;
        private FreAzureRoleInstance freAzureRoleInstance;
        private FreAzureCertificate freAzureCertificate;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Tree of Azure objects; each node's Tag holds the business object (or the Certificates
        /// resource string for the group node) and each Name holds the lookup key used by
        /// Nodes.Find.
        /// </summary>
        private TreeViewXP tvSubscription;
        /// <summary>
        /// Node images; their indexes are set by the order of the Images.Add calls in
        /// DoInitializeComponent and are used as literal numbers throughout the tree code.
        /// </summary>
        private System.Windows.Forms.ImageList imAzure;
        private System.Windows.Forms.SplitContainer splitContainer;
        private ToolStripEx toolStrip;
        private System.Windows.Forms.ToolStripButton butRefresh;
        private System.Windows.Forms.ToolStripSeparator tsSubscription;
        private System.Windows.Forms.ToolStripButton butNewHostedService;
        private System.Windows.Forms.ToolStripButton butDeleteHostedService;
        private System.Windows.Forms.ToolStripSeparator tsHostedServioces;
        private System.Windows.Forms.ToolStripButton butNewProductionDeployment;
        private System.Windows.Forms.ToolStripButton butNewStagingDeployment;
        private System.Windows.Forms.ToolStripSeparator tsDeployments;
        private System.Windows.Forms.ToolStripButton butUpgrade;
        private System.Windows.Forms.ToolStripButton butIncreaseDecreaseInstanceCount;
        private System.Windows.Forms.ToolStripButton butConfigure;
        private System.Windows.Forms.ToolStripButton butDelete;
        private System.Windows.Forms.ToolStripButton butStart;
        private System.Windows.Forms.ToolStripButton butStop;
        private System.Windows.Forms.ToolStripButton butSwapVIP;
        private System.Windows.Forms.ToolStripButton butConfigureOS;
        private System.Windows.Forms.ToolStripSeparator tsInstances;
        private System.Windows.Forms.ToolStripButton butReboot;
        private System.Windows.Forms.ToolStripButton butReimage;
        private System.Windows.Forms.ToolStripSeparator tsRemoteAccess;
        private System.Windows.Forms.ToolStripButton butConfigureRDP;
        private System.Windows.Forms.ToolStripButton butConnect;
        private System.Windows.Forms.ToolStripButton butAddCertificate;
        private System.Windows.Forms.ToolStripButton butDeleteCertificate;
        private System.Windows.Forms.ToolStripButton butHistory;
        private System.Windows.Forms.StatusStrip statusStrip1;
        /// <summary>
        /// Status label and marquee bar that DoProgressChange shows only while progressCount is
        /// non-zero.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel lblAction;
        private System.Windows.Forms.ToolStripProgressBar pbProgress;

        #endregion

        /// <summary>
        /// Only prepares the empty channel cache and subscription list; the tree is not loaded
        /// until Setup supplies a connection.
        /// </summary>
        public FreEmbeddedAzure(EmbededConnectionResult embededConnectionResult) : base(embededConnectionResult)
        {
            serviceManagementDictionary = new Dictionary<string, IServiceManagement>();
            subscriptions = new List<Subscription>();
        }

        #region Properties

        /// <summary>
        /// Resolves the configured AzureSubscription through the Parent link that
        /// GetSubscription_RequestFinished sets on the Subscription; null when nothing is selected
        /// or the link was never set.
        /// </summary>
        public AzureSubscription CurrentAzureSubscription { get { return this.CurrentSubscription != null ? this.CurrentSubscription.Parent as AzureSubscription : null; } }

        /// <summary>
        /// Non-null only when the selected node itself is a certificate; the Certificates group
        /// node holds a string and gives null here.
        /// </summary>
        public Certificate CurrentCertificate { get { return this.tvSubscription.SelectedNode != null ? this.tvSubscription.SelectedNode.Tag as Certificate : null; } }

        /// <summary>
        /// Falls back to the selected role's deployment, and CurrentRole itself falls back to an
        /// instance's role, so a role instance selection still resolves to its deployment.
        /// </summary>
        public Deployment CurrentDeployment { get { return this.tvSubscription.SelectedNode != null ? this.tvSubscription.SelectedNode.Tag as Deployment ?? (this.CurrentRole != null ? this.CurrentRole.Deployment : null) : null; } }

        /// <summary>
        /// Tries each way up to the service in turn: the node itself, the deployment's
        /// HostedService link, the certificate's HostedService link, and finally, for the
        /// Certificates group node, the Tag of its parent node. Example: selecting a role instance
        /// goes instance, then Role, then Deployment, then HostedService.
        /// </summary>
        public HostedService CurrentHostedService { get { return this.tvSubscription.SelectedNode != null ? (this.tvSubscription.SelectedNode.Tag as HostedService ?? (this.CurrentDeployment != null ? this.CurrentDeployment.HostedService : null) ?? (this.CurrentCertificate != null ? this.CurrentCertificate.HostedService : null) ?? (this.tvSubscription.SelectedNode.Tag as string == BusinessResources.Certificates ? this.tvSubscription.SelectedNode.Parent.Tag as HostedService : null)) : null; } }

        /// <summary>
        /// Role of the selected node, or the Role link of a selected role instance; null for
        /// deployments and anything above them.
        /// </summary>
        public Role CurrentRole { get { return this.tvSubscription.SelectedNode != null ? this.tvSubscription.SelectedNode.Tag as Role ?? (this.CurrentRoleInstance != null ? this.CurrentRoleInstance.Role : null) : null; } }

        public RoleInstance CurrentRoleInstance { get { return this.tvSubscription.SelectedNode != null ? this.tvSubscription.SelectedNode.Tag as RoleInstance : null; } }

        /// <summary>
        /// Uses the node's own Subscription or the Subscription link that LoadTreeView writes onto
        /// each hosted service, which makes every node under a service resolve to its subscription.
        /// </summary>
        public Subscription CurrentSubscription { get { return this.tvSubscription.SelectedNode != null ? (this.tvSubscription.SelectedNode.Tag as Subscription ?? (this.CurrentHostedService != null ? this.CurrentHostedService.Subscription : null)) : null; } }

        #endregion



        #region Methods

        /// <summary>
        /// Returns the text of a service configuration, taking a local file first when the path
        /// exists, else downloading a blob object's text, else null; callers abort the operation on
        /// null.
        /// </summary>
        public static string GetConfiguration(string filePath, object configurationObject)
        {                        
            if (System.IO.File.Exists(filePath))
            {
                return FileUtils.ReadAllText(filePath);
            }
            else if (configurationObject is CloudBlockBlob)
            {
                return ((CloudBlockBlob) configurationObject).DownloadText();
            }
            else if (configurationObject is CloudBlob)
            {
                return ((CloudBlob)configurationObject).DownloadText();
            }

            return null;
        }

        /// <summary>
        /// Recomputes which toolbar buttons are enabled and visible from the selected node and its
        /// deployment status. It does nothing when called off the UI thread, so calls from request
        /// callbacks only take effect once some later UI-thread call runs it again.
        /// </summary>
        public override void SetControlStates()
        {
            if (InvokeRequired)
            {
                return;
            }

            TreeNode selected = tvSubscription.SelectedNode;

            // The certificate mode covers both a certificate node and the Certificates group node;
            // in that mode only the add and delete certificate buttons are visible.
            bool isCertificate = (selected != null && (selected.Tag is Certificate || selected.Tag as string == BusinessResources.Certificates));
            bool isDeployment = (selected != null && (selected.Tag is Deployment));
            bool isHostedService = (selected != null && (selected.Tag is HostedService));
            bool isSubscription = (selected != null && (selected.Tag is Subscription));
            bool isRole = (selected != null && (selected.Tag is Role));
            bool isRoleInstance = (selected != null && (selected.Tag is RoleInstance));
            bool isSelectedCertificate = (selected != null && (selected.Tag is Certificate));

            HostedService hostedService = this.CurrentHostedService;
            Deployment deployment = this.CurrentDeployment;

            // A service counts as having a production or staging slot if any of its deployments is
            // in that slot; the matching New Deployment button is disabled once that slot is
            // taken.
            bool established = hostedService != null && hostedService.Deployments != null ? hostedService.Deployments.Where(d => d.IsProduction).Any() : false;
            bool inTest = hostedService != null && hostedService.Deployments != null ? hostedService.Deployments.Where(d => d.IsStaging).Any() : false;

            butDelete.Enabled = isDeployment;
            // Start is offered only for a Suspended deployment and Stop only for a Running one;
            // the isDeployment check comes first, so Status is read only after a deployment is
            // known to be selected.
            butStart.Enabled = isDeployment && deployment.Status == "Suspended";
            butStop.Enabled = isDeployment && deployment.Status == "Running";
            butUpgrade.Enabled = (isRole || isDeployment) && deployment.Status == "Running";
            butConfigureOS.Enabled = (isRole || isDeployment) && deployment.Status == "Running";
            butConfigure.Enabled = (isRole || isDeployment) && deployment.Status == "Running";


            // hosted services

            butDeleteHostedService.Enabled = isHostedService;
            // New Hosted Service is offered from any node inside a subscription, because
            // NewHostedService only needs CurrentAzureSubscription.
            butNewHostedService.Enabled = (isSubscription || isHostedService || isDeployment || isRole || isRoleInstance);

            // deployments

            butNewProductionDeployment.Enabled = (isHostedService || isDeployment || isRole || isRoleInstance) && !established;
            butNewStagingDeployment.Enabled = (isHostedService || isDeployment || isRole || isRoleInstance) && !inTest;
            
            // instances

            butIncreaseDecreaseInstanceCount.Enabled = (isRoleInstance || isRole) && deployment.Status == "Running";
            butReboot.Enabled = (isRoleInstance || isRole) && deployment.Status == "Running";            
            butReimage.Enabled = (isRoleInstance || isRole) && deployment.Status == "Running";
            butConnect.Enabled = isRoleInstance;
            butConfigureRDP.Enabled = (isRoleInstance || isRole) && deployment.Status == "Running";

            // Swap VIP needs both a Running production deployment and a Running staging
            // deployment; for example, with production Running and staging Suspended it stays
            // disabled.
            butSwapVIP.Enabled = hostedService != null && hostedService.Deployments != null ? hostedService.Deployments.Where(d => d.IsProduction && d.Status == "Running").Any() && hostedService.Deployments.Where(d => d.IsStaging && d.Status == "Running").Any() : false;
            
            // certificate
            butDeleteCertificate.Enabled = isSelectedCertificate;

            // show/hide
            this.butConnect.Visible = !isCertificate;
            // Every deployment, instance and remote-access button and its separator is hidden in
            // certificate mode, so the toolbar shows only the certificate buttons.
            this.butConfigureRDP.Visible = !isCertificate;
            this.butDelete.Visible = !isCertificate;
            this.butStart.Visible = !isCertificate;
            this.butStop.Visible = !isCertificate;
            this.butUpgrade.Visible = !isCertificate;
            this.butConfigureOS.Visible = !isCertificate;
            this.butConfigure.Visible = !isCertificate;
            this.butIncreaseDecreaseInstanceCount.Visible = !isCertificate;
            this.butDeleteHostedService.Visible = !isCertificate;
            this.butNewHostedService.Visible = !isCertificate;
            this.butNewProductionDeployment.Visible = !isCertificate;
            this.butNewStagingDeployment.Visible = !isCertificate;
            this.butReboot.Visible = !isCertificate;
            this.butReimage.Visible = !isCertificate;
            this.butSwapVIP.Visible = !isCertificate;
            this.tsRemoteAccess.Visible = !isCertificate;
            this.tsInstances.Visible = !isCertificate;
            this.tsDeployments.Visible = !isCertificate;
            this.tsHostedServioces.Visible = !isCertificate;   
            this.butAddCertificate.Visible = isCertificate;
            this.butDeleteCertificate.Visible = isCertificate;
        }

        /// <summary>
        /// Stores the connection that RefreshSubscriptions reads and starts the asynchronous load;
        /// it returns true straight away, before any response has arrived.
        /// </summary>
        public override bool Setup(Business.Connection currentConnection, OpenConnectionMode openConnectionMode)
        {
            Connection = currentConnection;

            RefreshSubscriptions();

            return true;
        }

        #endregion


        /// <summary>
        /// Adds images in a fixed order that the tree code relies on: 0 subscription, 1 hosted
        /// service, 2 and 3 production deployment (normal and disabled), 4 and 5 staging, 6 role
        /// instance, 7 role, 8 to 11 spinner frames, 12 certificates group and 13 certificate.
        /// Inserting an image shifts every later index.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            InitializeComponent();

            imAzure.Images.Add(Resources.AzureSubscriptionSmall);
            imAzure.Images.Add(Resources.AzureHostedServiceSmall);
            imAzure.Images.Add(Resources.AzureDeploymentNewProductionSmall);
            imAzure.Images.Add(Resources.AzureDeploymentNewProductionSmallDisable);
            imAzure.Images.Add(Resources.AzureDeploymentNewStagingSmall);
            imAzure.Images.Add(Resources.AzureDeploymentNewStagingSmallDisable);
            imAzure.Images.Add(Resources.AzureInstanceRoleSmall);
            imAzure.Images.Add(Resources.AzureRoleSmall);
            imAzure.Images.Add(Resources.Spinner12Small);
            imAzure.Images.Add(Resources.Spinner03Small);
            imAzure.Images.Add(Resources.Spinner06Small);
            imAzure.Images.Add(Resources.Spinner09Small);
            imAzure.Images.Add(Resources.AzureCertificatesSmall);
            imAzure.Images.Add(Resources.AzureCertificateSmall);

            UIManager.ApplyStyle(this.toolStrip);
            GuiHelper.SetExplorerTheme(this.tvSubscription);

            SetControlStates();
        }

        /// <summary>
        /// Produces the package URL for a deployment. An existing local file is uploaded as a new
        /// blob to the subscription's first storage service, and that blob's URI is returned.
        /// Otherwise an existing blob object's URI is returned, and null in every other case, which
        /// makes callers stop.
        /// </summary>
        private static Uri GetPackageUri(IServiceManagement serviceManagement, string subscriptionID, string filePath, object packageObject)
        {
            if (System.IO.File.Exists(filePath))
            {
                UIManager.ShowWaitProgress(MsgResources.UploadingPackageToBlobStorage);

                try
                {
                    // Pumps messages and waits briefly so the wait progress can paint before the
                    // blocking storage calls begin.
                    Application.DoEvents();
                    UIManager.Sleep(100);

                    // Only the first storage service in the list is used; with none, the user is
                    // told and the upload does not happen.
                    var storageService = serviceManagement.ListStorageServices(subscriptionID).FirstOrDefault();
                    if (storageService == null)
                    {
                        UIManager.HideWaitProgress();
                        UIManager.ShowErrorMessage(MsgResources.NoStorageAccountAvailableToUploadPackage, false);
                        return null;
                    }

                    // Authenticates to blob storage with the account's primary key over HTTPS (the
                    // true argument) to reach that account's blob service.
                    var storageAccount = serviceManagement.GetStorageKeys(subscriptionID, storageService.ServiceName);

                    var storageCredentialsAccountAndKey = new Microsoft.WindowsAzure.StorageCredentialsAccountAndKey(storageService.ServiceName, storageAccount.StorageServiceKeys.Primary);
                    var cloudStorageAccount = new Microsoft.WindowsAzure.CloudStorageAccount(storageCredentialsAccountAndKey, true);

                    var cloudBlobClient = cloudStorageAccount.CreateCloudBlobClient();

                    // All uploads go into one container, created on first use; each blob gets a
                    // new lowercase GUID as its name so uploads never overwrite each other.
                    var container = cloudBlobClient.GetContainerReference("temp-package-upload");
                    container.CreateIfNotExist();
                    var cloudBlob = container.GetBlobReference(Guid.NewGuid().ToString().ToLower());
                    cloudBlob.UploadFile(filePath);

                    return cloudBlob.Uri;
                }
                finally
                {
                    UIManager.HideWaitProgress();
                }
            }
            else if (packageObject is CloudBlockBlob)
            {
                // A package chosen from blob storage needs no upload; its existing URI is handed
                // to the deployment request.
                return ((CloudBlockBlob)packageObject).Uri;
            }
            else if (packageObject is CloudBlob)
            {
                return ((CloudBlob)packageObject).Uri;
            }

            return null;
        }

        #region Page load

        /// <summary>
        /// Empties the right-hand panel of the split container before NodeSelected adds another
        /// detail frame.
        /// </summary>
        private void ClearControls()
        {
            this.splitContainer.Panel2.Controls.Clear();

            for (int i = splitContainer.Panel2.Controls.Count - 1; i >= 0; i--)
            {
                Control c = splitContainer.Panel2.Controls[i];
                splitContainer.Panel2.Controls.RemoveAt(i);
                if ((c != null) && !(c is FreAzureSubscription) && !(c is FreAzureHostedService)) c.Dispose();
            }
        }

        /// <summary>
        /// Adjusts the pending-request count by change and shows the status bar while any request
        /// is outstanding. Callbacks run on worker threads, so the call is re-sent to the UI thread
        /// before it touches controls.
        /// </summary>
        private void DoProgressChange(int change)
        {
            if (InvokeRequired)
            {
                MethodInvoker action = () => DoProgressChange(change);
                Invoke(action);
                return;
            }

            // The counter update is guarded by a lock on the status label, which both ShowProgress
            // and HideProgress share.
            lock (lblAction)
            {
                this.progressCount += change;
            }

            lblAction.Text = BusinessResources.Refreshing;
            lblAction.Visible = progressCount != 0;
            pbProgress.Visible = progressCount != 0;
        }

        /// <summary>
        /// Sends the new status for the selected deployment, then refreshes every subscription so
        /// the tree shows the change. It quietly does nothing when any link up to the subscription
        /// or the channel is missing.
        /// </summary>
        private void DoUpdateDeploymentStatus(string deploymentStatus)
        {            
            Deployment deployment = this.CurrentDeployment;
            if (deployment == null) return;

            HostedService hostedService = this.CurrentHostedService;
            if (hostedService == null) return;

            AzureSubscription azureSubscription = this.CurrentAzureSubscription;
            if (azureSubscription == null) return;

            IServiceManagement serviceManagement = GetServiceManagement(azureSubscription.Thumbprint);
            if (serviceManagement == null) return;

            string result;
            // Errors are shown by HandleError; the refresh below runs either way.
            HandleError(serviceManagement.UpdateDeploymentStatus(azureSubscription.SubscriptionID, hostedService.ServiceName, deployment.Name, new UpdateDeploymentStatusInput() {
                Status = deploymentStatus,
            }, out result));
            this.RefreshSubscriptions();
        }

        /// <summary>
        /// Completion of the per-service detail request started in LoadTreeView. It ends the
        /// request on the channel carried in AsyncState and hands the detailed service to
        /// UpdateNode on the UI thread.
        /// </summary>
        private void GetHostedServicePropertiesAsync_RequestFinished(IAsyncResult asyncResult)
        {
            IServiceManagement serviceManagement = asyncResult.AsyncState as IServiceManagement;
            if (serviceManagement == null) return;

            HostedService hostedService = serviceManagement.EndGetHostedServiceWithDetails(asyncResult);

            // Invoke blocks until the tree update has run on the UI thread, so HideProgress below
            // happens only after the nodes are in place.
            this.Invoke((MethodInvoker)delegate()
            {
                UpdateNode(new List<HostedService>() { hostedService });
            });

            // Balances the ShowProgress made just before BeginGetHostedServiceWithDetails.
            HideProgress();
        }

        /// <summary>
        /// Returns the cached management channel for a thumbprint, or creates one and caches it. It
        /// returns null for an empty thumbprint, and also when no channel can be created, after
        /// warning that the certificate was not found. Null is never cached, so a later call tries
        /// again.
        /// </summary>
        private IServiceManagement GetServiceManagement(string thumbprint)
        {
            if (String.IsNullOrEmpty(thumbprint))
                return null;

            IServiceManagement serviceManagement;
            // Fast path without the lock for a channel that already exists.
            if (serviceManagementDictionary.ContainsKey(thumbprint))
            {
                serviceManagement = serviceManagementDictionary[thumbprint];
                if (serviceManagement != null)
                    return serviceManagement;
            }

            // The cache is checked again under the lock so two threads asking for the same
            // thumbprint add only one channel; without the second check, Add would throw on the
            // duplicate key.
            lock (serviceManagementDictionary)
            {
                if (serviceManagementDictionary.ContainsKey(thumbprint))
                {
                    serviceManagement = serviceManagementDictionary[thumbprint];
                    if (serviceManagement != null)
                        return serviceManagement;
                }

                serviceManagement = ServiceManagementHelper.CreateServiceManagementChannel(thumbprint);
                if (serviceManagement == null)
                {
                    UIManager.ShowWarningMessage(String.Format(MsgResources.CertificateWithThumbprintXNotFoundPleaseMakeSureTheCertificateIsInstalled, thumbprint));
                    return null;
                }

                serviceManagementDictionary.Add(thumbprint, serviceManagement);

                return serviceManagement;
            }
        }

        /// <summary>
        /// Completion of BeginGetSubscription from RefreshSubscriptions. It records the
        /// subscription, links it to the configured AzureSubscription with the same ID through
        /// Parent, and starts listing that subscription's hosted services.
        /// </summary>
        private void GetSubscription_RequestFinished(IAsyncResult asyncResult)
        {
            IServiceManagement serviceManagement = asyncResult.AsyncState as IServiceManagement;
            if (serviceManagement == null) return;

            var subscription = serviceManagement.EndGetSubscription(asyncResult);
            this.subscriptions.Add(subscription);
            
            // Parent is what CurrentAzureSubscription reads, so a subscription with no configured
            // match stays unlinked and no hosted services are requested for it.
            AzureSubscription azureSubscription = this.Connection.Azure.Subscriptions.Where(s => s.SubscriptionID == subscription.SubscriptionID).FirstOrDefault();
            if (azureSubscription == null) return;

            subscription.Parent = azureSubscription;

            // The new ShowProgress covers the hosted-service listing; the HideProgress below
            // closes this subscription request. For example, refreshing two subscriptions gives
            // +2, and each callback adds 1 and removes 1, so the count stays at 2 until the
            // listings complete.
            ShowProgress();
            serviceManagement.BeginListHostedServices(azureSubscription.SubscriptionID, ListHostedServicesAsync_RequestFinished, serviceManagement);
            // Runs on the callback thread, where SetControlStates returns at once.
            this.SetControlStates();

            HideProgress();
        }

        /// <summary>
        /// Shows any configuration warnings and any error message from a service call. It returns
        /// true only when there is a non-empty error message, so callers treat false, including a
        /// null error, as success.
        /// </summary>
        private bool HandleError(ServiceManagementError error)
        {
            if (error == null)
                return false;

            if (error.ConfigurationWarnings != null)
                error.ConfigurationWarnings.ForEach(w => UIManager.ShowWarningMessage(w.WarningMessage));

            if (String.IsNullOrEmpty(error.Message))
                return false;

            UIManager.ShowErrorMessage(error.Message, false);

            return true;
        }

        /// <summary>
        /// Closes one pending request counted by ShowProgress.
        /// </summary>
        private void HideProgress()
        {
            this.DoProgressChange(-1);
        }

        /// <summary>
        /// Completion handler for a hosted service deletion. It takes the tree node stored in the
        /// operation's Tag by HostedServiceRequestMonitor out of the tree and recomputes the
        /// toolbar.
        /// </summary>
        private void HostedServiceOperationCompleteDelete(Operation operation)
        {
            TreeNode treeNode = operation.Tag as TreeNode;
            if (treeNode == null) return;

            tvSubscription.Nodes.Remove(treeNode);

            this.SetControlStates();
        }

        /// <summary>
        /// Called while a tracked hosted service operation runs. It steps the node image through
        /// the spinner frames 8 to 11 and wraps back to 8: 8 becomes 9, 10 becomes 11, and 11 or
        /// any non-spinner image becomes 8.
        /// </summary>
        private void HostedServiceOperationProgress(Operation operation)
        {
            TreeNode treeNode = operation.Tag as TreeNode;
            if (treeNode != null)
            {
                var img = treeNode.ImageIndex;
                if (img < 8 || img >= 11)
                {
                    img = 8;
                }
                else
                {
                    img++;
                }

                treeNode.ImageIndex = img;
                treeNode.SelectedImageIndex = img;
            }

            this.SetControlStates();
        }

        /// <summary>
        /// Starts tracking an asynchronous hosted service request. It attaches the completion and
        /// progress handlers, registers an Operation that carries the request ID and the service's
        /// tree node, and puts the first spinner frame on the node. An empty request ID means
        /// nothing to track, so it returns before any handler is attached.
        /// </summary>
        private void HostedServiceRequestMonitor(AzureSubscription azureSubscription, HostedService hostedService, string requestId, AzureObjectBase.OperationCompleteEventHandler operationComplete)
        {
            if (String.IsNullOrEmpty(requestId))
                return;

            // Removing before adding keeps each handler attached once, even when the same service
            // is monitored repeatedly.
            hostedService.OperationComplete -= operationComplete;
            hostedService.OperationComplete += operationComplete;

            hostedService.OperationProgress -= HostedServiceOperationProgress;
            hostedService.OperationProgress += HostedServiceOperationProgress;

            string key = hostedService.ServiceName;
            // Hosted service nodes are named by ServiceName in LoadTreeView, so a tree-wide Find
            // locates the node; it may be null and is still stored in the operation.
            var treeNode = tvSubscription.Nodes.Find(key, true).FirstOrDefault();

            IServiceManagement serviceManagement = GetServiceManagement(azureSubscription.Thumbprint);
            if (serviceManagement == null) return;

            Operation operation = new Operation() { OperationTrackingId = requestId, Tag = treeNode };
            hostedService.AddOperation(serviceManagement, azureSubscription.SubscriptionID, operation);

            if (treeNode == null)
                return;

            treeNode.ImageIndex = 8;
            treeNode.SelectedImageIndex = 8;
        }

        /// <summary>
        /// Completion of BeginListCertificates. AsyncState is a two-item array holding the channel
        /// and the hosted service, built in LoadTreeView; any other shape is ignored.
        /// </summary>
        private void ListCertificates_RequestFinished(IAsyncResult asyncResult)
        {
            object[] objs = asyncResult.AsyncState as object[];
            if (objs == null || objs.Length != 2) return;

            IServiceManagement serviceManagement = objs[0] as IServiceManagement;
            HostedService hostedService = objs[1] as HostedService;

            if (serviceManagement == null) return;
            if (hostedService == null) return;

            var certificates = serviceManagement.EndListCertificates(asyncResult);

            this.Invoke((MethodInvoker)delegate()
            {
                UpdateNode(hostedService, certificates);
            });

            HideProgress();
        }

        /// <summary>
        /// Completion of BeginListHostedServices. It hands the list to LoadTreeView on the UI
        /// thread, then closes the request counted in GetSubscription_RequestFinished.
        /// </summary>
        private void ListHostedServicesAsync_RequestFinished(IAsyncResult asyncResult)
        {
            IServiceManagement serviceManagement = asyncResult.AsyncState as IServiceManagement;
            if (serviceManagement == null) return;

            var hostedServices = serviceManagement.EndListHostedServices(asyncResult);

            this.Invoke((MethodInvoker)delegate()
            {
                LoadTreeView(hostedServices);
            });

            HideProgress();
        }

        /// <summary>
        /// Merges a hosted service list into the tree under its subscription nodes and starts, for
        /// each service, a detail request and a certificate request. Subscription nodes are created
        /// on first sight. Service nodes that are no longer listed under a subscription are
        /// removed.
        /// </summary>
        private void LoadTreeView(IEnumerable<HostedService> services)
        {
            // Groups services by the second URL path segment. For a URL whose path starts with the
            // subscription ID, Uri.Segments[1] is that ID followed by a slash, which is why the
            // matches below use Contains. A URL with fewer segments groups by its whole string.
            IEnumerable<IGrouping<string, HostedService>> grouped = services.ToList().GroupBy(s => s.Url.Segments.Length >= 2 ? s.Url.Segments[1] : s.Url.OriginalString);
            grouped.ForEach(s =>
            {
                // A group whose key matches no configured subscription, or no subscription
                // received so far, is skipped without any tree change.
                var azureSubscription = this.Connection.Azure.Subscriptions.Where(sub => s.Key.Contains(sub.SubscriptionID)).FirstOrDefault();
                if (azureSubscription == null) return;

                var subscription = subscriptions.Where(s2 => s.Key.Contains(s2.SubscriptionID)).FirstOrDefault();
                if (subscription == null) return;

                // Subscription nodes are top-level and named by subscription ID, so only the root
                // collection is searched.
                TreeNode parent = this.tvSubscription.Nodes.Find(subscription.SubscriptionID, false).FirstOrDefault();
                if (parent == null)
                {
                    parent = new TreeNode();
                    parent.Name = subscription.SubscriptionID;
                    parent.Text = subscription.SubscriptionName;
                    parent.Tag = subscription;
                    parent.ImageIndex = 0;
                    parent.SelectedImageIndex = 0;
                    tvSubscription.Nodes.Add(parent);
                }

                // Snapshot of this subscription's existing service nodes; every service matched
                // below is taken out, and whatever remains at the end is deleted.
                List<TreeNode> currentHostedServicesNode = parent.Nodes.Cast<TreeNode>().ToList();

                s.ForEach(hs =>
                {
                    hs.Subscription = subscription;

                    // The search covers the whole tree, so a service node is found by ServiceName
                    // wherever it sits.
                    TreeNode treeNode = this.tvSubscription.Nodes.Find(hs.ServiceName, true).FirstOrDefault();
                    if (treeNode == null)
                    {
                        // A new service node first shows the Loading text until UpdateNode sets
                        // the label from the detail response. It gets a Certificates group child
                        // tagged with the resource string, which UpdateNode for deployments leaves
                        // in place.
                        treeNode = new TreeNode(BusinessResources.Loading);
                        parent.Nodes.Add(treeNode);

                        var node = new TreeNode();
                        // The group node name combines the service name with the Certificates
                        // resource text, separated by an underscore.
                        node.Name = string.Format("{0}_{1}", hs.ServiceName, BusinessResources.Certificates);
                        node.Text = BusinessResources.Certificates;
                        node.ImageIndex = 12;
                        node.SelectedImageIndex = 12;
                        node.Tag = BusinessResources.Certificates;
                        treeNode.Nodes.Add(node);
                    }
                    else
                    {
                        // An existing node is kept and only its Tag and image are refreshed below.
                        currentHostedServicesNode.Remove(treeNode);
                    }

                    treeNode.Name = hs.ServiceName;
                    treeNode.Tag = hs;
                    treeNode.ImageIndex = 1;
                    treeNode.SelectedImageIndex = 1;

                    // Without a channel the service node stays, but no details or certificates are
                    // requested for it.
                    IServiceManagement serviceManagement = GetServiceManagement(azureSubscription.Thumbprint);
                    if (serviceManagement == null) return;

                    // Two requests per service are counted separately, each closed by its own
                    // callback: the detail request (with its deployments, due to the true
                    // argument) and the certificate listing.
                    ShowProgress();
                    serviceManagement.BeginGetHostedServiceWithDetails(azureSubscription.SubscriptionID, hs.ServiceName, true, GetHostedServicePropertiesAsync_RequestFinished, serviceManagement);

                    ShowProgress();
                    serviceManagement.BeginListCertificates(azureSubscription.SubscriptionID, hs.ServiceName, ListCertificates_RequestFinished,  new object[]  {serviceManagement, hs });
                });

                // Removes service nodes under this subscription that are absent from the new
                // listing.
                currentHostedServicesNode.ForEach(hs =>
                {
                    parent.Nodes.Remove(hs);
                });
            });
        }

        /// <summary>
        /// Creates a deployment in the given slot for the selected hosted service. It shows the
        /// deployment dialog, obtains the package URL (uploading a local file if needed), reads the
        /// configuration and sends the create request, stopping quietly at any null along the way.
        /// </summary>
        private void NewDeployment(string deploymentSlot)
        {
            HostedService hostedService = this.CurrentHostedService;
            if (hostedService == null) return;

            AzureSubscription azureSubscription = this.CurrentAzureSubscription;
            if (azureSubscription == null) return;

            Subscription subscription = this.CurrentSubscription;
            if (subscription == null) return;

            FrmAzureCreateNewDeployment frmAzureCreateNewDeployment = new FrmAzureCreateNewDeployment(azureSubscription.SubscriptionID, azureSubscription.Name, azureSubscription.Thumbprint, hostedService.ServiceName, deploymentSlot);
            if (frmAzureCreateNewDeployment.ShowDialog() != DialogResult.OK) return;

            IServiceManagement serviceManagement = GetServiceManagement(azureSubscription.Thumbprint);
            if (serviceManagement == null) return;

            // A null URL means no storage account or no package was available, so no deployment
            // request is made.
            var packageUrl = GetPackageUri(serviceManagement, azureSubscription.SubscriptionID, frmAzureCreateNewDeployment.PackageLocation, frmAzureCreateNewDeployment.PackageObject);
            if (packageUrl == null) return;

            string configuration = GetConfiguration(frmAzureCreateNewDeployment.ConfigurationFile, frmAzureCreateNewDeployment.ConfigurationObject);
            if (configuration == null) return;

            string result;
            // The slot name is lowercased for the request, so Production becomes production; the
            // deployment starts at once and warnings are shown rather than treated as errors.
            HandleError(serviceManagement.CreateOrUpdateDeployment(azureSubscription.SubscriptionID, hostedService.ServiceName, deploymentSlot.ToLower(), new CreateDeploymentInput()
            {
                Name = frmAzureCreateNewDeployment.DeploymentName,
                Label = frmAzureCreateNewDeployment.DeploymentName,
                Configuration = configuration,
                PackageUrl = packageUrl,
                StartDeployment = true,
                TreatWarningsAsError = false
            }, out result));
        }

        /// <summary>
        /// Creates a hosted service from the dialog, adds the chosen certificates, and optionally
        /// deploys a package, then refreshes that subscription. The same dialog instance is shown
        /// again after a creation error, so the user's entries are kept for a retry.
        /// </summary>
        private void NewHostedService()
        {
            AzureSubscription azureSubscription = this.CurrentAzureSubscription;
            if (azureSubscription == null) return;

            FrmAzureCreateNewHostedService frmAzureCreateNewHostedService = new FrmAzureCreateNewHostedService(azureSubscription.SubscriptionID, azureSubscription.Name, azureSubscription.Thumbprint);

            IServiceManagement serviceManagement = GetServiceManagement(azureSubscription.Thumbprint);
            if (serviceManagement == null) return;

            // The loop exists only so continue can reopen the dialog after a failed creation;
            // every other path leaves with break or return.
            while (true)
            {
                // Cancelling the dialog at any attempt ends the method without the final refresh.
                if (frmAzureCreateNewHostedService.ShowDialog() != DialogResult.OK) return;

                using (new WaitCursor())
                {
                    // Step 1 - Creating hosted service
                    string trackingId = null;

                    string serviceName = frmAzureCreateNewHostedService.ServiceName;
                    // A true result from HandleError means the service was not created, so the
                    // dialog is shown again.
                    if (HandleError(serviceManagement.CreateHostedService(azureSubscription.SubscriptionID, new CreateHostedServiceInput()
                    {
                        AffinityGroup = frmAzureCreateNewHostedService.AffinityGroup,
                        Description = frmAzureCreateNewHostedService.HostedServiceName,
                        Label = frmAzureCreateNewHostedService.HostedServiceName,
                        Location = frmAzureCreateNewHostedService.LocationRegion,
                        ServiceName = serviceName
                    }, ref trackingId)))
                    {
                        continue;
                    }

                    // The certificates and deployment need the service to exist, so this blocks
                    // until the creation operation finishes.
                    if (trackingId != null)
                        serviceManagement.WaitForAsyncOperation(azureSubscription.SubscriptionID, trackingId);

                    // Step 2 - Add certificate
                    frmAzureCreateNewHostedService.Certificates.ForEach(c =>
                    {
                        // Each certificate upload is awaited before the next one starts; errors
                        // from these calls are not checked.
                        serviceManagement.AddCertificate(azureSubscription.SubscriptionID, frmAzureCreateNewHostedService.ServiceName, c, out trackingId);

                        if (trackingId != null)
                            serviceManagement.WaitForAsyncOperation(azureSubscription.SubscriptionID, trackingId);
                    });

                    // Without a deployment, the loop ends and only the final refresh runs.
                    if (frmAzureCreateNewHostedService.DoNotDeploy)
                        break;

                    // Step 3 - Create deployment
                    RefreshSubscriptions(azureSubscription.SubscriptionID);

                    // Reached after the refresh that shows the new service; a null package URL or
                    // configuration leaves the service created but undeployed and skips the final
                    // refresh.
                    var packageUrl = GetPackageUri(serviceManagement, azureSubscription.SubscriptionID, frmAzureCreateNewHostedService.PackageLocation, frmAzureCreateNewHostedService.PackageObject);
                    if (packageUrl == null) return;

                    string configuration = GetConfiguration(frmAzureCreateNewHostedService.ConfigurationFile, frmAzureCreateNewHostedService.ConfigurationObject);
                    if (configuration == null) return;

                    // Uses the dialog's slot as given and starts the deployment only when the user
                    // asked for it; both outcomes leave the loop.
                    if (HandleError(serviceManagement.CreateOrUpdateDeployment(azureSubscription.SubscriptionID, frmAzureCreateNewHostedService.ServiceName, frmAzureCreateNewHostedService.DeploymentSlot, new CreateDeploymentInput()
                    {
                        Name = frmAzureCreateNewHostedService.DeploymentName,
                        Label = frmAzureCreateNewHostedService.DeploymentName,
                        Configuration = configuration,
                        PackageUrl = packageUrl,
                        StartDeployment = frmAzureCreateNewHostedService.StartAfterSuccessfulDeployment,
                        TreatWarningsAsError = false
                    }, out trackingId)))
                    {
                        break;
                    }
                }

                break;
            }

            // Reloads only the affected subscription so the new service and deployment appear.
            RefreshSubscriptions(azureSubscription.SubscriptionID);
        }

        /// <summary>
        /// Updates the toolbar and shows the detail frame matching the selected node's Tag. Each
        /// frame type is created once and docked at the top. The panel is cleared only when a
        /// different frame type must be shown, so moving between two deployments only rebinds the
        /// existing frame.
        /// </summary>
        private void NodeSelected(TreeNode node)
        {
            SetControlStates();
            // A null node keeps the current panel; only the button states change.
            if (node == null) return;

            Subscription subscription = node.Tag as Subscription;
            if (subscription != null)
            {
                if (freAzureSubscription == null)
                {
                    freAzureSubscription = new FreAzureSubscription();                    
                    freAzureSubscription.Dock = DockStyle.Top;
                }

                freAzureSubscription.Subscription = subscription;

                // Clearing happens only when the frame is not already in the panel, to avoid
                // tearing down and re-adding the frame shown.
                if (!splitContainer.Panel2.Controls.Contains(freAzureSubscription))
                {
                    this.ClearControls();
                    splitContainer.Panel2.Controls.Add(freAzureSubscription);
                }

                return;
            }

            HostedService hostedService = node.Tag as HostedService;
            if (hostedService != null)
            {
                if (freAzureHostedService == null)
                {
                    freAzureHostedService = new FreAzureHostedService();
                    freAzureHostedService.Dock = DockStyle.Top;                    
                }

                freAzureHostedService.HostedService = hostedService;

                if (!splitContainer.Panel2.Controls.Contains(freAzureHostedService))
                {
                    this.ClearControls();
                    splitContainer.Panel2.Controls.Add(freAzureHostedService);
                }

                return;
            }

            Deployment deployment = node.Tag as Deployment;
            if (deployment != null)
            {
                if (freAzureDeployment == null)
                {
                    freAzureDeployment = new FreAzureDeployment();
                    freAzureDeployment.Dock = DockStyle.Top;
                }

                freAzureDeployment.Deployment = deployment;

                if (!splitContainer.Panel2.Controls.Contains(freAzureDeployment))
                {
                    this.ClearControls();
                    splitContainer.Panel2.Controls.Add(freAzureDeployment);
                }

                return;
            }

            Role role = node.Tag as Role;
            if (role != null)
            {
                if (freAzureRole == null)
                {
                    freAzureRole = new FreAzureRole();
                    freAzureRole.Dock = DockStyle.Top;
                }

                freAzureRole.Role = role;

                if (!splitContainer.Panel2.Controls.Contains(freAzureRole))
                {
                    this.ClearControls();
                    splitContainer.Panel2.Controls.Add(freAzureRole);
                }

                return;
            }

            RoleInstance roleInstance = node.Tag as RoleInstance;
            if (roleInstance != null)
            {
                if (freAzureRoleInstance == null)
                {
                    freAzureRoleInstance = new FreAzureRoleInstance();
                    freAzureRoleInstance.Dock = DockStyle.Top;
                }

                freAzureRoleInstance.RoleInstance = roleInstance;

                if (!splitContainer.Panel2.Controls.Contains(freAzureRoleInstance))
                {
                    this.ClearControls();
                    splitContainer.Panel2.Controls.Add(freAzureRoleInstance);
                }

                return;
            }

            Certificate certificate = node.Tag as Certificate;
            if (certificate != null)
            {
                if (freAzureCertificate == null)
                {
                    freAzureCertificate = new FreAzureCertificate();
                    freAzureCertificate.Dock = DockStyle.Top;
                }

                freAzureCertificate.Certificate = certificate;

                if (!splitContainer.Panel2.Controls.Contains(freAzureCertificate))
                {
                    this.ClearControls();
                    splitContainer.Panel2.Controls.Add(freAzureCertificate);
                }

                return;
            }

            // Nodes tagged with anything else, such as the Certificates group string, leave an
            // empty panel.
            this.ClearControls();
        }

        /// <summary>
        /// Starts an asynchronous subscription request for every configured subscription, or only
        /// for the one whose ID matches when an ID is given. Null and empty both mean all.
        /// Subscriptions whose certificate channel cannot be created are skipped.
        /// </summary>
        private void RefreshSubscriptions(string subscriptionID = null)
        {
            if (Connection == null) return;           
            Connection.Azure.Subscriptions.Where(s => String.IsNullOrEmpty(subscriptionID) || s.SubscriptionID == subscriptionID).ForEach(s =>
            {
                IServiceManagement serviceManagement = GetServiceManagement(s.Thumbprint);
                if (serviceManagement == null)
                    return;

                ShowProgress();
                // The channel travels in AsyncState so GetSubscription_RequestFinished can end the
                // request on it.
                serviceManagement.BeginGetSubscription(s.SubscriptionID, GetSubscription_RequestFinished, serviceManagement);
            });
        }

        /// <summary>
        /// Puts the plain role instance image (index 6) back once a tracked instance operation
        /// finishes.
        /// </summary>
        private void RoleInstanceOperationComplete(Operation operation)
        {
            TreeNode treeNode = operation.Tag as TreeNode;
            if (treeNode != null)
            {
                treeNode.ImageIndex = 6;
                treeNode.SelectedImageIndex = 6;
            }

            this.SetControlStates();
        }

        /// <summary>
        /// Same spinner stepping as the hosted service handler: frames 8 to 11 in turn, wrapping to
        /// 8, with any other image starting at 8.
        /// </summary>
        private void RoleInstanceOperationProgress(Operation operation)
        {
            TreeNode treeNode = operation.Tag as TreeNode;
            if (treeNode != null)
            {
                var img = treeNode.ImageIndex;
                if (img < 8 || img >= 11)
                {
                    img = 8;
                }
                else
                {
                    img++;
                }

                treeNode.ImageIndex = img;
                treeNode.SelectedImageIndex = img;
            }

            this.SetControlStates();
        }

        /// <summary>
        /// Starts tracking a reboot or reimage request for one role instance, in the same way as
        /// HostedServiceRequestMonitor. It returns without changes when the request ID is empty.
        /// </summary>
        private void RoleInstanceRequestMonitor(AzureSubscription azureSubscription, Deployment deployment, RoleInstance r, string requestId)
        {
            if (String.IsNullOrEmpty(requestId))
                return;

            r.OperationComplete -= RoleInstanceOperationComplete;
            r.OperationComplete += RoleInstanceOperationComplete;

            r.OperationProgress -= RoleInstanceOperationProgress;
            r.OperationProgress += RoleInstanceOperationProgress;

            // The key has the form PrivateID~InstanceName, the same form UpdateNode uses to name
            // instance nodes, so the instance's node is found.
            string key = String.Format("{0}~{1}", deployment.PrivateID, r.InstanceName);
            var treeNode = tvSubscription.Nodes.Find(key, true).FirstOrDefault();

            IServiceManagement serviceManagement = GetServiceManagement(azureSubscription.Thumbprint);
            if (serviceManagement == null) return;

            Operation operation = new Operation() { OperationTrackingId = requestId, Tag = treeNode };
            r.AddOperation(serviceManagement, azureSubscription.SubscriptionID, operation);

            if (treeNode == null)
                return;

            treeNode.ImageIndex = 8;
            treeNode.SelectedImageIndex = 8;
        }        

        /// <summary>
        /// Counts one more pending request; each call must be matched by a HideProgress in the
        /// request's callback.
        /// </summary>
        private void ShowProgress()
        {
            this.DoProgressChange(1);
        }

        /// <summary>
        /// Replaces a hosted service's certificate list and synchronises the nodes under its
        /// certificates group. Each certificate also gets its HostedService link, which
        /// CurrentHostedService uses. Certificate nodes no longer returned are removed.
        /// </summary>
        private void UpdateNode(HostedService hostedService, IEnumerable<Certificate> certificates)
        {
            if (hostedService == null) return;
            if (certificates == null) return;
            
            // Materialised once so the list added to the service and the loop below see the same
            // items.
            certificates = certificates.ToArray();

            if (hostedService.Certificates == null)
                hostedService.Certificates = new CertificateList();

            hostedService.Certificates.Clear();
            hostedService.Certificates.AddRange(certificates);

            // Looks up the group node by the name ServiceName_Certificates; when it is absent, the
            // certificates are stored on the service but no tree nodes change.
            TreeNode certificatesNode = tvSubscription.Nodes.Find(String.Format("{0}_Certificates", hostedService.ServiceName), true).FirstOrDefault();
            if (certificatesNode == null) return;

            List<TreeNode> currentNodes = certificatesNode.Nodes.Cast<TreeNode>().ToList();

            certificates.ForEach(c =>
            {
                // Certificate nodes are named ServiceName_Thumbprint, so the same thumbprint under
                // two services maps to two distinct nodes.
                string key = String.Format("{0}_{1}", hostedService.ServiceName, c.Thumbprint);
                var treeNode = tvSubscription.Nodes.Find(key, true).FirstOrDefault();
                if (treeNode == null)
                {
                    treeNode = new TreeNode();
                    treeNode.ImageIndex = 13;
                    treeNode.SelectedImageIndex = 13;
                    certificatesNode.Nodes.Add(treeNode);
                }
                else
                {
                    currentNodes.Remove(treeNode);
                }

                treeNode.Name = key;
                // The common name is shown when present, otherwise the thumbprint.
                treeNode.Text = c.CommonName ?? c.Thumbprint;
                treeNode.Tag = c;
                c.HostedService = hostedService;
            });

            currentNodes.ForEach(tn =>
            {
                certificatesNode.Nodes.Remove(tn);
            });                    
        }

        /// <summary>
        /// Merges detailed hosted services into existing service nodes. It sets labels, deployment,
        /// role and instance nodes with their images and back-links, and removes children that no
        /// longer exist. A service whose node is not found is ignored. If a synchronised node is
        /// the current selection, NodeSelected runs again so the detail frame shows the new object.
        /// </summary>
        private void UpdateNode(IEnumerable<HostedService> services)
        {
            services.ForEach(s =>
            {
                // Captured before any node changes so the selected node can be recognised below.
                var selected = tvSubscription.SelectedNode;
                TreeNode node = tvSubscription.Nodes.Find(s.ServiceName, true).FirstOrDefault();
                if (node == null)
                    return;

                node.Text = s.Label;
                HostedService hostedService = node.Tag as HostedService;
                if (hostedService != null)
                    s.Subscription = hostedService.Subscription;
                node.Tag = s;

                // The Certificates group node carries a string Tag and is excluded here, so
                // deployment cleanup never removes it.
                List<TreeNode> currentDeployments = node.Nodes.Cast<TreeNode>().Where(tn => !(tn.Tag is string)).ToList();

                s.Deployments.ForEach(d =>
                {
                    // Deployment nodes are named by PrivateID and searched tree-wide.
                    TreeNode dNode = tvSubscription.Nodes.Find(d.PrivateID, true).FirstOrDefault();
                    if (dNode == null)
                    {
                        dNode = new TreeNode(d.Label);
                        node.Nodes.Add(dNode);
                    }
                    else
                    {
                        currentDeployments.Remove(dNode);
                    }

                    dNode.Name = d.PrivateID;
                    // A non-running deployment shows its status after the label, for example
                    // "MyDeploy (Suspended)".
                    if(d.Status == "Running")
                    {
                        dNode.Text = d.Label;
                    }
                    else
                    {
                        dNode.Text = String.Format("{0} ({1})", d.Label, d.Status);
                    }

                    dNode.Tag = d;

                    // The image is 2 for production and 4 for staging, plus one for the disabled
                    // variant when not Running; a suspended staging deployment gets 5.
                    int img = d.IsProduction ? 2 : 4;
                    
                    if (d.Status != "Running")
                        img++;

                    dNode.ImageIndex = img;
                    dNode.SelectedImageIndex = img;
                    d.HostedService = s;

                    // The node now holds a new Deployment object, so the frame bound to the old
                    // one is refreshed.
                    if (dNode == selected)
                    {
                        NodeSelected(dNode);
                    }

                    // A deployment without a role list keeps its existing role nodes untouched.
                    if (d.RoleList == null)
                        return;

                    // Snapshot of role nodes; roles matched below are removed from it, and the
                    // rest are deleted after the loop.
                    List<TreeNode> currentRoles = dNode.Nodes.Cast<TreeNode>().ToList();

                    d.RoleList.ForEach(r =>
                    {
                        // Role nodes use the key PrivateID~RoleName, unique across deployments
                        // because the deployment's PrivateID comes first.
                        string key = String.Format("{0}~{1}", d.PrivateID, r.RoleName);
                        TreeNode roleNode = tvSubscription.Nodes.Find(key, true).FirstOrDefault();
                        if (roleNode == null)
                        {
                            roleNode = new TreeNode(r.RoleName);
                            dNode.Nodes.Add(roleNode);
                        }
                        else
                        {
                            currentRoles.Remove(roleNode);
                        }

                        roleNode.Name = key;
                        roleNode.Tag = r;
                        roleNode.ImageIndex = 7;
                        roleNode.SelectedImageIndex = 7;
                        r.Deployment = d;

                        List<TreeNode> currentRoleInstances = roleNode.Nodes.Cast<TreeNode>().ToList();

                        // Only instances whose RoleName equals this role go under its node; their
                        // keys use PrivateID~InstanceName, the form RoleInstanceRequestMonitor
                        // searches for.
                        d.RoleInstanceList.Where(ri => ri.RoleName == r.RoleName).ForEach(ri =>
                        {
                            key = String.Format("{0}~{1}", d.PrivateID, ri.InstanceName);
                            TreeNode treeNode = tvSubscription.Nodes.Find(key, true).FirstOrDefault();
                            if (treeNode == null)
                            {
                                treeNode = new TreeNode(ri.InstanceName);
                                roleNode.Nodes.Add(treeNode);
                            }
                            else
                            {
                                currentRoleInstances.Remove(treeNode);
                            }

                            treeNode.Name = key;
                            treeNode.Tag = ri;

                            // An image from 8 to 11 is a spinner set by a running operation and is
                            // left alone so the animation continues; any other value is reset to
                            // the instance image 6.
                            var img2 = treeNode.ImageIndex;
                            if (img2 < 8 || img2 > 11)
                            {
                                treeNode.ImageIndex = 6;
                                treeNode.SelectedImageIndex = 6;
                            }

                            ri.Role = r;
                        });

                        // Removes instance nodes of this role that are absent from the new data.
                        currentRoleInstances.ForEach(ri =>
                        {
                            roleNode.Nodes.Remove(ri);
                        });
                    });

                    currentRoles.ForEach(r =>
                    {
                        dNode.Nodes.Remove(r);
                    });
                });

                // Removes deployment nodes no longer reported for the service.
                currentDeployments.ForEach(d =>
                {
                    node.Nodes.Remove(d);
                });

                // Refreshes the detail frame when the service node itself is selected.
                if(node == selected)
                {
                    NodeSelected(node);
                }
            });
        }

        #endregion        
        #region Events

        /// <summary>
        /// Uploads a certificate from the dialog to the selected service, sent as PFX data with the
        /// dialog's password, then refreshes all subscriptions. It works from a certificate, the
        /// Certificates group or the service node, since all resolve to CurrentHostedService.
        /// </summary>
        private void butAddCertificate_Click(object sender, EventArgs e)
        {
            HostedService hostedService = this.CurrentHostedService;
            if (hostedService == null) return;

            AzureSubscription azureSubscription = this.CurrentAzureSubscription;
            if (azureSubscription == null) return;

            using (FrmAzureUploadCertificate frmAzureUploadCertificate = new FrmAzureUploadCertificate(hostedService.Label))
            {
                if (frmAzureUploadCertificate.ShowDialog() != DialogResult.OK) return;

                IServiceManagement serviceManagement = GetServiceManagement(azureSubscription.Thumbprint);
                if (serviceManagement == null) return;

                string result;
                // The refresh that follows runs whether or not HandleError reported a failure.
                HandleError(serviceManagement.AddCertificate(azureSubscription.SubscriptionID, hostedService.ServiceName, new CertificateFile()
                {
                    Data = frmAzureUploadCertificate.Certificate,
                    CertificateFormat = "pfx",
                    Password = frmAzureUploadCertificate.Password
                }, out result));
                this.RefreshSubscriptions();
            }
        }

        /// <summary>
        /// Changes the operating system family and version of the selected deployment. Nothing is
        /// sent when the dialog is cancelled or both values are unchanged. The new values are
        /// written onto the deployment object before its Configuration is sent.
        /// </summary>
        private void butConfigureOS_Click(object sender, System.EventArgs e)
        {
            HostedService hostedService = this.CurrentHostedService;
            if (hostedService == null) return;

            Deployment deployment = this.CurrentDeployment;
            if (deployment == null) return;

            AzureSubscription azureSubscription = this.CurrentAzureSubscription;
            if (azureSubscription == null) return;

            using (FrmAzureConfigureOperatingSystem frmAzureConfigureOS = new FrmAzureConfigureOperatingSystem(azureSubscription.SubscriptionID, azureSubscription.Thumbprint))
            {
                frmAzureConfigureOS.OperatingSystemFamilyName = deployment.OperatingSystemFamilyName;
                frmAzureConfigureOS.OperatingSystemVersion = deployment.OperatingSystemVersion;

                if (frmAzureConfigureOS.ShowDialog() != DialogResult.OK) return;

                // Returning here skips both the service call and the refresh when nothing changed.
                bool changed = deployment.OperatingSystemFamilyName != frmAzureConfigureOS.OperatingSystemFamilyName || deployment.OperatingSystemVersion != frmAzureConfigureOS.OperatingSystemVersion;
                if (!changed) return;

                deployment.OperatingSystemFamilyName = frmAzureConfigureOS.OperatingSystemFamilyName;
                deployment.OperatingSystemVersion = frmAzureConfigureOS.OperatingSystemVersion;

                IServiceManagement serviceManagement = GetServiceManagement(azureSubscription.Thumbprint);
                if (serviceManagement == null) return;

                string result;
                // Auto mode and non-fatal warnings are the same settings used by every
                // ChangeConfiguration call in this class.
                HandleError(serviceManagement.ChangeConfiguration(azureSubscription.SubscriptionID, hostedService.ServiceName, deployment.Name, new ChangeConfigurationInput() {
                    Configuration = deployment.Configuration,
                    Mode = "Auto",
                    TreatWarningsAsError = false
                }, out result));
                this.RefreshSubscriptions();
            }
        }

        /// <summary>
        /// Edits remote desktop settings for the selected role. It preloads the dialog with the
        /// role's current values, and on OK writes the new ones onto the role and sends the
        /// deployment's configuration, then refreshes.
        /// </summary>
        private void butConfigureRDP_Click(object sender, System.EventArgs e)
        {
            Role role = this.CurrentRole;
            if (role == null) return;

            Deployment deployment = this.CurrentDeployment;
            if (deployment == null) return;

            HostedService hostedService = this.CurrentHostedService;
            if (hostedService == null) return;

            AzureSubscription azureSubscription = this.CurrentAzureSubscription;
            if (azureSubscription == null) return;

            FrmAzureRemoteDesktopSettings frmAzureRemoteDesktopSettings = new FrmAzureRemoteDesktopSettings(azureSubscription.SubscriptionID, azureSubscription.Thumbprint, hostedService.ServiceName);
            bool isRemoteDesktopEnabled = role.RemoteAccessEnabled;
            DateTime expireOn = role.RemoteAccessAccountExpiration;
            string userName = role.RemoteAccessAccountUsername;

            Console.WriteLine(role.PasswordEncryptionThumbprint);

            frmAzureRemoteDesktopSettings.IsRemoteDesktopEnabled = isRemoteDesktopEnabled;
            frmAzureRemoteDesktopSettings.ExpireOn = expireOn;
            frmAzureRemoteDesktopSettings.UserName = userName;

            if (frmAzureRemoteDesktopSettings.ShowDialog() == DialogResult.OK)
            {
                // The role is modified before the channel lookup, so if no channel is available
                // the local object keeps the new values without them being sent.
                role.RemoteAccessEnabled = frmAzureRemoteDesktopSettings.IsRemoteDesktopEnabled;
                role.RemoteAccessAccountEncryptedPassword = frmAzureRemoteDesktopSettings.Password;
                role.RemoteAccessAccountExpiration = frmAzureRemoteDesktopSettings.ExpireOn;
                role.RemoteAccessAccountUsername = frmAzureRemoteDesktopSettings.UserName;
                var certificate = frmAzureRemoteDesktopSettings.Certificate;
                // Records the thumbprint and algorithm of the certificate chosen in the dialog on
                // the role for its password encryption.
                role.SetPasswordEncryption(certificate.Thumbprint, certificate.ThumbprintAlgorithm);

                IServiceManagement serviceManagement = GetServiceManagement(azureSubscription.Thumbprint);
                if (serviceManagement == null) return;

                string result;
                HandleError(serviceManagement.ChangeConfiguration(azureSubscription.SubscriptionID, hostedService.ServiceName, deployment.Name, new ChangeConfigurationInput()
                {
                    Configuration = deployment.Configuration,
                    Mode = "Auto",
                    TreatWarningsAsError = false
                }, out result));
                this.RefreshSubscriptions();
            }
        }

        /// <summary>
        /// Replaces the selected deployment's configuration with the text edited in the dialog or,
        /// when the dialog chose a file, with that file's contents. A missing file shows a message
        /// and sends nothing.
        /// </summary>
        private void butConfigure_Click(object sender, EventArgs e)
        {
            Deployment deployment = this.CurrentDeployment;
            if (deployment == null) return;

            HostedService hostedService = this.CurrentHostedService;
            if (hostedService == null) return;

            AzureSubscription azureSubscription = this.CurrentAzureSubscription;
            if (azureSubscription == null) return;

            using (FrmAzureConfigureDeployment frmAzureConfigureDeployment = new FrmAzureConfigureDeployment())
            {
                frmAzureConfigureDeployment.Configuration = deployment.Configuration;

                if (frmAzureConfigureDeployment.ShowDialog() == DialogResult.OK)
                {
                    string configuration = frmAzureConfigureDeployment.Configuration;

                    // File mode overrides the edited text entirely.
                    if (frmAzureConfigureDeployment.ConfigureByFile)
                    {
                        if (!System.IO.File.Exists(frmAzureConfigureDeployment.ConfigurationFile))
                        {
                            UIManager.ShowAsteriskMessage(MsgResources.FileNotFound);
                            return;
                        }
                        else
                        {
                            configuration = FileUtils.ReadAllText(frmAzureConfigureDeployment.ConfigurationFile);
                        }
                    }

                    IServiceManagement serviceManagement = GetServiceManagement(azureSubscription.Thumbprint);
                    if (serviceManagement == null) return;

                    string result;
                    // Sent in Auto mode with warnings not treated as errors; the refresh follows
                    // either way.
                    HandleError(serviceManagement.ChangeConfiguration(azureSubscription.SubscriptionID, hostedService.ServiceName, deployment.Name, new ChangeConfigurationInput()
                    {
                        Configuration = configuration,
                        TreatWarningsAsError = false,
                        Mode = "Auto"
                    }, out result));
                    this.RefreshSubscriptions();
                }
            }
        }

        /// <summary>
        /// Opens an embedded RDP connection to the selected role instance through the application's
        /// connection manager. The host comes from the deployment URL, and the role name from the
        /// first role in the deployment's role list. The Azure instance ID is parsed from the
        /// instance name.
        /// </summary>
        private void butConnect_Click(object sender, EventArgs e)
        {
            RoleInstance roleInstance = this.CurrentRoleInstance;
            if (roleInstance == null) return;

            // Creates a connection of the RDPConfigured type; the true argument is passed
            // unchanged to ConnectionManager.
            var connection = Managers.ConnectionManager.CreateConnectionInstance(ConnectionType.RDPConfigured, true);

            connection.Name = roleInstance.InstanceName;            

            var uri = roleInstance.Role.Deployment.Url;

            connection.Host = uri.Host;
            connection.OpenEmbedded = true;
            connection.RDP.RDPType = RDPType.Azure;
            connection.RDP.AzureInstanceID = 0;
            // Taken from RoleList[0] of the instance's deployment, not from roleInstance.Role.
            connection.RDP.AzureRoleName = roleInstance.Role.Deployment.RoleList[0].RoleName;
            // The digits after the last underscore become the instance ID: Web_IN_3 gives 3. If
            // there is no underscore or the suffix is not a number, the ID stays 0.
            int last = roleInstance.InstanceName.LastIndexOf("_");
            if (last != -1)
            {
                string key = roleInstance.InstanceName.Substring(last + 1, roleInstance.InstanceName.Length - last - 1);
                if (int.TryParse(key, out last))
                    connection.RDP.AzureInstanceID = last;
            }

            // Opens with the default mode; the connection object exists only for this call.
            ConnectionManager.OpenConnection(connection, OpenConnectionMode.Default);
        }

        /// <summary>
        /// Deletes the selected certificate from its hosted service after confirmation, identified
        /// by thumbprint algorithm and thumbprint, then refreshes all subscriptions.
        /// </summary>
        private void butDeleteCertificate_Click(object sender, EventArgs e)
        {
            Certificate certificate = this.CurrentCertificate;
            if (certificate == null) return;

            HostedService hostedService = this.CurrentHostedService;
            if (hostedService == null) return;

            AzureSubscription azureSubscription = this.CurrentAzureSubscription;
            if (azureSubscription == null) return;

            if (!UIManager.ShowConfirmationMessage(String.Format(MsgResources.AreYouSureYouWantToDelete, certificate.CommonName)))
                return;

            IServiceManagement serviceManagement = GetServiceManagement(azureSubscription.Thumbprint);
            if (serviceManagement == null) return;
            
            string result;
            HandleError(serviceManagement.DeleteCertificate(azureSubscription.SubscriptionID, hostedService.ServiceName, certificate.ThumbprintAlgorithm, certificate.Thumbprint, out result));
            this.RefreshSubscriptions();
        }

        /// <summary>
        /// Deletes the selected hosted service after confirmation. When the request succeeds, the
        /// returned tracking ID is monitored so the node spins and is removed when the operation
        /// completes.
        /// </summary>
        private void butDeleteHostedService_Click(object sender, System.EventArgs e)
        {
            HostedService hostedService = this.CurrentHostedService;
            if (hostedService == null) return;

            AzureSubscription azureSubscription = this.CurrentAzureSubscription;
            if (azureSubscription == null) return;

            if (!UIManager.ShowConfirmationMessage(String.Format(MsgResources.AzureAreYouSureYouWantToDeleteTheHostedService, hostedService.Label)))
                return;

            IServiceManagement serviceManagement = GetServiceManagement(azureSubscription.Thumbprint);
            if (serviceManagement == null) return;

            string trackingId;
            // HandleError returns false on success, so monitoring starts only when no error
            // message came back.
            bool result = HandleError(serviceManagement.DeleteHostedService(azureSubscription.SubscriptionID, hostedService.ServiceName, out trackingId));

            if (!result)
                HostedServiceRequestMonitor(azureSubscription, hostedService, trackingId, HostedServiceOperationCompleteDelete);
        }

        /// <summary>
        /// Deletes the selected deployment after confirmation; no tracking or refresh follows, so
        /// the node stays until the next refresh.
        /// </summary>
        private void butDelete_Click(object sender, EventArgs e)
        {
            Deployment deployment = this.CurrentDeployment;
            if (deployment == null) return;

            HostedService hostedService = this.CurrentHostedService;
            if (hostedService == null) return;

            AzureSubscription azureSubscription = this.CurrentAzureSubscription;
            if (azureSubscription == null) return;

            if (!UIManager.ShowConfirmationMessage(String.Format(MsgResources.AzureAreYouSureYouWantToDeleteTheDeployment, deployment.Label)))
                return;

            IServiceManagement serviceManagement = GetServiceManagement(azureSubscription.Thumbprint);
            if (serviceManagement == null) return;

            string result;
            HandleError(serviceManagement.DeleteDeployment(azureSubscription.SubscriptionID, hostedService.ServiceName, deployment.Name, out result));
        }

        /// <summary>
        /// Opens the operation history dialog for a path that narrows with the selection. For
        /// example, an instance gives
        /// /sub/services/hostedservices/svc/deployments/dep/roleinstances/inst. Selecting only a
        /// subscription passes a null path.
        /// </summary>
        private void butHistory_Click(object sender, EventArgs e)
        {
            AzureSubscription azureSubscription = this.CurrentAzureSubscription;
            if (azureSubscription == null) return;

            string path = null;

            HostedService hostedService = this.CurrentHostedService;
            if (hostedService != null)
            {
                // The deeper parts are added only when the corresponding Current* property
                // resolves, so a selected role stops at the deployment level.
                path = String.Format("/{0}/services/hostedservices/{1}", azureSubscription.SubscriptionID, hostedService.ServiceName);

                Deployment deployment = this.CurrentDeployment;
                if (deployment != null)
                {
                    path = String.Format("{0}/deployments/{1}", path, deployment.Name);

                    RoleInstance roleInstance = this.CurrentRoleInstance;
                    if (roleInstance != null)
                    {
                        path = String.Format("{0}/roleinstances/{1}", path, roleInstance.InstanceName);
                    }
                }
            }

            IServiceManagement serviceManagement = GetServiceManagement(azureSubscription.Thumbprint);
            if (serviceManagement == null) return;

            // The dialog is modal and disposed when closed.
            using (FrmAzureViewHistory frmAzureViewHistory = new FrmAzureViewHistory(serviceManagement, azureSubscription.SubscriptionID, path))
                frmAzureViewHistory.ShowDialog();
        }

        /// <summary>
        /// Changes the instance count of the selected role. Nothing is sent when the dialog is
        /// cancelled or the count is unchanged. Otherwise the new count is written onto the role
        /// before the deployment's configuration is sent.
        /// </summary>
        private void butIncreaseDecreaseInstanceCount_Click(object sender, EventArgs e)
        {
            Role role = this.CurrentRole;
            if (role == null) return;

            Deployment deployment = this.CurrentDeployment;
            if (deployment == null) return;

            HostedService hostedService = this.CurrentHostedService;
            if (hostedService == null) return;

            AzureSubscription azureSubscription = this.CurrentAzureSubscription;
            if (azureSubscription == null) return;

            FrmAzureConfigureDeploymentChangeInstanceCount frmAzureConfigureDeploymentChangeInstanceCount = new FrmAzureConfigureDeploymentChangeInstanceCount();            
            int instanceCount = role.InstanceCount;
            frmAzureConfigureDeploymentChangeInstanceCount.InstanceCount = instanceCount;

            if (frmAzureConfigureDeploymentChangeInstanceCount.ShowDialog() == DialogResult.OK)
            {
                if (frmAzureConfigureDeploymentChangeInstanceCount.InstanceCount == instanceCount) return;

                role.InstanceCount = frmAzureConfigureDeploymentChangeInstanceCount.InstanceCount;

                IServiceManagement serviceManagement = GetServiceManagement(azureSubscription.Thumbprint);
                if (serviceManagement == null) return;

                string result;
                HandleError(serviceManagement.ChangeConfiguration(azureSubscription.SubscriptionID, hostedService.ServiceName, deployment.Name, new ChangeConfigurationInput()
                {
                    Configuration = deployment.Configuration,
                    Mode = "Auto",
                    TreatWarningsAsError = false
                }, out result));
                this.RefreshSubscriptions();
            }
        }

        /// <summary>
        /// Button handlers below forward to the shared creation routines; the slot strings are
        /// lowercased inside NewDeployment.
        /// </summary>
        private void butNewHostedService_Click(object sender, EventArgs e)
        {
            NewHostedService();
        }

        private void butNewProductionDeployment_Click(object sender, EventArgs e)
        {
            NewDeployment("Production");
        }

        private void butNewStagingDeployment_Click(object sender, EventArgs e)
        {
            NewDeployment("Staging");
        }
               
        /// <summary>
        /// Reboots role instances after a yes/no warning. A selected role reboots all its instances
        /// and a selected instance reboots only itself. Each accepted request is tracked so its
        /// node shows the spinner.
        /// </summary>
        private void butReboot_Click(object sender, EventArgs e)
        {
            Role role = this.CurrentRole;
            if (role == null) return;

            Deployment deployment = this.CurrentDeployment;
            if (deployment == null) return;

            HostedService hostedService = this.CurrentHostedService;
            if (hostedService == null) return;

            AzureSubscription azureSubscription = this.CurrentAzureSubscription;
            if (azureSubscription == null) return;

            if (UIManager.ShowYesNoQuestionMessage(MsgResources.AzureRebootWarning, MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.No)
            {
                return;
            }

            RoleInstance roleInstance = CurrentRoleInstance;
            List<RoleInstance> roleInstanceList = new List<RoleInstance>();

            // With no instance selected, all instances whose RoleName matches the role are taken
            // from the deployment's list.
            if (roleInstance == null)
            {
                roleInstanceList.AddRange(deployment.RoleInstanceList.Where(ri => ri.RoleName == role.RoleName));
            }
            else
            {
                roleInstanceList.Add(roleInstance);
            }

            IServiceManagement serviceManagement = GetServiceManagement(azureSubscription.Thumbprint);
            if (serviceManagement == null) return;

            // Each instance is a separate request; one failure shows its message and the loop goes
            // on with the next instance.
            roleInstanceList.ForEach(r =>
            {
                string trackingId;
                bool result = HandleError(serviceManagement.RebootDeploymentRoleInstance(azureSubscription.SubscriptionID, hostedService.ServiceName, deployment.Name, r.InstanceName, out trackingId));
                if (result) return;

                RoleInstanceRequestMonitor(azureSubscription, deployment, r, trackingId);
            });

            // Refreshes every subscription while tracked operations keep animating; UpdateNode
            // preserves spinner images.
            this.RefreshSubscriptions();
        }

        private void butRefresh_Click(object sender, EventArgs e)
        {
            this.RefreshSubscriptions();
        }

        /// <summary>
        /// Reimages role instances with the same selection rules as reboot. Every returned tracking
        /// ID is passed to RoleInstanceRequestMonitor, which ignores empty IDs.
        /// </summary>
        private void butReimage_Click(object sender, EventArgs e)
        {
            Role role = this.CurrentRole;
            if (role == null) return;

            Deployment deployment = this.CurrentDeployment;
            if (deployment == null) return;

            HostedService hostedService = this.CurrentHostedService;
            if (hostedService == null) return;

            AzureSubscription azureSubscription = this.CurrentAzureSubscription;
            if (azureSubscription == null) return;

            if (UIManager.ShowYesNoQuestionMessage(MsgResources.AzureReimageWarning, MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.No)
            {
                return;
            }

            RoleInstance roleInstance = CurrentRoleInstance;
            List<RoleInstance> roleInstanceList = new List<RoleInstance>();

            if (roleInstance == null)
            {
                roleInstanceList.AddRange(deployment.RoleInstanceList.Where(ri => ri.RoleName == role.RoleName));
            }
            else
            {
                roleInstanceList.Add(roleInstance);
            }

            IServiceManagement serviceManagement = GetServiceManagement(azureSubscription.Thumbprint);
            if (serviceManagement == null) return;

            roleInstanceList.ForEach(r =>
            {
                string trackingId;
                HandleError(serviceManagement.ReimageDeploymentRoleInstance(azureSubscription.SubscriptionID, hostedService.ServiceName, deployment.Name, r.InstanceName, out trackingId));
                RoleInstanceRequestMonitor(azureSubscription, deployment, r, trackingId);
            });

            this.RefreshSubscriptions();
        }

        /// <summary>
        /// Disables the button at once; SetControlStates gives it a state from the refreshed
        /// deployment status when it next runs.
        /// </summary>
        private void butStart_Click(object sender, EventArgs e)
        {
            this.butStart.Enabled = false;
            this.DoUpdateDeploymentStatus("Running");
        }

        private void butStop_Click(object sender, EventArgs e)
        {
            this.butStop.Enabled = false;
            this.DoUpdateDeploymentStatus("Suspended");
        }

        /// <summary>
        /// Swaps the first production and first staging deployments of the selected service after
        /// the user confirms in the swap dialog; it returns without a request if either slot is
        /// empty.
        /// </summary>
        private void butSwapVIP_Click(object sender, EventArgs e)
        {
            HostedService hostedService = this.CurrentHostedService;
            if (hostedService == null) return;

            AzureSubscription azureSubscription = this.CurrentAzureSubscription;
            if (azureSubscription == null) return;

            IServiceManagement serviceManagement = GetServiceManagement(azureSubscription.Thumbprint);
            if (serviceManagement == null) return;

            var product = hostedService.Deployments.Where(d => d.IsProduction).FirstOrDefault();
            if (product == null) return;

            var test = hostedService.Deployments.Where(d => d.IsStaging).FirstOrDefault();
            if (test == null) return;

            using (FrmAzureSwapVip frmAzureSwapVIP = new FrmAzureSwapVip())
            {
                frmAzureSwapVIP.From = product;
                frmAzureSwapVIP.To = test;

                // Only Cancel aborts; any other dialog result goes on to the swap.
                if (frmAzureSwapVIP.ShowDialog() == DialogResult.Cancel)
                    return;
            }

            string result;
            // The request names the current production deployment and the staging deployment as
            // the source; no refresh follows.
            HandleError(serviceManagement.SwapDeployment(azureSubscription.SubscriptionID, hostedService.ServiceName, new SwapDeploymentInput()
            {
                Production = product.Name,
                SourceDeployment = test.Name
            }, out result));
        }

        private void butUpgrade_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Every tree selection change goes through NodeSelected, which also updates the toolbar.
        /// </summary>
        private void tvSubscription_AfterSelect(object sender, TreeViewEventArgs e)
        {
            NodeSelected(e.Node);
        }

        #endregion                               

        #region Component Designer generated code

        /// <summary>
        /// Disposes the designer container, which owns the image list; frames held in the panel are
        /// disposed as child controls by the base Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the tree in the left panel of a split container, an empty
        /// auto-scrolling right panel for detail frames, the toolbar at the top and the status
        /// strip at the bottom. The toolbar items are grouped by separators in the order
        /// subscription, hosted service, deployment, instance and remote access, and each button's
        /// Click is wired to its handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tvSubscription = new TreeViewXP();
            this.imAzure = new System.Windows.Forms.ImageList(this.components);
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.toolStrip = new ToolStripEx();
            this.butRefresh = new System.Windows.Forms.ToolStripButton();
            this.tsSubscription = new System.Windows.Forms.ToolStripSeparator();
            this.butNewHostedService = new System.Windows.Forms.ToolStripButton();
            this.butDeleteHostedService = new System.Windows.Forms.ToolStripButton();
            this.tsHostedServioces = new System.Windows.Forms.ToolStripSeparator();
            this.butNewProductionDeployment = new System.Windows.Forms.ToolStripButton();
            this.butNewStagingDeployment = new System.Windows.Forms.ToolStripButton();
            this.tsDeployments = new System.Windows.Forms.ToolStripSeparator();
            this.butUpgrade = new System.Windows.Forms.ToolStripButton();
            this.butIncreaseDecreaseInstanceCount = new System.Windows.Forms.ToolStripButton();
            this.butConfigure = new System.Windows.Forms.ToolStripButton();
            this.butDelete = new System.Windows.Forms.ToolStripButton();
            this.butStart = new System.Windows.Forms.ToolStripButton();
            this.butStop = new System.Windows.Forms.ToolStripButton();
            this.butSwapVIP = new System.Windows.Forms.ToolStripButton();
            this.butConfigureOS = new System.Windows.Forms.ToolStripButton();
            this.tsInstances = new System.Windows.Forms.ToolStripSeparator();
            this.butReboot = new System.Windows.Forms.ToolStripButton();
            this.butReimage = new System.Windows.Forms.ToolStripButton();
            this.tsRemoteAccess = new System.Windows.Forms.ToolStripSeparator();
            this.butConfigureRDP = new System.Windows.Forms.ToolStripButton();
            this.butConnect = new System.Windows.Forms.ToolStripButton();
            this.butAddCertificate = new System.Windows.Forms.ToolStripButton();
            this.butDeleteCertificate = new System.Windows.Forms.ToolStripButton();
            this.butHistory = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblAction = new System.Windows.Forms.ToolStripStatusLabel();
            this.pbProgress = new System.Windows.Forms.ToolStripProgressBar();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tvSubscription
            // 
            this.tvSubscription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvSubscription.ImageIndex = 0;
            this.tvSubscription.ImageList = this.imAzure;
            this.tvSubscription.Location = new System.Drawing.Point(0, 0);
            this.tvSubscription.Name = "tvSubscription";
            this.tvSubscription.SelectedImageIndex = 0;
            this.tvSubscription.Size = new System.Drawing.Size(177, 338);
            this.tvSubscription.TabIndex = 5;
            this.tvSubscription.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvSubscription_AfterSelect);
            // 
            // imAzure
            // 
            this.imAzure.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imAzure.ImageSize = new System.Drawing.Size(16, 16);
            this.imAzure.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 39);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Panel1.Controls.Add(this.tvSubscription);
            this.splitContainer.Panel2.AutoScroll = true;
            this.splitContainer.Size = new System.Drawing.Size(823, 338);
            this.splitContainer.SplitterDistance = 177;
            this.splitContainer.TabIndex = 6;
            // 
            // toolStrip
            // 
            this.toolStrip.ClickThrough = true;
            this.toolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.butRefresh,
            this.tsSubscription,
            this.butNewHostedService,
            this.butDeleteHostedService,
            this.tsHostedServioces,
            this.butNewProductionDeployment,
            this.butNewStagingDeployment,
            this.tsDeployments,
            this.butUpgrade,
            this.butIncreaseDecreaseInstanceCount,
            this.butConfigure,
            this.butDelete,
            this.butStart,
            this.butStop,
            this.butSwapVIP,
            this.butConfigureOS,
            this.tsInstances,
            this.butReboot,
            this.butReimage,
            this.tsRemoteAccess,
            this.butConfigureRDP,
            this.butConnect,
            this.butAddCertificate,
            this.butDeleteCertificate,
            this.butHistory});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(823, 39);
            this.toolStrip.TabIndex = 22;
            this.toolStrip.Text = "toolStrip1";
            // 
            // butRefresh
            // 
            this.butRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butRefresh.Image = Resources.RibbonRefreshLarge;
            this.butRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butRefresh.Name = "butRefresh";
            this.butRefresh.Size = new System.Drawing.Size(36, 36);
            this.butRefresh.Tag = "";
            this.butRefresh.Text = "Refresh";
            this.butRefresh.Click += new System.EventHandler(this.butRefresh_Click);
            // 
            // tsSubscription
            // 
            this.tsSubscription.Name = "tsSubscription";
            this.tsSubscription.Size = new System.Drawing.Size(6, 39);
            this.tsSubscription.Tag = "";
            // 
            // butNewHostedService
            // 
            this.butNewHostedService.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butNewHostedService.Image = Resources.AzureHostedServiceNewLarge;
            this.butNewHostedService.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butNewHostedService.Name = "butNewHostedService";
            this.butNewHostedService.Size = new System.Drawing.Size(36, 36);
            this.butNewHostedService.Tag = "";
            this.butNewHostedService.Text = "New Hosted Service";
            this.butNewHostedService.Click += new System.EventHandler(this.butNewHostedService_Click);
            // 
            // butDeleteHostedService
            // 
            this.butDeleteHostedService.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butDeleteHostedService.Image = Resources.AzureDeploymentDeleteLarge;
            this.butDeleteHostedService.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butDeleteHostedService.Name = "butDeleteHostedService";
            this.butDeleteHostedService.Size = new System.Drawing.Size(36, 36);
            this.butDeleteHostedService.Tag = "";
            this.butDeleteHostedService.Text = "Delete Hosted Service";
            this.butDeleteHostedService.Click += new System.EventHandler(this.butDeleteHostedService_Click);
            // 
            // tsHostedServioces
            // 
            this.tsHostedServioces.Name = "tsHostedServioces";
            this.tsHostedServioces.Size = new System.Drawing.Size(6, 39);
            this.tsHostedServioces.Tag = "";
            // 
            // butNewProductionDeployment
            // 
            this.butNewProductionDeployment.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butNewProductionDeployment.Image = Resources.AzureDeploymentNewProductionLarge;
            this.butNewProductionDeployment.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butNewProductionDeployment.Name = "butNewProductionDeployment";
            this.butNewProductionDeployment.Size = new System.Drawing.Size(36, 36);
            this.butNewProductionDeployment.Tag = "";
            this.butNewProductionDeployment.Text = "New Production Deployment";
            this.butNewProductionDeployment.Click += new System.EventHandler(this.butNewProductionDeployment_Click);
            // 
            // butNewStagingDeployment
            // 
            this.butNewStagingDeployment.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butNewStagingDeployment.Image = Resources.AzureDeploymentNewStagingLarge;
            this.butNewStagingDeployment.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butNewStagingDeployment.Name = "butNewStagingDeployment";
            this.butNewStagingDeployment.Size = new System.Drawing.Size(36, 36);
            this.butNewStagingDeployment.Tag = "";
            this.butNewStagingDeployment.Text = "New Staging Deployment";
            this.butNewStagingDeployment.Click += new System.EventHandler(this.butNewStagingDeployment_Click);
            // 
            // tsDeployments
            // 
            this.tsDeployments.Name = "tsDeployments";
            this.tsDeployments.Size = new System.Drawing.Size(6, 39);
            this.tsDeployments.Tag = "";
            // 
            // butUpgrade
            // 
            this.butUpgrade.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butUpgrade.Image = Resources.AzureDeploymentUpgradeLarge;
            this.butUpgrade.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butUpgrade.Name = "butUpgrade";
            this.butUpgrade.Size = new System.Drawing.Size(36, 36);
            this.butUpgrade.Tag = "";
            this.butUpgrade.Text = "Upgrade";
            this.butUpgrade.Click += new System.EventHandler(this.butUpgrade_Click);
            // 
            // butIncreaseDecreaseInstanceCount
            // 
            this.butIncreaseDecreaseInstanceCount.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butIncreaseDecreaseInstanceCount.Image = Resources.AzureDeploymentSpinNumberLarge;
            this.butIncreaseDecreaseInstanceCount.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butIncreaseDecreaseInstanceCount.Name = "butIncreaseDecreaseInstanceCount";
            this.butIncreaseDecreaseInstanceCount.Size = new System.Drawing.Size(36, 36);
            this.butIncreaseDecreaseInstanceCount.Tag = "";
            this.butIncreaseDecreaseInstanceCount.Text = "Increase/decrease instance count";
            this.butIncreaseDecreaseInstanceCount.Click += new System.EventHandler(this.butIncreaseDecreaseInstanceCount_Click);
            // 
            // butConfigure
            // 
            this.butConfigure.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butConfigure.Image = Resources.AzureDeploymentConfigureLarge;
            this.butConfigure.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butConfigure.Name = "butConfigure";
            this.butConfigure.Size = new System.Drawing.Size(36, 36);
            this.butConfigure.Tag = "";
            this.butConfigure.Text = "Configure";
            this.butConfigure.Click += new System.EventHandler(this.butConfigure_Click);
            // 
            // butDelete
            // 
            this.butDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butDelete.Image = Resources.AzureDeploymentDeleteLarge;
            this.butDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butDelete.Name = "butDelete";
            this.butDelete.Size = new System.Drawing.Size(36, 36);
            this.butDelete.Tag = "";
            this.butDelete.Text = "Delete";
            this.butDelete.Click += new System.EventHandler(this.butDelete_Click);
            // 
            // butStart
            // 
            this.butStart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butStart.Image = Resources.AzureDeploymentStartLarge;
            this.butStart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butStart.Name = "butStart";
            this.butStart.Size = new System.Drawing.Size(36, 36);
            this.butStart.Tag = "";
            this.butStart.Text = "Start";
            this.butStart.Click += new System.EventHandler(this.butStart_Click);
            // 
            // butStop
            // 
            this.butStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butStop.Image = Resources.AzureDeploymentStopLarge;
            this.butStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butStop.Name = "butStop";
            this.butStop.Size = new System.Drawing.Size(36, 36);
            this.butStop.Tag = "";
            this.butStop.Text = "Stop";
            this.butStop.Click += new System.EventHandler(this.butStop_Click);
            // 
            // butSwapVIP
            // 
            this.butSwapVIP.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butSwapVIP.Image = Resources.AzureDeploymentSwapVIPLarge;
            this.butSwapVIP.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butSwapVIP.Name = "butSwapVIP";
            this.butSwapVIP.Size = new System.Drawing.Size(36, 36);
            this.butSwapVIP.Tag = "";
            this.butSwapVIP.Text = "Swap VIP";
            this.butSwapVIP.Click += new System.EventHandler(this.butSwapVIP_Click);
            // 
            // butConfigureOS
            // 
            this.butConfigureOS.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butConfigureOS.Image = Resources.AzureDeploymentConfigureOSLarge;
            this.butConfigureOS.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butConfigureOS.Name = "butConfigureOS";
            this.butConfigureOS.Size = new System.Drawing.Size(36, 36);
            this.butConfigureOS.Tag = "";
            this.butConfigureOS.Text = "Configure OS";
            this.butConfigureOS.Click += new System.EventHandler(this.butConfigureOS_Click);
            // 
            // tsInstances
            // 
            this.tsInstances.Name = "tsInstances";
            this.tsInstances.Size = new System.Drawing.Size(6, 39);
            this.tsInstances.Tag = "";
            // 
            // butReboot
            // 
            this.butReboot.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butReboot.Image = Resources.AzureDeploymentRebootLarge;
            this.butReboot.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butReboot.Name = "butReboot";
            this.butReboot.Size = new System.Drawing.Size(36, 36);
            this.butReboot.Tag = "";
            this.butReboot.Text = "Reboot";
            this.butReboot.Click += new System.EventHandler(this.butReboot_Click);
            // 
            // butReimage
            // 
            this.butReimage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butReimage.Image = Resources.AzureDeploymentReimageLarge;
            this.butReimage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butReimage.Name = "butReimage";
            this.butReimage.Size = new System.Drawing.Size(36, 36);
            this.butReimage.Tag = "";
            this.butReimage.Text = "Reimage";
            this.butReimage.Click += new System.EventHandler(this.butReimage_Click);
            // 
            // tsRemoteAccess
            // 
            this.tsRemoteAccess.Name = "tsRemoteAccess";
            this.tsRemoteAccess.Size = new System.Drawing.Size(6, 39);
            this.tsRemoteAccess.Tag = "";
            // 
            // butConfigureRDP
            // 
            this.butConfigureRDP.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butConfigureRDP.Image = Resources.AzureDeploymentConfigureRDPLarge;
            this.butConfigureRDP.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butConfigureRDP.Name = "butConfigureRDP";
            this.butConfigureRDP.Size = new System.Drawing.Size(36, 36);
            this.butConfigureRDP.Tag = "";
            this.butConfigureRDP.Text = "Configure";
            this.butConfigureRDP.Click += new System.EventHandler(this.butConfigureRDP_Click);
            // 
            // butConnect
            // 
            this.butConnect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butConnect.Image = Resources.RibbonRDPLarge;
            this.butConnect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butConnect.Name = "butConnect";
            this.butConnect.Size = new System.Drawing.Size(36, 36);
            this.butConnect.Tag = "";
            this.butConnect.Text = "Connect";
            this.butConnect.Click += new System.EventHandler(this.butConnect_Click);
            // 
            // butAddCertificate
            // 
            this.butAddCertificate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butAddCertificate.Image = Resources.AzureAddCertificateLarge;
            this.butAddCertificate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butAddCertificate.Name = "butAddCertificate";
            this.butAddCertificate.Size = new System.Drawing.Size(36, 36);
            this.butAddCertificate.Tag = "";
            this.butAddCertificate.Text = "Configure";
            this.butAddCertificate.Click += new System.EventHandler(this.butAddCertificate_Click);
            // 
            // butDeleteCertificate
            // 
            this.butDeleteCertificate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butDeleteCertificate.Image = Resources.AzureDeleteCertificateLarge;
            this.butDeleteCertificate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butDeleteCertificate.Name = "butDeleteCertificate";
            this.butDeleteCertificate.Size = new System.Drawing.Size(36, 36);
            this.butDeleteCertificate.Tag = "";
            this.butDeleteCertificate.Text = "Connect";
            this.butDeleteCertificate.Click += new System.EventHandler(this.butDeleteCertificate_Click);
            // 
            // butHistory
            // 
            this.butHistory.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butHistory.Image = Resources.RibbonHistoryLarge;
            this.butHistory.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butHistory.Name = "butHistory";
            this.butHistory.Size = new System.Drawing.Size(36, 36);
            this.butHistory.Tag = "";
            this.butHistory.Text = "History";
            this.butHistory.Click += new System.EventHandler(this.butHistory_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblAction,
            this.pbProgress});
            this.statusStrip1.Location = new System.Drawing.Point(0, 377);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(823, 22);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lblAction
            // 
            this.lblAction.Name = "lblAction";
            this.lblAction.Size = new System.Drawing.Size(50, 17);
            this.lblAction.Tag = "[Value]";
            this.lblAction.Text = "[Action]";
            // 
            // pbProgress
            // 
            this.pbProgress.MarqueeAnimationSpeed = 50;
            this.pbProgress.Name = "pbProgress";
            this.pbProgress.Size = new System.Drawing.Size(120, 16);
            this.pbProgress.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // FreEmbeddedAzure
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.statusStrip1);
            this.Name = "FreEmbeddedAzure";
            this.Size = new System.Drawing.Size(823, 399);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
