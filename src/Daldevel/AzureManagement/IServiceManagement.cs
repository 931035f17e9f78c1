/*
 * Declares the calls the management code makes against cloud services, grouped three ways. Reads
 * of hosted services, the subscription and certificates come as Begin and End pairs, other lists
 * are plain calls, and each change returns a ServiceManagementError, null on success, while
 * handing out a tracking id. The tracking id is then passed to GetOperationStatus, as
 * AzureObjectBase.AddOperation does every two seconds, or to WaitForAsyncOperation to block until
 * the operation ends.
 */
using System;

namespace Daldevel.AzureManagement
{
    /// <summary>
    /// The calls of the Service Management API for cloud services. Changes return null on
    /// success or the error; asynchronous changes give a tracking id to follow.
    /// </summary>
    public interface IServiceManagement
    {
        /// <summary>
        /// The certificate is sent as the CertificateFile's Base64 data, format and password.
        /// </summary>
        ServiceManagementError AddCertificate(string subscriptionId, string serviceName, CertificateFile certificateFile, out string trackingId);

        /// <summary>
        /// Each Begin call is paired with the matching End call on the returned IAsyncResult to get
        /// its result.
        /// </summary>
        IAsyncResult BeginGetHostedServiceWithDetails(string subscriptionId, string serviceName, bool embedDetail, AsyncCallback callback, object state);

        IAsyncResult BeginGetSubscription(string subscriptionId, AsyncCallback callback, object state);

        IAsyncResult BeginListCertificates(string subscriptionId, string serviceName, AsyncCallback callback, object state);

        IAsyncResult BeginListHostedServices(string subscriptionId, AsyncCallback callback, object state);

        ServiceManagementError ChangeConfiguration(string subscriptionId, string serviceName, string deploymentName, ChangeConfigurationInput input, out string trackingId);

        /// <summary>
        /// Unlike the other changes, the tracking id is passed by ref, so the caller must assign it
        /// before the call.
        /// </summary>
        ServiceManagementError CreateHostedService(string subscriptionId, CreateHostedServiceInput input, ref string trackingId);

        ServiceManagementError CreateOrUpdateDeployment(string subscriptionId, string serviceName, string deploymentSlot, CreateDeploymentInput input, out string trackingId);

        /// <summary>
        /// The certificate is named by the same algorithm and thumbprint pair a Certificate
        /// carries.
        /// </summary>
        ServiceManagementError DeleteCertificate(string subscriptionId, string serviceName, string thumbprintAlgorithm, string thumbprint, out string trackingId);

        ServiceManagementError DeleteDeployment(string subscriptionId, string serviceName, string deploymentName, out string trackingId);

        ServiceManagementError DeleteHostedService(string subscriptionId, string serviceName, out string trackingId);

        HostedService EndGetHostedServiceWithDetails(IAsyncResult asyncResult);

        Subscription EndGetSubscription(IAsyncResult asyncResult);

        CertificateList EndListCertificates(IAsyncResult asyncResult);

        HostedServiceList EndListHostedServices(IAsyncResult asyncResult);

        /// <summary>
        /// AddOperation treats a null result as a failed operation and stops polling.
        /// </summary>
        Operation GetOperationStatus(string subscriptionId, string trackingId);

        StorageService GetStorageKeys(string subscriptionId, string serviceName);

        AffinityGroupList ListAffinityGroups(string subscriptionId);

        CertificateList ListCertificates(string subscriptionId, string serviceName);

        LocationList ListLocations(string subscriptionId);

        OperatingSystemFamilyList ListOperatingSystemFamilies(string subscriptionId);

        StorageServiceList ListStorageServices(string subscriptionId);

        SubscriptionOperationCollection ListSubscriptionOperations(string subscriptionId, DateTime startTime, DateTime endTime, string objectIdFilter, string operationResultFilter, string continuationToken);

        /// <summary>
        /// Reboot and reimage act on one role instance, named within the deployment.
        /// </summary>
        ServiceManagementError RebootDeploymentRoleInstance(string subscriptionId, string serviceName, string deploymentName, string roleInstanceName, out string trackingId);

        ServiceManagementError ReimageDeploymentRoleInstance(string subscriptionId, string serviceName, string deploymentName, string roleInstanceName, out string trackingId);

        ServiceManagementError SwapDeployment(string subscriptionId, string serviceName, SwapDeploymentInput input, out string trackingId);

        ServiceManagementError UpdateDeploymentStatus(string subscriptionId, string serviceName, string deploymentName, UpdateDeploymentStatusInput input, out string trackingId);

        /// <summary>
        /// Blocks until the operation is no longer in progress and returns its last state.
        /// </summary>
        Operation WaitForAsyncOperation(string subscriptionId, string trackingId);
    }
}
