/*
 * Azure connection that holds a list of subscriptions, each with a name, a subscription ID and a
 * thumbprint, plus a shallow Clone.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public class AzureConnection : BaseConnection
    {
        #region Constructors

        public AzureConnection()
        {
            this.Subscriptions = new AzureSubscription[]{};
        }

        #endregion

        #region Properties

        public AzureSubscription[] Subscriptions { get; set; }

        #endregion

        public AzureConnection Clone()
        {
            // MemberwiseClone copies the array reference, so the clone and the original share one
            // Subscriptions array.
            return this.MemberwiseClone() as AzureConnection;
        }
    }

    public class AzureSubscription
    {
        public string Name { get; set; }
        public string SubscriptionID { get; set; }
        public string Thumbprint { get; set; }
    }
}
