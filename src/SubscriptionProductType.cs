/*
 * Lists subscription product tiers: None, then Basic, Pro and Enterprise, numbered 0 to 3.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum SubscriptionProductType
    {
        None,
        Basic,
        Pro,
        Enterprise
    }
}
