using System;
using System.Collections.Generic;

namespace Daldevel.AzureManagement
{
    /// <summary>
    /// A hosted (cloud) service with its deployments and certificates.
    /// </summary>
    public class HostedService : AzureObjectBase
    {
        public CertificateList Certificates { get; set; }

        public List<Deployment> Deployments { get; set; }

        public string Label { get; set; }

        public string ServiceName { get; set; }

        public Subscription Subscription { get; set; }

        /// <summary>
        /// The service's address in the management API, "https://…/{subscription}/services/
        /// hostedservices/{name}".
        /// </summary>
        public Uri Url { get; set; }
    }
}
