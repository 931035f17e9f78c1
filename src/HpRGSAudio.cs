/*
 * One member, Medium, holding value zero, which unset fields also take.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum HpRGSAudio
    {
        Medium
    }
}
