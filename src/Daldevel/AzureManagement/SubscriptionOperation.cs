/*
 * Holds one entry of the operation history. The hosted service, deployment and role instance names
 * are derived from the OperationObjectId path on every read, not stored. GetPathPart splits the
 * path on slashes and returns the segment that follows the named collection.
 */
using System;

namespace Daldevel.AzureManagement
{
    /// <summary>
    /// An entry of the subscription's operation history. OperationObjectId is the path of the
    /// object acted on, "/{subscription}/services/hostedservices/{service}/deployments/{deployment}
    /// /roleinstances/{instance}", from which the names are read.
    /// </summary>
    public class SubscriptionOperation
    {
        public string DeploymentName
        {
            get { return this.GetPathPart("deployments"); }
        }

        public string HostedServiceName
        {
            get { return this.GetPathPart("hostedservices"); }
        }

        public OperationCaller OperationCaller { get; set; }

        public DateTime? OperationCompleted { get; set; }

        public string OperationName { get; set; }

        public string OperationObjectId { get; set; }

        public DateTime? OperationStarted { get; set; }

        public Operation OperationStatus { get; set; }

        public string RoleInstanceName
        {
            get { return this.GetPathPart("roleinstances"); }
        }

        private string GetPathPart(string collection)
        {
            if (string.IsNullOrEmpty(this.OperationObjectId))
            {
                return null;
            }

            string[] parts = this.OperationObjectId.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            // The match ignores case, so "HostedServices" also matches. The first occurrence wins.
            int index = Array.FindIndex(parts, p => string.Equals(p, collection, StringComparison.OrdinalIgnoreCase));
            // For "/sub/services/hostedservices/web/deployments/d1", HostedServiceName gives
            // "web", DeploymentName gives "d1", and RoleInstanceName gives null because
            // roleinstances is absent. A collection name in the last segment also gives null.
            return index >= 0 && index + 1 < parts.Length ? parts[index + 1] : null;
        }
    }
}
