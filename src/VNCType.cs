/*
 * VNC client kinds, with the default embedded configuration as 0.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum VNCType
    {
        DefaultEmbeddedConfiguration,
        TightVNC,
        RealVNCPlus,
        RealVNC,
        UltraVNC
    }
}
