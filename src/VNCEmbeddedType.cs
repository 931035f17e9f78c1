/*
 * Embedded VNC viewer type: Default (0) or UltraVNC (1).
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum VNCEmbeddedType
    {
        Default,
        UltraVNC
    }
}
