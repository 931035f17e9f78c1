/*
 * Status behaviours a connection can carry, from None to Expired.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum ConnectionStatusBehavior
    {
        None,
        Default,
        Locked,
        Disabled,
        Warning,
        Expired
    }
}
