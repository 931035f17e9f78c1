/*
 * VMware console to open: Default (0), VMWarePlayer (1) or VMWareVMRC (2).
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum VMWareConsoleType
    {
        Default,
        VMWarePlayer,
        VMWareVMRC
    }
}
