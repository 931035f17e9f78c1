/*
 * Six protocol choices numbered 0 to 5 in order, with Default first and Unknown last.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum PuttyProtocolType
    {
        Default,
        RAW,
        RLogin,
        SSH,
        Telnet,
        Unknown
    }
}
