/*
 * VNC encoding; Hextile is its only value, numbered 0.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum VNCEncoding
    {
        Hextile
    }
}
