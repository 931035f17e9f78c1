/*
 * Owner values for filtering machine images: own, marketplace, AWS-published or all.
 */
namespace Daldevel.RemoteDesktopManager.Business.Aws
{
    public class AwsConstants
    {
        public const string OwnerSelf = "self";
        public const string OwnerAwsMarketplace = "awsmarketplace";
        public const string OwnerAws = "aws";
        public const string OwnerAll = "all";
    }
}
