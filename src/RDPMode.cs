/*
 * A single value, RDPFile, which as the only member equals 0.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum RDPMode
    {
        RDPFile
    }
}
