/*
 * Five RDP kinds numbered 0 to 4; Azure, not Normal, is 0.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum RDPType
    {
        Azure,
        Normal,
        Standard,
        External,
        HyperV
    }
}
