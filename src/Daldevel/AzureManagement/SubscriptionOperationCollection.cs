using System.Collections.Generic;

namespace Daldevel.AzureManagement
{
    /// <summary>
    /// One page of the operation history; a ContinuationToken asks for the next page.
    /// </summary>
    public class SubscriptionOperationCollection
    {
        public SubscriptionOperationCollection()
        {
            this.SubscriptionOperations = new List<SubscriptionOperation>();
        }

        public string ContinuationToken { get; set; }

        public List<SubscriptionOperation> SubscriptionOperations { get; set; }
    }
}
