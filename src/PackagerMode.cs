/*
 * Packager output modes: RdiFile (0), MemoryOnly (1), CfgFile (2).
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum PackagerMode
    {
        RdiFile,
        MemoryOnly,
        CfgFile
    }
}
