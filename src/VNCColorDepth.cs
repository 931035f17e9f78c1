/*
 * VNC color depth; CFull is its only value, numbered 0.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum VNCColorDepth
    {
        CFull
    }
}
