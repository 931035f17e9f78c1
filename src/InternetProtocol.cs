/*
 * Default, then IPv4 and IPv6, valued zero, one and two.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum InternetProtocol
    {
        Default,
        IPv4,
        IPv6
    }
}
