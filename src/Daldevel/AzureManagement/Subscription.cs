namespace Daldevel.AzureManagement
{
    /// <summary>
    /// A subscription; Parent is free for the caller to link it to its own settings.
    /// </summary>
    public class Subscription
    {
        public object Parent { get; set; }

        public string SubscriptionID { get; set; }

        public string SubscriptionName { get; set; }
    }
}
