/*
 * When a VPN is closed: on disconnect, manually, or after confirmation.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum VPNCloseMode
    {
        OnDisconnect,
        Manually,
        Confirm
    }
}
