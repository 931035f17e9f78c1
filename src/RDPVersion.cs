/*
 * Seven values, 0 to 6: Default and Unknown, then RDP50 through RDP80.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum RDPVersion
    {
        Default,
        Unknown,
        RDP50,
        RDP60,
        RDP61,
        RDP70,
        RDP80
    }
}
