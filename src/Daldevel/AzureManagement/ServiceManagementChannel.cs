// Stand-in for the Windows Azure Service Management endpoint (the classic cloud services API),
// a vendor cloud service that can't be reached from here: lists come back empty, a subscription
// is known only by its id, and every change is refused with an error that says why.
using System;
using System.Threading;

namespace Daldevel.AzureManagement
{
    /// <summary>
    /// Implements IServiceManagement without any network traffic. Begin/End pairs go through
    /// CompletedAsyncResult, so the result is ready as soon as Begin returns. Every changing call
    /// goes through Refuse, except CreateHostedService, which does the same work inline.
    /// </summary>
    internal sealed class ServiceManagementChannel : IServiceManagement
    {
        #region Constants

        /// <summary>
        /// One text is shared by every refusal, every failed operation status and the
        /// GetStorageKeys exception.
        /// </summary>
        private const string UnavailableMessage = "The Windows Azure Service Management service is not available.";

        #endregion

        #region Methods

        /// <summary>
        /// Like the other changing calls here, it only delegates to Refuse; the certificate file is
        /// not read.
        /// </summary>
        public ServiceManagementError AddCertificate(string subscriptionId, string serviceName, CertificateFile certificateFile, out string trackingId)
        {
            return Refuse(out trackingId);
        }

        /// <summary>
        /// embedDetail is ignored, and the result is complete before this returns.
        /// </summary>
        public IAsyncResult BeginGetHostedServiceWithDetails(string subscriptionId, string serviceName, bool embedDetail, AsyncCallback callback, object state)
        {
            // The service name is echoed as both name and label. Deployments is a new empty list,
            // so callers can enumerate it without a null check.
            return CompletedAsyncResult.Start(new HostedService { ServiceName = serviceName, Label = serviceName, Deployments = new System.Collections.Generic.List<Deployment>() }, callback, state);
        }

        public IAsyncResult BeginGetSubscription(string subscriptionId, AsyncCallback callback, object state)
        {
            // The id is copied into SubscriptionName as well, so code that displays the name shows
            // the id.
            return CompletedAsyncResult.Start(new Subscription { SubscriptionID = subscriptionId, SubscriptionName = subscriptionId }, callback, state);
        }

        public IAsyncResult BeginListCertificates(string subscriptionId, string serviceName, AsyncCallback callback, object state)
        {
            return CompletedAsyncResult.Start(new CertificateList(), callback, state);
        }

        public IAsyncResult BeginListHostedServices(string subscriptionId, AsyncCallback callback, object state)
        {
            return CompletedAsyncResult.Start(new HostedServiceList(), callback, state);
        }

        public ServiceManagementError ChangeConfiguration(string subscriptionId, string serviceName, string deploymentName, ChangeConfigurationInput input, out string trackingId)
        {
            return Refuse(out trackingId);
        }

        /// <summary>
        /// Here trackingId is passed by ref, which Refuse's out parameter can't take, so it is
        /// cleared directly and the same error is returned.
        /// </summary>
        public ServiceManagementError CreateHostedService(string subscriptionId, CreateHostedServiceInput input, ref string trackingId)
        {
            trackingId = null;
            return new ServiceManagementError { Message = UnavailableMessage };
        }

        public ServiceManagementError CreateOrUpdateDeployment(string subscriptionId, string serviceName, string deploymentSlot, CreateDeploymentInput input, out string trackingId)
        {
            return Refuse(out trackingId);
        }

        public ServiceManagementError DeleteCertificate(string subscriptionId, string serviceName, string thumbprintAlgorithm, string thumbprint, out string trackingId)
        {
            return Refuse(out trackingId);
        }

        public ServiceManagementError DeleteDeployment(string subscriptionId, string serviceName, string deploymentName, out string trackingId)
        {
            return Refuse(out trackingId);
        }

        public ServiceManagementError DeleteHostedService(string subscriptionId, string serviceName, out string trackingId)
        {
            return Refuse(out trackingId);
        }

        public HostedService EndGetHostedServiceWithDetails(IAsyncResult asyncResult)
        {
            return CompletedAsyncResult.End<HostedService>(asyncResult);
        }

        public Subscription EndGetSubscription(IAsyncResult asyncResult)
        {
            return CompletedAsyncResult.End<Subscription>(asyncResult);
        }

        public CertificateList EndListCertificates(IAsyncResult asyncResult)
        {
            return CompletedAsyncResult.End<CertificateList>(asyncResult);
        }

        public HostedServiceList EndListHostedServices(IAsyncResult asyncResult)
        {
            return CompletedAsyncResult.End<HostedServiceList>(asyncResult);
        }

        /// <summary>
        /// Any tracking id, null included, gets a Failed operation carrying a new error with the
        /// unavailable message.
        /// </summary>
        public Operation GetOperationStatus(string subscriptionId, string trackingId)
        {
            return new Operation { OperationTrackingId = trackingId, Status = "Failed", Error = new ServiceManagementError { Message = UnavailableMessage } };
        }

        public StorageService GetStorageKeys(string subscriptionId, string serviceName)
        {
            // The only member that throws. Callers must catch InvalidOperationException here
            // rather than test a returned error.
            throw new InvalidOperationException(UnavailableMessage);
        }

        /// <summary>
        /// Each list call builds a new empty list, so a caller that adds to one result doesn't
        /// change what later calls return.
        /// </summary>
        public AffinityGroupList ListAffinityGroups(string subscriptionId)
        {
            return new AffinityGroupList();
        }

        public CertificateList ListCertificates(string subscriptionId, string serviceName)
        {
            return new CertificateList();
        }

        public LocationList ListLocations(string subscriptionId)
        {
            return new LocationList();
        }

        public OperatingSystemFamilyList ListOperatingSystemFamilies(string subscriptionId)
        {
            return new OperatingSystemFamilyList();
        }

        public StorageServiceList ListStorageServices(string subscriptionId)
        {
            return new StorageServiceList();
        }

        /// <summary>
        /// The filters, time range and continuation token are ignored. The empty page has a null
        /// ContinuationToken, so a paging loop stops after one call.
        /// </summary>
        public SubscriptionOperationCollection ListSubscriptionOperations(string subscriptionId, DateTime startTime, DateTime endTime, string objectIdFilter, string operationResultFilter, string continuationToken)
        {
            return new SubscriptionOperationCollection();
        }

        public ServiceManagementError RebootDeploymentRoleInstance(string subscriptionId, string serviceName, string deploymentName, string roleInstanceName, out string trackingId)
        {
            return Refuse(out trackingId);
        }

        public ServiceManagementError ReimageDeploymentRoleInstance(string subscriptionId, string serviceName, string deploymentName, string roleInstanceName, out string trackingId)
        {
            return Refuse(out trackingId);
        }

        public ServiceManagementError SwapDeployment(string subscriptionId, string serviceName, SwapDeploymentInput input, out string trackingId)
        {
            return Refuse(out trackingId);
        }

        public ServiceManagementError UpdateDeploymentStatus(string subscriptionId, string serviceName, string deploymentName, UpdateDeploymentStatusInput input, out string trackingId)
        {
            return Refuse(out trackingId);
        }

        public Operation WaitForAsyncOperation(string subscriptionId, string trackingId)
        {
            // Returns at once, because the status it gets is already final (Failed) and there is
            // nothing to poll.
            return this.GetOperationStatus(subscriptionId, trackingId);
        }

        /// <summary>
        /// Sets the out tracking id to null, since no operation exists to poll. It builds a new
        /// error on each call, so a caller that edits one error doesn't affect another.
        /// </summary>
        private static ServiceManagementError Refuse(out string trackingId)
        {
            trackingId = null;
            return new ServiceManagementError { Message = UnavailableMessage };
        }

        #endregion

        #region Nested Types

        /// <summary>
        /// An answer that is ready at once; the callback runs on the thread pool, as it would for
        /// a network reply.
        /// </summary>
        private sealed class CompletedAsyncResult : IAsyncResult
        {
            /// <summary>
            /// The answer given to Start, handed back unchanged by End&lt;T&gt;.
            /// </summary>
            private readonly object result;
            /// <summary>
            /// Created in the signaled state, so a wait on AsyncWaitHandle returns immediately.
            /// </summary>
            private readonly ManualResetEvent waitHandle = new ManualResetEvent(true);

            private CompletedAsyncResult(object result, object state)
            {
                this.result = result;
                this.AsyncState = state;
            }

            public object AsyncState { get; private set; }

            public WaitHandle AsyncWaitHandle
            {
                get { return this.waitHandle; }
            }

            public bool CompletedSynchronously
            {
                // Reports false even though the result is ready, because the callback runs on a
                // thread-pool thread, not on the calling thread.
                get { return false; }
            }

            public bool IsCompleted
            {
                get { return true; }
            }

            /// <summary>
            /// Returns an already-completed result. When a callback is given, it is queued to the
            /// thread pool rather than invoked inline.
            /// </summary>
            public static IAsyncResult Start(object result, AsyncCallback callback, object state)
            {
                var asyncResult = new CompletedAsyncResult(result, state);
                if (callback != null)
                {
                    // The callback receives this same asyncResult, so it can call the matching End
                    // method from inside the callback.
                    ThreadPool.QueueUserWorkItem(s => callback(asyncResult));
                }

                return asyncResult;
            }

            public static T End<T>(IAsyncResult asyncResult)
            {
                // Throws InvalidCastException for an IAsyncResult not made by Start, or when T
                // doesn't match the stored result, such as ending a BeginListCertificates result
                // as HostedServiceList.
                return (T)((CompletedAsyncResult)asyncResult).result;
            }
        }

        #endregion
    }
}
