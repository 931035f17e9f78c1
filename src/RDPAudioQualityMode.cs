/*
 * Two audio quality choices: Dynamic is 0 and High is 1.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum RDPAudioQualityMode
    {
        Dynamic,
        High
    }
}
