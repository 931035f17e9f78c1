/*
 * VNC cursor mode; TrackLocally is its only value, numbered 0.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum VNCCursorMode
    {
        TrackLocally
    }
}
