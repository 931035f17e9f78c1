/*
 * Two video playback choices: Default is 0, Disabled is 1.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum RDPVideoPlaybackMode
    {
        Default,
        Disabled
    }
}
