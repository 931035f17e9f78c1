/*
 * Override modes: None, Embedded, UserSpecific or LocalMachineSpecific.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum ConnectionOverrideMode
    {
        None,
        Embedded,
        UserSpecific,
        LocalMachineSpecific
    }
}
